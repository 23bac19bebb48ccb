/*
 * Writes the scalar value format that BasicValueDeserializer reads, and offers static writers for
 * bytes, numbers, strings, byte arrays and type definitions that the advanced serializer and
 * structures reuse. Each value is its type definition, a marker byte (1 when a payload follows, 2
 * for null) and the payload. The instance methods accept only the six scalar types and throw
 * ValueSerializationException for any other type with a non-null value.
 */
using System.Text;
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Serialization.CSharp.Exceptions;

namespace BrimeTor.Serialization.CSharp
{
    public class BasicValueSerializer : IValueSerializer
    {
        /// <summary>
        /// Writes all values, then clears the collection and hands it the bytes; an exception
        /// before Clear leaves the collection unchanged.
        /// </summary>
        public void SerializeValues(ISerializableValueCollection values)
        {
            var bytesBuilder = new BytesBuilder();
            for (int i = 0; i < values.Count; i++)
            {
                SerializeValue(values.GetDataType(i), values.GetValue(i), bytesBuilder);
            }

            values.Clear();
            var bytes = bytesBuilder.CloseAndGetBytes();
            values.InjectSerializedBytes(bytes);
        }

        public void SerializeValue(DataTypeDefinition dataType, object value, BytesBuilder bytesBuilder)
        {
            SerializeDataTypeDefinition(dataType, bytesBuilder);
            SerializeValueInternal(dataType, value, bytesBuilder);
        }

        private void SerializeValueInternal(DataTypeDefinition dataType, object value, BytesBuilder bytesBuilder)
        {
            // Null becomes marker 2 with no payload for any declared type, structures and lists
            // included.
            if (value == null)
            {
                bytesBuilder.Write((byte)2);
            }
            else
            {
                bytesBuilder.Write((byte)1);
                if (dataType == DataType.Int32)
                {
                    SerializeInt32((int)value, bytesBuilder);
                }
                else if (dataType == DataType.Int64)
                {
                    SerializeInt64((long)value, bytesBuilder);
                }
                else if (dataType == DataType.Double)
                {
                    SerializeDouble((double)value, bytesBuilder);
                }
                else if (dataType == DataType.Bool)
                {
                    SerializeBool((bool)value, bytesBuilder);
                }
                else if (dataType == DataType.String)
                {
                    SerializeString((string)value, bytesBuilder);
                }
                else if (dataType == DataType.ByteArray)
                {
                    SerializeByteArray((byte[])value, bytesBuilder);
                }
                else
                {
                    throw new ValueSerializationException("Data type of " + dataType + " is not supported by BasicValueSerializer.");
                }
            }
        }

        public static void SerializeByte(byte value, BytesBuilder bytesBuilder)
        {
            bytesBuilder.Write(value);
        }

        public static void SerializeInt32(int value, BytesBuilder bytesBuilder)
        {
            var bytes = System.BitConverter.GetBytes(value);
            // Converted in place to network byte order so that ConvertToLocalByteOrder on the
            // reading side recovers the same value.
            NetworkingHelper.ConvertToNetworkByteOrder(bytes);
            bytesBuilder.Write(bytes);
        }

        public static void SerializeInt64(long value, BytesBuilder bytesBuilder)
        {
            var bytes = System.BitConverter.GetBytes(value);
            NetworkingHelper.ConvertToNetworkByteOrder(bytes);
            bytesBuilder.Write(bytes);
        }

        public static void SerializeDouble(double value, BytesBuilder bytesBuilder)
        {
            var bytes = System.BitConverter.GetBytes(value);
            NetworkingHelper.ConvertToNetworkByteOrder(bytes);
            bytesBuilder.Write(bytes);
        }

        public static void SerializeBool(bool value, BytesBuilder bytesBuilder)
        {
            bytesBuilder.Write(value);
        }

        /// <summary>
        /// The prefix counts UTF-8 bytes, not characters, so "é" writes length 2.
        /// </summary>
        public static void SerializeString(string value, BytesBuilder bytesBuilder)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            SerializeInt32(bytes.Length, bytesBuilder);
            bytesBuilder.Write(bytes);
        }

        public static void SerializeByteArray(byte[] value, BytesBuilder bytesBuilder)
        {
            SerializeInt32(value.Length, bytesBuilder);
            bytesBuilder.Write(value);
        }

        /// <summary>
        /// Mirrors DeserializeDataTypeDefinition. The extra fields must stay in the same order
        /// under the same primary ids, or every later byte is misread.
        /// </summary>
        public static void SerializeDataTypeDefinition(DataTypeDefinition dtd, BytesBuilder bytesBuilder)
        {
            SerializeByte(dtd.PrimaryId, bytesBuilder);
            if (dtd.PrimaryId == DataType.StructurePrimaryId || dtd.PrimaryId == DataType.DynamicObjectHandlePrimaryId)
            {
                SerializeString(dtd.SecondaryId, bytesBuilder);
            }
            else if (dtd.PrimaryId == DataType.ListPrimaryId)
            {
                SerializeDataTypeDefinition(dtd.TemplateArgument, bytesBuilder);
            }
        }
    }
}
