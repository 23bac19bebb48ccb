using System;
using System.Runtime.InteropServices;
using BrimeTor.Libraries.TemMicroscope.Structures;

using static BrimeTor.Libraries.TemMicroscope.Structures.AdornedImageEncoding;
using static OpenCvSharp.MatType;

using OpenCvSharp;

namespace BrimeTor.Servers.Implementation.Imaging.Offline
{
    /// <summary>
    /// Holds methods to resize an <see cref="AdornedImage"/>.
    /// </summary>
    public static class AdornedImageResizer
    {
        /// <summary>
        /// Resizes an adorned image and returns the result. Image can be downsampled and upsampled
        /// i.e. width and height parameters can be both larger or smaller than the original image.
        /// </summary>
        /// <param name="image">Image to be resized.</param>
        /// <param name="newWidth">New width of the given image.</param>
        /// <param name="newHeight">New height of the given image.</param>
        /// <returns>The resized image.</returns>
        /// <exception cref="System.NotSupportedException">The given adorned image cannot be resized.</exception>
        public static AdornedImage ResizeAdornedImage(AdornedImage image, int newWidth, int newHeight)
        {
            // Same size returns the very same instance without copying, so callers may share it
            // with the input.
            if (image.Width == newWidth && image.Height == newHeight)
            {
                return image;
            }

            // Both native matrices are freed here; the result is copied out to a managed array
            // before that.
            using (var originalMat = CreateMat(image))
            using (var resizedMat = originalMat.Resize(new Size(newWidth, newHeight)))
            {
                return CreateAdornedImage(resizedMat, image.Encoding, image.BitDepth, image.Metadata);
            }
        }

        private static AdornedImage CreateAdornedImage(
            Mat mat,
            int encoding,
            int bitDepth,
            AdornedImageMetadata metadata)
        {
            // Bytes equal pixel count times bytes per pixel, e.g. 100 x 50 at 3 channels of 8 bits
            // gives 15000.
            var length = (int)mat.Total() * (int)mat.ElemSize();
            var byteArray = new byte[length];
            Marshal.Copy(mat.Data, byteArray, 0, length);

            return new AdornedImage(byteArray, mat.Width, mat.Height, encoding, bitDepth, metadata);
        }

        private static Mat CreateMat(AdornedImage adornedImage)
        {
            var matType = GetMatType(adornedImage.Encoding, adornedImage.BitDepth);
            var mat = new Mat(new Size(adornedImage.Width, adornedImage.Height), matType);
            // Copies the whole data array, so it must not be longer than the matrix buffer sized
            // from width, height and type.
            Marshal.Copy(adornedImage.Data, 0, mat.Data, adornedImage.Data.Length);

            return mat;
        }

        private static MatType GetMatType(int encoding, int bitDepth)
        {
            var channels = GetNumberOfChannels(encoding);

            // 32-bit RGBA is four 8-bit unsigned channels.
            if (bitDepth == 32 && channels == 3)
            {
                return MakeType(0, 4);
            }

            return MakeType(GetDepth(encoding, bitDepth), channels);
        }

        private static int GetDepth(int encoding, int bitDepth)
        {
            // Every encoding except signed integer is treated as unsigned here.
            var isUnsigned = !(encoding == (int)AEIntegerSigned);

            switch (bitDepth)
            {
                // 0 to 4 are the OpenCV depth codes for 8-bit unsigned, 8-bit signed, 16-bit
                // unsigned, 16-bit signed and 32-bit signed.
                case 8: return isUnsigned ? 0 : 1;
                case 16: return isUnsigned ? 2 : 3;
                // 24 bits is taken as three 8-bit channels, so the depth is 8-bit unsigned.
                case 24: return 0;
                case 32: return 4;
                default: throw new NotSupportedException($"Bit depth {bitDepth} is not supported.");
            }
        }

        private static int GetNumberOfChannels(int encoding)
        {
            switch (encoding)
            {
                case (int)AEIntegerUnsigned:
                case (int)AEIntegerSigned: return 1;
                // Both RGBA encodings map to three channels; GetMatType gives 32-bit data four.
                case (int)AEIntegerRgba: return 3;
                case (int)AEFloatRgba: return 3;
                default: throw new NotSupportedException($"Encoding {encoding} is not supported.");
            }
        }
    }
}
