/*
 * Declares creating AdornedImageMetadata from quantified metadata. The metadata injector options
 * are optional and default to null.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Servers.Implementation.Metadata
{
    public interface IMetadataFactory
    {
        AdornedImageMetadata CreateMetadata(IMetadataQuantified metadataQuantified, MetadataInjectorOptions metadataInjectorOptions = null);
    }
}
