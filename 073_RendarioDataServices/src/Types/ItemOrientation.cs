namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The Orientation recorded for a sample, can be either Flipped or Unknown
    /// </summary>
    public enum ItemOrientation
    {
        /// <summary>
        /// The orientation is not known.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The identified item is flipped relative to expectation
        /// </summary>
        Flipped = 1,
    }
}
