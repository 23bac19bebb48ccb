using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Servers.Implementation.Metadata
{
    public interface IMetadataInjector
    {
        /// <summary>
        /// Will complete missing metadata, based on microscope state
        /// </summary>
        void CompleteMetadata(IMetadataQuantified metadataQuantified, MetadataInjectorOptions options = null);
    }
}
