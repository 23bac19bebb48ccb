/*
 * Resizes an AdornedImage with OpenCV. Its bytes are copied into a Mat whose type is derived from
 * the image's encoding and bit depth. The Mat is resized with nearest-neighbour interpolation, and
 * the result's bytes are copied into a new AdornedImage. That image keeps the original encoding,
 * bit depth and metadata. Both Mats are disposed after the copy. When the requested size equals
 * the current one, the same instance is returned.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using OpenCvSharp;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging.Offline
{
    public static class AdornedImageResizer
    {
        public static AdornedImage ResizeAdornedImage(AdornedImage image, int newWidth, int newHeight)
        {
            // If new size is the same, return the original image
            if ((int)image.Width == newWidth && (int)image.Height == newHeight)
            {
                return image;
            }

            using (var mat = CreateMat(image))
            using (var resizedMat = mat.Resize(new Size(newWidth, newHeight), 0, 0, InterpolationFlags.Nearest))
            {
                return CreateAdornedImage(resizedMat, image.Encoding, (int)image.BitDepth, image.Metadata);
            }
        }

        private static AdornedImage CreateAdornedImage(Mat mat, int encoding, int bitDepth, AdornedImageMetadata metadata)
        {
            // Byte count is the pixel count times the bytes per pixel. Example: 100×50 16-bit mono
            // is 5000 pixels × 2 bytes, so 10000 bytes.
            int dataSize = (int)mat.Total() * mat.ElemSize();
            var data = new byte[dataSize];
            System.Runtime.InteropServices.Marshal.Copy(mat.Data, data, 0, dataSize);

            return new AdornedImage(data, mat.Width, mat.Height, encoding, bitDepth, metadata);
        }

        private static Mat CreateMat(AdornedImage adornedImage)
        {
            var matType = GetMatType(adornedImage.Encoding, (int)adornedImage.BitDepth);
            var mat = new Mat(new Size((int)adornedImage.Width, (int)adornedImage.Height), matType);
            // Copies Data.Length bytes into the Mat, so Data must not be longer than width ×
            // height × element size of the chosen type.
            System.Runtime.InteropServices.Marshal.Copy(adornedImage.Data, 0, mat.Data, adornedImage.Data.Length);

            return mat;
        }

        private static MatType GetMatType(int encoding, int bitDepth)
        {
            var channels = GetNumberOfChannels(encoding);

            // 32-bit colour is four 8-bit unsigned channels.
            if (bitDepth == 32 && channels == 3)
            {
                return MatType.MakeType(MatType.CV_8U, 4);
            }

            // Example: encoding 5 (RGB) at 24 bits gives 3 channels of CV_8U, so 3 bytes per
            // pixel.
            return MatType.MakeType(GetDepth(encoding, bitDepth), channels);
        }

        // https://docs.opencv.org/3.4/d1/d1b/group__core__hal__interface.html#gga6a1f64de8c153c992fd8eac119cfe895a59853ad585b3fb586ca1cde7a6ca0e6d
        private static int GetDepth(int encoding, int bitDepth)
        {
            // Only encoding 1 is treated as signed. The colour encodings 3 and 5 always map to
            // unsigned depths.
            bool signed = encoding == 1; // Two's complement = 1
            switch (bitDepth)
            {
                case 8:
                    return signed
                        ? MatType.CV_8S
                        : MatType.CV_8U;

                case 16:
                    return signed
                        ? MatType.CV_16S
                        : MatType.CV_16U;

                case 24:
                    // 24-bit data is stored as 8-bit elements, relying on the channel count for
                    // the full pixel width.
                    return MatType.CV_8U;

                // 32-bit mono data maps to signed 32-bit, because OpenCV has no unsigned 32-bit
                // depth; 32-bit colour does not get here.
                case 32:
                    return MatType.CV_32S;

                default:
                    throw new System.NotSupportedException($"Bit depth {bitDepth} is not supported.");
            }
        }

        // https://docs.opencv.org/3.4/d1/d1b/group__core__hal__interface.html#ggad7a61ef85a8555e4dff6cd26a06d7d13aaed5ecab97ec94b2c0e9bf7a2f567a60
        private static int GetNumberOfChannels(int encoding)
        {
            // Encodings other than 0, 1, 3 and 5 throw NotSupportedException.
            switch (encoding)
            {
                case 0: // Mono (unsigned data)
                case 1: // Two's complement
                    return 1;

                case 3: // BGR
                case 5: // RGB
                    return 3;

                default:
                    throw new System.NotSupportedException($"Encoding {encoding} is not supported.");
            }
        }
    }
}
