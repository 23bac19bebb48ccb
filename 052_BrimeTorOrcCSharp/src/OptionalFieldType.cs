namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// The values are the one-byte wire codes of optional error fields.
    /// </summary>
    internal enum OptionalFieldType
    {
        /// <summary>
        /// Indicates that the specified optional field type is unknown (not supported).
        /// </summary>
        Unknown = 0x00,

        ApplicationErrorCode = 0x12,
        OriginalErrorType = 0x21,
        OriginalErrorCode = 0x22,
        OriginalErrorDescription = 0x23
    }
}
