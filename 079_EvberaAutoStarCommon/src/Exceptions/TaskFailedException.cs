/*
 * Exception that reports a failed task, passing only its message to CustomException.
 */
using Sky.Exceptions;

namespace Evbera.AutoStar.Common.Exceptions
{
    /// <summary>
    /// The task failed.
    /// </summary>
    public class TaskFailedException : CustomException
    {
        public TaskFailedException(string message) : base(message)
        {
        }
    }
}
