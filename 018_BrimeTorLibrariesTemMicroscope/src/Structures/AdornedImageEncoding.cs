namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>
    /// Pixel encodings of <see cref="AdornedImage"/>.Encoding; the values follow the imaging
    /// platform's raw image encoding numbering the image is made from.
    /// </summary>
    public enum AdornedImageEncoding
    {
        AEIntegerUnsigned = 0,
        AEIntegerSigned = 1,
        AEIntegerRgba = 3,
        AEFloatRgba = 4
    }
}
