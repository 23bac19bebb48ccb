using System;
using Rendario.Imaging;

namespace BrimeTor.TemCommon.Imaging
{
    /// <summary>
    /// Provides safe access to native image data that can be passed down to native code. Dispose this object after native
    /// function no longer acceses this object data.
    /// </summary>
    public class SafeImageDataAccessor : IDisposable
    {
        private IDisposable disposableAccessor;

        /// <summary>
        /// Gets the pointer to native memory that holds native pixel data.
        /// </summary>
        public IntPtr DataPointer { get; private set; }

        /// <summary>
        /// Makes new SafeImageDataAccessor object
        /// </summary>
        /// <param name="image">Image object.</param>
        public SafeImageDataAccessor(RawImage image)
        {
            var bpp = image.Descriptor.Bits;
            var encoding = image.Descriptor.Encoding;

            // Only 8-bit unsigned, 16-bit and 32-bit signed or unsigned pixels get an accessor; T
            // must match the pixel width.
            if (bpp == 8 && encoding == RawImage.Encoding.Unsigned)
            {
                SetAccessor<byte>(image);
            }
            else if (bpp == 16 && encoding == RawImage.Encoding.Unsigned)
            {
                SetAccessor<UInt16>(image);
            }
            else if (bpp == 16 && encoding == RawImage.Encoding.Signed)
            {
                SetAccessor<Int16>(image);
            }
            else if (bpp == 32 && encoding == RawImage.Encoding.Unsigned)
            {
                SetAccessor<UInt32>(image);
            }
            else if (bpp == 32 && encoding == RawImage.Encoding.Signed)
            {
                SetAccessor<Int32>(image);
            }
            else
            {
                // Any other bits-and-encoding pair, such as 8-bit signed, ends here before an
                // accessor is taken, so DataPointer stays IntPtr.Zero.
                throw new NotSupportedException(
                    $"The combination of bits per pixel = {bpp} and " +
                    $"encoding = {encoding} is not supported.");
            }
        }

        /// <summary>
        /// Keeps the read accessor alive in a field, so DataPointer stays usable until Dispose
        /// releases the accessor.
        /// </summary>
        private void SetAccessor<T>(RawImage image)
        {
            var accessor = image.GetReadAccess<T>();
            disposableAccessor = accessor;
            // Ptr(0) is taken as the start of the pixel data handed to native code.
            DataPointer = accessor.Ptr(0);
        }

        /// <summary>
        /// Disposes inner accessor object
        /// </summary>
        public void Dispose()
        {
            // Native code must be done with DataPointer before this call.
            disposableAccessor.Dispose();
        }
    }
}
