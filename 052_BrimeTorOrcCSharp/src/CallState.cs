namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// Lifecycle of a call: Initialized, then Queued and BeingProcessed on the server, then ending
    /// in ProcessedSuccessfully or ProcessedWithError.
    /// </summary>
    internal enum CallState
    {
        /// <summary>
        /// The initial state of the call request immediately after it is created.
        /// </summary>
        Initialized,
        
        /// <summary>
        /// The server call request state where it is enqueued within the <see cref="ServerCallManager"/> and is
        /// waiting to be processed by <see cref="CallProcessor"/>.
        /// </summary>
        Queued,
        
        /// <summary>
        /// The state of the server-side call request that is currently being processed.
        /// </summary>
        BeingProcessed,
        
        /// <summary>
        /// The state of the call request when it has been processed and completed successfully.
        /// </summary>
        ProcessedSuccessfully,
        
        /// <summary>
        /// The state of the call request when it has been processed and ended with an error (exception).
        /// </summary>
        ProcessedWithError
    }
}
