using System;
using BrimeTor.ComUtilities.Extensions;
using Rendario.Imaging;
using IRawImage = Rendario.Imaging.gen.IRawImage;

namespace BrimeTor.Servers.Implementation.Imaging
{
    /// <summary>
    /// Encapsulates unmanaged pointers from raw images.
    /// </summary>
    public class SafeImageDataAccessor : IDisposable
    {
        /// <summary>
        /// Gets a data pointer to unsafe image data.
        /// </summary>
        /// <value>Pointer to image data.</value>
        public IntPtr DataPointer { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SafeImageDataAccessor"/> class.
        /// </summary>
        /// <param name="rawImage">Image with unsafe access to data.</param>
        public SafeImageDataAccessor(IRawImage rawImage)
        {
            // The accessor object is wrapped for disposal before the pointer is taken, so the
            // pointer stays valid only until this instance is disposed.
            var readAccessor = rawImage.GetReadAccess();
            disposableAccessor = readAccessor.ToDisposableComInstance();
            // Pointer to the first element; callers must not use it after Dispose.
            DataPointer = readAccessor.Ptr(0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SafeImageDataAccessor"/> class.
        /// </summary>
        /// <param name="image">Image to encapsulate unsafe access to.</param>
        /// <exception cref="System.NotSupportedException">
        /// The combination of bits per pixel and encoding is not supported.
        /// </exception>
        public SafeImageDataAccessor(RawImage image)
        {
            (disposableAccessor, DataPointer) = GetDataAccess(image);
        }

        /// <summary>
        /// Picks the element type matching the descriptor, since typed read access needs a concrete
        /// unmanaged type.
        /// </summary>
        private static (IDisposable disposableAccessor, IntPtr dataPointer) GetDataAccess(RawImage image)
        {
            var bits = image.Descriptor.Bits;
            var encoding = image.Descriptor.Encoding;

            switch (bits)
            {
                // Only unsigned 8-bit is mapped; signed 8-bit falls through to the exception
                // below.
                case 8:
                    switch (encoding)
                    {
                        case RawImage.Encoding.Unsigned: return GetDataAccess<byte>(image);
                    }
                    break;
                case 16:
                    switch (encoding)
                    {
                        case RawImage.Encoding.Unsigned: return GetDataAccess<ushort>(image);
                        case RawImage.Encoding.Signed: return GetDataAccess<short>(image);
                    }
                    break;
                // Float data and any other bit count also reach the exception.
                case 32:
                    switch (encoding)
                    {
                        case RawImage.Encoding.Unsigned: return GetDataAccess<uint>(image);
                        case RawImage.Encoding.Signed: return GetDataAccess<int>(image);
                    }
                    break;
            }

            throw new NotSupportedException($"The combination of bits per pixel = {bits} and "
                                            + $"encoding = {encoding} is not supported.");
        }

        private static (IDisposable disposableAccessor, IntPtr dataPointer) GetDataAccess<T>(RawImage image)
            where T : unmanaged
        {
            // The typed accessor itself is returned as the disposable, so disposing it releases
            // the pointer taken on the next line.
            var readAccessor = image.GetReadAccess<T>();
            return (readAccessor, readAccessor.Ptr(0));
        }

        /// <summary>
        /// Releases the image's data access.
        /// </summary>
        public void Dispose() => disposableAccessor.Dispose();

        /// <summary>
        /// Owned by this instance and released only through Dispose.
        /// </summary>
        private readonly IDisposable disposableAccessor;
    }
}
