/*
 * Runs the offline auto coma correction. It refuses to run unless the column is in TEM operating
 * mode, then asks the camera provider for the detector named in the settings. It returns a results
 * object of fixed zero values and a true flag, whatever the other settings say.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Offline
{
    public class AutoComaCorrection : IAutoComaCorrection
    {
        private readonly IColumn ompColumn;
        private readonly ICameraProvider cameraProvider;

        public AutoComaCorrection(IColumn ompColumn, ICameraProvider cameraProvider)
        {
            this.ompColumn = ompColumn;
            this.cameraProvider = cameraProvider;
        }

        public RunAutoComaCorrectionResults Run(RunAutoComaCorrectionSettings settings)
        {
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.Tem)
            {
                throw new TaskFailedException("Invalid precondition(s): column operating mode is not TEM.");
            }

            // The returned camera is not used, so this call counts only for what GetCamera itself
            // does with the detector name.
            cameraProvider.GetCamera(settings.CameraDetector);

            return new RunAutoComaCorrectionResults(0, 0, 0, 0, 0, 0, 0, 0, true);
        }
    }
}
