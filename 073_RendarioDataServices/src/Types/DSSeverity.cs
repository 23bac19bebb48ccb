namespace Rendario.DataServices.Types
{
    /// <summary>
    /// DataServices severity.
    /// </summary>
    public enum DSSeverity
    {
        /// <summary>
        /// Severity is unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A critical severity.
        /// </summary>
        Critical = 1,
        /// <summary>
        /// An error severity.
        /// </summary>
        Error = 2,
        /// <summary>
        /// A warning severity.
        /// </summary>
        Warning = 4,
        /// <summary>
        /// A caution severity.
        /// </summary>
        Caution = 6,
        /// <summary>
        /// An informational severity.
        /// </summary>
        Information = 8,
        /// <summary>
        /// An okay severity.
        /// </summary>
        Okay = 10,
        /// <summary>
        /// A good severity.
        /// </summary>
        Good = 12,
    }
}
