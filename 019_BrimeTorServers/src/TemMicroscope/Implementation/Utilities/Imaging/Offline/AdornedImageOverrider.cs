/*
 * Stores one image through SetImage and, in offline mode, substitutes its pixels for those of an
 * incoming image. The incoming metadata is kept and the result is resized to the incoming width
 * and height; if nothing was saved, the input comes back unchanged.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging.Offline
{
  public class AdornedImageOverrider : IAdornedImageOverrider
  {
    private AdornedImage savedImage = null;

    public void SetImage(AdornedImage adornedImage)
    {
      savedImage = adornedImage;
    }

    public AdornedImage OverrideImage(AdornedImage adornedImage)
    {
      if (savedImage != null)
      {
        // Encoding and bit depth come from the saved image, so the output format can differ from
        // the live image's format.
        AdornedImage img = new AdornedImage(
          savedImage.Data,
          savedImage.Width,
          savedImage.Height,
          savedImage.Encoding,
          savedImage.BitDepth,
          adornedImage.Metadata);

        return AdornedImageResizer.ResizeAdornedImage(img, adornedImage.Width, adornedImage.Height);
      }
      return adornedImage;
    }
  }
}
