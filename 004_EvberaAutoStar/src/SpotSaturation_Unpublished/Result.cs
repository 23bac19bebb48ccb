/*
 * Outcome of a spot saturation run: its quality and a message.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.SpotSaturation_Unpublished
{
    public class Result
    {
        public ResultQuality Quality { get; set; }
        public string Message { get; set; }
    }
}
