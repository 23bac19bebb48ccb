/*
 * Maps values from the acquisition and imaging types to the enums of the EMD storage library. Any
 * value without a mapping throws NotSupportedException.
 */
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using Rendario.EmdFileStorageNet;
using System;
using static Rendario.Imaging.RawImage;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd
{
    internal static class EmdTypesConverter
    {
        public static StemDetectorNet ToStemDetector(string name)
        {
            // Matching is case-insensitive through ToLower, so "HAADF" and "haadf" both map to
            // DarkField1.
            switch (name.ToLower())
            {
                case "bf":
                    return StemDetectorNet.BrightField;

                case "df2":
                    return StemDetectorNet.DarkField2;

                case "df4":
                    return StemDetectorNet.DarkField4;

                // The HAADF name maps to DarkField1, not to a separately named value.
                case "haadf":
                    return StemDetectorNet.DarkField1;

                case "bf-s":
                    return StemDetectorNet.BrightFieldS;

                case "df-s":
                    return StemDetectorNet.DarkFieldS;

                default:
                    throw new NotSupportedException($"Detector '{name}' is not supported.");
            }
        }

        public static ImagePixelFormatNet ToImagePixelFormat(DescriptorData rawImageDescriptor)
        {
            int bitsPerPixel = rawImageDescriptor.Bits;
            Encoding encoding = rawImageDescriptor.Encoding;

            // Floating-point encoding is checked first, so the bit count is not consulted for
            // IEEE754 data.
            if (encoding == Encoding.IEEE754)
            {
                return ImagePixelFormatNet.Float32;
            }
            else if (bitsPerPixel == 16 && encoding == Encoding.TwosComplement)
            {
                return ImagePixelFormatNet.Int16;
            }
            else if (bitsPerPixel == 16 && encoding == Encoding.Unsigned)
            {
                return ImagePixelFormatNet.UInt16;
            }
            else if (bitsPerPixel == 32 && encoding == Encoding.Unsigned)
            {
                return ImagePixelFormatNet.UInt32;
            }
            else
            {
                // Combinations such as 8-bit unsigned or 32-bit two's complement end up here.
                throw new NotSupportedException($"Storage format with bits per pixel = {bitsPerPixel} and " +
                    $"encoding = {encoding} is not supported.");
            }
        }
    }
}
