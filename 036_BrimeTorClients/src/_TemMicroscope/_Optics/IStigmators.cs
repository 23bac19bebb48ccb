using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// The state of microscope stigmators
    /// </summary>
    public interface IStigmators
    {
        /// <summary>
        /// Gets or sets the objective stigmator 
        /// </summary>
        Point ObjectiveStigmator { get; set; }
        /// <summary>
        /// Gets or sets the diffraction stigmator 
        /// </summary>
        Point DiffractionStigmator { get; set; }
        /// <summary>
        /// Gets or sets the condenser stigmator
        /// </summary>
        Point CondenserStigmator { get; set; }
        /// <summary>
        /// Gets or sets the gun stigmator
        /// </summary>
        Point GunStigmator { get; set; }
   }
}
