/*
 * Declares camera length control: the list of selectable CameraLengthData values, the current
 * value, and Increase, which takes a step count and returns the resulting value.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the camera length calls.
    /// </summary>
    internal interface ICameraLengthImplementation
    {
        #region Public interface
        List<CameraLengthData> AvailableValues { get; }

        CameraLengthData Value { get; set; }

        CameraLengthData Increase(int steps);
        #endregion
    }
}
