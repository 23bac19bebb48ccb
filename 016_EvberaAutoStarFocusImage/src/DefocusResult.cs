/*
 * Carries a quality rating and eucentric Z offset for defocus correction.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.FocusImage
{
  public class DefocusResult
  {
    public ResultQuality Quality { get; set; }
    public double EucentricOffsetInZ { get; set; }
  }
}
