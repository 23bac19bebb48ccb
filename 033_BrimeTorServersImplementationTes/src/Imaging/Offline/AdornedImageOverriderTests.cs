using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Imaging.Offline;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Imaging.Offline
{
    [TestFixture]
    public class AdornedImageOverriderTests
    {
        [Test]
        public void OverrideImage_ReturnsPresetImageResizedToCapturedSize()
        {
            var overrider = new AdornedImageOverrider();
            // A 2x2 preset of 16-bit pixels, all 1000.
            var preset = new AdornedImage(new byte[] { 0xE8, 0x03, 0xE8, 0x03, 0xE8, 0x03, 0xE8, 0x03 }, 2, 2, (int)AdornedImageEncoding.AEIntegerUnsigned, 16, null);
            var metadata = new AdornedImageMetadata("<Metadata />");
            var captured = new AdornedImage(new byte[4 * 4 * 2], 4, 4, (int)AdornedImageEncoding.AEIntegerUnsigned, 16, metadata);
            overrider.SetImage(preset);

            var image = overrider.OverrideImage(captured);

            Assert.AreEqual(4, image.Width);
            Assert.AreEqual(4, image.Height);
            Assert.AreEqual(4 * 4 * 2, image.Data.Length);
            Assert.AreEqual(0xE8, image.Data[0]);
            Assert.AreEqual(0x03, image.Data[1]);
            Assert.AreSame(metadata, image.Metadata);
        }
    }
}
