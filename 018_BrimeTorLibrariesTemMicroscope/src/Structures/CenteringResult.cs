using BrimeTor.Libraries.TemMicroscope._StructuresShell;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>
    /// Class for the shift centering result.
    /// </summary>
    public class CenteringResult: _StructuresShell.CenteringResult
    {
        /// <summary>
        /// Creates a new instance of <see cref="CenteringResult"/> class.
        /// </summary>
        public CenteringResult() { }

        /// <summary>
        /// Creates a new instance of <see cref="CenteringResult"/> class.
        /// </summary>
        /// <param name="name">Name of the shift.</param>
        /// <param name="offCenterDistance">Value of the shift used for auto calibration.</param>
        public CenteringResult(string name, double offCenterDistance) : base(name, offCenterDistance)
        {
        }
    }
}
