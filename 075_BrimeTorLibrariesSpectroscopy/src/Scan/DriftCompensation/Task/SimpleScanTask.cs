/*
 * Runs a spectrum image acquisition as a single raster scan task. Without drift settings the task
 * simply runs to completion. With drift settings, the task is driven point by point through
 * software synchronization, and compensation is applied between frames. A drift rectangle that
 * differs from the scan area is rejected before any task is created, and a failed synchronized run
 * aborts a scan that is not idle before rethrowing.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task
{
    public class SimpleScanTask : IDriftCompensableScanTask
    {
        private readonly SpectrumImageTaskSettings settings;
        private readonly IEnumerable<IScanningDetectorContext> detectorContexts;
        private readonly IScanTaskFactory scanTaskFactory;

        public SimpleScanTask(SpectrumImageTaskSettings settings, IEnumerable<IScanningDetectorContext> detectorContexts, 
            IScanTaskFactory scanTaskFactory)
        {
            this.settings = settings;
            this.detectorContexts = detectorContexts;
            this.scanTaskFactory = scanTaskFactory;
        }
        
        private static ILogger Logger => Logging.Loggers[LogDomain.SpectralScan];
        
        public void Run(IDriftCompensator driftCompensator, IDisposableStack disposableStack)
        {
            // Non-null drift settings switch on synchronized mode, even when no compensator is
            // given.
            var useDrift = settings.DriftCompensationSettings != null;
            // A drift rectangle other than the scan area cannot be scanned by one task, so it is
            // rejected; one equal to the scan area is drift on the image, as a null one is.
            if (useDrift && settings.DriftCompensationSettings.RectangleScanArea != null && settings.IsDriftAreaDifferent())
            {
                throw new InvalidOperationException("Separate drift region is not supported.");
            }

            // The same flag that selects the synchronized loop below is also passed to the task
            // factory.
            var scanTask = CreateScanTask(useDrift, disposableStack);

            if (useDrift)
            {
                RunSwSynchronizedTask(scanTask, settings.NumberOfFrames, driftCompensator);
                return;
            }

            scanTask.Start();
            scanTask.Wait();
        }

        private static void RunSwSynchronizedTask(IScanTask scanTask, int numberOfFrames,
            IDriftCompensator driftCompensator)
        {
            var frameIndex = 0;

            Logger.LogNotification("SW synchronized scan task started.");
            scanTask.Start();

            try
            {
                // Loops until the task stops running, and each pass handles one synchronization
                // point.
                while (scanTask.IsRunning())
                {
                    SynchronizeScanFrame(scanTask, driftCompensator, numberOfFrames, ref frameIndex);
                }
            }
            catch (Exception)
            {
                if (!scanTask.IsIdle())
                {
                    Logger.LogNotification("Error in SW synchronized scan task - aborting.");
                    scanTask.Abort();
                }

                throw;
            }
        }

        private static void SynchronizeScanFrame(IScanTask scanTask, IDriftCompensator driftCompensator,
            int numberOfFrames, ref int frameIndex)
        {
            scanTask.Synchronize();
            Logger.LogNotification($"Start SW synchronization (frame index: {frameIndex}).");

            // Compensation runs only for the first numberOfFrames points and only when a
            // compensator exists. For example, with 3 frames, indices 0, 1 and 2 are compensated,
            // and a point at index 3 or later only continues the scan.
            if (frameIndex < numberOfFrames && driftCompensator != null)
            {
                driftCompensator.Compensate(scanTask, frameIndex);
            }

            // Incremented at every point, whether compensated or not, so the index counts
            // synchronization points.
            frameIndex++;
            Logger.LogNotification("End SW synchronization.");
            // Continue must be reached for the scan to proceed; an exception before it goes to the
            // abort path in RunSwSynchronizedTask.
            scanTask.Continue();
        }

        private IScanTask CreateScanTask(bool useDrift, IDisposableStack disposableStack)
        {
            var scanTask = scanTaskFactory.CreateRasterScanTask(settings.Size, settings.RectangleScanArea,
                settings.DwellTime, settings.NumberOfFrames, useDrift, disposableStack);

            foreach (var detectorContext in detectorContexts)
            {
                scanTask.ScanningDetectorContexts.Add(detectorContext);
            }

            return scanTask;
        }
    }
}
