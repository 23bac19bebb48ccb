/*
 * Connects to IOM and builds one implementation for each UPC interface, registering them in a
 * dependency dictionary that GetInterface reads. The connection is made before any component is
 * created, because several constructors take it and SystemState reads from it at once. All
 * components are created in the constructor. Dispose only disconnects the IOM connection.
 */
using System;
using System.Runtime.InteropServices;
using BrimeTor.Common.CSharp;
using BrimeTor.TemCommon;
using BrimeTor.TemCommon.DependencyInjection;
using BrimeTor.Upc.Implementation.Sky;
using BrimeTor.Upc.Interface;
using Evbera.AutoStar;
using IomCoreRCW;
using ILogger = BrimeTor.Common.CSharp.ILogger;

namespace BrimeTor.Upc.Implementation
{
    /// <inheritdoc />
    /// <summary>
    /// Instantiates connections and handles interfaces for accessing core microscope's functionality.
    /// </summary>
    internal class UpcMicroscope : IUpcMicroscope
    {
        /// <summary>
        /// Shared by every IOM-backed component and closed in Dispose.
        /// </summary>
        private readonly Instrument4Connection iomConnection;

        private readonly DependencyDictionary dependencies = new DependencyDictionary();

        /// <summary>
        /// Calls IOM to establish connection and resolves dependency to sub-components interfaces.
        /// </summary>
        /// <exception cref="Exception">When microscope returns a COM exception.</exception>
        public UpcMicroscope()
        {
            var logger = Logging.Loggers[LogDomain.BrimeTor];
            // A COM failure during creation or Connect is wrapped in a plain Exception, so the
            // constructor fails before any component exists.
            try
            {
                iomConnection = new Instrument4ConnectionClass();
                iomConnection.Connect();
            }
            catch (COMException ex) { throw new Exception("Failed to connect to IOM.", ex); }

            // One instance is passed to the three components that check for services, so they
            // share its per-name cache.
            var serviceDiscovery = new ServiceDiscovery();

            var opticsAutomationStemFactory = new OptiStemFactory(null);

            // Each registration is keyed by the interface type given here, and that is the type a
            // caller must pass to GetInterface.
            dependencies.AddDependency<IFocus>(new Focus(iomConnection));
            dependencies.AddDependency<IDeflectors>(new Deflectors(iomConnection));
            dependencies.AddDependency<IDeflectorsRaw>(new DeflectorsRaw(iomConnection));
            dependencies.AddDependency<IPixelTransformations>(new PixelTransformations(serviceDiscovery, logger));
            dependencies.AddDependency<IApertures>(new Apertures(iomConnection));
            dependencies.AddDependency<ICorrectAberrations>(new CorrectAberrations(serviceDiscovery, opticsAutomationStemFactory));
            dependencies.AddDependency<ILenses>(new Lenses(iomConnection));
            dependencies.AddDependency<IXLensAlignments>(new XLensAlignments(iomConnection));
            dependencies.AddDependency<IStigmatorsRaw>(new StigmatorsRaw(iomConnection));
            dependencies.AddDependency<IAptExperimentState>(new AptExperimentState(serviceDiscovery, logger));
            dependencies.AddDependency<IImageCorrectorTuning>(new ImageCorrectorTuning());
            dependencies.AddDependency<IProbeCorrectorTuning>(new ProbeCorrectorTuning());
            dependencies.AddDependency<IBeamCentering>(new BeamCentering());
            dependencies.AddDependency<IApertureCentering>(new ApertureCentering());
            dependencies.AddDependency<ISolidStateCooler>(new SolidStateCooler());
            dependencies.AddDependency<ISystemState>(new SystemState(iomConnection));
            dependencies.AddDependency<IOpticsAlignmentParameters>(new OpticsAlignmentParameters(iomConnection));
        }

        /// <inheritdoc />
        /// <exception cref="Exception">When microscope returns a COM exception.</exception>
        public void Dispose()
        {
            // A COM failure on disconnect is wrapped in a plain Exception, with the original kept
            // as the inner exception.
            try { iomConnection.Disconnect(); }
            catch (COMException ex) { throw new Exception("Failed to disconnect from IOM.", ex); }
        }

        /// <inheritdoc />
        public T GetInterface<T>() where T : class
        {
            // This is a lookup only and creates nothing, so every available interface was built in
            // the constructor.
            return dependencies.GetDependency<T>();
        }
    }
}
