using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// Monochromator control
    /// </summary>
    public interface IMonochromator
    {
        /// <summary>
        /// Gets or sets the shift of the first filter lens (F1).
        /// </summary>
        Point Shift { get; set; }
        /// <summary>
        /// Gets or sets the focus that can be adjusted with the first filter lens (F1).
        /// </summary>
        double Focus { get; set; }
    }
}
