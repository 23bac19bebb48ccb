namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The coordinate system type.
    /// </summary>
    public enum CoordinateSystemType
    {
        /// <summary>
        /// The type is not known.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A raw offset location.
        /// </summary>
        Raw = 1,
        /// <summary>
        /// An offset where a Cartridge Id was found.
        /// </summary>
        Mapped = 2,
        /// <summary>
        /// A specific station of a holder (e.g. TEMLink station number, PIPS location).
        /// </summary>
        Holder = 3,
        /// <summary>
        /// An offset (x,y) inside a sample.
        /// </summary>
        Sample = 4,
        /// <summary>
        /// A stage position/sample position pair.
        /// </summary>
        Integrated = 5,
        /// <summary>
        /// A user-defined location.
        /// </summary>
        User = 6,
        /// <summary>
        /// A location defined in reference to a Sample Map
        /// </summary>
        SampleMap = 7,
        /// <summary>
        /// A location defined in terms of relative pixel distance from an image.
        /// </summary>
        ImageRelativeDistance = 8,
    }
}
