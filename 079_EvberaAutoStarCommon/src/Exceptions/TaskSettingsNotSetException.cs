using Sky.Exceptions;

namespace Evbera.AutoStar.Common.Exceptions
{
    /// <summary>
    /// No settings were set before the task was run.
    /// </summary>
    public class TaskSettingsNotSetException : CustomException
    {
        public TaskSettingsNotSetException(string message) : base(message)
        {
        }
    }
}
