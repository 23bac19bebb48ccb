/*
 * Returns a fresh MetadataClass filled by CopyFrom from the given metadata, rather than the same
 * instance.
 */
using Rendario.Common.gen.Metadata;

namespace BrimeTor.Libraries.Spectroscopy.Metadata
{
    /// <inheritdoc/>
    public class ComMetadataCopier : IComMetadataCopier
    {
        /// <inheritdoc/>
        public IMetadata Copy(IMetadata metadata)
        {
            var copy = new MetadataClass();
            copy.CopyFrom(metadata);
            return copy;
        }
    }
}
