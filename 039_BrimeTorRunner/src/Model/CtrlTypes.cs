using System;
using System.Linq;

namespace BrimeTor.Runner.Model
{
    /// <summary>
    /// Enum describing different messages sent from the system to the application.
    /// </summary>
    public enum CtrlTypes : uint
    {
        /// <summary>
        /// A CTRL+C signal was received.
        /// </summary>
        CTRL_C_EVENT = 0,

        /// <summary>
        /// A CTRL+BREAK signal was received.
        /// </summary>
        CTRL_BREAK_EVENT = 1,

        /// <summary>
        /// A signal that the system sends to all processes attached to a console when the user closes the console.
        /// </summary>
        CTRL_CLOSE_EVENT = 2,

        /// <summary>
        /// A signal that the system sends to all processes attached to a console when the user is logging off.
        /// </summary>
        CTRL_LOGOFF_EVENT = 5,

        /// <summary>
        /// A signal that the system sends to all processes attached to a console when the system is shutting down.
        /// </summary>
        CTRL_SHUTDOWN_EVENT = 6
    }
}
