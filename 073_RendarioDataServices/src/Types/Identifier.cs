/*
 * Data contract holding an identifier's type and string value. The parameterless constructor
 * leaves both at their defaults.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
  [DataContract]
  public class Identifier
  {
    public Identifier()
    {
    }

    public Identifier(IdentifierType type, string value)
    {
      TypeID = type;
      Value = value;
    }

    [DataMember]
    public IdentifierType TypeID { get; set; }

    [DataMember]
    public String Value { get; set; }
  }
}
