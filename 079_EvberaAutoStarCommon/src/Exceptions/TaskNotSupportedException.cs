using Sky.Exceptions;

namespace Evbera.AutoStar.Common.Exceptions
{
    /// <summary>
    /// The task is not supported on this system.
    /// </summary>
    public class TaskNotSupportedException : CustomException
    {
        public TaskNotSupportedException(string message) : base(message)
        {
        }
    }
}
