/*
 * Abstracts turning raw metadata into its quantified counterpart.
 */
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Libraries.EdsAcquisition.Metadata
{
    public interface IMetadataConverter
    {
        IMetadataQuantified ConvertMetadata(IMetadata metadata);
    }
}
