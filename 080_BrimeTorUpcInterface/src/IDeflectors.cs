using BrimeTor.TemCommon.Primitives;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Provides access to all electron beam deflectors.
    /// </summary>
    public interface IDeflectors
    {
        /// <summary>
        /// This is "Image Beam Tilt" X and Y for illumination or column centring.
        /// </summary>
        Point BeamTiltLogical { get; set; }
        /// <summary>
        /// This is "Image Beam Shift / Beam Shift" X and Y for illumination or column centring.
        /// </summary>
        Point BeamShift { get; set; }
        /// <summary>
        /// Logical variant of BeamShift; both describe the same deflector in different coordinates,
        /// so setting one changes what the other reads.
        /// </summary>
        Point BeamShiftLogical { get; set; }
        /// <summary>
        /// This is "Gun Beam Tilt".
        /// </summary>
        Point GunTiltLogical { get; set; }
        /// <summary>
        /// This is "Gun Beam Shift".
        /// </summary>
        Point GunShiftLogical { get; set; }
        /// <summary>
        /// This is "Diffraction Mode Image Tilt" deflector.
        /// </summary>
        Point ImageTilt { get; set; }
        /// <summary>
        /// Logical variant of ImageTilt.
        /// </summary>
        Point ImageTiltLogical { get; set; }
        /// <summary>
        /// This is "TEM Mode Image Shift".
        /// </summary>
        Point ImageShift { get; set; }
        /// <summary>
        /// Logical variant of ImageShift; mixing it with ImageShift values gives wrong positions.
        /// </summary>
        Point ImageShiftLogical { get; set; }
        /// <summary>
        /// Shift and tilt of the X deflector; check XDeflectorAvailable first.
        /// </summary>
        Point XShift { get; set; }
        Point XTilt { get; set; }
        bool XDeflectorAvailable { get; }
    }
}
