/*
 * Runs the offline STEM auto focus by checking two preconditions in order and then returning a
 * results object of two zeros. The column must be in STEM operating mode with the projector in
 * diffraction mode. The scanning detector named in the settings must be reported available by the
 * detector provider. Either failure throws ApplicationServerException.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Offline
{
    public class StemAutoFocus : IStemAutoFocus
    {
        private readonly IColumn ompColumn;

        private readonly IScanningDetectorProvider scanningDetectorProvider;

        public StemAutoFocus(IColumn ompColumn, IScanningDetectorProvider scanningDetectorProvider)
        {
            this.ompColumn = ompColumn;
            this.scanningDetectorProvider = scanningDetectorProvider;
        }

        public RunStemAutoFocusResults Run(RunStemAutoFocusSettings settings)
        {
            // Both conditions must hold, so STEM with any other projector mode is rejected just as
            // TEM mode is.
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.Stem
                || ompColumn.Mode.ProjectorMode != ProjectorMode.ProjectionDiffraction)
            {
                throw new ApplicationServerException(
                    @"There was an error in auto focus function." +
                    @"Messages: Precondition is not satisfied. " +
                    @"System is not in STEM mode or projection is not Diffraction mode");
            }

            // Checked only after the mode test passes, so a wrong mode is reported even when the
            // detector is also missing.
            if (!scanningDetectorProvider.IsScanningDetectorAvailable(settings.ScanningDetector))
            {
                throw new ApplicationServerException($@"Scanning detector '{settings.ScanningDetector}' not found.");
            }

            return new RunStemAutoFocusResults(0, 0);
        }
    }
}
