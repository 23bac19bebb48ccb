using System;
using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.Extensions;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;
using RectangleF = System.Drawing.RectangleF;

namespace BrimeTor.Servers.Implementation.Tests.Acquisition
{
	/// <summary>
	/// Error tests go through the checks roughly in order: size/region presence, the rectangle,
	/// bounds, sign, supported size, then detectors and segments. Success tests check detector
	/// ordering, segment mapping and region scaling.
	/// </summary>
	[TestFixture]
	public class StemSettingsConverterTests
	{
		/// <summary>
		/// Segment part of a segment handle. SetUp maps it to itself through the name converter, so
		/// converted segments can be compared with this constant directly.
		/// </summary>
		private const string SegmentName = "Segment";
		/// <summary>
		/// These two names are the only ones the provider substitute resolves to a detector.
		/// </summary>
		private const string Detector1Name = "ScanningDetector1";
		private const string Detector2Name = "ScanningDetector2";
		private IStemDetector scanningDetector1;
		private IStemDetector scanningDetector2;
		/// <summary>
		/// Its supported resolutions are limited to 100x100 in SetUp. That makes 100 the only valid
		/// Size and the scale used for pixel regions.
		/// </summary>
		private IScan scan;
		private IScanningDetectorProvider scanningDetectorProvider;
		private IScanningSegmentNameConverter scanningSegmentNameConverter;
		private StemSettingsConverter stemSettingsConverter;

		/// <summary>
		/// NUnit runs this before every test, so each test gets fresh substitutes and a converter
		/// with no calls recorded.
		/// </summary>
		[SetUp]
		public void SetUp()
		{
			scan = Substitute.For<IScan>();
			// With a single supported resolution, any Size other than 100 is rejected. See
			// InvalidSizeTestCases.
			scan.GetSupportedScanningResolutions().Returns(new[] { new Resolution(100, 100) });
			scanningDetector1 = Substitute.For<IStemDetector>();
			scanningDetector2 = Substitute.For<IStemDetector>();
			scanningDetectorProvider = Substitute.For<IScanningDetectorProvider>();
			// Detector names in the settings are resolved through this provider. The success tests
			// check that the resolved instances end up in StemDetectorSettings.
			scanningDetectorProvider.GetScanningDetector(Detector1Name).Returns(scanningDetector1);
			scanningDetectorProvider.GetScanningDetector(Detector2Name).Returns(scanningDetector2);
			scanningSegmentNameConverter = Substitute.For<IScanningSegmentNameConverter>();
			// Identity mapping, so the segment that comes out of conversion is the same text that
			// follows the dot in the handle.
			scanningSegmentNameConverter.ConvertMultiSegmentNameToOmp(SegmentName).Returns(SegmentName);
			// The converter receives all three substitutes, so SetUp must configure them before
			// the tests call it.
			stemSettingsConverter = new StemSettingsConverter(scanningDetectorProvider, scanningSegmentNameConverter, scan);
		}

		/// <summary>
		/// Expected when a settings object has neither Size nor Region.
		/// </summary>
		private const string SizeOrRegionErrorMessage = "Size or region must be provided.";

