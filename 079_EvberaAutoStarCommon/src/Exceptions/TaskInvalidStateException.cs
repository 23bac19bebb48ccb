using Sky.Exceptions;

namespace Evbera.AutoStar.Common.Exceptions
{
    /// <summary>
    /// The task is not in a state that allows the call.
    /// </summary>
    public class TaskInvalidStateException : CustomException
    {
        public TaskInvalidStateException(string message) : base(message)
        {
        }
    }
}
