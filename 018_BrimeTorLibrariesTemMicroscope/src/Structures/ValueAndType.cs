using BrimeTor.Libraries.TemMicroscope._StructuresShell;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>
    /// Class for the property.
    /// </summary>
    public class ValueAndType:_StructuresShell.ValueAndType
    {
        /// <summary>
        /// Creates a new instance of <see cref="ValueAndType"/> class.
        /// </summary>
        public ValueAndType() { }

        /// <summary>
        /// Creates a new instance of <see cref="ValueAndType"/> class.
        /// </summary>
        /// <param name="value">Value of the property.</param>
        /// <param name="type">Type of the property.</param>
        public ValueAndType(string value, string type) : base(value, type)
        {
        }
    }
}
