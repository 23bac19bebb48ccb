/*
 * Simulates an EELS spectrometer for the offline instrument. The detector exposes a factory as its
 * IOM source, and each single acquisition that factory creates keeps its own multi-EELS settings
 * and its own transport buffer. A caller gets the settings through CreateExposureSettings, fills
 * in ExposureParameters, then calls Start. Start computes every spectrum from an analytic model
 * and writes one buffer record per exposure before it returns, so the returned tracker has nothing
 * left to wait for. The offline detector set lists this detector next to the Super-X detector.
 */
using System;
using System.Linq;
using Iom4AcquisitionRCW;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Transport.NET;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Simulated EELS spectrometer. Its IOM source makes single acquisitions of one spectrum per
    /// multi-EELS exposure, written to a data transport buffer.
    /// </summary>
    internal class OfflineEelsDetector : IEelsDetector
    {
        public string Name => "EELS";

        public string CommercialName => "Continuum";

        /// <summary>
        /// One factory is created with each detector, and every acquisition it hands out is
        /// independent of the others.
        /// </summary>
        public object IOMSource { get; } = new OfflineEelsAcquisitionFactory();
    }

    internal class OfflineEelsAcquisitionFactory : IAcquisitionFactory
    {
        /// <summary>
        /// Only the GUID of the single-acquisition interface is accepted; any other GUID gives
        /// false here and an exception from CreateAcquisitionMode.
        /// </summary>
        public bool SupportsAcquisitionMode(ref Guid iid) => iid == typeof(ISingleAcquisition).GUID;

        public object CreateAcquisitionMode(ref Guid iid)
        {
            if (!SupportsAcquisitionMode(ref iid))
                throw new NotSupportedException($"Acquisition mode {iid} is not supported.");
            // Each call returns a fresh acquisition with its own settings and a uniquely named
            // buffer, so two acquisitions never share data.
            return new OfflineEelsSingleAcquisition();
        }
    }

    /// <summary>
    /// Single acquisition: each exposure gives a spectrum of 2048 UInt32 bins (0.25 eV each) with a
    /// zero-loss peak, a plasmon peak and a carbon K edge, counts growing with the exposure time and
    /// the frames averaged; the drift tube offset shifts the energy window.
    /// </summary>
    internal class OfflineEelsSingleAcquisition : ISingleAcquisition, IExposureSettings, IAcquisitionControl, IDataTransportOutput
    {
        /// <summary>
        /// At 2048 channels of 0.25 eV a spectrum spans 512 eV and takes 2048 × 4 = 8192 bytes.
        /// </summary>
        private const int Channels = 2048;
        private const double Dispersion = 0.25;
        private const byte UnsignedIntegerDataType = 2;
        /// <summary>
        /// Start passes the values after the spectrum bytes in this same order.
        /// </summary>
        private static readonly Property[] Layout =
        {
            new Property { m_Name = "DataType_V1", m_Encoding = PropEncoding.Unsigned8 },
            new Property { m_Name = "SpectrumDispersion_V1", m_Encoding = PropEncoding.Float64 },
            new Property { m_Name = "SpectrumOffsetEnergy_V1", m_Encoding = PropEncoding.Float64 },
            new Property { m_Name = "SpectrumIndex_V1", m_Encoding = PropEncoding.Signed32 },
            new Property { m_Name = "IntensityScale_V1", m_Encoding = PropEncoding.Float64 },
            new Property { m_Name = "IntensityOffset_V1", m_Encoding = PropEncoding.Float64 },
            new Property { m_Name = "DetectorExposureTime_V1", m_Encoding = PropEncoding.Float64 },
            new Property { m_Name = "DarkGainCorrection_V1", m_Encoding = PropEncoding.Unsigned8 },
            new Property { m_Name = "SensorID_V1", m_Encoding = PropEncoding.Signed32 }
        };
        private readonly OfflineMultiEelsSettings _settings = new OfflineMultiEelsSettings();
        /// <summary>
        /// The new GUID in the name gives every acquisition a distinct buffer, which readers find
        /// through BufferName.
        /// </summary>
        private readonly TransportBuffer _buffer = TransportBuffer.Create($"OfflineEels-{Guid.NewGuid()}", Layout);

        public string BufferName => _buffer.Name;

        /// <summary>
        /// Every matching request returns the same settings object, so the ExposureParameters set
        /// on it are the ones Start reads; any other GUID gives null.
        /// </summary>
        public object CreateExposureSettings(ref Guid iid) => iid == typeof(IExposureSettingsMultiEELS).GUID ? _settings : null;

        public object Start()
        {
            // Null parameters throw here, while an empty array writes no records and still returns
            // a tracker.
            var exposures = _settings.ExposureParameters ?? throw new InvalidOperationException("No exposure parameters are set.");
            for (int index = 0; index < exposures.Length; index++)
            {
                var exposure = exposures[index];
                // The window starts 20 eV below the drift tube offset: with an offset of 0 it
                // begins at -20 eV, channel 80 lands on 0 eV (-20 + 80 × 0.25) and the last
                // channel on 491.75 eV.
                double offset = exposure.driftTubeEnergyOffset - 20;
                // Each channel's rate is multiplied by the frame exposure time and the frame
                // count, rounded, and stored as 4 bytes; near 0 eV about 1,000,016 counts/s × 0.1
                // s × 4 frames gives about 400,007.
                var data = Enumerable.Range(0, Channels)
                    .SelectMany(channel => BitConverter.GetBytes((uint)Math.Round(Counts(offset + channel * Dispersion) * exposure.frameExposureTime * exposure.numberOfFramesToAverage)))
                    .ToArray();
                // The record index is the exposure's position in the array. The remaining
                // arguments are data type, dispersion, start energy, index, intensity scale 1,
                // intensity offset 0, exposure time, dark-gain correction 2 and sensor ID 1.
                _buffer.Write(data, UnsignedIntegerDataType, Dispersion, offset, index, 1.0, 0.0, exposure.frameExposureTime, (byte)2, 1);
            }
            // All records are already written at this point, which is why WaitForCompleted can
            // return at once.
            return new Tracker();
        }

        /// <summary>
        /// Counts per second at an energy loss in eV.
        /// </summary>
        private static double Counts(double energyLoss)
        {
            // The sum has five terms: a zero-loss Gaussian of σ 0.5 eV at 0, a plasmon Gaussian of
            // σ 5 eV at 22 eV, a carbon edge that jumps to 2000 above 284 eV and then falls with
            // the cube, a power-law background above 5 eV, and 10. At 300 eV the edge gives about
            // 1697 and the background about 0.37.
            double zeroLoss = 1e6 * Math.Exp(-energyLoss * energyLoss / (2 * 0.5 * 0.5));
            double plasmon = 1e5 * Math.Exp(-(energyLoss - 22) * (energyLoss - 22) / (2 * 5.0 * 5.0));
            double carbonEdge = energyLoss > 284 ? 2e3 * Math.Pow(284 / energyLoss, 3) : 0;
            double background = energyLoss > 5 ? 1e7 * Math.Pow(energyLoss, -3) : 0;
            // Every term is zero or positive, so no channel's rate falls below 10.
            return zeroLoss + plasmon + carbonEdge + background + 10;
        }

        private class Tracker : IAcquisitionControlTracker
        {
            public void WaitForCompleted()
            {
            }
        }
    }

    internal class OfflineMultiEelsSettings : IExposureSettingsMultiEELS
    {
        /// <summary>
        /// These limits are fixed numbers: up to 16 averaged frames, 4 energy offsets and exposures
        /// from 1e-4 s to 10 s.
        /// </summary>
        public uint MaximumNumberOfFramesToAverage => 16;

        public uint MaximumNumberOfEnergyOffsets => 4;

        public RangeDouble SupportedFrameExposureTimeRange => new RangeDouble { minimum = 1e-4, maximum = 10 };

        /// <summary>
        /// The value is null until a caller assigns it, and Start throws while it is null.
        /// </summary>
        public ExposureSettingsMultiEELS[] ExposureParameters { get; set; }
    }

    internal partial class OfflineDetectors
    {
        private readonly OfflineSuperXDetector _superXDetector = new OfflineSuperXDetector();
        private readonly OfflineEelsDetector _eelsDetector = new OfflineEelsDetector();

        /// <summary>
        /// Both getters check disposal and then return a new one-element array that always holds
        /// the same detector instance.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ISuperXDetector> EdxDetectors
        {
            get
            {
                CheckIfDisposed();
                return new ISuperXDetector[] { _superXDetector };
            }
        }

        public System.Collections.Generic.IEnumerable<IEelsDetector> EelsDetectors
        {
            get
            {
                CheckIfDisposed();
                return new IEelsDetector[] { _eelsDetector };
            }
        }
    }
}
