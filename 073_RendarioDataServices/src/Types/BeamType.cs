namespace Rendario.DataServices.Types
{

    /// <summary>
    /// The interrogation beam type.
    /// </summary>
    public enum BeamType
    {
        /// <summary>
        /// The interrogation beam type is unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// An Electron interrogation beam.
        /// </summary>
        Electron = 1,
        /// <summary>
        /// An Ion interrogation beam.
        /// </summary>
        Ion = 2,
        /// <summary>
        /// A Photon interrogation beam.
        /// </summary>
        Photon = 3,
    }
}
