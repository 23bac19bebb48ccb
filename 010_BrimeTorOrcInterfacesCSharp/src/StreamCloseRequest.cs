/*
 * Asks to close the stream identified by its WideStreamId.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class StreamCloseRequest
    {
        #region Construction
        public StreamCloseRequest()
        {
        }
        #endregion
        #region Properties
        public WideStreamId WideStreamId { get; set; }
        #endregion
    }
}
