/*
 * One unit of stream traffic: the target stream, a sequence number and a typed data payload, all
 * freely settable.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class StreamImpulse
    {
        #region Construction
        public StreamImpulse()
        {
        }
        #endregion

        #region Properties
        public WideStreamId            WideStreamId        { get; set; }
        public int                     SequenceNumber      { get; set; }
        public StreamImpulseData       Data                { get; set; }
        #endregion
    }
}
