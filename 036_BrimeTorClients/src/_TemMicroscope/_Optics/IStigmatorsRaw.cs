using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// Provides access to the state of microscope stigmators
    /// </summary>
    public interface IStigmatorsRaw
    {
        /// <summary>
        /// Gets or sets the raw objective stigmator matrix.
        /// </summary>        
        Point ObjectiveStigmator { get; set; }
        /// <summary>
        ///  Gets or sets the raw condenser stigmator matrix.
        /// </summary>        
        Point CondenserStigmator { get; set; }
        /// <summary>
        /// Gets or sets the raw diffraction stigmator matrix.
        /// </summary>        
        Point DiffractionStigmator { get; set; }
        /// <summary>
        /// Gets or sets the raw gun stigmator matrix.
        /// </summary>        
        Point GunStigmator { get; set; }
        /// <summary>
        /// Gets or sets the raw x stigmator.
        /// </summary>        
        Point XStigmator { get; set; }            
    }
}
