using BrimeTor.FramedTransport.CSharp;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class keeps all the data relevant to a single, ongoing, server-side handshake routine.
    /// </summary>
    internal class ServerHandshakeEnvironment : HandshakeEnvironment
    {
        public ServerHandshakeEnvironment(IFrameSocket socket, string offeredSessionId)
            : base(socket)
        {
            // The offered id is set once here, and only this class or subclasses can change it.
            this.OfferedSessionId = offeredSessionId;
        }

        public string OfferedSessionId
        {
            get;
            protected set;
        }

        /// <summary>
        /// Null means no timeout was given for this handshake.
        /// </summary>
        public int? Timeout { get; set; }

        protected override void SetIsNewSession(bool value)
        {
            // On the server side both values can be set freely through the base class's public
            // setters.
            this.isNewSession = value;
        }

        protected override void SetDesiredSessionId(string value)
        {
            this.desiredSessionId = value;
        }
    }
}
