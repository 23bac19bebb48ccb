/*
 * Maps each dynamic value type onto the raw data type used when storing metadata as custom
 * properties: Double to double, Int to 32-bit integer and String to string pointer. Any other
 * DynamicValueType throws NotSupportedException, so a new member needs a case here before
 * MetadataCollector can store values of that type.
 */
using System;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using Rendario.Common.Metadata;

namespace BrimeTor.Libraries.Spectroscopy.Extensions
{
    /// <summary>
    /// MetadataExtensions.
    /// </summary>
    public static class MetadataExtensions
    {
        /// <summary>
        /// Transforms Dynamic ValueType to Raw DataType.
        /// </summary>
        /// <param name="dynamicValueType">Dynamic value type.</param>
        /// <returns>Raw data type.</returns>
        public static RawDatatype ToRawDataType(this DynamicValueType dynamicValueType)
        {
            return dynamicValueType switch
            {
                DynamicValueType.Double => RawDatatype.RawDatatype_Double,
                DynamicValueType.Int => RawDatatype.RawDatatype_Int32,
                DynamicValueType.String => RawDatatype.RawDatatype_StringPtr,
                _ => throw new NotSupportedException($"DynamicValueType {dynamicValueType} is not supported.")
            };
        }
    }
}
