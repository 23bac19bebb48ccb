/*
 * Data contract linking two elements, by their A and B IDs, with a link type.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
  [DataContract]
  public class ElementLink
  {
    [DataMember]
    public DSID AElementID { get; set; }
    [DataMember]
    public DSID BElementID { get; set; }
    [DataMember]
    public ElementLinkType LinkType { get; set; }
  }
}
