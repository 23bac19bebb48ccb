/*
 * Offline STEM auto focus that enforces its preconditions and returns a fixed result. Run requires
 * STEM operating mode together with the diffraction projector mode. It also requires the requested
 * scanning detector to be reported available by the scanning detector provider. When both checks
 * pass, it returns two zero values.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Attributes;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using Rendario.Types;

namespace BrimeTor.Servers.Implementation.AutoFunctions.Offline
{
    /// <summary>
    /// Provides auto STEM auto focus.
    /// </summary>
    [OfflineModeAllowed]
    public class StemAutoFocus : IStemAutoFocus
    {
        private readonly IColumn ompColumn;
        private readonly IScanningDetectorProvider scanningDetectorProvider;

        /// <summary>
        /// Construct an StemAutoFocus.
        /// </summary>
        public StemAutoFocus(IColumn ompColumn, IScanningDetectorProvider scanningDetectorProvider)
        {
            this.ompColumn = ompColumn;
            this.scanningDetectorProvider = scanningDetectorProvider;
        }

        /// <inheritdoc/>
        public RunStemAutoFocusResults Run(RunStemAutoFocusSettings settings)
        {
            // Both conditions must hold; for example, STEM mode with any projector mode other than
            // diffraction still throws.
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.ColumnStemOperatingMode || ompColumn.Mode.ProjectorMode != ProjectorMode.ProjectorModeDiffraction)
            {
                throw new ApplicationServerException("There was an error in auto focus function." +
                                                      "Messages: Precondition is not satisfied." +
                                                      " System is not in STEM mode or projection is not Diffraction mode");
            }
                        
            // This check runs only after the mode check passes, so when both fail the mode error
            // is the one reported.
            if (!scanningDetectorProvider.IsScanningDetectorAvailable(settings.ScanningDetector))
            {
                // The message quotes the detector name exactly as given in the settings.
                var errorMessage = $"Scanning detector '{settings.ScanningDetector}' not found.";
                throw new ApplicationServerException(errorMessage);
            }

            // The two zero values are returned on every call that gets past both checks.
            return new RunStemAutoFocusResults(0, 0);
        }
    }
}
