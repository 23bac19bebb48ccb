/*
 * Completes a capture's quantified metadata through the injector, which modifies the passed object
 * in place. It then serializes that same object into an AdornedImageMetadata. The order matters,
 * because serializing first would leave out the injected values.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Common.Metadata.Interfaces.Quantified;


namespace BrimeTor.Servers.Implementation.Metadata
{
    public class MetadataFactory: IMetadataFactory
    {
        private readonly IMetadataInjector metadataInjector;

        public MetadataFactory(IMetadataInjector metadataInjector)
        {
            this.metadataInjector = metadataInjector;
        }

        public AdornedImageMetadata CreateMetadata(IMetadataQuantified metadataQuantified, MetadataInjectorOptions metadataInjectorOptions = null)
        {
            metadataInjector.CompleteMetadata(metadataQuantified, metadataInjectorOptions);

            return new AdornedImageMetadata(metadataQuantified.Serialize());
        }
    }
}
