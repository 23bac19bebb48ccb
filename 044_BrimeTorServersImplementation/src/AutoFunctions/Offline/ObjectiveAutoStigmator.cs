/*
 * Offline objective stigmator that validates the column mode and camera, then returns a fixed
 * result. Run checks for TEM operating mode, resolves the requested camera through the camera
 * provider, and returns three zero values followed by true.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Attributes;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.AutoFunctions.Offline
{
    /// <summary>
    /// Provides objective lens stigmator auto correction.
    /// </summary>
    [OfflineModeAllowed]
    public class ObjectiveAutoStigmator : IObjectiveAutoStigmator
    {
        private readonly IColumn ompColumn;
        private readonly ICameraProvider cameraProvider;

        /// <summary>
        /// Construct an ObjectiveAutoStigmator.
        /// </summary>
        public ObjectiveAutoStigmator(IColumn ompColumn, ICameraProvider cameraProvider)
        {
            this.ompColumn = ompColumn;
            this.cameraProvider = cameraProvider;
        }

        /// <inheritdoc/>
        public RunObjectiveAutoStigmatorResults Run(RunObjectiveAutoStigmatorSettings settings)
        {
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.ColumnTemOperatingMode)
            {
                // Unlike the coma and beam tilt classes, a wrong mode here raises
                // ApplicationServerException rather than TaskFailedException, so callers must
                // catch a different type.
                throw new ApplicationServerException( "Invalid precondition(s): column operating mode is not TEM.");
            }

            // The camera object is not used afterwards; only the call to the provider matters.
            cameraProvider.GetCamera(settings.CameraDetector);
            

            // The three numeric results are zero and the flag is true.
            var results = new RunObjectiveAutoStigmatorResults(
                0,
                0,
                0,
                true);

            return results;
        }
    }
}
