using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport
{
    /// <summary>
    /// Class representing dynamic metadata.
    /// </summary>
    public class DynamicMetadata
    {
        /// <summary>
        /// Constructor DynamicMetadata.
        /// </summary>
        /// <param name="dynamicValues">Enumerable of dynamic values.</param>
        public DynamicMetadata(IEnumerable<DynamicValue> dynamicValues)
        {
            // The sequence is copied into a list here, so the list does not change if the source
            // does later and a lazy query is evaluated only once.
            Metadata = dynamicValues.ToList();
        }

        /// <summary>
        /// List of dynamic values.
        /// </summary>
        public IReadOnlyList<DynamicValue> Metadata { get; }
    }

    /// <summary>
    /// Class representing dynamic value.
    /// </summary>
    public class DynamicValue
    {
        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Value.
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// Type.
        /// </summary>
        public DynamicValueType Type { get; }

        /// <summary>
        /// Constructor DynamicValue of a string value.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="value">Value.</param>
        public DynamicValue(string name, string value) : this(name, value, DynamicValueType.String)
        {
        }

        /// <summary>
        /// Constructor DynamicValue.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="value">Value.</param>
        /// <param name="type">Type.</param>
        public DynamicValue(string name, string value, DynamicValueType type)
        {
            Name = name;
            Value = value;
            Type = type;
        }
    }
}
