using BrimeTor.TemCommon.Primitives;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Provides low-level (raw) access to all electron beam deflectors, including those whose range is not exposed to the users Imaging/AcquisitionDeflector API.
    /// </summary>
    public interface IDeflectorsRaw
    {
        /// <summary>
        /// Identifies whether the X Deflector is available (should be disabled after the red-pen reset).
        /// </summary>
        bool XDeflectorAvailable { get; }
        /// <summary>
        /// Upper range for "Image Beam Tilt" deflector.
        /// </summary>
        Point BeamUpper { get; set; }
        /// <summary>
        /// Lower range for "Image Beam Tilt" deflector.
        /// </summary>
        Point BeamLower { get; set; }
        /// <summary>
        /// Upper range for "Gun Beam Tilt" deflector.
        /// </summary>
        Point GunUpper { get; set; }
        /// <summary>
        /// Lower range for "Gun Beam Tilt" deflector.
        /// </summary>
        Point GunLower { get; set; }
        /// <summary>
        /// Upper range for "Image Tilt" deflector.
        /// </summary>
        Point ImageUpper { get; set; }
        /// <summary>
        /// Lower range for "Image Tilt" deflector.
        /// </summary>
        Point ImageLower { get; set; }
        /// <summary>
        /// Upper range for the "X Deflector".
        /// </summary>
        Point XUpper { get; set; }
        /// <summary>
        /// Lower range for the "X Deflector".
        /// </summary>
        Point XLower { get; set; }
    }
}
