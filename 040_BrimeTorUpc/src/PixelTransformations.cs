/*
 * Converts a pixel position into stage shift, image shift, beam shift or image tilt. It maps pixel
 * coordinates 0 to imageSize linearly onto a fixed target range and uses the same imageSize for
 * both axes.
 */
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc
{
    public class PixelTransformations : IPixelTransformations
    {
        /// <summary>
        /// With imageSize 512, pixel (256, 0) gives a stage shift of (0, -0.0005): the image centre
        /// maps to zero and the image edge maps to the range limit.
        /// </summary>
        private readonly Range<double> stageRange = new Range<double>(-0.0005, 0.0005);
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
            // A negative imageSize makes the Range constructor throw ArgumentException. Pixels
            // outside the image extrapolate past the target range.
            var oldRange = new Range<double>(0, imageSize);
            return LinearScaler.ScalePoint(pixelPosition, oldRange, newRange);
        }
    }
}
