/*
 * Tests the EMD file wrapper by writing to a temporary file per test, deleted in TearDown. It
 * saves STEM frames with metadata through the colour-mix image series and reads them back by index
 * and by nearest index, checks how the spectrum stream's frame lookup table grows with appended
 * data, writes a spectrum and a spectrum image and reads their bytes back, and checks that a frame
 * of another size is refused. AppendFrame pins the pixel array for the native image wrapper and
 * attaches metadata with a 2e-9 pixel size and a StemSegment custom property.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using NUnit.Framework;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.EmdFileStorageNet;

namespace Rendario.EmdFileStorageNet.Tests
{
	[TestFixture]
	public class EmdFileNetTests
	{
		/// <summary>
		/// A new GUID in the name keeps each test's file apart.
		/// </summary>
		private string path;

		[SetUp]
		public void SetUp()
		{
			path = Path.Combine(Path.GetTempPath(), "emd-" + Guid.NewGuid() + ".emd");
		}

		[TearDown]
		public void TearDown()
		{
			File.Delete(path);
		}

		[Test]
		public void StemFramesAndStreamChunk_AreSavedAndReadBack()
		{
			using (var file = new EmdFileNet(path, "BrimeTor", "1.0"))
			{
				// As 044's EmdFile does it: one SI feature, frames through the colour mix, a stream chunk per detector.
				var feature = file.CreateSIFeature();
				feature.CreateEds();
				feature.CreateStem();
				var detector = new SegmentedStemDetectorNet(StemDetectorNet.HighAngleDarkField);
				// Frames go in through the feature got back from GetSiFeatures and are read
				// through feature, so both must reach the same series.
				AppendFrame(file.GetSiFeatures().Single().ColorMix, detector, new ushort[] { 1, 2, 3, 4, 5, 6 }, "first");
				AppendFrame(file.GetSiFeatures().Single().ColorMix, detector, new ushort[] { 7, 8, 9, 10, 11, 12 }, "second");
				var stream = feature.GetSpectrumStreamOutput(EdsDetectorNet.Net).SpectrumStreamProxy;
				stream.CreateFrameLookupTable(1, 1);
				// With one pixel per frame (lookup 1, 1), these six bytes give frame starts 0 and
				// 4, as asserted below.
				stream.AppendData(new byte[] { 5, 0, 0xFF, 0xFF, 9, 0 });
				stream.AppendMetadata(new MetadataQuantified());
				file.Save();

				var series = feature.ColorMix.GetColorMixSelection(StemDetectorNet.HighAngleDarkField).ImageOutput.ImageSeriesProxy;
				var pixels = new ushort[6];
				// Pinned so the native wrapper can write into pixels at a fixed address; freed in
				// finally even when an assertion fails.
				var handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
				try
				{
					using (var image = new ImageWrapperNet(3, 2, ImagePixelFormatNet.Uint16, handle.AddrOfPinnedObject()))
					{
						MetadataQuantified metadata = null;
						// ReadFrame fills pixels and replaces metadata with the frame's stored
						// metadata.
						series.ReadFrame(image, ref metadata, 0);
						Assert.AreEqual(new ushort[] { 1, 2, 3, 4, 5, 6 }, pixels);
						Assert.AreEqual("first", metadata.GetCustomProperty("StemSegment").Value.Value);
						Assert.AreEqual(2e-9, metadata.BinaryResult.PixelSize.Value.X.Value);

						// Frame 7 does not exist among two, so the nearest one, index 1, is read
						// and returned.
						Assert.AreEqual(1u, series.ReadNearestFrame(image, ref metadata, 7));
						Assert.AreEqual(new ushort[] { 7, 8, 9, 10, 11, 12 }, pixels);
						Assert.AreEqual("second", metadata.GetCustomProperty("StemSegment").Value.Value);
					}
				}
				finally
				{
					handle.Free();
				}
				Assert.AreEqual(2u, series.FrameCount);
				// The stream holds all six appended bytes.
				Assert.AreEqual(6ul, stream.GetStreamSize());
				Assert.AreEqual(new ulong[] { 0, 4 }, stream.ReadFrameLookupTable());
			}
		}

		[Test]
		public void AppendData_AddsLookupEntryForEachFrameTheStreamReaches()
		{
			using (var file = new EmdFileNet(path, "BrimeTor", "1.0"))
			{
				var feature = file.CreateSIFeature();
				feature.CreateEds();
				var stream = feature.GetSpectrumStreamOutput(EdsDetectorNet.Ft1).SpectrumStreamProxy;
				stream.CreateFrameLookupTable(1, 2);

				// Two pixels make a frame: the second chunk closes frame 0, the third starts frame 1.
				stream.AppendData(new byte[] { 3, 0, 0xFF, 0xFF });
				// After 4 bytes and then 6 the table lists only frame 0; the third chunk starts at
				// byte 6, which becomes frame 1's entry.
				Assert.AreEqual(new ulong[] { 0 }, stream.ReadFrameLookupTable());
				stream.AppendData(new byte[] { 0xFF, 0xFF });
				Assert.AreEqual(new ulong[] { 0 }, stream.ReadFrameLookupTable());
				stream.AppendData(new byte[] { 4, 0 });
				Assert.AreEqual(new ulong[] { 0, 6 }, stream.ReadFrameLookupTable());
			}
		}

		[Test]
		public void SpectrumAndSpectrumImage_KeepAllTheirBytes()
		{
			using (var file = new EmdFileNet(path, "BrimeTor", "1.0"))
			{
				var feature = file.CreateSIFeature();
				feature.CreateEds();
				var spectrumBytes = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();
				feature.GetSpectrumOutput(EdsDetectorNet.Net).SpectrumProxy.Write(new SpectrumWrapperNet(SpectrumEncodingNet.UInt32, 4, spectrumBytes), null);
				var spectrumImage = feature.ColorMix.SpectrumImageOutput.SpectrumImageProxy;
				// The second write replaces the first: only { 4, 5 } is read back and GetSize
				// reports 2.
				spectrumImage.Write(new byte[] { 1, 2, 3 }, null);
				spectrumImage.Write(new byte[] { 4, 5 }, null);

				var spectrum = feature.GetSpectrumOutput(EdsDetectorNet.Net).SpectrumProxy.Read();
				Assert.AreEqual(spectrumBytes, spectrum.GetData());
				Assert.AreEqual(SpectrumEncodingNet.UInt32, spectrum.GetSpectrumEncoding());
				var data = new byte[spectrumImage.GetSize()];
				MetadataQuantified metadata = new MetadataQuantified();
				spectrumImage.Read(data, ref metadata);
				Assert.AreEqual(new byte[] { 4, 5 }, data);
				// Written with null metadata, it reads back null even though a non-null object
				// went in by ref.
				Assert.IsNull(metadata);
			}
		}

		[Test]
		public void AppendFrame_OfAnotherSize_IsRefused()
		{
			using (var file = new EmdFileNet(path, "BrimeTor", "1.0"))
			{
				var feature = file.CreateSIFeature();
				feature.CreateStem();
				var detector = new SegmentedStemDetectorNet(StemDetectorNet.BrightField);
				AppendFrame(feature.ColorMix, detector, new ushort[6], "first");
				// The first frame fixes the series at 3 × 2; width 2 makes the same six pixels 2 ×
				// 3, which is refused.
				Assert.Throws<ArgumentException>(() => AppendFrame(feature.ColorMix, detector, new ushort[6], "other", width: 2));
			}
		}

		/// <summary>
		/// Height is pixels.Length / width in integer division, so the array length should be a
		/// multiple of width.
		/// </summary>
		private static void AppendFrame(IColorMixNet colorMix, SegmentedStemDetectorNet detector, ushort[] pixels, string segment, int width = 3)
		{
			var metadata = new MetadataQuantified();
			metadata.BinaryResult.Detector = "HAADF";
			metadata.BinaryResult.PixelSize = new Point<Quantity>(new Length(2e-9), new Length(2e-9));
			metadata.GetOrCreateCustomPropertiesCollection().CustomProperties.Add(new CustomProperty("StemSegment", segment));
			// Pinned for the lifetime of the native image wrapper and freed in finally whether
			// AppendFrame succeeds or throws.
			var handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
			try
			{
				using (var image = new ImageWrapperNet(width, pixels.Length / width, ImagePixelFormatNet.Uint16, handle.AddrOfPinnedObject()))
				{
					colorMix.AddColorMixSelection(detector).ImageOutput.ImageSeriesProxy.AppendFrame(image, metadata);
				}
			}
			finally
			{
				handle.Free();
			}
		}
	}
}
