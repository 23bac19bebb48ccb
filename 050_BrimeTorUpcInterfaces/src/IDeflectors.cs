using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc.Interfaces
{
    /// <summary>
    /// Provides access to all electron beam deflectors.
    /// </summary>
    public interface IDeflectors
    {
        /// <summary>
        /// This is "Image Beam Tilt" X and Y for illumination or column centring.
        /// </summary>
        Point BeamTilt { get; set; }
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
        Point GunTilt { get; set; }
        /// <summary>
        /// This is "Gun Beam Shift".
        /// </summary>
        Point GunShift { get; set; }
        /// <summary>
        /// This is "Diffraction Mode Image Tilt" deflector.
        /// </summary>
        Point ImageTilt { get; set; }
        /// <summary>
        /// Logical variant of ImageTilt, kept beside the raw value so callers choose the coordinate
        /// frame.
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
    }

}
