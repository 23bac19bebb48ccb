using Sky.Exceptions;

namespace Evbera.AutoStar.Common.Exceptions
{
    /// <summary>
    /// No result is available yet.
    /// </summary>
    public class TaskResultNotAvailableException : CustomException
    {
        public TaskResultNotAvailableException(string message) : base(message)
        {
        }
    }
}
