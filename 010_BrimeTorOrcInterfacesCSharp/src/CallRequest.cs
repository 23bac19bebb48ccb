/*
 * Describes one call to be performed: its session and call number, target object, method,
 * parameters and whether it is asynchronous. Setting SessionId or CallId rebuilds the combined
 * WideCallId each time. After Freeze those two setters throw, so the identity stays fixed while
 * the other properties remain writable.
 */
using System;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class CallRequest
    {
        #region Construction
        public CallRequest()
        {
            this.isFrozen = false;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Example: setting SessionId "s" first yields WideCallId "[s:0]", then CallId = 7 replaces
        /// it with "[s:7]". Until either setter runs, WideCallId is null.
        /// </summary>
        public string         SessionId      { get { return this.sessionId; } set { if (this.isFrozen) { throw new InvalidOperationException("An attempt was made to set session ID on a frozen call request."); } this.sessionId = value; this.wideCallId = new WideCallId(this.sessionId, this.callId); } }
        public int            CallId         { get { return this.callId; }    set { if (this.isFrozen) { throw new InvalidOperationException("An attempt was made to set call ID on a frozen call request."); } this.callId = value; this.wideCallId = new WideCallId(this.sessionId, this.callId); } }
        public WideCallId     WideCallId     { get { return this.wideCallId; } }
        public Byte           AttemptNumber  { get; set; }
        public string         ObjectId       { get; set; }
        public string         MethodName     { get; set; }
        public CallParameters Parameters     { get; set; }
        public Boolean        IsAsync        { get; set; }
        #endregion
        #region Public operations
        public void Freeze()
        {
            this.isFrozen = true;
        }
        #endregion
        #region Data
        /// <summary>
        /// Nothing sets this back to false once Freeze has been called.
        /// </summary>
        private bool        isFrozen;
        private string      sessionId;
        private int         callId;
        private WideCallId  wideCallId;
        #endregion
    }
}
