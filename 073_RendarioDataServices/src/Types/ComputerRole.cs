namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The computer role.
    /// </summary>
    public enum ComputerRole
    {
        /// <summary>
        /// The computer role is unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The computer is an instrument PC.
        /// </summary>
        MicroscopePC = 1,
        /// <summary>
        /// The computer is a support PC.
        /// </summary>
        SupportPC = 2,
    }
}
