namespace BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport
{
    /// <summary>
    /// Bin type of an EELS spectrum, as the spectrometer's DataType value.
    /// </summary>
    public enum EelsEncoding
    {
        UnsignedByte = 0,
        UnsignedShort = 1,
        UnsignedInteger = 2
    }

    /// <summary>
    /// Type of a dynamic metadata value.
    /// </summary>
    public enum DynamicValueType
    {
        Double,
        Int,
        String
    }
}
