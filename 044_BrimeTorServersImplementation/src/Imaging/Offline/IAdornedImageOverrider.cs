/*
 * Declares storing an AdornedImage, and overriding a given AdornedImage to return the resulting
 * image.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.Implementation.Imaging.Offline
{
    public interface IAdornedImageOverrider
    {
        void SetImage(AdornedImage adornedImage);

        AdornedImage OverrideImage(AdornedImage adornedImage);
    }
}
