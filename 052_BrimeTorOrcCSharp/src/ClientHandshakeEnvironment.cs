using System;
using BrimeTor.FramedTransport.CSharp;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class keeps all the data relevant to a single, ongoing, client-side handshake routine.
    /// </summary>
    internal class ClientHandshakeEnvironment : HandshakeEnvironment
    {
        /// <summary>
        /// Initializes new instance of the ClientHandshakeEnvironment class
        /// requiring to start a new session.
        /// </summary>
        public ClientHandshakeEnvironment(IFrameSocket socket)
            : base(socket)
        {
            // The new-session form has no desired id. DesiredSessionId stays null until
            // UseOfferedSessionId is called.
            this.isNewSession = true;
            this.desiredSessionId = null;
        }

        /// <summary>
        /// Initializes new instance of the ClientHandshakeEnvironment class
        /// allowing to continue an existing session. 
        /// </summary>
        public ClientHandshakeEnvironment(IFrameSocket socket, string desiredSessionId)
            : base(socket)
        {
            this.isNewSession = false;
            this.desiredSessionId = desiredSessionId;
        }


        /// <summary>
        /// The client side fixes these values at construction, so the public setters of the base
        /// class throw here. The fields can still be changed directly or through
        /// UseOfferedSessionId.
        /// </summary>
        protected override void SetIsNewSession(bool value)
        {
            throw new InvalidOperationException("Changing IsNewSession is not allowed in ClientHandshakeEnvironment.");
        }

        protected override void SetDesiredSessionId(string value)
        {
            throw new InvalidOperationException("Changing DesiredSessionId is not allowed in ClientHandshakeEnvironment.");
        }

        /// <summary>
        /// This writes the field directly and bypasses the DesiredSessionId setter, which throws on
        /// the client. It lets the client adopt an id the server offered.
        /// </summary>
        public void UseOfferedSessionId(string offeredSessionId)
            {
            this.desiredSessionId = offeredSessionId;
        }
    }
}
