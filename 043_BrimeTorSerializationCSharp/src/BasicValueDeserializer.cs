/*
 * Reads the scalar form of the value format: a type definition, a marker byte and a payload for
 * Int32, Int64, Double, Bool, String, ByteArray or Void. Its static readers are the building
 * blocks the advanced deserializer and structures use for numbers, strings and type definitions.
 * Each reader consumes exactly its own bytes from the shared chopper. Multi-byte numbers are
 * stored in network byte order and converted to local order before BitConverter reads them.
 */
using System.Runtime.CompilerServices;
using System.Text;
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Serialization.CSharp.Exceptions;

namespace BrimeTor.Serialization.CSharp
{
    public class BasicValueDeserializer : IValueDeserializer
    {
        /// <summary>
        /// Reads entries until the buffer is empty and adds each one to the collection. A
        /// structure, list or handle type that isn't null reaches the exception in
        /// DeserializeValueInternal.
        /// </summary>
        public void DeserializeValues(ISerializableValueCollection values)
        {
            var bytes = values.ExtractSerializedBytes();
            var chopper = new BytesChopper(bytes, 0);
            while (chopper.BytesLeft > 0)
            {
                DataTypeDefinition dataType;
                object value;
                DeserializeValue(chopper, out dataType, out value);
                values.AddValue(dataType, value);
            }
        }

        public void DeserializeValue(BytesChopper bytesChopper, out DataTypeDefinition dataType, out object value)
        {
            dataType = DeserializeDataTypeDefinition(bytesChopper);
            DeserializeValueInternal(bytesChopper, dataType, out value);
        }

        private void DeserializeValueInternal(
            BytesChopper bytesChopper, DataTypeDefinition dataType, out object value)
        {
            // The marker is read for every type; 2 means null and any other byte means a payload
            // follows.
            var nullMarker = bytesChopper.Chop(1)[0];
            if (nullMarker == 2)
            {
                value = null;
            }
            else if (dataType == DataType.Int32)
            {
                value = DeserializeInt32(bytesChopper);
            }
            else if (dataType == DataType.Int64)
            {
                value = DeserializeInt64(bytesChopper);
            }
            else if (dataType == DataType.Double)
            {
                value = DeserializeDouble(bytesChopper);
            }
            else if (dataType == DataType.Bool)
            {
                value = DeserializeBool(bytesChopper);
            }
            else if (dataType == DataType.String)
            {
                value = DeserializeString(bytesChopper);
            }
            else if (dataType == DataType.ByteArray)
            {
                value = DeserializeByteArray(bytesChopper);
            }
            else if (dataType == DataType.Void)
            {
                // Void values have no payload after the marker.
                value = null;
            }
            else
            {
                throw new ValueSerializationException("Data type of " + dataType + " is not supported by BasicValueDeserializer.");
            }
        }

        public static byte DeserializeByte(BytesChopper bytesChopper)
        {
            byte value = bytesChopper.Chop(1)[0];
            return value;
        }

        public static int DeserializeInt32(BytesChopper bytesChopper)
        {
            var bytes = bytesChopper.Chop(4);
            // The conversion works in place on the chopped array before BitConverter reads it.
            NetworkingHelper.ConvertToLocalByteOrder(bytes);
            int value = System.BitConverter.ToInt32(bytes, 0);
            return value;
        }

        public static long DeserializeInt64(BytesChopper bytesChopper)
        {
            var bytes = bytesChopper.Chop(8);
            NetworkingHelper.ConvertToLocalByteOrder(bytes);
            long value = System.BitConverter.ToInt64(bytes, 0);
            return value;
        }

        public static double DeserializeDouble(BytesChopper bytesChopper)
        {
            var bytes = bytesChopper.Chop(8);
            NetworkingHelper.ConvertToLocalByteOrder(bytes);
            double value = System.BitConverter.ToDouble(bytes, 0);
            return value;
        }

        public static bool DeserializeBool(BytesChopper bytesChopper)
        {
            // Any non-zero byte reads as true.
            bool value = bytesChopper.Chop(1)[0] == 0 ? false : true;
            return value;
        }

        public static string DeserializeString(BytesChopper bytesChopper)
        {
            // A String is an Int32 byte length followed by that many UTF-8 bytes, so "abc" takes 4
            // + 3 = 7 bytes.
            int length = DeserializeInt32(bytesChopper);
            var bytes = bytesChopper.Chop(length);
            string value = Encoding.UTF8.GetString(bytes);
            return value;
        }

        /// <summary>
        /// Uses the same length prefix as strings and returns the raw bytes as chopped.
        /// </summary>
        public static byte[] DeserializeByteArray(BytesChopper bytesChopper)
        {
            int length = DeserializeInt32(bytesChopper);
            var bytes = bytesChopper.Chop(length);
            return bytes;
        }

        /// <summary>
        /// Reads a type definition recursively: one primary id byte, then the name string for
        /// structures and handles, or the nested element definition for lists. Example: a list of
        /// lists of strings is the list id, the list id again, then the String definition.
        /// </summary>
        public static DataTypeDefinition DeserializeDataTypeDefinition(BytesChopper bytesChopper)
        {
            // Guards the recursion through nested list definitions.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            DataTypeDefinition dataType;
            var primaryId = DeserializeByte(bytesChopper);
            if (primaryId == DataType.StructurePrimaryId || primaryId == DataType.DynamicObjectHandlePrimaryId)
            {
                var secondaryId = DeserializeString(bytesChopper);
                dataType = new DataTypeDefinition(primaryId, secondaryId);
            }
            else if (primaryId == DataType.ListPrimaryId)
            {
                var templateArgumentDataType = DeserializeDataTypeDefinition(bytesChopper);
                dataType = new DataTypeDefinition(primaryId, templateArgumentDataType);
            }
            else
            {
                dataType = new DataTypeDefinition(primaryId);
            }

            return dataType;
        }
    }
}
