/*
 * Crops a raw image by passing the image and rectangle straight to the shared image-processing
 * routine that cuts out the selected area.
 */
using System.Drawing;
using Rendario.Applications.Common.Algorithms;
using Rendario.Imaging;

namespace BrimeTor.Libraries.EdsAcquisition.Imaging
{
    public class RawImageProcessing : IRawImageProcessing
    {
        public RawImage CropImage(RawImage rawImage, RectangleF cropRectangle)
        {
            return ImageProcessing.CutSelectedArea(rawImage, cropRectangle);
        }
    }
}
