using BrimeTor.Libraries.TemMicroscope._StructuresShell;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>
    /// Class for the unit
    /// </summary>
    public class Unit : _StructuresShell.Unit
    {
        /// <summary>
        /// Creates a new instance of <see cref="Unit"/> class.
        /// </summary>
        public Unit() { }

        /// <summary>
        /// Creates a new instance of <see cref="Unit"/> class.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="prefixPower"></param>
        public Unit(string unit, int? prefixPower) : base(unit, prefixPower)
        {
        }
    }
}
