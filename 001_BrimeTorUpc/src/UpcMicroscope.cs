/*
 * Builds the full set of microscope components over one instrument connection and disconnects it
 * on dispose. The constructor opens the connection first, then hands that same connection to every
 * instrument-backed component, so they all act on one session. Components that rely on services
 * share one ServiceDiscovery instance and the Upc logger.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Upc.Interfaces;
using IomCoreRCW;

namespace BrimeTor.Upc
{
    class UpcMicroscope : IUpcMicroscope, IDisposable
    {
        private readonly Instrument4Connection iomConnection;

        public UpcMicroscope()
        {
            var logger = Logging.Loggers[LogDomain.Upc];
            try
            {
                // A COMException from creating or connecting is wrapped with a plain message; when
                // that happens, no component is built.
                iomConnection = new Instrument4Connection();
                iomConnection.Connect();
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                throw new Exception("Failed to connect to IOM.", exception);
            }
            
            // One discovery object is shared, so its per-name cache is shared too: a service found
            // or missed by one component is reported the same way to the others.
            var serviceDiscovery = new Sky.ServiceDiscovery();

            Focus = new Focus(iomConnection);

            Deflectors = new Deflectors(iomConnection);
            DeflectorsRaw = new DeflectorsRaw(iomConnection);
            PixelTransformations = new PixelTransformations(serviceDiscovery, logger);

            Apertures = new Apertures(iomConnection);
            CorrectAberrations = new CorrectAberrations(serviceDiscovery);

            Lenses = new Lenses(iomConnection);
            StigmatorsRaw = new StigmatorsRaw(iomConnection);
            
            AptExperimentState = new AptExperimentState(serviceDiscovery, logger);

            ImageCorrectorTuning = new ImageCorrectorTuning();
            ProbeCorrectorTuning = new ProbeCorrectorTuning();
        }

        /// <summary>
        /// Disconnects the connection opened in the constructor; a COMException here is wrapped in
        /// a general Exception, so Dispose itself can throw.
        /// </summary>
        public void Dispose()
        {
            try
            {
                iomConnection.Disconnect();
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                throw new Exception("Failed to disconnect from IOM.", exception);
            }
        }

        public IFocus Focus { get; }

        public IDeflectors Deflectors { get; }
        public IDeflectorsRaw DeflectorsRaw { get; }
        public IPixelTransformations PixelTransformations { get; }

        public IApertures Apertures { get; }
        public ICorrectAberrations CorrectAberrations { get; }

        public ILenses Lenses { get; }
        public IStigmatorsRaw StigmatorsRaw { get; }

        public IAptExperimentState AptExperimentState { get; }

        public IImageCorrectorTuning ImageCorrectorTuning { get; }
        public IProbeCorrectorTuning ProbeCorrectorTuning { get; }
    }
}
