/*
 * Encodes the typed fields of an OptionalFields object into one byte block and injects it back as
 * the object's raw bytes. Fields that report IsEmpty are skipped. Each of the four handled types
 * writes a record of type byte, Int32 content length and content. The content is built first in
 * its own BytesBuilder so that its length is known before the record header is written. Any other
 * type matches no case and is left out of the block. The reader in OptionalFieldDeserializer
 * relies on this layout.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Orc.CSharp.Utilities
{
    /// <summary>
    /// Provides methods for serialization of optional fields into binary format.
    /// </summary>
    internal static class OptionalFieldSerializer
    {
        #region Public methods

        public static void SerializeOptionalFields(OptionalFields optionalFields)
        {
            var bytesBuilder = new BytesBuilder();
            // Collect bytes of all serialized fields.
            try
            {
                // Records are written in the collection's enumeration order. The block carries no
                // count, because the reader loops until the bytes run out.
                foreach (OptionalField field in optionalFields)
                {
                    if (field.IsEmpty)
                    {
                        continue;
                    }

                    // There is no default branch, so an UnknownOptionalField read earlier is not
                    // written back and disappears on re-serialization.
                    switch (field.Type)
                    {
                        case OptionalFieldType.ApplicationErrorCode:
                            {
                                var typedField = field as ApplicationErrorCodeField;
                                SerializeApplicationErrorCodeField(typedField, bytesBuilder);
                                break;
                            }
                        case OptionalFieldType.OriginalErrorType:
                            {
                                var typedField = field as OriginalErrorTypeField;
                                SerializeOriginalErrorTypeField(typedField, bytesBuilder);
                                break;
                            }
                        case OptionalFieldType.OriginalErrorCode:
                            {
                                var typedField = field as OriginalErrorCodeField;
                                SerializeOriginalErrorCodeField(typedField, bytesBuilder);
                                break;
                            }
                        case OptionalFieldType.OriginalErrorDescription:
                            {
                                var typedField = field as OriginalErrorDescriptionField;
                                SerializeOriginalErrorDescriptionField(typedField, bytesBuilder);
                                break;
                            }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The error is only logged. Execution continues to the injection below, so
                // whatever records were written before the failure still replace the field bytes.
                Logging.Loggers[LogDomain.Orc].LogError("An error occurred during optional field serialization", ex);
            }
            // Serialize collected bytes into fields raw bytes.
            byte[] fieldBytes = bytesBuilder.CloseAndGetBytes();
            optionalFields.InjectSerializedBytes(fieldBytes);
        }

        private static void SerializeApplicationErrorCodeField(ApplicationErrorCodeField field, BytesBuilder bytesBuilder)
        {
            var bb = new BytesBuilder();
            BasicValueSerializer.SerializeInt32(field.ApplicationErrorCode, bb);
            byte[] contentBytes = bb.CloseAndGetBytes();
            // The content is finished before WriteFieldBytes runs, so the length prefix equals the
            // exact number of content bytes.
            WriteFieldBytes(field.Type, contentBytes, bytesBuilder);
        }

        private static void SerializeOriginalErrorTypeField(OriginalErrorTypeField field, BytesBuilder bytesBuilder)
        {
            var bb = new BytesBuilder();
            BasicValueSerializer.SerializeString(field.OriginalErrorType, bb);
            byte[] contentBytes = bb.CloseAndGetBytes();
            WriteFieldBytes(field.Type, contentBytes, bytesBuilder);
        }

        private static void SerializeOriginalErrorCodeField(OriginalErrorCodeField field, BytesBuilder bytesBuilder)
        {
            var bb = new BytesBuilder();
            BasicValueSerializer.SerializeInt32(field.OriginalErrorCode, bb);
            byte[] contentBytes = bb.CloseAndGetBytes();
            WriteFieldBytes(field.Type, contentBytes, bytesBuilder);
        }

        private static void SerializeOriginalErrorDescriptionField(OriginalErrorDescriptionField field, BytesBuilder bytesBuilder)
        {
            var bb = new BytesBuilder();
            BasicValueSerializer.SerializeString(field.OriginalErrorDescription, bb);
            byte[] contentBytes = bb.CloseAndGetBytes();
            WriteFieldBytes(field.Type, contentBytes, bytesBuilder);
        }

        /// <summary>
        /// The length prefix lets a reader skip a record whose type it does not know. The
        /// deserializer does this in its unknown branch.
        /// </summary>
        private static void WriteFieldBytes(OptionalFieldType fieldType, byte[] fieldContentBytes, BytesBuilder bytesBuilder)
        {
            // The enum is cast straight to a byte. The deserializer must map this same byte back
            // through ByteToOptionalFieldType.
            BasicValueSerializer.SerializeByte((byte)fieldType, bytesBuilder);
            BasicValueSerializer.SerializeInt32(fieldContentBytes.Length, bytesBuilder);
            // Write appends the content bytes as they are. Using SerializeByteArray here would add
            // its own encoding and break the length just written.
            bytesBuilder.Write(fieldContentBytes);
        }

        #endregion
    }
}
