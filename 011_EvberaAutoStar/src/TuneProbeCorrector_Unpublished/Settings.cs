/*
 * Mutable pair of doubles, probe semi-aperture angle and probe current, with no range checks.
 */
namespace Evbera.AutoStar.TuneProbeCorrector_Unpublished
{
    public class Settings
    {
        public double ProbeSemiApertureAngle { get; set; }
        public double ProbeCurrent { get; set; }
    }
}
