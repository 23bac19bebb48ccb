/*
 * Holds the two input values: probe semi-aperture angle and probe current.
 */
namespace Evbera.AutoStar.TuneProbeCorrector
{
    public class Settings
    {
        public double ProbeSemiApertureAngle { get; set; }

        public double ProbeCurrent { get; set; }
    }
}
