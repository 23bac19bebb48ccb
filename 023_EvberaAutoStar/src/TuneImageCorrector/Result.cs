/*
 * Plain holder for an outcome: a quality rating, message text and a numeric error code.
 */
namespace Evbera.AutoStar.TuneImageCorrector
{
    public class Result
    {
        public Common.Types.ResultQuality Quality { get; set; }

        public string Message { get; set; }

        public int ErrorCode { get; set; }
    }
}
