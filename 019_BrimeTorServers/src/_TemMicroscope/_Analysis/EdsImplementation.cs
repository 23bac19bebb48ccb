using System;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Analysis;
using BrimeTor.Servers.Implementation.Analysis.Eds;
using BrimeTor.Servers.Implementation.Analysis.Storage;
using BrimeTor.Servers.Implementation.Logging;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;

namespace BrimeTor.Servers._TemMicroscope._Analysis
{
    /// <summary>
    /// An implementation for the eds module.
    /// </summary>
    class EdsImplementation : ImplementationBase, IEdsImplementation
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
        /// Acquires the spectrum.
        /// </summary>
        public AdornedSpectrum AcquireSpectrum(EdsAcquisitionSettings settings) 
        {
            // Both acquisitions are refused up front without the analytical license, before any
            // task or storage is created.
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.Analytical);

            SingleAcquisitionTaskSettings taskSettings = SingleAcquisitionSettingsConverter.ConvertSettings(settings);
            // The task is disposed when the block exits, including when acquisition or the null
            // check throws.
            using (ISingleAcquisitionTask task = TaskFactory.CreateSingleAcquisitionTask(taskSettings))
            {
                LogTimedMessage("Eds spectrum acquisition started");
                // Blocks until acquisition completes; the timed log entries around it bracket its
                // duration.
                task.RunAcquisition();
                LogTimedMessage("Eds spectrum acquisition ended");

                // A task that finishes without producing a result is turned into an error rather
                // than passing null to the spectrum factory.
                var result = task.Result ?? throw new InvalidOperationException("EDS task ended with no result.");

                return AdornedSpectrumFactory.CreateAdornedSpectrum(result);
            }
        }

        /// <summary>
        /// Acquires the spectrum image.
        /// </summary>
        public AdornedSpectrumImageHandle AcquireSpectrumImage(EdsSpectrumImageSettings settings) 
        {
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.Analytical);
            
            SpectrumImageTaskSettings taskSettings = SpectrumImageSettingsConverter.ConvertSettings(settings);
            // Storage is built from the task's data accessors, so it is created after the task and
            // disposed before it.
            using (ISpectrumImageTask task = TaskFactory.CreateSpectrumImageTask(taskSettings))
            {
                SpectrumImageStorageSettings storageSettings = SpectrumImageStorageFactory.CreateSpectrumImageStorageSettings(taskSettings);
                // Storage must exist before RunAcquisition so the acquired frames have somewhere
                // to go.
                using (ISpectrumImageStorage dataStorage = SpectrumImageStorageFactory.CreateSpectrumImageStorage(task.DataAccessors, storageSettings))
                {
                    LogTimedMessage("Eds spectrum image acquisition started");
                    task.RunAcquisition();
                    LogTimedMessage("Eds spectrum image acquisition ended");

                    LogTimedMessage("Eds spectrum image storage finalize started");
                    // Finalizing after acquisition yields the storage id; the returned handle
                    // refers to the data by this id rather than carrying it.
                    string storageId = dataStorage.FinalizeStorage();
                    LogTimedMessage("Eds spectrum image storage finalize ended");

                    return CreateAdornedSpectrumImageHandle(storageId);
                }
            }
        }

        /// <summary>
        /// Creates AdornedSpectrumImage handle.
        /// </summary>
        /// <param name="storageId">Interactive storage id containing acquired spectrum image data</param>
        /// <returns>Adorned spectrum image dynamic object</returns>
        private static AdornedSpectrumImageHandle CreateAdornedSpectrumImageHandle(string storageId)
        {
            return new AdornedSpectrumImageHandle(storageId);
        }

        /// <summary>
        /// Gets the license checker instance.
        /// </summary>
        private ILicenseChecker LicenseChecker
        {
            get
            {
                // Every dependency is resolved from the server context at the moment of use rather
                // than held in a field.
                return ServerContext.GetDependency<ILicenseChecker>();
            }
        }

        /// <summary>
        /// Gets the converter converting settings into internal structures.
        /// </summary>
        private ISingleAcquisitionSettingsConverter SingleAcquisitionSettingsConverter
        {
            get
            {
                return ServerContext.GetDependency<ISingleAcquisitionSettingsConverter>();
            }
        }

        /// <summary>
        /// Gets the converter getting spectrum image settings and returning spectrum image base settings.
        /// </summary>
        private ISpectrumImageSettingsConverter SpectrumImageSettingsConverter
        {
            get
            {
                return ServerContext.GetDependency<ISpectrumImageSettingsConverter>();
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

        /// <summary>
        /// Gets the factory creating instances which allows to storage spectrum image data
        /// </summary>
        private ISpectrumImageStorageFactory SpectrumImageStorageFactory
        {
            get
            {
                return ServerContext.GetDependency<ISpectrumImageStorageFactory>();
            }
        }
    }
}
