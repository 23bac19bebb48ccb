using System;

namespace BrimeTor.Orc.CSharp.Exceptions
{
    /// <summary>
    /// Signals that a client could not create or rejoin a session during the handshake.
    /// </summary>
    internal class SessionJoinException : Exception
    {
        public SessionJoinException(string message) : base(message)
        {
            // Nothing to do here.
        }

        public SessionJoinException(string message, Exception innerException) : base(message, innerException)
        {
            // Nothing to do here.
        }
    }
}
