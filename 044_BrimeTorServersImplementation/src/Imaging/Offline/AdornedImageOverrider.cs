using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.Implementation.Imaging.Offline
{
    /// <summary>
    /// Overrides an <see cref="AdornedImage"/> with a preset image if it is set.
    /// </summary>
    public class AdornedImageOverrider : IAdornedImageOverrider
    {
        /// <summary>
        /// Sets an image that overrides every request for a new <see cref="AdornedImage"/>.
        /// </summary>
        /// <param name="adornedImage">Image that has to be returned always.</param>
        public void SetImage(AdornedImage adornedImage) => savedImage = adornedImage;

        /// <summary>
        /// Returns the currently set overriding image if it is set. Otherwise just propagates the
        /// given one.
        /// </summary>
        /// <param name="adornedImage">Image that can be overriden.</param>
        /// <returns>The currently set overriding image if one exists. Otherwise the given one.</returns>
        public AdornedImage OverrideImage(AdornedImage adornedImage)
        {
            // With no preset image set, the captured image passes through unchanged.
            if (savedImage == null)
            {
                return adornedImage;
            }

            // Pixels come from the preset image, but metadata is kept from the captured one so
            // acquisition details still describe the request.
            var replacementImage =
                new AdornedImage(
                    savedImage.Data,
                    savedImage.Width,
                    savedImage.Height,
                    savedImage.Encoding,
                    savedImage.BitDepth,
                    adornedImage.Metadata);

            // Resized to the captured size, so callers see the dimensions they asked for whatever
            // size the preset has.
            return AdornedImageResizer.ResizeAdornedImage(
                replacementImage,
                adornedImage.Width,
                adornedImage.Height);
        }

        private AdornedImage savedImage;
    }
}
