/*
 * Runs the offline beam-tilt auto focus. It throws TaskFailedException unless the column operating
 * mode is TEM, then requests the camera named in the settings. It returns a results object with
 * two zero values and a point at (0, 0), independent of the rest of the settings.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Offline
{
    public class BeamTiltAutoFocus : IBeamTiltAutoFocus
    {
        private readonly IColumn ompColumn;

        private readonly ICameraProvider cameraProvider;

        public BeamTiltAutoFocus(IColumn ompColumn, ICameraProvider cameraProvider)
        {
            this.ompColumn = ompColumn;
            this.cameraProvider = cameraProvider;
        }

        public RunBeamTiltAutoFocusResults Run(RunBeamTiltAutoFocusSettings settings)
        {
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.Tem)
            {
                throw new TaskFailedException(@"Precondition is not satisfied." +
                                              @"System is not in TEM mode");
            }

            // The camera returned here is discarded; only the call itself has an effect.
            cameraProvider.GetCamera(settings.CameraDetector);

            return new RunBeamTiltAutoFocusResults(0,0,new Point(0,0));
        }
    }
}
