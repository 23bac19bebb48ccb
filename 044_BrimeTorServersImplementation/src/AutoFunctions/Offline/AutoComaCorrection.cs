/*
 * Offline coma correction that validates its inputs and returns a fixed result without acquiring
 * images or changing the column. Run first requires the column to be in TEM operating mode. It
 * then resolves the requested camera through the camera provider and returns eight zero values
 * followed by true.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Attributes;
using BrimeTor.Servers.Implementation.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.AutoFunctions.Offline
{
    /// <summary>
    /// Provides auto coma correction.
    /// </summary>
    [OfflineModeAllowed]
    public class AutoComaCorrection : IAutoComaCorrection
    {
        private readonly IColumn ompColumn;
        private readonly ICameraProvider cameraProvider;

        /// <summary>
        /// Construct an AutoComaCorrection.
        /// </summary>
        public AutoComaCorrection(IColumn ompColumn, ICameraProvider cameraProvider)
        {
            this.ompColumn = ompColumn;
            this.cameraProvider = cameraProvider;
        }

        /// <summary>
        /// Runs the auto coma corrector with given settings.
        /// </summary>
        /// <exception cref="TaskFailedException">Task execution failed.</exception>
        public RunAutoComaCorrectionResults Run(RunAutoComaCorrectionSettings settings)
        {
            // Any operating mode other than TEM throws TaskFailedException before the camera
            // provider is called.
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.ColumnTemOperatingMode)
            {
                throw new TaskFailedException("Invalid precondition(s): column operating mode is not TEM.");
            }

            // The returned camera is discarded; any exception the provider raises for the
            // requested detector propagates to the caller.
            cameraProvider.GetCamera(settings.CameraDetector);

            // The eight numeric results are all zero and the final flag is true on every
            // successful call.
            return new RunAutoComaCorrectionResults(
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    true);
        }
    }
}
