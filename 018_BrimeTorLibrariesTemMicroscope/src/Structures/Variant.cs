using BrimeTor.Libraries.TemMicroscope._StructuresShell;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>
    /// Class for the Variant class. The Variant class can hold one property.
    /// </summary>
    public class Variant : _StructuresShell.Variant
    {
        /// <summary>
        /// Each flag reports whether its backing field holds a value. The object constructor fills
        /// exactly one field.
        /// </summary>
        private bool IsDouble
        {
            get
            {
                return ValueDouble.HasValue;
            }
        }

        private bool IsInteger
        {
            get
            {
                return ValueInt.HasValue;
            }
        }

        private bool IsBoolean
        {
            get
            {
                return ValueBool.HasValue;
            }
        }

        private bool IsString
        {
            get
            {
                return ValueString != null;
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="Variant"/> class.
        /// </summary>
        public Variant() { }

        /// <summary>
        /// Creates a new instance of <see cref="Variant"/> class.
        /// </summary>
        /// <param name="value">Value to be held.</param>
        /// <exception cref="System.ArgumentException"></exception>
        public Variant(object value)
        {
            // The value must match its exact runtime type, with no numeric conversion. A boxed
            // float, long or decimal is rejected, and so is null, which matches no type pattern.
            switch (value)
            {
                case double numValue:
                    this.ValueDouble = numValue;
                    break;
                case int numValue:
                    this.ValueInt = numValue;
                    break;
                case bool boolValue:
                    this.ValueBool = boolValue;
                    break;
                case string strValue:
                    this.ValueString = strValue;
                    break;
                default:
                    throw new System.ArgumentException("Unsupported type.");
            }
        }

        /// <summary>
        /// Returns the value held in <see cref="Variant"/>.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException"></exception>
        public object ToObject()
        {
            // If more than one field is set, the first in the order double, int, bool, string
            // wins.
            if (this.IsDouble)
            {
                return this.ValueDouble.Value;
            }
            else if (this.IsInteger)
            {
                return this.ValueInt.Value;
            }
            else if (this.IsBoolean)
            {
                return this.ValueBool.Value;
            }
            else if (this.IsString)
            {
                return this.ValueString;
            }
            else
            {
                // A Variant made with the parameterless constructor, with no field set, ends up
                // here.
                throw new System.InvalidOperationException("Variant is empty.");
            }
        }

        /// <summary>
        /// Converts a list of <see cref="Variant"/> classes to a System.Array containing the plain values or throws
        /// an exception if the type of any value is different.
        /// </summary>
        /// <param name="variants">List of variants to be converted to array.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException"></exception>
        public static object ToArrayOfObjects(IList<Variant> variants)
        {
            // An empty list satisfies the first All and returns an empty bool array. A mix of int
            // and double values is rejected, not widened. The result is bool[], double[], int[] or
            // string[], returned as object.
            if (variants.All(v => v.IsBoolean))
            {
                return variants.Select(v => v.ValueBool.Value).ToArray();
            }
            else if (variants.All(v => v.IsDouble))
            {
                return variants.Select(v => v.ValueDouble.Value).ToArray();
            }
            else if (variants.All(v => v.IsInteger))
            {
                return variants.Select(v => v.ValueInt.Value).ToArray();
            }
            else if (variants.All(v => v.IsString))
            {
                return variants.Select(v => v.ValueString).ToArray();
            }
            else
            {
                throw new System.InvalidOperationException("The list of variants is not homogeneous or it contains an empty value.");
            }
        }
    }
}
