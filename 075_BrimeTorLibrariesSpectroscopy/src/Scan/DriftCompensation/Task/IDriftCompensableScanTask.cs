/*
 * Scan tasks that can run with or without drift compensation. The factory builds them from
 * spectrum image settings and the scanning detector contexts.
 */
using System.Collections.Generic;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task
{
    public interface IDriftCompensableScanTask
    {
        /// <summary>
        /// Runs the scan to its end; a null compensator scans without compensation.
        /// </summary>
        void Run(IDriftCompensator driftCompensator, IDisposableStack disposableStack);
    }

    public interface IDriftCompensableScanTaskFactory
    {
        IDriftCompensableScanTask CreateSimpleScanTask(SpectrumImageTaskSettings settings, IEnumerable<IScanningDetectorContext> detectorContexts);

        /// <summary>
        /// Unlike the simple task, this one also takes a STEM detector context, kept apart from the
        /// scanning detectors, for the drift area.
        /// </summary>
        IDriftCompensableScanTask CreateDriftAreaScanTask(SpectrumImageTaskSettings settings, IEnumerable<IScanningDetectorContext> detectorContexts, IStemDetectorContext driftContext);
    }
}
