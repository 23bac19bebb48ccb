/*
 * Builds synthetic 16-bit test frames and does simple in-place edits on images. CreateFakeImage
 * keeps one 8-bit buffer per frame size and paints it again on every call. It fills the
 * background, then draws two nested rectangles that share a random offset. Next it applies the
 * blur and noise that the offline configuration enables, and it returns the buffer recoded to 16
 * bits. DecreaseDynamicRange and InvertImage write their result back into the image they receive.
 * Each public call creates and disposes its own RIPL instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class AcquisitionHelper
    {
        /// <summary>
        /// Holds one buffer per distinct size, and nothing removes an entry. A later request for
        /// the same size overwrites the pixels that the earlier frame was drawn from.
        /// </summary>
        private readonly Dictionary<Size, RawImage> _recycleBuffers = new Dictionary<Size, RawImage>();

        public RawImage CreateFakeImage(Size size)
        {
            if (!_recycleBuffers.TryGetValue(size, out var image))
            {
                // The buffer is 8-bit unsigned and read-write, so DrawDriftedSquares derives its
                // grey levels from 8 bits.
                image = new RawImage(size.Width, size.Height, RawImage.Encoding.Unsigned, 8, RawImage.Access.ReadWrite);
                _recycleBuffers.Add(size, image);
            }
            if (image is null)
                throw new InvalidOperationException("Fake Image is null");
            using (RIPL ripl = new RIPL())
            {
                DrawDriftedSquares(ref image, ripl);
                AddNoiseAndBlurr(ref image, ripl);
                return ConvertTo16Bits(image, ripl);
            }
        }
        public void DecreaseDynamicRange(ref RawImage image, int decreaseFactor)
        {
            using (RIPL ripl = new RIPL())
            {
                ripl.Basic.Divide(image, decreaseFactor, image);
            }
        }
        public void InvertImage(ref RawImage image)
        {
            using (RIPL ripl = new RIPL())
            {
                // Math.Pow gives 2^Bits, for example 65536 for a 16-bit image. That is one more
                // than the largest pixel value, whereas DrawDriftedSquares subtracts 1.
                int max = (int) Math.Pow(2d, image.Descriptor.Bits);
                ripl.Basic.ReverseSubtract(image, max, image);
            }
        }

        private static void DrawDriftedSquares(ref RawImage canvas, RIPL ripl, double driftFactor = 0.05)
        {
            // For the 8-bit buffer max is 255, so the three levels are 63, 127 and 191 (765 / 4
            // with integer division).
            int max = (int) (Math.Pow(2d, canvas.Descriptor.Bits) - 1d);
            int value1 = max / 4;
            int value2 = max / 2;
            int value3 = 3 * max / 4;
            Size size = canvas.Size;

            Random rdn = new Random();
            // For a 1000-pixel width and the default factor 0.05 this is Next(50), giving 0 to 49.
            // Below 20 pixels the cast yields 0, and Next(0) returns 0, so there is no drift.
            var randomDriftX = rdn.Next((int) (size.Width * driftFactor));
            var randomDriftY = rdn.Next((int) (size.Height * driftFactor));

            // For a 1000-wide frame the dark box spans x 250 to 750 and the bright box spans 333
            // to 666. Both boxes get the same drift, so the bright box stays inside the dark one.
            Rectangle roiDark = new Rectangle(size.Width / 4 + randomDriftX, size.Height / 4 + randomDriftY, size.Width / 2, size.Height / 2);
            Rectangle roiBright = new Rectangle(size.Width / 3 + randomDriftX, size.Height / 3 + randomDriftY, size.Width / 3, size.Height / 3);
            // Order matters here, because each SetTo overwrites the one before it: background
            // first, then the dark box, then the bright box.
            ripl.Basic.SetTo(canvas, value1);
            ripl.Basic.SetTo(canvas, value2, roiDark);
            ripl.Basic.SetTo(canvas, value3, roiBright);
        }
        private static void AddNoiseAndBlurr(ref RawImage image, RIPL ripl)
        {
            // Blur with sigma 3 runs before the noise, so the added noise is not smoothed.
            if (OfflineConfiguration.FakeImagesAddBlurr)
                ripl.Filters.Gauss(image, 3D, image);
            if (OfflineConfiguration.FakeImagesAddNoise)
                ripl.Noise.Gauss(image, 10D, image);
        }
        private static RawImage ConvertTo16Bits(RawImage image, RIPL ripl)
        {
            // Keeps the pixel size and changes only the depth, to 16 bits unsigned.
            RawImage.DescriptorData descriptor = new RawImage.DescriptorData(image.Descriptor.Size, 16, RawImage.Encoding.Unsigned);
            return ripl.Conversions.Recode(image, descriptor);
        }
    }
}
