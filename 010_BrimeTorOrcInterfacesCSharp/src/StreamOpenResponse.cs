/*
 * Answers a stream open request with the stream's WideStreamId.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class StreamOpenResponse
    {
        #region Construction
        public StreamOpenResponse()
        {
        }
        #endregion
        #region Properties
        public WideStreamId WideStreamId { get; set; }
        #endregion
    }
}
