/*
 * Reads EELS transport metadata. GetEncoding reads the encoding byte from a named property.
 * GetDynamicMetadata reads each value listed in EelsDynamicMetadataDefinition.Map from an indexed
 * property. Each map key is resolved through the buffer reader to a metadata index, and the
 * definition's reader function formats the entry at that index as a string.
 */
using System;
using System.Linq;
using Rendario.Transport.NET;

namespace BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport
{
    /// <summary>
    /// Class that reads metadata for EELS.
    /// </summary>
    public class EelsMetadataReader : IEelsMetadataReader
    {
        private const string DataType = "DataType_V1";

        /// <summary>
        /// Get EELS encoding.
        /// </summary>
        /// <param name="namedProperty">Byte array.</param>
        /// <returns>EELS encoding.</returns>
        public EelsEncoding GetEncoding(NamedProperty namedProperty)
        {
            var encoding = namedProperty.GetByte(DataType);
            // The byte is widened to int before Enum.IsDefined, so a value with no EelsEncoding
            // member throws NotSupportedException instead of being cast to an undefined enum
            // value.
            if (Enum.IsDefined(typeof(EelsEncoding), (int)encoding))
            {
                return (EelsEncoding)namedProperty.GetByte(DataType);
            }

            throw new NotSupportedException($"DataType value {encoding} is not supported.");
        }

        /// <summary>
        /// Get dynamic metadata.
        /// </summary>
        /// <param name="indexedProperty">IndexedProperty.</param>
        /// <param name="bufferReader">Buffer reader.</param>
        /// <returns>Dynamic Metadata.</returns>
        public DynamicMetadata GetDynamicMetadata(IndexedProperty indexedProperty, BufferReader2 bufferReader)
        {
            // Every key is resolved to its index in this first pass. The second pass reads each
            // value at its index and pairs it with the definition's name and type, in map order.
            // That Select is deferred and runs when the DynamicMetadata constructor copies it into
            // a list.
            var dynamicMetadataIndices = EelsDynamicMetadataDefinition.Map.Keys.ToDictionary(dynamicValue => dynamicValue, bufferReader.get_MetaDataIndex);
            var dynamicMetadata = EelsDynamicMetadataDefinition.Map.Select(definition =>
                new DynamicValue(definition.Value.Name, definition.Value.GetStringValueFunc.Invoke(indexedProperty, dynamicMetadataIndices[definition.Key]), definition.Value.ValueType));
            return new DynamicMetadata(dynamicMetadata);
        }
    }
}
