/*
 * Describes opening a stream on a target object's named outlet within a session. As in
 * CallRequest, setting SessionId or StreamId rebuilds WideStreamId, but there is no freeze, so the
 * identity can change at any time.
 */
using System;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class StreamOpenRequest
    {
        #region Construction
        public StreamOpenRequest()
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Example: setting only StreamId = 3 gives "[:3]", because a null session formats as
        /// empty. WideStreamId stays null until either setter runs.
        /// </summary>
        public string           SessionId      { get { return this.sessionId; } set { this.sessionId = value; this.wideStreamId = new WideStreamId(this.sessionId, this.streamId); } }
        public int              StreamId       { get { return this.streamId; }  set { this.streamId = value; this.wideStreamId = new WideStreamId(this.sessionId, this.streamId); } }
        public WideStreamId     WideStreamId   { get { return this.wideStreamId; } }
        public Byte             AttemptNumber  { get; set; }
        public string           ObjectId       { get; set; }
        public string           OutletName     { get; set; }
        #endregion
        #region Data
        private string          sessionId;
        private int             streamId;
        private WideStreamId    wideStreamId;
        #endregion
    }
}
