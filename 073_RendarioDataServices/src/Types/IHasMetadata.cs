/*
 * Internal contract for a type that exposes a settable DsMetadata through Metadata.
 */
namespace Rendario.DataServices.Types
{
    internal interface IHasMetadata
    {
        DsMetadata Metadata { get; set; }
    }
}
