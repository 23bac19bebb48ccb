using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Analysis;
using BrimeTor.Servers.Implementation.Analysis.Eels;
using BrimeTor.Servers.Implementation.Logging;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;

namespace BrimeTor.Servers._TemMicroscope._Analysis
{
    /// <summary>
    /// An implementation for the eels module.
    /// </summary>
    class EelsImplementation : ImplementationBase, IEelsImplementation
    {
        /// <summary>
        /// Logs the message with time.
        /// </summary>
        /// <param name="message">The message.</param>
        private void LogTimedMessage(string message)
        {
            ServerContext.GetDependency<IPerformanceLogger>().LogTime(message);
        }

        /// <summary>
        /// Acquires the spectra.
        /// </summary>
        public List<AdornedSpectrum> AcquireSpectra(EelsAcquisitionSettings settings) 
        {
            // Acquisition is refused without the analytical license before any conversion or task
            // work.
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.Analytical);

            SpectrumAcquisitionTaskSettings taskSettings = SpectrumAcquisitionSettingsConverter.ConvertSettings(settings);
            // The task is disposed on every exit path, including the empty-result exception below.
            using (ISpectrumAcquisitionTask task = TaskFactory.CreateSpectrumAcquisitionTask(taskSettings))
            {
                LogTimedMessage("Eels spectra acquisition started");
                task.RunAcquisition();
                LogTimedMessage("Eels spectra acquisition ended");

                // An empty result set is an error, so callers never receive an empty list.
                if (!task.Results.Any())
                    throw new System.InvalidOperationException("EELS task ended with no result.");

                return CreateAdornedSpectra(task.Results);
            }
        }

        /// <summary>
        /// Creates adorned spectra from eels spectra with metadata.
        /// </summary>
        /// <param name="eelsSpectra">Eels spectra with metadata</param>
        /// <returns>List of adorned spectra</returns>
        private List<AdornedSpectrum> CreateAdornedSpectra(IEnumerable<Libraries.Spectroscopy.Primitives.DataWithMetadata<Libraries.Spectroscopy.Primitives.EelsSpectrum, Rendario.Common.Metadata.Interfaces.Quantified.IMetadataQuantified>> eelsSpectra)
        {
            // Each spectrum with its metadata becomes one adorned spectrum, in the order the task
            // produced them.
            return eelsSpectra
                .Select(eelsSpectrum => AdornedSpectrumFactory.CreateAdornedSpectrum(eelsSpectrum))
                .ToList();
        }

        /// <summary>
        /// Gets the license checker instance.
        /// </summary>
        private ILicenseChecker LicenseChecker
        {
            get
            {
                return ServerContext.GetDependency<ILicenseChecker>();
            }
        }

        /// <summary>
        /// Gets the converter converting settings into internal structures.
        /// </summary>
        private ISpectrumAcquisitionSettingsConverter SpectrumAcquisitionSettingsConverter
        {
            get
            {
                return ServerContext.GetDependency<ISpectrumAcquisitionSettingsConverter>();
            }
        }

        /// <summary>
        /// Gets the task factory instance.
        /// </summary>
        private ITaskFactory TaskFactory
        {
            get
            {
                return ServerContext.GetDependency<ITaskFactory>();
            }
        }

        /// <summary>
        /// Gets the factory creating adorned spectra from metadata quantified
        /// </summary>
        private IAdornedSpectrumFactory AdornedSpectrumFactory
        {
            get
            {
                return ServerContext.GetDependency<IAdornedSpectrumFactory>();
            }
        }
    }
}
