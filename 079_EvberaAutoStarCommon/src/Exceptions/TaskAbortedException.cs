using Sky.Exceptions;

namespace Evbera.AutoStar.Common.Exceptions
{
    /// <summary>
    /// The task was aborted.
    /// </summary>
    public class TaskAbortedException : CustomException
    {
        public TaskAbortedException(string message) : base(message)
        {
        }
    }
}
