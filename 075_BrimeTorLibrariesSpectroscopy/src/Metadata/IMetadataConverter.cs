using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Libraries.Spectroscopy.Metadata
{
    public interface IMetadataConverter
    {
        /// <summary>
        /// Converts COM metadata to its quantified form and releases the COM metadata.
        /// </summary>
        IMetadataQuantified ConvertMetadata(IMetadata metadata);
    }

    public interface IComMetadataCopier
    {
        /// <summary>
        /// A new COM metadata with the content of the given one.
        /// </summary>
        IMetadata Copy(IMetadata metadata);
    }
}
