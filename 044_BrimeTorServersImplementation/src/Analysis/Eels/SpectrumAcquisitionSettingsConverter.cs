/*
 * Turns an EELS acquisition request into spectrum-task settings. It picks the first EELS detector
 * the microscope reports and maps each exposure entry to exposure settings. Missing optional
 * values get defaults.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum;
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers.Implementation.Analysis.Eels
{
    public class SpectrumAcquisitionSettingsConverter : ISpectrumAcquisitionSettingsConverter
    {
        private readonly IDetectors detectors;
        private const int FramesToAverageDefault = 1;
        private const double DriftTubeEnergyOffsetDefault = 0;

        public SpectrumAcquisitionSettingsConverter(IDetectors detectors)
        {
            this.detectors = detectors;
        }

        public SpectrumAcquisitionTaskSettings ConvertSettings(EelsAcquisitionSettings settings)
        {
            // Only the first detector in the list is used. An empty list raises
            // NotSupportedException.
            IEelsDetector eelsDetector = detectors.EelsDetectors.FirstOrDefault() ?? throw new System.NotSupportedException("Compatible EELS device is not available.");

            return new SpectrumAcquisitionTaskSettings(eelsDetector, ConvertExposureSettings(settings.EelsExposureSettings));
        }

        /// <summary>
        /// The Select result is lazy, so entries are converted when the task settings enumerate
        /// them. A null FramesToAverage becomes 1 and a null DriftTubeEnergyOffset becomes 0.
        /// </summary>
        private static IEnumerable<ExposureSettings> ConvertExposureSettings(List<EelsExposureSettings> eelsExposureSettings)
        {
            return eelsExposureSettings.Select(eelsExposureSetting => new ExposureSettings(eelsExposureSetting.ExposureTime, eelsExposureSetting.FramesToAverage ?? FramesToAverageDefault, eelsExposureSetting.DriftTubeEnergyOffset ?? DriftTubeEnergyOffsetDefault));
        }
    }
}
