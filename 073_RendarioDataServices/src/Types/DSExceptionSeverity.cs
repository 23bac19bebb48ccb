using System;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// DataServices exception severity.
    /// </summary>
    // Note: because this is used as a bit mask along with Processes.XSeverity.SeverityXXX enums, 
    // Be extra careful about adding or changing enumerated values here.
    public enum DSExceptionSeverity
    {
        /// <summary>
        /// Type is unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A critical DSExceptionSeverity.
        /// </summary>
        Critical = 1,
        /// <summary>
        /// An error DSExceptionSeverity.
        /// </summary>
        Error = 2,
        /// <summary>
        /// A warning DSExceptionSeverity.
        /// </summary>
        Warning = 4,
        /// <summary>
        /// An informational DSExceptionSeverity.
        /// </summary>
        Information = 8,
        /// <summary>
        /// An alert DSExceptionSeverity: an error the database raised for the user to see.
        /// </summary>
        Alert = 16,
    }
}
