namespace BrimeTor.Runner.Model
{
    /// <summary>
    /// Represents the content of signal files, a mechanism to communicate between a master an the scripting environment.
    /// </summary>
    public enum SignalFileString
    {
        /// <summary>
        /// A common request to stop,
        /// Master: writes "StopRequest" and waits until file content changes to:
        /// BrimeTorInfra: does some stuff, sets file content to "" 
        /// </summary>
        StopRequest,

        /// <summary>
        /// A common request to pause,
        /// Master: writes "PauseRequest"
        /// BrimeTorInfra: writes "PauseAccepted" when pause request is accepted
        /// Master: writes "ResumeRequest" when pause should be resumed
        /// BrimeTorInfra: writes "ResumeAccepted" when normal execution resumed.
        /// </summary>
        PauseRequest,
        /// <summary>
        /// Written back in answer to PauseRequest; the master should not treat the script as paused
        /// before this value appears.
        /// </summary>
        PauseAccepted,
        ResumeRequest, 
        /// <summary>
        /// Written back in answer to ResumeRequest once normal execution has resumed.
        /// </summary>
        ResumeAccepted
    }
}
