/*
 * Runs the offline objective auto stigmator. Unless the column operating mode is TEM it throws
 * ApplicationServerException, not the TaskFailedException used by the coma and beam-tilt classes.
 * Otherwise it requests the camera named in the settings and returns a results object of three
 * zeros and a true flag.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Offline
{
    public class ObjectiveAutoStigmator : IObjectiveAutoStigmator
    {
        private readonly IColumn ompColumn;

        private readonly ICameraProvider cameraProvider;

        public ObjectiveAutoStigmator(IColumn ompColumn, ICameraProvider cameraProvider)
        {
            this.ompColumn = ompColumn;
            this.cameraProvider = cameraProvider;
        }

        public RunObjectiveAutoStigmatorResults Run(RunObjectiveAutoStigmatorSettings settings)
        {
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.Tem)
            {
                throw new ApplicationServerException(@"Invalid precondition(s): column operating mode is not TEM.");
            }

            // The camera returned here is not kept or used.
            cameraProvider.GetCamera(settings.CameraDetector);

            return new RunObjectiveAutoStigmatorResults(0, 0, 0, true);
        }
    }
}
