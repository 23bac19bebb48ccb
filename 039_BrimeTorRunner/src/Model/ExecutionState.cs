namespace BrimeTor.Runner.Model
{
    /// <summary>
    /// Represents the current state of the executable script.
    /// </summary>
    public enum ExecutionState
    {
        /// <summary>
        /// Script is not running.
        /// </summary>
        Stopped,

        /// <summary>
        /// Script is running.
        /// </summary>
        Running,

        /// <summary>
        /// Script is running and has been paused.
        /// </summary>
        Paused,

        /// <summary>
        /// Stop script has been requested but not yet applied.
        /// </summary>
        StopRequested,

        /// <summary>
        /// Pause for script has been requested but not yet applied.
        /// </summary>
        PauseRequested,

        /// <summary>
        /// Resume for script has been requested but not yet applied.
        /// </summary>
        ResumeRequested,
    }
}
