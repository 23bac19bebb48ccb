/*
 * Turns spectra into byte arrays. An EDS spectrum is copied bin by bin into a managed array whose
 * element type follows its encoding, then reinterpreted as raw bytes. A compressed spectrum image
 * writes its own serialized form into a memory stream. An EELS spectrum's native buffer is copied
 * byte for byte.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Rendario.Applications.Common.Types;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.gen.Spectrum;
using Rendario.Transport.NET;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Imaging.Spectrum;
using SpectrumEncoding = Rendario.Imaging.Spectrum.SpectrumEncoding;

namespace BrimeTor.Libraries.Spectroscopy.Serialization
{
    public class SpectrumReader : ISpectrumReader
    {
        public byte[] GetBytes(Rendario.Imaging.Spectrum.Spectrum spectrum)
        {
            return GetEdsSpectrumBytes(spectrum);
        }

        private static byte[] GetEdsSpectrumBytes(Rendario.Imaging.Spectrum.Spectrum spectrum)
        {
            // Only the three unsigned integer encodings are handled; any other encoding throws
            // NotSupportedException.
            switch (spectrum.Encoding)
            {
                case SpectrumEncoding.UInt8:
                    return GetEdsSpectrumBytes<byte>(spectrum);
                case SpectrumEncoding.UInt16:
                    return GetEdsSpectrumBytes<UInt16>(spectrum);
                case SpectrumEncoding.UInt32:
                    return GetEdsSpectrumBytes<UInt32>(spectrum);
                default:
                    throw new NotSupportedException($"Unsupported spectrum encoding: {spectrum.Encoding}");
            }
        }

        private static byte[] GetEdsSpectrumBytes<T>(Rendario.Imaging.Spectrum.Spectrum spectrum) where T : struct
        {
            // Bins are read one at a time through the data accessor's indexer, and the filled
            // array is then passed on as a span.
            T[] structSpectrumData = new T[spectrum.BinCount];

            using (var spectrumData = spectrum.GetDataAccess<T>())
            {
                for (var i = 0; i < spectrum.BinCount; i++)
                {
                    structSpectrumData[i] = spectrumData[i];
                }

                return ConvertSpectrumDataToBytes<T>(structSpectrumData);
            }
        }

        /// <summary>
        /// Output length is BinCount times the element size, in the platform's native byte order;
        /// for example, 1024 UInt16 bins give 2048 bytes.
        /// </summary>
        private static byte[] ConvertSpectrumDataToBytes<T>(Span<T> spectrumData) where T : struct
        {
            return MemoryMarshal.Cast<T, byte>(spectrumData).ToArray();
        }

        public byte[] GetBytes(ICompressedSpectrumImage spectrumImage)
        {
            using (var stream = new MemoryStream())
            {
                // SequentialStream wraps the MemoryStream so Serialize can write into it, and
                // ToArray then copies everything written.
                spectrumImage.Serialize(new SequentialStream(stream));
                return stream.ToArray();
            }
        }

        public byte[] GetBytes(EelsSpectrum eelsSpectrum)
        {
            return GetEelsSpectrumBytes(eelsSpectrum.BufferSlot.Data);
        }

        private static unsafe byte[] GetEelsSpectrumBytes(DefaultData eelsData)
        {
            var size = (int)eelsData.Size;
            var dataPtr = eelsData.Ptr;

            byte[] byteBuffer = new byte[size];

            // Copies exactly Size bytes starting at the native pointer, which has to stay valid
            // for that many bytes during the copy.
            var eelsDataSpan = new Span<byte>(dataPtr.ToPointer(), size);
            var byteBufferSpan = new Span<byte>(byteBuffer, 0, size);
            eelsDataSpan.CopyTo(byteBufferSpan);

            return byteBuffer;
        }
    }
}
