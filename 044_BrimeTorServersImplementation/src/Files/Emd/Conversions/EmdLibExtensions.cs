/*
 * Translates acquisition-side values into the enum and settings types of the EMD storage library:
 * detector names, raw image descriptors, EDS stream types, spectrum encodings and acquisition
 * settings. Each method is a stateless extension with no shared state, so call order does not
 * matter. Any input without a mapping throws NotSupportedException rather than returning a
 * default, so EmdFile fails before writing an unsupported value into the file.
 */
using System;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.EmdFileStorageNet;
using Rendario.Imaging.gen;

namespace BrimeTor.Servers.Implementation.Files.Emd.Conversions
{
    internal static class EmdLibExtensions
    {
        public static StemDetectorNet ToStemDetector(this string name)
        {
            // Lowercasing first makes the match case-insensitive, so "HAADF" and "Haadf" both give
            // HighAngleDarkField; a null name throws NullReferenceException here.
            switch (name.ToLower())
            {
                case "bf": return StemDetectorNet.BrightField;
                case "df2": return StemDetectorNet.DarkField2;
                case "df4": return StemDetectorNet.DarkField4;
                case "haadf": return StemDetectorNet.HighAngleDarkField;
                case "bf-s": return StemDetectorNet.BrightFieldSegmented;
                case "df-s": return StemDetectorNet.DarkFieldSegmented;
                default: throw new NotSupportedException($"Detector '{name}' is not supported.");
            }
        }

        public static ImagePixelFormatNet ToEmdImagePixelFormat(this RawImageDescriptor rawImageDescriptor)
        {
            // Only single-channel images pass; bits and encoding are then read for channel 0
            // alone.
            if (rawImageDescriptor.Channels != 1)
            {
                throw new NotSupportedException("Multi-channel images are not supported.");
            }

            var bits = rawImageDescriptor.get_Bits(0);
            var encoding = rawImageDescriptor.get_Encoding(0);

            // Float is tested before the bit switch, so a float descriptor maps to Float32
            // whatever bit count it reports.
            if (encoding == RawImageEncoding.RawImageEncodingFloat)
            {
                return ImagePixelFormatNet.Float32;
            }

            // The accepted integer cases are 16-bit signed or unsigned and 32-bit unsigned;
            // anything else, such as 8-bit unsigned or 32-bit signed, breaks out of the inner
            // switch and reaches the throw below.
            switch (bits)
            {
                case 16:
                    switch (encoding)
                    {
                        case RawImageEncoding.RawImageEncodingSigned: return ImagePixelFormatNet.Int16;
                        case RawImageEncoding.RawImageEncodingUnsigned: return ImagePixelFormatNet.Uint16;
                    }
                    break;
                case 32:
                    switch (encoding)
                    {
                        case RawImageEncoding.RawImageEncodingUnsigned: return ImagePixelFormatNet.Uint32;
                    }
                    break;
            }

            throw new NotSupportedException($"Storage format with bits per pixel = {bits} and " +
                $"encoding = {encoding} is not supported.");
        }

        public static EdsDetectorNet ToEmdEdsDetector(this EdsStreamType edsStreamType)
        {
            // Each stream type maps to the detector of the same name; unlisted values throw.
            switch (edsStreamType)
            {
                case EdsStreamType.Net: return EdsDetectorNet.Net;
                case EdsStreamType.Ft1: return EdsDetectorNet.Ft1;
                case EdsStreamType.Ft2: return EdsDetectorNet.Ft2;
                case EdsStreamType.Ft3: return EdsDetectorNet.Ft3;
                case EdsStreamType.Ft4: return EdsDetectorNet.Ft4;
                case EdsStreamType.Ft5: return EdsDetectorNet.Ft5;
                case EdsStreamType.Ft6: return EdsDetectorNet.Ft6;
                default: throw new NotSupportedException($"Unsupported EDS stream type '{edsStreamType}'.");
            }
        }

        public static SpectrumEncodingNet ToEmdSpectrumEncoding(this Rendario.Imaging.Spectrum.SpectrumEncoding spectrumEncoding)
        {
            switch (spectrumEncoding)
            {
                case Rendario.Imaging.Spectrum.SpectrumEncoding.SpectrumEncodingUint8:
                    return SpectrumEncodingNet.UInt8;
                case Rendario.Imaging.Spectrum.SpectrumEncoding.SpectrumEncodingUint16:
                    return SpectrumEncodingNet.UInt16;
                case Rendario.Imaging.Spectrum.SpectrumEncoding.SpectrumEncodingUint32:
                    return SpectrumEncodingNet.UInt32;
                // Unknown is passed through as its own value instead of being rejected; only
                // unlisted encodings throw.
                case Rendario.Imaging.Spectrum.SpectrumEncoding.SpectrumEncodingUnknown:
                    return SpectrumEncodingNet.Unknown;
                default:
                    throw new NotSupportedException($"Unsupported spectrum encoding '{spectrumEncoding}'.");
            }
        }

        public static SpectrumAcquisitionSettingsNet ToEmdLibSettings(this SpectrumAcquisitionSettings settings)
        {
            // Bin count is the only setting carried over.
            return new SpectrumAcquisitionSettingsNet { BinCount = settings.BinCount };
        }
    }
}
