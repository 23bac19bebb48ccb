/*
 * Bundles a quality and a message with defocus and tilt results, each carrying its own quality.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.FocusImage
{
  public class Result
  {
    public ResultQuality Quality { get; set; }
    public DefocusResult DefocusResult { get; set; }
    public TiltResult TiltResult { get; set; }
    public string Message { get; set; }
  }
}
