namespace BrimeTor.Clients._TemMicroscope._Service._BrimeTor
{
    /// <summary>
    /// Script-side stop and pause checks. IsStopRequested and IsPauseRequested only report the
    /// request; CheckStopRequested and CheckPauseRequested act on it, so long loops should call
    /// them each pass.
    /// </summary>
    public interface IClient
    {
        /// <summary>
        /// Gets the Client Version.
        /// </summary>      
        string Version { get; }
        /// <summary>
        /// Gets a value indicating Stop is requested by the User.
        /// </summary>       
        bool IsStopRequested { get;   }
        /// <summary>
        /// Gets a value indicating Pause is requested by the User.
        /// </summary>       
        bool IsPauseRequested { get; }
        /// <summary>
        /// Checks is a stop is request to a client.
        /// </summary>
        void CheckStopRequested();
        /// <summary>
        /// Causes the script to pause periodically.
        /// </summary>
        void CheckPauseRequested();
    }
}
