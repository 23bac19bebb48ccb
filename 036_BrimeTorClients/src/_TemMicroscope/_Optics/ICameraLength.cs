using BrimeTor.Libraries.TemMicroscope.Structures;
using System.Collections.Generic;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// The camera length of the microscope
    /// </summary>
    public interface ICameraLength
    {
        /// <summary>
        /// Gets the available camera length values.
        /// </summary>
        List<CameraLengthData> AvailableValues { get; }

        /// <summary>
        /// Gets or sets the current camera length.
        /// </summary>
        CameraLengthData Value { get; set; }

        /// <summary>
        /// Increases the camera length by defined number of steps
        /// </summary>
        /// <param name="steps">
        /// The number of steps
        /// </param>
        /// <returns>
        /// The new values which were set in camera length
        /// </returns>
        CameraLengthData Increase(int steps);
    }
}
