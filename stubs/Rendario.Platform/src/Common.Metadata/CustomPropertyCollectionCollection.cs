// Stand-in for the vendor's Rendario.Common.Metadata.CustomPropertyCollectionCollection (outside code,
// not here): the list of custom property collections of quantified metadata.
using System.Collections.Generic;

namespace Rendario.Common.Metadata
{
	public class CustomPropertyCollectionCollection : List<CustomPropertyCollection>
	{
	}
}
