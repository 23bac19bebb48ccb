namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The file protocol
    /// </summary>
    public enum FileProtocolType
    {
        /// <summary>
        /// The protocol is unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The file is on a local physical or mapped drive.
        /// </summary>
        LocalVolume = 1,
        /// <summary>
        /// The file is located at an address pointed to by a UNC path.
        /// </summary>
        UNC = 2,
        /// <summary>
        /// The file is located at an HTTP address.
        /// </summary>
        HTTP = 3,
        /// <summary>
        /// The file is located at an FTP address.
        /// </summary>
        FTP = 4,
        /// <summary>
        /// The file is located at an HTTPS address.
        /// </summary>
        HTTPS = 5,

    }
}
