/*
 * Converts pixel positions into stage shift, image shift, beam shift or image tilt by linearly
 * mapping 0..imageSize onto a fixed target range for each quantity. The detector and scaling
 * factor arguments are ignored, so results depend only on the pixel position and the image size.
 */
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class PixelTransformations: IPixelTransformations
	{
		private readonly Range<double> stageRange = new Range<double>(-500.0 / 1000 / 1000, 500.0 / 1000 / 1000);
		private readonly Range<double> imageShiftRange = new Range<double>(-0.5, 0.5);
		private readonly Range<double> beamShiftRange = new Range<double>(-0.5, 0.5);
		private readonly Range<double> imageTiltRange = new Range<double>(-0.5, 0.5);

		public bool Available => true;

		public Point TransformToStageShift(Point pixelPosition, string detector, int imageSize, int scalingFactor) =>
			TranslateCoordinates(pixelPosition, imageSize, stageRange);

		public Point TransformToImageShift(Point pixelPosition, string detector, int imageSize, int scalingFactor) =>
			TranslateCoordinates(pixelPosition, imageSize, imageShiftRange);

		public Point TransformToBeamShift(Point pixelPosition, string detector, int imageSize, int scalingFactor) =>
			TranslateCoordinates(pixelPosition, imageSize, beamShiftRange);

		public Point TransformToImageTilt(Point pixelPosition, string detector, int imageSize, int scalingFactor) =>
			TranslateCoordinates(pixelPosition, imageSize, imageTiltRange);

		private Point TranslateCoordinates(Point pixelPosition, int imageSize, Range<double> newRange)
		{
			// Example: with imageSize 1000, pixel (250, 500) becomes image shift (-0.25, 0) and
			// stage shift (-250e-6, 0); an imageSize of 0 gives a zero-width source range.
			var oldRange = new Range<double>(0, imageSize);
			return LinearScaler.ScalePoint(pixelPosition, oldRange, newRange);
		}
	}
}
