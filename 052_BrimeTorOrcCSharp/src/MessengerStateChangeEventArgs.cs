using System;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class bundles information about a messenger state change occurrence.
    /// </summary>
    internal class MessengerStateChangeEventArgs : EventArgs
    {
        #region Public constructor and properties

        /// <summary>
        /// Instantiates the event args class with the given values.
        /// </summary>
        internal MessengerStateChangeEventArgs(int connectionId, MessengerState state)
        {
            // Both values are fixed at construction. Handlers receive the connection id and the
            // state the messenger moved to, not the previous state.
            ConnectionId = connectionId;
            State = state;
        }

        /// <summary>
        /// Gets the connection id of the event's messenger.
        /// </summary>
        public int ConnectionId
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the new state of the messenger.
        /// </summary>
        public MessengerState State
        {
            get;
            private set;
        }

        #endregion
    }
}
