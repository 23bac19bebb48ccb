/*
 * Runs a drift-compensated acquisition with two separate one-frame raster tasks, used when
 * alternating scans are not available. For each requested frame, it runs the drift task to
 * completion, lets the compensator adjust the acquisition task's transformation, and then runs the
 * acquisition task to completion. Both tasks are created once and restarted for every frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BrimeTor.Common.CSharp;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task
{
    public class ComposedScanTask : IDriftCompensableScanTask
    {
        private readonly SpectrumImageTaskSettings settings;
        private readonly IEnumerable<IScanningDetectorContext> detectorContexts;
        private readonly IStemDetectorContext driftContext;
        private readonly IScanTaskFactory scanTaskFactory;

        public ComposedScanTask(SpectrumImageTaskSettings settings, IEnumerable<IScanningDetectorContext> detectorContexts,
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
            // The acquisition task is built first, so missing drift settings throw after it is
            // created and before any scan runs.
            var acquisitionScanTask = CreateAcquisitionScanTask(disposableStack);
            var driftCorrectionTask = CreateDriftCorrectionTask(disposableStack);

            // With NumberOfFrames 0 nothing is scanned; with 3, the drift-then-acquisition pair
            // runs three times.
            foreach (var frame in Enumerable.Range(0, settings.NumberOfFrames))
            {
                Logger.LogNotification($"Frame index: {frame}.");
                Logger.LogNotification("Running drift correction task.");

                RunTask(driftCorrectionTask);
                // Index 0 is passed on every pass, since each drift run is a one-frame task. The
                // correction changes the acquisition task's transformation before that task
                // starts, and a null compensator skips the correction.
                driftCompensator?.Compensate(acquisitionScanTask, 0);

                Logger.LogNotification("Running acquisition task.");

                RunTask(acquisitionScanTask);
            }
        }

        /// <summary>
        /// Start followed by Wait runs the task to completion, so the two tasks never overlap.
        /// </summary>
        private static void RunTask(IScanTask scanTask)
        {
            scanTask.Start();
            scanTask.Wait();
        }

        private IScanTask CreateAcquisitionScanTask(IDisposableStack disposableStack)
        {
            var scanTask = scanTaskFactory.CreateRasterScanTask(settings.Size, settings.RectangleScanArea,
                settings.DwellTime, 1, false,
                disposableStack);

            foreach (var detectorContext in detectorContexts)
            {
                scanTask.ScanningDetectorContexts.Add(detectorContext);
            }

            return scanTask;
        }

        private IScanTask CreateDriftCorrectionTask(IDisposableStack disposableStack)
        {
            if (settings.DriftCompensationSettings == null)
            {
                throw new InvalidOperationException("Drift settings must be provided.");
            }

            // Falls back to the image scan area when no drift rectangle is set, and uses the fixed
            // drift dwell time.
            var scanTask = scanTaskFactory.CreateRasterScanTask(settings.Size,
                settings.DriftCompensationSettings.RectangleScanArea ??
                settings.RectangleScanArea,
                DriftCompensationConstants.DwellTime, 1, false, disposableStack);

            scanTask.ScanningDetectorContexts.Add(driftContext);
            return scanTask;
        }
    }
}
