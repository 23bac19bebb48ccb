/*
 * Declares magnification control: the selectable MagnificationData values, the current value, and
 * Increase, which takes a step count and returns the resulting value.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the magnification calls.
    /// </summary>
    internal interface IMagnificationImplementation
    {
        #region Public interface
        List<MagnificationData> AvailableValues { get; }

        MagnificationData Value { get; set; }

        MagnificationData Increase(int steps);
        #endregion
    }
}
