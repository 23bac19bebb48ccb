// Stand-in for the vendor's generated metadata interface Rendario.Common.gen.Metadata.IMetadata
// (outside code, not here): the system state that UPC's ISystemState returns. No member is called
// through it by the UPC parts.
namespace Rendario.Common.gen.Metadata
{
	public interface IMetadata
	{
	}
}
