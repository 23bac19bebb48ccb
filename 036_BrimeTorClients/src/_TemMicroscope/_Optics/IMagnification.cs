using BrimeTor.Libraries.TemMicroscope.Structures;
using System.Collections.Generic;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// The magnification of any scanned image data
    /// </summary>
    public interface IMagnification
    {
        /// <summary>
        /// Gets the available magnification values.
        /// </summary>
        List<MagnificationData> AvailableValues { get; }

        /// <summary>
        /// Gets or sets the current magnification data in the Magnification microscope struct.
        /// </summary>
        MagnificationData Value { get; set; }

        /// <summary>
        /// Increases the magnification by defined number of steps
        /// </summary>
        /// <param name="steps">
        /// The number of steps
        /// </param>
        /// <returns>
        /// The new magnification which was set.
        /// </returns>
        MagnificationData Increase(int steps);
    }
}
