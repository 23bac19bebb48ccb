namespace Rendario.DataServices
{
    /// <summary>
    /// Contains enumerations and other helpful properties pertaining to DataServices.
    /// </summary>
    public enum ServiceBindingType
    {
        /// <summary>
        /// The binding type is not known.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A binding has been chosen automatically based on some logic.
        /// </summary>
        Automatic = 1,
        /// <summary>
        /// Named pipes binding type.
        /// </summary>
        NamedPipe = 2,
        /// <summary>
        /// Tcp binding type.
        /// </summary>
        Tcp = 3,
        /// <summary>
        /// HTTP binding type.
        /// </summary>
        Http = 4,
    }
}
