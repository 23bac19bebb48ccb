/*
 * Runs a drift-compensated acquisition as one scan task that alternates between a drift scan and
 * the acquisition raster scan. After Start, the loop handles each software synchronization point:
 * it works out which alternating scan is active, then either applies drift compensation or counts
 * an acquisition frame, and then lets the scan continue. Both sets of scan parameters are created
 * against the caller's disposable stack. Any exception aborts a scan that is not idle before the
 * exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BrimeTor.Common.CSharp;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task
{
    public class AlternatingScanTask : IDriftCompensableScanTask
    {
        private readonly SpectrumImageTaskSettings settings;
        private readonly IEnumerable<IScanningDetectorContext> detectorContexts;
        private readonly IStemDetectorContext driftContext;
        private readonly IScanTaskFactory scanTaskFactory;

        public AlternatingScanTask(SpectrumImageTaskSettings settings, IEnumerable<IScanningDetectorContext> detectorContexts,
            IStemDetectorContext driftContext, IScanTaskFactory scanTaskFactory)
        {
            this.settings = settings;
            this.detectorContexts = detectorContexts;
            this.driftContext = driftContext;
            this.scanTaskFactory = scanTaskFactory;
        }

        private static ILogger Logger => Logging.Loggers[LogDomain.SpectralScan];

        public void Run(IDriftCompensator driftCompensator, IDisposableStack disposableStack)
        {
            // Acquisition parameters are built first, so missing drift settings throw only after
            // they exist, but before any scan task is created.
            var acquisitionParameters = CreateAcquisitionParameters(disposableStack);
            var driftCorrectionParameters = CreateDriftCompensationParameters(disposableStack);

            var scanTask = scanTaskFactory.CreateEmptyScanTask();

            // The drift scan is added before the acquisition scan. GetActiveTask later compares
            // these exact objects by reference, so the same instances must be kept.
            scanTask.AddAlternatingScan(driftCorrectionParameters);
            scanTask.AddAlternatingScan(acquisitionParameters);

            // Counts acquisition frames and is the index passed to Compensate. If the scans
            // alternate drift, acquisition, drift, compensation first receives 0, then 1 after the
            // first acquisition frame.
            var frameIndex = 0;

            Logger.LogNotification("SW synchronized scan task started.");
            scanTask.Start();

            try
            {
                while (scanTask.IsRunning())
                {
                    SynchronizeScanFrame(scanTask, driftCompensator,
                        () => GetActiveTask(scanTask, driftCorrectionParameters, acquisitionParameters), ref frameIndex);
                }
            }
            catch (Exception)
            {
                // Abort is called only when the scan is not idle; the original exception is
                // rethrown either way.
                if (!scanTask.IsIdle())
                {
                    Logger.LogNotification("Error in SW synchronized scan task - aborting.");
                    scanTask.Abort();
                }

                throw;
            }
        }

        /// <summary>
        /// Handles one synchronization point, starting with Synchronize and ending with Continue.
        /// An exception in between skips Continue and reaches the abort path in Run.
        /// </summary>
        private void SynchronizeScanFrame(IScanTask scanTask, IDriftCompensator driftCompensator,
            Func<ActiveTask> getActiveTask, ref int frameIndex)
        {
            scanTask.Synchronize();
            Logger.LogNotification("Start SW synchronization.");

            var activeTask = getActiveTask();
            Logger.LogNotification($"Active task: {activeTask}).");

            switch (activeTask)
            {
                case ActiveTask.DriftCorrection:
                    // With a null compensator, the drift scan runs without correction.
                    driftCompensator?.Compensate(scanTask, frameIndex);
                    break;
                case ActiveTask.Acquisition:
                    Logger.LogNotification($"Frame index: {frameIndex}.");
                    // The index advances only at acquisition points, so drift points never count
                    // as frames.
                    frameIndex++;
                    break;
                default:
                    throw new InvalidOperationException("Unknown active scan task.");
            }

            Logger.LogNotification("Scan task continue.");
            scanTask.Continue();
        }

        /// <summary>
        /// Maps the scan's active alternating scan to the enum by reference identity; an object
        /// that matches neither one throws.
        /// </summary>
        private static ActiveTask GetActiveTask(IScanTask scanTask, IScanParameters driftCorrection,
            IScanParameters acquisition)
        {
            var activeTask = scanTask.ActiveAlternatingScan;

            if (ReferenceEquals(activeTask, driftCorrection))
            {
                return ActiveTask.DriftCorrection;
            }

            if (ReferenceEquals(activeTask, acquisition))
            {
                return ActiveTask.Acquisition;
            }

            throw new InvalidOperationException("Unknown active scan task.");
        }

        private IScanParameters CreateAcquisitionParameters(IDisposableStack disposableStack)
        {
            var scanParameters = scanTaskFactory.CreateRasterScanParameters(settings.Size,
                settings.RectangleScanArea, settings.DwellTime, settings.NumberOfFrames, true, disposableStack);

            foreach (var detectorContext in detectorContexts)
            {
                scanParameters.ScanningDetectorContexts.Add(detectorContext);
            }

            return scanParameters;
        }

        private IScanParameters CreateDriftCompensationParameters(IDisposableStack disposableStack)
        {
            if (settings.DriftCompensationSettings == null)
            {
                throw new InvalidOperationException("Drift settings must be provided.");
            }

            // Falls back to the image scan area when no drift rectangle is set, uses the fixed
            // drift dwell time, and gives no frame count, unlike the acquisition parameters.
            var scanParameters = scanTaskFactory.CreateRasterScanParameters(settings.Size,
                settings.DriftCompensationSettings.RectangleScanArea ?? settings.RectangleScanArea,
                DriftCompensationConstants.DwellTime, null, true, disposableStack);

            scanParameters.ScanningDetectorContexts.Add(driftContext);
            return scanParameters;
        }

        private enum ActiveTask
        {
            DriftCorrection,
            Acquisition
        }
    }
}
