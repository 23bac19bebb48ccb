/*
 * Public structure types for the TemMicroscope library. Each one derives from the class of the
 * same name in the _StructuresShell namespace (aliased Shell), and most only pass their
 * constructor arguments on to that base unchanged. State lives in the shell classes; the classes
 * here read and set it only through inherited members such as RawData, Rectangle, CoordinateSystem
 * and the X, Y, Z, A and B axes. A few types add behavior on top. AdornedImage exposes its raw
 * buffer and encoding. Region converts a rectangle and validates it against a square size.
 * StagePosition and StageVelocity add formatting, arithmetic and access to an axis by its name.
 */
using System;
using System.Collections.Generic;
using Shell = BrimeTor.Libraries.TemMicroscope._StructuresShell;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
	/// <summary>
	/// Data returns whatever RawData returns and Encoding whatever RawEncoding returns; this class
	/// does no copying or decoding of its own.
	/// </summary>
	public class AdornedImage : Shell.AdornedImage
	{
		public byte[] Data
		{
			get
			{
				return this.RawData;
			}
		}

		public int Encoding
		{
			get
			{
				return this.RawEncoding;
			}
		}

		public AdornedImage() : base()
		{
		}

		/// <summary>
		/// Arguments are passed through as given; nothing in this class checks rawData's length
		/// against width, height or bitDepth.
		/// </summary>
		public AdornedImage(byte[] rawData, int width, int height, int rawEncoding, int bitDepth, AdornedImageMetadata metadata) : base(rawData, width, height, rawEncoding, bitDepth, metadata) { }
	}

	/// <summary>
	/// Like most types below, this only forwards its constructors; the parameterless form leaves
	/// the initial values to the shell.
	/// </summary>
	public class AdornedSpectrum : Shell.AdornedSpectrum
	{
		public AdornedSpectrum() : base()
		{
		}

		public AdornedSpectrum(byte[] rawData, string encoding, AdornedImageMetadata metadata) : base(rawData, encoding, metadata) { }
	}

	public class CameraLengthData : Shell.CameraLengthData
	{
		public CameraLengthData() : base()
		{
		}

		public CameraLengthData(double nominal, double calibrated, double rotation, string label, string objectiveLensMode) : base(nominal, calibrated, rotation, label, objectiveLensMode) { }
	}

	public class MagnificationData : Shell.MagnificationData
	{
		public MagnificationData() : base()
		{
		}

		public MagnificationData(double nominal, double calibrated, double rotation, string label, string magnificationSubMode, string objectiveLensMode) : base(nominal, calibrated, rotation, label, magnificationSubMode, objectiveLensMode) { }
	}

	public class Aperture : Shell.Aperture
	{
		public Aperture() : base()
		{
		}

		public Aperture(string name, string type, double? diameter) : base(name, type, diameter) { }
	}

	public class RunStemAutoFocusSettings : Shell.RunStemAutoFocusSettings
	{
		public RunStemAutoFocusSettings() : base()
		{
		}

		public RunStemAutoFocusSettings(string scanningDetector, int size, double exposureTime, bool? autoStigmate, string accuracyLevel, bool? resetBeamBlankerAfterwards) : base(scanningDetector, size, exposureTime, autoStigmate, accuracyLevel, resetBeamBlankerAfterwards) { }
	}

	public class RunStemAutoFocusResults : Shell.RunStemAutoFocusResults
	{
		public RunStemAutoFocusResults() : base()
		{
		}

		public RunStemAutoFocusResults(double astigmatism, double defocus) : base(astigmatism, defocus) { }
	}

	public class RunBeamTiltAutoFocusSettings : Shell.RunBeamTiltAutoFocusSettings
	{
		public RunBeamTiltAutoFocusSettings() : base()
		{
		}

		/// <summary>
		/// Nullable arguments are forwarded as they are, so a null here reaches the shell
		/// unchanged.
		/// </summary>
		public RunBeamTiltAutoFocusSettings(string cameraDetector, int? size, double? exposureTime, string focusMethod, bool? autoStigmate, bool? useThreeImageMethod, double? maximumFocusChange, int? maximumIterations, double? maximumAstigmatismChange, double? iterateToDefocus) : base(cameraDetector, size, exposureTime, focusMethod, autoStigmate, useThreeImageMethod, maximumFocusChange, maximumIterations, maximumAstigmatismChange, iterateToDefocus) { }
	}

	public class RunBeamTiltAutoFocusResults : Shell.RunBeamTiltAutoFocusResults
	{
		public RunBeamTiltAutoFocusResults() : base()
		{
		}

		public RunBeamTiltAutoFocusResults(double astigmatism, double defocus, Point drift) : base(astigmatism, defocus, drift) { }
	}

	public class RunObjectiveAutoStigmatorSettings : Shell.RunObjectiveAutoStigmatorSettings
	{
		public RunObjectiveAutoStigmatorSettings() : base()
		{
		}

		public RunObjectiveAutoStigmatorSettings(string cameraDetector, int? size, double? exposureTime, int? maximumIterations, double? maximumRemainingAstigmatism, double? defocusStep, double? maximumAnisotropy, double? maximumAstigmatismFitError, int? tileSize, bool? isThonRingMaskImageCrossedOutWhenFittingFails) : base(cameraDetector, size, exposureTime, maximumIterations, maximumRemainingAstigmatism, defocusStep, maximumAnisotropy, maximumAstigmatismFitError, tileSize, isThonRingMaskImageCrossedOutWhenFittingFails) { }
	}

	public class RunObjectiveAutoStigmatorResults : Shell.RunObjectiveAutoStigmatorResults
	{
		public RunObjectiveAutoStigmatorResults() : base()
		{
		}

		public RunObjectiveAutoStigmatorResults(double astigmatism, double astigmatismOrientation, double astigmatismFitError, bool isReliable) : base(astigmatism, astigmatismOrientation, astigmatismFitError, isReliable) { }
	}

	public class RunAutoComaCorrectionSettings : Shell.RunAutoComaCorrectionSettings
	{
		public RunAutoComaCorrectionSettings() : base()
		{
		}

		public RunAutoComaCorrectionSettings(string cameraDetector, int? size, double? exposureTime, int? maximumIterations, double? maximumRemainingComaError, double? maximumRemainingDefocusError, double? maximumRemainingAstigmatism, double? maximumAnisotropy, double? maximumAstigmatismFitError, double? maximumDefocusFitError, int? tileSize, bool? isThonRingMaskImageCrossedOutWhenFittingFails, bool? adjustFocus, bool? correctAstigmatism) : base(cameraDetector, size, exposureTime, maximumIterations, maximumRemainingComaError, maximumRemainingDefocusError, maximumRemainingAstigmatism, maximumAnisotropy, maximumAstigmatismFitError, maximumDefocusFitError, tileSize, isThonRingMaskImageCrossedOutWhenFittingFails, adjustFocus, correctAstigmatism) { }
	}

	public class RunAutoComaCorrectionResults : Shell.RunAutoComaCorrectionResults
	{
		public RunAutoComaCorrectionResults() : base()
		{
		}

		public RunAutoComaCorrectionResults(double astigmatism, double astigmatismOrientation, double threefoldAstigmatism, double threefoldAstigmatismOrientation, double coma, double comaOrientation, double defocus, double tableauFitError, bool isReliable) : base(astigmatism, astigmatismOrientation, threefoldAstigmatism, threefoldAstigmatismOrientation, coma, comaOrientation, defocus, tableauFitError, isReliable) { }
	}

	public class CameraAcquisitionSettings : Shell.CameraAcquisitionSettings
	{
		public CameraAcquisitionSettings() : base()
		{
		}

		/// <summary>
		/// Shorthand for the six-argument form: fixedReadoutArea, frameCombining and
		/// electronCounting are passed to the shell as null.
		/// </summary>
		public CameraAcquisitionSettings(string cameraDetector, int size, double exposureTime) : base(cameraDetector, size, exposureTime, null, null, null) { }

		public CameraAcquisitionSettings(string cameraDetector, int size, double exposureTime, string fixedReadoutArea, int? frameCombining, bool? electronCounting) : base(cameraDetector, size, exposureTime, fixedReadoutArea, frameCombining, electronCounting) { }
	}

	public class MoveToPixelSettings : Shell.MoveToPixelSettings
	{
		public MoveToPixelSettings() : base()
		{
		}

		public MoveToPixelSettings(int? imageSize, string fixedReadoutArea, string method, bool? useSafeStageMoves) : base(imageSize, fixedReadoutArea, method, useSafeStageMoves) { }
	}

	public class RunOptiStemResults : Shell.RunOptiStemResults
	{
		public RunOptiStemResults() : base()
		{
		}

		public RunOptiStemResults(string quality) : base(quality) { }
	}

	public class RunOptiStemSettings : Shell.RunOptiStemSettings
	{
		public RunOptiStemSettings() : base()
		{
		}

		public RunOptiStemSettings(string method, double? dwellTime, int? cutoffInPixels, double? cutoffSpatialFrequency) : base(method, dwellTime, cutoffInPixels, cutoffSpatialFrequency) { }
	}

	public class EdsAcquisitionSettings : Shell.EdsAcquisitionSettings
	{
		public EdsAcquisitionSettings() : base()
		{
		}

		public EdsAcquisitionSettings(string edsDetector, double dispersion, double shapingTime, double exposureTime, string exposureTimeType, List<TemMicroscope.DynamicObjects.Handles.EdsDetectorSegmentHandle> detectorSegments) : base(edsDetector, dispersion, shapingTime, exposureTime, exposureTimeType, detectorSegments) { }
	}

	public class EdsSpectrumImageSettings : Shell.EdsSpectrumImageSettings
	{
		public EdsSpectrumImageSettings() : base()
		{
		}

		public EdsSpectrumImageSettings(string edsDetector, double dispersion, double shapingTime, double dwellTime, int numberOfFrames, int? size, Region region, List<string> scanningDetectors, List<TemMicroscope.DynamicObjects.Handles.DetectorSegmentHandle> scanningDetectorSegments, List<TemMicroscope.DynamicObjects.Handles.EdsDetectorSegmentHandle> edsDetectorSegments, bool? saveEdsEventStream, bool? saveAllStemImages, DriftCompensation driftCompensation) : base(edsDetector, dispersion, shapingTime, dwellTime, numberOfFrames, size, region, scanningDetectors, scanningDetectorSegments, edsDetectorSegments, saveEdsEventStream, saveAllStemImages, driftCompensation) { }
	}

	/// <summary>
	/// Both helpers require Rectangle to be set, and both take size as the edge length of a square
	/// area.
	/// </summary>
	public class Region : Shell.Region
	{
		public Region() : base()
		{
		}

		public Region(string unit, Rectangle rectangle) : base(unit, rectangle) { }

		/// <summary>
		/// A "Pixels" region is converted with ToRelative(size). Any other coordinate system,
		/// including "Relative" and null, returns the stored Rectangle reference itself. Throws
		/// InvalidOperationException when no Rectangle is set, so a region without a rectangle is
		/// never returned as a scan area.
		/// </summary>
		public Rectangle GetRectangleScanArea(int size)
		{
			if (this.Rectangle == null)
			{
				throw new InvalidOperationException("Region must be rectangular.");
			}

			// String == is ordinal and case-sensitive, so "pixels" falls through to the unchanged
			// branch.
			if (this.CoordinateSystem == "Pixels")
			{
				return this.Rectangle.ToRelative(size);
			}
			else
			{
				return this.Rectangle;
			}
		}

		/// <summary>
		/// Throws InvalidOperationException on the first rule broken and returns nothing on
		/// success. The null check comes first because ValidateRectangleRegion reads the
		/// rectangle's members directly.
		/// </summary>
		public void ValidateRegion(int size)
		{
			if (this.Rectangle == null)
			{
				throw new InvalidOperationException("Region has to have a specified Rectangle.");
			}
			ValidateRectangleRegion(size, this.Rectangle, this.CoordinateSystem);
		}

		/// <summary>
		/// Compares in the units of size. A "Relative" rectangle is first passed through
		/// Scale(size); every other coordinate system is compared with size as stored. Rules run in
		/// the order fit, non-negative position, positive size, so a rectangle that breaks several
		/// rules reports only the first.
		/// </summary>
		private static void ValidateRectangleRegion(int size, Rectangle rectangle, string coordinateSystem)
		{
			if (coordinateSystem == "Relative")
			{
				// Reassigns only the local parameter; the Region's Rectangle property is not set
				// from here.
				rectangle = rectangle.Scale(size);
			}

			// The right and bottom edges may touch the border. With size 512 and Left 256, Width
			// 256 gives 512 and passes, while Width 257 gives 513 and throws.
			if (rectangle.Left + rectangle.Width > size || rectangle.Top + rectangle.Height > size)
			{
				throw new InvalidOperationException("Rectangle region must fit into the size square.");
			}

			// Reached only after the fit test, so a negative Left whose right edge still lies
			// inside size gets this message.
			if (rectangle.Top < 0.0 || rectangle.Left < 0.0)
			{
				throw new InvalidOperationException("Rectangle position must be greater than or equal to zero.");
			}

			// Zero is rejected too: Left 0 with Width 0 passes both earlier checks and fails here.
			if (rectangle.Width <= 0.0 || rectangle.Height <= 0.0)
			{
				throw new InvalidOperationException("Rectangle size must be greater than zero.");
			}
		}
	}

	public class StemAcquisitionSettings : Shell.StemAcquisitionSettings
	{
		public StemAcquisitionSettings() : base()
		{
		}

		public StemAcquisitionSettings(double dwellTime, List<string> detectorTypes, List<TemMicroscope.DynamicObjects.Handles.DetectorSegmentHandle> detectorSegments, Region region, int? size, bool autoBeamBlank) : base(dwellTime, detectorTypes, detectorSegments, region, size, autoBeamBlank) { }
	}

	public class RunImageCorrectorSettings : Shell.RunImageCorrectorSettings
	{
		public RunImageCorrectorSettings() : base()
		{
		}

		public RunImageCorrectorSettings(double? phaseContrastTransferFunctionTargetGMaxInverse, string phaseContrastTransferFunctionTargetPhaseSign) : base(phaseContrastTransferFunctionTargetGMaxInverse, phaseContrastTransferFunctionTargetPhaseSign) { }
	}

	public class RunImageCorrectorResults : Shell.RunImageCorrectorResults
	{
		public RunImageCorrectorResults() : base()
		{
		}

		public RunImageCorrectorResults(string quality) : base(quality) { }
	}

	public class RunProbeCorrectorSettings : Shell.RunProbeCorrectorSettings
	{
		public RunProbeCorrectorSettings() : base()
		{
		}

		public RunProbeCorrectorSettings(double? probeSemiApertureAngle, double? probeCurrent) : base(probeSemiApertureAngle, probeCurrent) { }
	}

	public class RunProbeCorrectorResults : Shell.RunProbeCorrectorResults
	{
		public RunProbeCorrectorResults() : base()
		{
		}

		public RunProbeCorrectorResults(string quality, double probeOptimumD50, double probeTotalD50) : base(quality, probeOptimumD50, probeTotalD50) { }
	}

	public class RunBeamCenteringSettings : Shell.RunBeamCenteringSettings
	{
		public RunBeamCenteringSettings() : base()
		{
		}

		public RunBeamCenteringSettings(double maximumAllowedDistance, Point targetPosition, int maximumIterations, bool beamDiameterChangeAllowed, bool stageMovementAllowed, bool checkOnlyMode) : base(maximumAllowedDistance, targetPosition, maximumIterations, beamDiameterChangeAllowed, stageMovementAllowed, checkOnlyMode) { }
	}

	public class RunBeamCenteringResults : Shell.RunBeamCenteringResults
	{
		public RunBeamCenteringResults() : base()
		{
		}

		public RunBeamCenteringResults(string quality, double offCenterDistance, string message) : base(quality, offCenterDistance, message) { }
	}

	public class RunApertureCenteringSettings : Shell.RunApertureCenteringSettings
	{
		public RunApertureCenteringSettings() : base()
		{
		}

		/// <summary>
		/// The argument order differs from the shell's. maximumAllowedDistance comes fourth here
		/// but is passed second to the base, so both orders need attention when either signature
		/// changes.
		/// </summary>
		public RunApertureCenteringSettings(string apertureMechanismType, List<string> apertureNames, int? maximumIterations, double maximumAllowedDistance, bool? beamDiameterChangeAllowed, bool? stageMovementAllowed, bool? checkOnlyMode) : base(apertureMechanismType, maximumAllowedDistance, apertureNames, maximumIterations, beamDiameterChangeAllowed, stageMovementAllowed, checkOnlyMode) { }
	}

	public class RunApertureCenteringResults : Shell.RunApertureCenteringResults
	{
		public RunApertureCenteringResults() : base()
		{
		}

		public RunApertureCenteringResults(string quality, List<CenteringResult> offCenterDistances, string message) : base(quality, offCenterDistances, message) { }
	}

	public class DriftCompensation : Shell.DriftCompensation
	{
		public DriftCompensation() : base()
		{
		}

		public DriftCompensation(Region measurementArea) : base(measurementArea) { }
	}

	public class EelsAcquisitionSettings : Shell.EelsAcquisitionSettings
	{
		public EelsAcquisitionSettings() : base()
		{
		}

		public EelsAcquisitionSettings(List<EelsExposureSettings> eelsExposureSettings) : base(eelsExposureSettings) { }
	}

	public class EelsExposureSettings : Shell.EelsExposureSettings
	{
		public EelsExposureSettings() : base()
		{
		}

		public EelsExposureSettings(double exposureTime, int? framesToAverage, double? driftTubeEnergyOffset) : base(exposureTime, framesToAverage, driftTubeEnergyOffset) { }
	}

	public class OpticsAlignmentParameter : Shell.OpticsAlignmentParameter
	{
		public OpticsAlignmentParameter() : base()
		{
		}

		public OpticsAlignmentParameter(string element, string parameter) : base(element, parameter) { }
	}

	public class AdornedImageMetadata : Shell.AdornedImageMetadata
	{
		public AdornedImageMetadata() : base() { }

		public AdornedImageMetadata(string rawMetadataAsXml) : base(rawMetadataAsXml) { }
	}

	/// <summary>
	/// Five optional axes, X, Y, Z, A and B. An axis that is null stays null through the operators
	/// below.
	/// </summary>
	public class StagePosition : Shell.StagePosition
	{
		/// <summary>
		/// Every axis defaults to null, so new StagePosition(x: 1.0) sets only X and leaves the
		/// other four null.
		/// </summary>
		public StagePosition(double? x = null, double? y = null, double? z = null, double? a = null, double? b = null) : base(x, y, z, a, b)
		{ }

		/// <summary>
		/// Copies the five axis values into a new instance; a null position throws
		/// NullReferenceException when its X is read.
		/// </summary>
		public StagePosition(StagePosition position) : base(position.X, position.Y, position.Z, position.A, position.B)
		{ }

		/// <summary>
		/// Builds one entry per axis in X, Y, Z, A, B order and hands all five to DefaultToString,
		/// nulls included. Each entry is "name=value" with eight significant digits, so X =
		/// 1.23456789 becomes "X=1.2345679".
		/// </summary>
		public override string ToString()
		{
			List<string> list = new List<string>();
			// Both HasX() and a non-null X are needed; an axis for which HasX() is true but whose
			// value is null still yields a null entry.
			list.Add(this.HasX() && this.X != null ? "X=" + this.X.Value.ToString("G8") : null);
			list.Add(this.HasY() && this.Y != null ? "Y=" + this.Y.Value.ToString("G8") : null);
			list.Add(this.HasZ() && this.Z != null ? "Z=" + this.Z.Value.ToString("G8") : null);
			list.Add(this.HasA() && this.A != null ? "A=" + this.A.Value.ToString("G8") : null);
			list.Add(this.HasB() && this.B != null ? "B=" + this.B.Value.ToString("G8") : null);
			return this.DefaultToString(list);
		}

		/// <summary>
		/// Uses lifted nullable addition: an axis is null in the result when it is null on either
		/// side. So (X=1, Y=null) + (X=2, Y=3) gives X=3, Y=null. A null operand throws
		/// NullReferenceException.
		/// </summary>
		public static StagePosition operator +(StagePosition left, StagePosition right) => new StagePosition(left.X + right.X, left.Y + right.Y, left.Z + right.Z, left.A + right.A, left.B + right.B);

		/// <summary>
		/// Divides each non-null axis by right using double rules. Dividing by 0 gives infinity, or
		/// NaN for an axis that is 0, rather than an exception. Together with + this averages
		/// positions: (p1 + p2) / 2 is the midpoint of the axes set on both.
		/// </summary>
		public static StagePosition operator /(StagePosition left, double right) => new StagePosition(left.X / right, left.Y / right, left.Z / right, left.A / right, left.B / right);

		/// <summary>
		/// Names must match exactly and case-sensitively. "x", an empty string or null fall to the
		/// default branch and throw IndexOutOfRangeException.
		/// </summary>
		public double? this[string index]
		{
			get
			{
				switch (index)
				{
					case "X":
						return X;

					case "Y":
						return Y;

					case "Z":
						return Z;

					case "A":
						return A;

					case "B":
						return B;

					default:
						throw new IndexOutOfRangeException($"Index '{index}' was not found.");
				}
			}

			// Writes go through the inherited axis setters, so position["Z"] = null has the same
			// effect as assigning null to Z directly.
			set
			{
				switch (index)
				{
					case "X":
						X = value;
						break;

					case "Y":
						Y = value;
						break;

					case "Z":
						Z = value;
						break;

					case "A":
						A = value;
						break;

					case "B":
						B = value;
						break;

					default:
						throw new IndexOutOfRangeException($"Index '{index}' was not found.");
				}
			}
		}
	}

	/// <summary>
	/// Same axis layout, formatting, addition and name-based indexer as StagePosition, but with no
	/// division operator.
	/// </summary>
	public class StageVelocity : Shell.StageVelocity
	{
		/// <summary>
		/// Every axis defaults to null; only the axes passed are set.
		/// </summary>
		public StageVelocity(double? x = null, double? y = null, double? z = null, double? a = null, double? b = null) : base(x, y, z, a, b)
		{ }

		public StageVelocity(StageVelocity velocity) : base(velocity.X, velocity.Y, velocity.Z, velocity.A, velocity.B)
		{ }

		/// <summary>
		/// Same format as StagePosition: eight significant digits for each axis that is present and
		/// non-null, and a null entry otherwise.
		/// </summary>
		public override string ToString()
		{
			List<string> list = new List<string>();
			list.Add(this.HasX() && this.X != null ? "X=" + this.X.Value.ToString("G8") : null);
			list.Add(this.HasY() && this.Y != null ? "Y=" + this.Y.Value.ToString("G8") : null);
			list.Add(this.HasZ() && this.Z != null ? "Z=" + this.Z.Value.ToString("G8") : null);
			list.Add(this.HasA() && this.A != null ? "A=" + this.A.Value.ToString("G8") : null);
			list.Add(this.HasB() && this.B != null ? "B=" + this.B.Value.ToString("G8") : null);
			return this.DefaultToString(list);
		}

		/// <summary>
		/// Lifted nullable addition, so an axis that is null on either side is null in the sum.
		/// </summary>
		public static StageVelocity operator +(StageVelocity left, StageVelocity right) => new StageVelocity(left.X + right.X, left.Y + right.Y, left.Z + right.Z, left.A + right.A, left.B + right.B);

		/// <summary>
		/// Uses the same exact-match axis names as the StagePosition indexer; any other name throws
		/// IndexOutOfRangeException.
		/// </summary>
		public double? this[string index]
		{
			get
			{
				switch (index)
				{
					case "X":
						return X;

					case "Y":
						return Y;

					case "Z":
						return Z;

					case "A":
						return A;

					case "B":
						return B;

					default:
						throw new IndexOutOfRangeException($"Index '{index}' was not found.");
				}
			}

			set
			{
				switch (index)
				{
					case "X":
						X = value;
						break;

					case "Y":
						Y = value;
						break;

					case "Z":
						Z = value;
						break;

					case "A":
						A = value;
						break;

					case "B":
						B = value;
						break;

					default:
						throw new IndexOutOfRangeException($"Index '{index}' was not found.");
				}
			}
		}
	}
}
