/*
 * Rebuilds typed optional fields from the raw block held by an OptionalFields object. The block is
 * a run of records, each with a type byte, an Int32 content length, and the content. Recognised
 * types are decoded straight from the chopper, and the length is not checked. An unrecognised type
 * becomes an UnknownOptionalField holding its type byte, and its content is skipped using the
 * length. Any exception stops decoding and is logged, and fields added before it stay in the
 * collection.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Orc.CSharp.Utilities
{
    /// <summary>
    /// Provides methods for deserialization of optional fields from binary format.
    /// </summary>
    internal static class OptionalFieldDeserializer
    {
        #region Public methods

        public static void DeserializeOptionalFields(OptionalFields optionalFields)
        {
            try
            {
                byte[] fieldsBuffer = optionalFields.ExtractSerializedBytes();
                var bytesChopper = new BytesChopper(fieldsBuffer, 0);
                // Each pass must consume exactly one whole record, so that the next pass starts on
                // a type byte.
                while (bytesChopper.BytesLeft > 0)
                {
                    byte typeAsByte = BasicValueDeserializer.DeserializeByte(bytesChopper);
                    OptionalFieldType fieldType;
                    try
                    {
                        // A byte that cannot be mapped makes this call throw. That is treated as
                        // an unknown type rather than a failure, so newer field kinds do not abort
                        // decoding.
                        fieldType = MessageHelper.ByteToOptionalFieldType(typeAsByte);
                    }
                    catch (System.Exception)
                    {
                        fieldType = OptionalFieldType.Unknown;
                    }

                    // The length is read for every record, but only the unknown branch uses it, to
                    // skip content it cannot interpret.
                    int contentLength = BasicValueDeserializer.DeserializeInt32(bytesChopper);

                    OptionalField field = null;
                    // Process optional field content based on field type.                    
                    switch (fieldType)
                    {
                        case OptionalFieldType.ApplicationErrorCode:
                            {
                                field = DeserializeApplicationErrorCodeField(bytesChopper);
                                break;
                            }
                        case OptionalFieldType.OriginalErrorType:
                            {
                                field = DeserializeOriginalErrorTypeField(bytesChopper);
                                break;
                            }
                        case OptionalFieldType.OriginalErrorCode:
                            {
                                field = DeserializeOriginalErrorCodeField(bytesChopper);
                                break;
                            }
                        case OptionalFieldType.OriginalErrorDescription:
                            {
                                field = DeserializeOriginalDescriptionTypeField(bytesChopper);
                                break;
                            }
                        case OptionalFieldType.Unknown:
                        default:
                            {
                                field = new UnknownOptionalField(typeAsByte);
                                // Skipping contentLength bytes moves the chopper to the next type
                                // byte. Without this, the unknown content would be misread as the
                                // next record's header.
                                bytesChopper.Chop(contentLength);
                                break;
                            }
                    }
                    optionalFields.AddField(field);
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so callers get a partly filled
                // collection with no error signal.
                Logging.Loggers[LogDomain.Orc].LogError("An error occurred during optional field deserialization", ex);
            }
        }

        private static OptionalField DeserializeApplicationErrorCodeField(BytesChopper bytesChopper)
        {
            int applicationErrorCode = BasicValueDeserializer.DeserializeInt32(bytesChopper);

            var field = new ApplicationErrorCodeField(applicationErrorCode);
            return field;
        }

        private static OptionalField DeserializeOriginalErrorTypeField(BytesChopper bytesChopper)
        {
            string originalErrorType = BasicValueDeserializer.DeserializeString(bytesChopper);

            var field = new OriginalErrorTypeField(originalErrorType);
            return field;
        }

        private static OptionalField DeserializeOriginalErrorCodeField(BytesChopper bytesChopper)
        {
            int originalErrorCode = BasicValueDeserializer.DeserializeInt32(bytesChopper);

            var field = new OriginalErrorCodeField(originalErrorCode);
            return field;
        }

        private static OptionalField DeserializeOriginalDescriptionTypeField(BytesChopper bytesChopper)
        {
            string originalErrorDescription = BasicValueDeserializer.DeserializeString(bytesChopper);

            var field = new OriginalErrorDescriptionField(originalErrorDescription);
            return field;
        }

        #endregion
    }
}
