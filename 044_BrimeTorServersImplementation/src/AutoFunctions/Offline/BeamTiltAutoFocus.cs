/*
 * Offline beam tilt auto focus that checks preconditions and returns a fixed zero result. Run
 * requires TEM operating mode and resolves the requested camera through the camera provider. It
 * then returns zero for both numeric values together with the point (0, 0).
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
    /// Provides beam tilt auto focus.
    /// </summary>
    [OfflineModeAllowed]
    public class BeamTiltAutoFocus : IBeamTiltAutoFocus
    {
        private readonly IColumn ompColumn;
        private readonly ICameraProvider cameraProvider;

        /// <summary>
        /// construct a BeamTiltAutofocus.
        /// </summary>
        public BeamTiltAutoFocus( IColumn ompColumn,ICameraProvider cameraProvider)
        {
            this.ompColumn = ompColumn;
            this.cameraProvider = cameraProvider;
        }
        /// <inheritdoc/>
        public RunBeamTiltAutoFocusResults Run(RunBeamTiltAutoFocusSettings settings)
        {
            // Outside TEM mode, Run throws TaskFailedException, the same exception type as the
            // offline coma correction.
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.ColumnTemOperatingMode)
            {
                throw new TaskFailedException("Precondition is not satisfied." +
                                            "System is not in TEM mode");
            }

            // The camera is fetched only so that the provider sees the requested detector; the
            // result is not kept.
            cameraProvider.GetCamera(settings.CameraDetector);
                       
            var point = new Point(0, 0);

            // Both numeric fields are zero, and the point is the origin built just above.
            var results = new RunBeamTiltAutoFocusResults(0, 0, point);

            return results;
        }
    }
}
