/*
 * Abstracts cropping a raw image to a floating-point rectangle.
 */
using System.Drawing;
using Rendario.Imaging;

namespace BrimeTor.Libraries.EdsAcquisition.Imaging
{
    public interface IRawImageProcessing
    {
        RawImage CropImage(RawImage rawImage, RectangleF cropRectangle);
    }
}
