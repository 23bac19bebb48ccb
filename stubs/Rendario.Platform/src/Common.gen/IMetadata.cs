// Stand-in for the vendor's generated metadata interface Rendario.Common.gen.Metadata.IMetadata
// (outside code, not here): the system state that UPC's ISystemState returns, and the metadata of
// acquired data. Its members are in MetadataClass.cs.
using System.Collections.Generic;

namespace Rendario.Common.gen.Metadata
{
	public interface IMetadata
	{
		IList<IMetadataDetector> Detectors { get; }

		BinaryResult BinaryResult { get; set; }
	}
}
