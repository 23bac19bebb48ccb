using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// Provides access to the state of the microscope beam and image shift, and gun tilt deflectors
    /// </summary>
    /// <remarks>
    /// Newly records made by recording instrument model calibrations are immediately available to operating environment and RPC client.
    /// </remarks>
    public interface IDeflectorsRaw
    {
        /// <summary>
        /// Gets or sets the raw coordinates for the beam lower deflector
        /// </summary>
        Point BeamLower { get; set; }
        /// <summary>
        ///  Gets or sets the raw coordinates for the beam upper deflector
        /// </summary>
        Point BeamUpper { get; set; }
        /// <summary>
        /// Gets or sets the raw coordinates for the gun lower deflector
        /// </summary>
        Point GunLower { get; set; }
        /// <summary>
        /// Gets or sets the raw coordinates for the gun upper deflector
        /// </summary>
        Point GunUpper { get; set; }
        /// <summary>
        /// Gets or sets the raw coordinates for the image lower deflector
        /// </summary>
        Point ImageLower { get; set; }
        /// <summary>
        /// Gets or sets the raw coordinates for the image upper deflector
        /// </summary>
        Point ImageUpper { get; set; }
        /// <summary>
        /// Gets or sets the raw coordinates for the x lower deflector
        /// </summary>
        Point XLower { get; set; }
        /// <summary>
        /// Gets or sets the raw coordinates for the x upper deflector
        /// </summary>
        Point XUpper { get; set; }
    }
}
