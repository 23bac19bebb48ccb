/*
 * Holds the socket and session-id choices for one handshake. Reads of IsNewSession and
 * DesiredSessionId go straight to the protected fields, while their public setters go through
 * abstract hooks, so each subclass decides whether those values may be changed.
 */
using BrimeTor.FramedTransport.CSharp;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class keeps all the data relevant to a single, ongoing, handshake routine.
    /// </summary>
    internal abstract class HandshakeEnvironment
    {
        protected bool isNewSession;
        protected string desiredSessionId;

        protected abstract void SetIsNewSession(bool value);
        protected abstract void SetDesiredSessionId(string value);

        protected HandshakeEnvironment(IFrameSocket socket)
        {
            Socket = socket;
        }

        public IFrameSocket Socket { get; private set; }

        public bool IsNewSession
        {
            get { return this.isNewSession; }
            set
            {
                this.SetIsNewSession(value);
            }
        }

        public string DesiredSessionId
        {
            get { return this.desiredSessionId; }
            set
            {
                this.SetDesiredSessionId(value);
            }
        }

        /// <summary>
        /// Unlike the two values above, anyone can write this directly, with no subclass hook.
        /// </summary>
        public string AssignedSessionId { get; set; }

    }
}
