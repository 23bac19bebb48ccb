/*
 * Converts a serialized AdornedImage, which is a flat byte array plus width, height, bit depth and
 * an integer encoding, back into a writable Rendario RawImage. ToRawImage builds the descriptor,
 * casting the stored encoding number directly to RawImage.Encoding. CreateRawImage allocates the
 * image and picks a bytes-per-pixel count from the bit depth. It then copies the source bytes, in
 * order, into the image's buffer from the first pixel onward.
 */
using System;
using System.Drawing;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Serialization.CSharp.Exceptions;
using RawImage = Rendario.Imaging.RawImage;

namespace BrimeTor.Servers.Implementation.Imaging
{
    public static class AdornedImageExtensions
    {
        public static RawImage ToRawImage(this AdornedImage image)
        {
            // The descriptor keeps the serialized values unchanged, so an image produced by
            // AdornedImageFactory maps back to the same size, depth and encoding.
            var imageDescriptor = new RawImage.DescriptorData(image.Width, image.Height, image.BitDepth, (RawImage.Encoding) image.Encoding);

            var newImage = CreateRawImage(imageDescriptor, image.Data);

            return newImage;
        }

        /// <summary>
        /// Accepts exactly the combinations that AdornedImageFactory serializes: 8 or 16 bits with
        /// Mono, or 24 bits with Emi or ColorRgb. Any other combination throws
        /// InvalidOperationException after the RawImage has been allocated.
        /// </summary>
        private static unsafe RawImage CreateRawImage(RawImage.DescriptorData imageDescriptor, byte[] data)
        {
            var newImage = new RawImage(imageDescriptor, RawImage.Access.ReadWrite);

            byte* oPtr;
            int dataPerPixel;

            switch (imageDescriptor.Bits)
            {
                case 8:
                    if (imageDescriptor.Encoding != RawImage.Encoding.Mono) throw new InvalidOperationException("Image encoding error.");
                    var dataAccessorU8 = newImage.GetWriteAccess<byte>();
                    oPtr = (byte*)(IntPtr)dataAccessorU8.Ptr(0);
                    dataPerPixel = 1;
                    break;
                case 16:
                    if (imageDescriptor.Encoding != RawImage.Encoding.Mono) throw new InvalidOperationException("Image encoding error.");
                    var dataAccessorU16 = newImage.GetWriteAccess<UInt16>();
                    oPtr = (byte*)(IntPtr)dataAccessorU16.Ptr(0);
                    dataPerPixel = 2;
                    break;
                case 24:
                    if (imageDescriptor.Encoding != RawImage.Encoding.Emi && imageDescriptor.Encoding != RawImage.Encoding.ColorRgb) throw new InvalidOperationException("Image encoding error.");
                    var dataAccessorColor = newImage.GetWriteAccess<Color>();
                    oPtr = (byte*)(IntPtr)dataAccessorColor.Ptr(0);
                    dataPerPixel = 3;
                    break;
                default:
                    throw new InvalidOperationException("Image encoding error.");
            }

            // The source is read row-major with no padding, so byte i of pixel (x, y) sits at
            // y*Width*dataPerPixel + x*dataPerPixel + i. For example, on a 24-bit image 4 pixels
            // wide, pixel (1, 2) channel 0 is at 2*4*3 + 1*3 + 0 = 27. The data must hold at least
            // Width*Height*dataPerPixel bytes, or the array index throws.
            for (var y = 0; y < imageDescriptor.Height; ++y)
                for (var x = 0; x < imageDescriptor.Width; ++x)
                    for (var i = 0; i < dataPerPixel; ++i)
                    {
                        var destinationRowIndex = y * imageDescriptor.Width * dataPerPixel;
                        *oPtr++ = data[destinationRowIndex + x * dataPerPixel + i];
                    }

            return newImage;
        }
    }
}
