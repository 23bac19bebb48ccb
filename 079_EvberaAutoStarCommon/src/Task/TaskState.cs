namespace Evbera.AutoStar.Common.Task
{
    /// <summary>
    /// State of a task. Travels as its Int32 value; keep the numbering.
    /// </summary>
    public enum TaskState
    {
        Idle,
        Running,
        Paused,
        Succeeded,
        Failed,
        Aborted
    }
}
