/*
 * Chooses how a spectrum image scan is run. Without a drift context it returns a SimpleScanTask.
 * With a drift context it returns an AlternatingScanTask when the scan supports alternating scans,
 * and a ComposedScanTask otherwise. Every task created here shares the injected scan task factory.
 */
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task
{
    public class DriftCompensableScanTaskFactory : IDriftCompensableScanTaskFactory
    {
        private readonly IScan scan;
        private readonly IScanTaskFactory scanTaskFactory;

        public DriftCompensableScanTaskFactory(IScan scan, IScanTaskFactory scanTaskFactory)
        {
            this.scan = scan;
            this.scanTaskFactory = scanTaskFactory;
        }

        private static ILogger Logger => Logging.Loggers[LogDomain.SpectralScan];
        
        public IDriftCompensableScanTask CreateSimpleScanTask(SpectrumImageTaskSettings settings,
            IEnumerable<IScanningDetectorContext> detectorContexts)
        {
            Logger.LogNotification("Creating a simple scan task.");
            return new SimpleScanTask(settings, detectorContexts, scanTaskFactory);
        }

        /// <summary>
        /// The capability is checked on each call, so the choice follows the scan's current
        /// IsAlternatingScanSupported value. Both variants throw at Run if the settings carry no
        /// drift compensation settings.
        /// </summary>
        public IDriftCompensableScanTask CreateDriftAreaScanTask(SpectrumImageTaskSettings settings,
            IEnumerable<IScanningDetectorContext> detectorContexts, IStemDetectorContext driftContext)
        {
            if (scan.IsAlternatingScanSupported)
            {
                Logger.LogNotification("Creating alternating scan task.");
                return new AlternatingScanTask(settings, detectorContexts, driftContext, scanTaskFactory);
            }
            Logger.LogNotification("Creating a composed scan task.");
            return new ComposedScanTask(settings, detectorContexts, driftContext, scanTaskFactory);
        }
    }
}
