/*
 * Declares building an AdornedImage from a MicroscopeImage. The metadata injector options are
 * optional and default to null.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Metadata;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.Imaging
{
    public interface IAdornedImageFactory
    {
        AdornedImage CreateAdornedImage(MicroscopeImage microscopeImage, MetadataInjectorOptions metadataInjectorOptions = null);
    }
}
