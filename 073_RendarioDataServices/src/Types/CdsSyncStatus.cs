namespace Rendario.DataServices.Types
{
    /// <summary>
    /// CDS Sync Status
    /// </summary>
    public enum CdsSyncStatus
    {
        /// <summary>
        /// Type has not been identified.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Sync disabled
        /// </summary>
        DisabledSync = 1,

        /// <summary>
        /// Sync problematic
        /// </summary>
        ProblemSync = 2,

        /// <summary>
        /// Sync completed 
        /// </summary>
        Synchronized = 3,

        /// <summary>
        /// Pending sync 
        /// </summary>
        PendingSync = 4,

        /// <summary>
        /// Sync skipped 
        /// </summary>
        SkipSync = 5,

        /// <summary>
        /// Sync temporarily disabled 
        /// </summary>
        TempDisabledSync = 6,

        /// <summary>
        /// Sync success to 100%
        /// </summary>
        SyncSuccess100 = 7,

        /// <summary>
        /// Sync failed
        /// </summary>
        SyncFail = 8,

        /// <summary>
        /// Sync failed to 100%
        /// </summary>
        SyncFail100 = 9,

    }
}
