using System.Collections.Generic;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Reads and writes optics alignment parameters by element and parameter name.
    /// </summary>
    public interface IOpticsAlignmentParameters
    {
        IReadOnlyList<string> AvailableElements { get; }
        IReadOnlyList<string> GetElementParameters(string element);
        /// <summary>
        /// A value may be a scalar or an array.
        /// </summary>
        object ReadParameter(string element, string parameter);
        void WriteParameter(string element, string parameter, object value);
    }
}
