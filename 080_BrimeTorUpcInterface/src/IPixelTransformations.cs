using BrimeTor.TemCommon.Primitives;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Provides an interface to converting pixel values to stage shift and deflectors.
    /// </summary>
    public interface IPixelTransformations
    {
        /// <summary>
        /// Check this before any transform; each transform relies on the same detector calibration.
        /// </summary>
        bool Available { get; }
        /// <summary>
        /// <para>Converts a pixel position to a stage shift.</para>
        /// <para>All success/error messages are sent to Command (MQ2) command from model.dll</para>
        /// </summary>
        /// <param name="pixelPosition">A coordinate where the values denote the offset from the center in the directions indicated on screen. 
        /// Must be between -512 to 512.</param>
        /// <param name="detector">Defines the name of a detector to use during conversion. For example "ETD", "Gun Lens Fault", etc.</param>
        /// <param name="imageSize">Defines the size of the result image. For example 512, 2048, etc.</param>
        /// <param name="scalingFactor">Defines the scaling factor which is applied to the source signal from the detector before doing conversion.</param>
        Point TransformToStageShift(Point pixelPosition, string detector, int imageSize, int scalingFactor);

        /// <summary>
        /// <para>Converts a pixel position to an image shift.</para>
        /// <para>All success/error messages are sent to Command (MQ2) command from model.dll</para>
        /// </summary>
        /// <param name="pixelPosition">A coordinate where the values denote the offset from the center in the directions indicated on screen. 
        /// Must be between -512 to 512.</param>
        /// <param name="detector">Defines the name of a detector to use during conversion. For example "ETD", "Gun Lens Fault", etc.</param>
        /// <param name="imageSize">Defines the size of the result image. For example 512, 2048, etc.</param>
        /// <param name="scalingFactor">Defines the scaling factor which is applied to the source signal from the detector before doing conversion.</param>
        Point TransformToImageShift(Point pixelPosition, string detector, int imageSize, int scalingFactor);

        /// <summary>
        /// <para>Converts a pixel position to a beam shift.</para>
        /// <para>All success/error messages are sent to Command (MQ2) command from model.dll</para>
        /// </summary>
        /// <param name="pixelPosition">A coordinate where the values denote the offset from the center in the directions indicated on screen. 
        /// Must be between -512 to 512.</param>
        /// <param name="detector">Defines the name of a detector to use during conversion. For example "ETD", "Gun Lens Fault", etc.</param>
        /// <param name="imageSize">Defines the size of the result image. For example 512, 2048, etc.</param>
        /// <param name="scalingFactor">Defines the scaling factor which is applied to the source signal from the detector before doing conversion.</param>
        Point TransformToBeamShift(Point pixelPosition, string detector, int imageSize, int scalingFactor);

        /// <summary>
        /// <para>Converts a pixel position to an imaging tilt.</para>
        /// <para>All success/error messages are sent to Command (MQ2) command from model.dll</para>
        /// </summary>
        /// <param name="pixelPosition">A coordinate where the values denote the offset from the center in the directions indicated on screen.
        /// Must be between -512 to 512.</param>
        /// <param name="detector">Defines the name of a detector to use during conversion. For example "ETD", "Gun Lens Fault", etc.</param>
        /// <param name="imageSize">Defines the size of the result image. For example 512, 2048, etc.</param>
        /// <param name="scalingFactor">Defines the scaling factor which is applied to the source signal from the detector before doing conversion.</param>
        Point TransformToImageTilt(Point pixelPosition, string detector, int imageSize, int scalingFactor);
    }
}
