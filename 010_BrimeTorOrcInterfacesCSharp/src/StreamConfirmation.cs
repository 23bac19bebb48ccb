/*
 * Acknowledges stream traffic by pairing the stream's id with a received sequence number.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class StreamConfirmation
    {
        #region Construction
        public StreamConfirmation()
        {
        }
        #endregion
        #region Properties
        public WideStreamId WideStreamId { get; set; }
        public int          ReceivedSequenceNumber { get; set; }
        #endregion
    }
}
