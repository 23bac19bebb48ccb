/*
 * Carries a quality rating and beam-to-objective-pole-axis angle for tilt correction.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.FocusImage
{
  public class TiltResult
  {
    public ResultQuality Quality { get; set; }
    public double BeamToObjectivePoleAxisAngle { get; set; }
  }
}
