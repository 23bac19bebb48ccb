using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// Access the state of the microscope beam and image shift, and gun tilt deflectors
    /// </summary>
    /// <remarks>
    /// Newly records made by recording instrument model calibrations are immediately available to operating environment and RPC client.
    /// </remarks>
    public interface IDeflectors
    {
        /// <summary>
        /// Gets or sets the gun tilt deflector
        /// </summary>
        Point GunTilt { get; set; }
        /// <summary>
        /// Gets or sets the gun shift deflector
        /// </summary>
        Point GunShift { get;  set; }
        /// <summary>
        /// Gets or sets the beam shift deflector
        /// </summary>
        Point BeamShift { get; set; }
        /// <summary>
        /// Gets or sets the beam tilt deflector
        /// </summary>
        Point BeamTilt { get; set; }
        /// <summary>
        /// Gets or sets the image tilt deflector
        /// </summary>
        /// <remarks>Not supported on newer BrimeTor systems(CEOS)</remarks>
        Point ImageTilt { get; set; }
        /// <summary>
        /// Gets or sets the image shift deflector
        /// </summary>
        Point ImageShift { get;  set; }
    }
}