		/// <summary>
		/// Only a dwell time and a detector are set, so the converter has no way to work out scan
		/// dimensions.
		/// </summary>
		[Test]
		public void ConvertStemSettings_WhenNoSizeAndNoRegion_Throws()
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name }
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, SizeOrRegionErrorMessage);
		}

		/// <summary>
		/// Same case as above, using the EDS settings type. Its detector list is named
		/// ScanningDetectors.
		/// </summary>
		[Test]
		public void ConvertEdsSettings_WhenNoSizeAndNoRegion_Throws()
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name }
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, SizeOrRegionErrorMessage);
		}

		/// <summary>
		/// A Region built with its parameterless constructor has no rectangle, and conversion is
		/// expected to reject it.
		/// </summary>
		private const string RegionHasNoRectangleErrorMessage = "Region has to have a specified Rectangle.";

		[Test]
		public void ConvertStemSettings_WhenRegionHasNoRectangle_Throws()
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name },
								   Region = new Region()
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, RegionHasNoRectangleErrorMessage);
		}

		[Test]
		public void ConvertEdsSettings_WhenRegionHasNoRectangle_Throws()
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name },
								   Region = new Region()
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, RegionHasNoRectangleErrorMessage);
		}

		/// <summary>
		/// Expected when the rectangle extends past the scan area. The area is the Size value in
		/// "Pixels" and 1 in "Relative".
		/// </summary>
		private const string OutOfRangeRegionErrorMessage = "Rectangle region must fit into the size square.";

		/// <summary>
		/// Every case has a non-negative position and positive extents, so only the bounds check
		/// can fail. Each row is left, top, width, height, coordinate system.
		/// </summary>
		private static IEnumerable<TestCaseData> OutOfRangeRegionTestCases()
		{
			// Pixels with Size 100: width 105 alone is larger than 100.
			yield return new TestCaseData(0, 0, 105, 100, "Pixels");
			// Pixels: left 50 + width 51 = 101, one pixel beyond 100, although each value is in
			// range on its own.
			yield return new TestCaseData(50, 0, 51, 80, "Pixels");
			// Relative: width 2 is larger than 1.
			yield return new TestCaseData(0, 0, 2, 1, "Relative");
			// Relative: top 0.2 + height 0.9 = 1.1 is larger than 1.
			yield return new TestCaseData(0, 0.2, 1, 0.9, "Relative");
		}

		/// <summary>
		/// Size 100 is set and is supported, so the size check does not fail first.
		/// </summary>
		[Test, TestCaseSource(nameof(OutOfRangeRegionTestCases))]
		public void ConvertStemSettings_WhenSizeIsOutOfRange_Throws(double left, double top, double width, double height, String coordinateSystem)
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name },
								   Region = new Region(coordinateSystem, new Rectangle(left, top, width, height)),
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, OutOfRangeRegionErrorMessage);
		}

		[Test, TestCaseSource(nameof(OutOfRangeRegionTestCases))]
		public void ConvertEdsSettings_WhenSizeIsOutOfRange_Throws(double left, double top, double width, double height, String coordinateSystem)
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name },
								   Region = new Region(coordinateSystem, new Rectangle(left, top, width, height)),
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, OutOfRangeRegionErrorMessage);
		}

		/// <summary>
		/// Expected when the rectangle's left or top is below zero.
		/// </summary>
		private const string NegativeRegionPositionErrorMessage = "Rectangle position must be greater than or equal to zero.";

		/// <summary>
		/// In each case the extents are positive, so only the sign of the position is wrong.
		/// </summary>
		private static IEnumerable<TestCaseData> NegativeRegionPositionTestCases()
		{
			// Pixels: left -50 + width 51 = 1 stays inside 100, so the negative left is the only
			// fault.
			yield return new TestCaseData(-50, 0, 51, 80, "Pixels");
			yield return new TestCaseData(-1, 0, 1, 1, "Relative");
			// Relative: top -0.2 + height 0.9 = 0.7 stays inside 1, so only the negative top
			// causes the failure.
			yield return new TestCaseData(0, -0.2, 1, 0.9, "Relative");
		}

		[Test, TestCaseSource(nameof(NegativeRegionPositionTestCases))]
		public void ConvertStemSettings_WhenRectanglePositionIsNegative_Throws(double left, double top, double width, double height, String coordinateSystem)
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name },
								   Region = new Region(coordinateSystem, new Rectangle(left, top, width, height)),
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, NegativeRegionPositionErrorMessage);
		}

		[Test, TestCaseSource(nameof(NegativeRegionPositionTestCases))]
		public void ConvertEdsSettings_WhenRectanglePositionIsNegative_Throws(double left, double top, double width, double height, String coordinateSystem)
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name },
								   Region = new Region(coordinateSystem, new Rectangle(left, top, width, height)),
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, NegativeRegionPositionErrorMessage);
		}

		/// <summary>
		/// Expected when width or height is zero. The cases use zero as the boundary value.
		/// </summary>
		private const string NonPositiveRegionSizeErrorMessage = "Rectangle size must be greater than zero.";

		private static IEnumerable<TestCaseData> NonPositiveRegionSizeTestCases()
		{
			// Pixels: width 0 with a valid position and height.
			yield return new TestCaseData(0, 0, 0, 80, "Pixels");
			yield return new TestCaseData(0.2, 0, 0, 1, "Relative");
			// Relative: height 0 at top 0.5. This checks the height side as well as the width
			// side.
			yield return new TestCaseData(0, 0.5, 1, 0, "Relative");
		}

		[Test, TestCaseSource(nameof(NonPositiveRegionSizeTestCases))]
		public void ConvertStemSettings_WhenRectangleSizeNotPositive_Throws(double left, double top, double width, double height, String coordinateSystem)
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name },
								   Region = new Region(coordinateSystem, new Rectangle(left, top, width, height)),
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, NonPositiveRegionSizeErrorMessage);
		}

		[Test, TestCaseSource(nameof(NonPositiveRegionSizeTestCases))]
		public void ConvertEdsSettings_WhenRectangleSizeNotPositive_Throws(double left, double top, double width, double height, String coordinateSystem)
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name },
								   Region = new Region(coordinateSystem, new Rectangle(left, top, width, height)),
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, NonPositiveRegionSizeErrorMessage);
		}

		/// <summary>
		/// None of these equal 100, the only resolution the scan substitute offers. That covers
		/// values just above and just below it, zero, and a much larger value.
		/// </summary>
		private static IEnumerable<Int32> InvalidSizeTestCases()
		{
			yield return 105;
			yield return 99;
			yield return 0;
			yield return 1024;
		}

		/// <summary>
		/// Builds the expected NotSupportedException text. Size 99 gives "Desired size 99x99 is not
		/// supported."
		/// </summary>
		private static string GetSizeErrorMessage(int size)
		{
			return $"Desired size {size}x{size} is not supported.";
		}

		/// <summary>
		/// No Region is given, so Size alone decides the outcome. This case expects
		/// NotSupportedException, not InvalidOperationException.
		/// </summary>
		[Test, TestCaseSource(nameof(InvalidSizeTestCases))]
		public void ConvertStemSettings_WhenSizeNotSupported_Throws(int size)
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name },
								   Size = size,
							   };

			var exception = Assert.Throws<NotSupportedException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, GetSizeErrorMessage(size));
		}

		[Test, TestCaseSource(nameof(InvalidSizeTestCases))]
		public void ConvertEdsSettings_WhenSizeNotSupported_Throws(int size)
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name },
								   Size = size,
							   };

			var exception = Assert.Throws<NotSupportedException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, GetSizeErrorMessage(size));
		}

		/// <summary>
		/// Expected when neither a detector list nor a segment list is set.
		/// </summary>
		private const string DetectorOrSegmentsErrorMessage = "Detectors or segments must be provided.";

		/// <summary>
		/// Size 100 is valid, so the missing detectors and segments are the only thing that can
		/// fail.
		/// </summary>
		[Test]
		public void ConvertStemSettings_WhenSettingsHasNoDetectorsOrSegments_Throws()
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, DetectorOrSegmentsErrorMessage);
		}

		[Test]
		public void ConvertEdsSettings_WhenSettingsHasNoDetectorsOrSegments_Throws()
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, DetectorOrSegmentsErrorMessage);
		}

		/// <summary>
		/// Separate from the message above: here the segment list is present but empty, not absent.
		/// </summary>
		private const string NoSegmentsErrorMessage = "No segments were specified.";

		/// <summary>
		/// An empty segment list is rejected even though no detector list is present.
		/// </summary>
		[Test]
		public void ConvertStemSettings_WhenSegmentsAreEmpty_Throws()
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorSegments = new List<DetectorSegmentHandle>(),
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, NoSegmentsErrorMessage);
		}

		[Test]
		public void ConvertEdsSettings_WhenSegmentsAreEmpty_Throws()
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectorSegments = new List<DetectorSegmentHandle>(),
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, NoSegmentsErrorMessage);
		}

		/// <summary>
		/// Expected when a detector is requested as a whole and also through one of its segments.
		/// </summary>
		private const string DetectorsSegmentsOverlapErrorMessage = "Detectors and segments cannot overlap.";

		/// <summary>
		/// The detector list names ScanningDetector1, and the segment handle
		/// "ScanningDetector1.Segment" points at the same detector.
		/// </summary>
		[Test]
		public void ConvertStemSettings_WhenDetectorsAndSegmentsOverlap_Throws()
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name },
								   DetectorSegments = new List<DetectorSegmentHandle> { new($"{Detector1Name}.Segment") },
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, DetectorsSegmentsOverlapErrorMessage);
		}

		[Test]
		public void ConvertEdsSettings_WhenDetectorsAndSegmentsOverlap_Throws()
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name },
								   ScanningDetectorSegments = new List<DetectorSegmentHandle> { new($"{Detector1Name}.Segment") },
								   Size = 100
							   };

			var exception = Assert.Throws<InvalidOperationException>(() => stemSettingsConverter.ConvertStemSettings(settings));
			Assert.AreEqual(exception?.Message, DetectorsSegmentsOverlapErrorMessage);
		}

		/// <summary>
		/// Detector 1 is requested whole and detector 2 through segment "Segment". These do not
		/// overlap, so conversion succeeds.
		/// </summary>
		[Test]
		public void ConvertStemSettings_ConvertsSettings()
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name },
								   DetectorSegments = new List<DetectorSegmentHandle> { new($"{Detector2Name}.{SegmentName}") },
								   Size = 100,
								   AutoBeamBlank = true
							   };

			var stemSettings = stemSettingsConverter.ConvertStemSettings(settings);

			Assert.AreEqual(stemSettings.DwellTime, settings.DwellTime);
			Assert.AreEqual(stemSettings.Size, settings.Size);
			Assert.AreEqual(stemSettings.AutoBeamBlank, settings.AutoBeamBlank);
			// One entry per detector: the whole detector comes first at index 0, then the
			// segmented detector at index 1.
			Assert.AreEqual(2, stemSettings.StemDetectorSettings.Count);
			Assert.AreEqual(scanningDetector1, stemSettings.StemDetectorSettings[0].StemDetector);
			Assert.AreEqual(scanningDetector2, stemSettings.StemDetectorSettings[1].StemDetector);
			// Detector 2 keeps only its named segment, after passing through the identity-mapped
			// name converter.
			Assert.AreEqual(1, stemSettings.StemDetectorSettings[1].Segments.Count);
			Assert.AreEqual(SegmentName, stemSettings.StemDetectorSettings[1].Segments![0]);
		}

		/// <summary>
		/// Same as above for the EDS type. It has no AutoBeamBlank, so that property is not
		/// compared.
		/// </summary>
		[Test]
		public void ConvertEdsSettings_ConvertsSettings()
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name },
								   ScanningDetectorSegments = new List<DetectorSegmentHandle> { new($"{Detector2Name}.{SegmentName}") },
								   Size = 100
							   };

			var stemSettings = stemSettingsConverter.ConvertStemSettings(settings);

			Assert.AreEqual(stemSettings.DwellTime, settings.DwellTime);
			Assert.AreEqual(stemSettings.Size, settings.Size);
			Assert.AreEqual(2, stemSettings.StemDetectorSettings.Count);
			Assert.AreEqual(scanningDetector1, stemSettings.StemDetectorSettings[0].StemDetector);
			Assert.AreEqual(scanningDetector2, stemSettings.StemDetectorSettings[1].StemDetector);
			Assert.AreEqual(1, stemSettings.StemDetectorSettings[1].Segments.Count);
			Assert.AreEqual(SegmentName, stemSettings.StemDetectorSettings[1].Segments![0]);
		}

		/// <summary>
		/// A segment named "Single" still yields a detector entry, but with no segment list.
		/// </summary>
		[Test]
		public void ConvertStemSettings_WhenSingleSegmentIsUsed_SegmentsAreNull()
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorSegments = new List<DetectorSegmentHandle> { new($"{Detector1Name}.Single") },
								   Size = 100,
								   AutoBeamBlank = true
							   };

			var stemSettings = stemSettingsConverter.ConvertStemSettings(settings);

			Assert.AreEqual(1, stemSettings.StemDetectorSettings.Count);
			Assert.AreEqual(scanningDetector1, stemSettings.StemDetectorSettings[0].StemDetector);
			// Null segments here stand for using the whole detector, so "Single" is not passed on
			// as a segment name.
			Assert.IsNull(stemSettings.StemDetectorSettings[0].Segments);
		}

		[Test]
		public void ConvertEdsSettings_WhenSingleSegmentIsUsed_SegmentsAreNull()
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectorSegments = new List<DetectorSegmentHandle> { new($"{Detector1Name}.Single") },
								   Size = 100
							   };

			var stemSettings = stemSettingsConverter.ConvertStemSettings(settings);

			Assert.AreEqual(1, stemSettings.StemDetectorSettings.Count);
			Assert.AreEqual(scanningDetector1, stemSettings.StemDetectorSettings[0].StemDetector);
			Assert.IsNull(stemSettings.StemDetectorSettings[0].Segments);
		}

		/// <summary>
		/// Each row pairs an input region with the expected scan rectangle as fractions of the scan
		/// area.
		/// </summary>
		private static IEnumerable<TestCaseData> ValidRegionTestCases()
		{
			// Pixels: 50 / 100 = 0.5 for each extent, where 100 is the single resolution the scan
			// substitute offers.
			yield return new TestCaseData(
				new Region("Pixels", new Rectangle(0, 0, 50, 50)),
				new RectangleF(0, 0, 0.5f, 0.5f)
			);
			// Relative values are expected to pass through unchanged, only converted to float.
			yield return new TestCaseData(
				new Region("Relative", new Rectangle(0.2, 0.2, 0.5, 0.5)),
				new RectangleF(0.2f, 0.2f, 0.5f, 0.5f)
			);
		}

		/// <summary>
		/// No Size is set, so the pixel case depends on the scan's resolution to scale the
		/// rectangle.
		/// </summary>
		[Test, TestCaseSource(nameof(ValidRegionTestCases))]
		public void ConvertStemSettings_ConvertsRectangleRegion(Region region, RectangleF expectedRectangle)
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name },
								   Region = region,
							   };

			var stemSettings = stemSettingsConverter.ConvertStemSettings(settings);

			// RectangleF equality compares its float fields exactly. The expected values are
			// simple enough that no rounding tolerance is needed.
			Assert.AreEqual(expectedRectangle, stemSettings.RectangleScanArea);
		}

		[Test, TestCaseSource(nameof(ValidRegionTestCases))]
		public void ConvertEdsSettings_ConvertsRectangleRegion(Region region, RectangleF expectedRectangle)
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name },
								   Region = region,
							   };

			var stemSettings = stemSettingsConverter.ConvertStemSettings(settings);

			Assert.AreEqual(expectedRectangle, stemSettings.RectangleScanArea);
		}

		/// <summary>
		/// A Region is given without a Size, so the converter must derive Size itself.
		/// </summary>
		[Test]
		public void ConvertStemSettings_WhenSizeNotProvided_UsesMaximumResolution()
		{
			var settings = new StemAcquisitionSettings
							   {
								   DwellTime = 1.0,
								   DetectorTypes = new List<string> { Detector1Name },
								   Region = new Region("Pixels", new Rectangle(0, 0, 50, 50)),
							   };

			var stemSettings = stemSettingsConverter.ConvertStemSettings(settings);

			// The expected value comes from the scan substitute's maximum scanning resolution, so
			// the test follows whatever value that reports.
			Assert.AreEqual(scan.GetMaximumScanningResolution().X, stemSettings.Size);
		}

		[Test]
		public void ConvertEdsSettings_WhenSizeNotProvided_UsesMaximumResolution()
		{
			var settings = new EdsSpectrumImageSettings
							   {
								   DwellTime = 1.0,
								   ScanningDetectors = new List<String> { Detector1Name },
								   Region = new Region("Pixels", new Rectangle(0, 0, 50, 50)),
							   };

			var stemSettings = stemSettingsConverter.ConvertStemSettings(settings);

			Assert.AreEqual(scan.GetMaximumScanningResolution().X, stemSettings.Size);
		}
	}
}
