using System;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class bundles information about a session manager state change occurrence.
    /// </summary>
    internal class SessionManagerStateChangeEventArgs : EventArgs
    {
        #region Public constructor and properties

        /// <summary>
        /// Instantiates the event args class with the given values.
        /// </summary>
        /// <param name="sessionId">Unique identified of the session.</param>
        /// <param name="state">The new state of the session.</param>
        internal SessionManagerStateChangeEventArgs(string sessionId, SessionManagerState state)
        {
            // Both values are stored unchecked, so SessionId may be null if a caller passes null.
            SessionId = sessionId;
            State = state;
        }

        /// <summary>
        /// Gets the session id of the event's session.
        /// </summary>
        public string SessionId
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the new state of the session.
        /// </summary>
        public SessionManagerState State
        {
            get;
            private set;
        }

        #endregion
    }
}
