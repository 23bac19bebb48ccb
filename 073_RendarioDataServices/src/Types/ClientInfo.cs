using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
  /// <summary>Contains client information</summary>
  [Serializable]
  [XmlType("Client")]
  [DataContract]
  public class ClientInfo : IEquatable<ClientInfo>
  {
    /// <summary>Constructor for the client information class</summary>
    public ClientInfo()
    {
      // The constructor fills Computer, ServerConnection and DSALVersion so that a fresh instance
      // can serve as the "empty" baseline. IsNullOrEmpty and the ShouldSerialize methods compare
      // against it, so leaving any of these null changes what counts as empty.
      Computer = new ComputerInfo();
      ServerConnection = new ServerConnectionInfo();
      // new Version() is 0.0, which DSALVersionSerializable writes as "0.0" and
      // ShouldSerializeDSALVersionSerializable treats as unset.
      DSALVersion = new Version();
    }

    /// <summary>Used to compare two ClientInfo types</summary>
    public static bool operator ==(ClientInfo x, ClientInfo y)
    {
      // If both values are pointing to the same object, or both are null then they are equal...
      if (ReferenceEquals(x, y))
      {
        return true;
      }

      // If one is null, but not both, return false....
      if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
      {
        return false;
      }

      // Finally performthe logic to test equality
      return x.Equals(y);
    }

    /// <summary>Used to compare two ClientInfo types</summary>
    public static bool operator !=(ClientInfo x, ClientInfo y)
    {
      return !(x == y);
    }

    /// <summary>This gets called when there is already been a determination that the objects are of the same type.</summary>
    public bool Equals(ClientInfo compareTo)
    {
      // The cast selects the overloaded == operator, which settles null with ReferenceEquals and
      // so never calls back into this method.
      if (compareTo == (ClientInfo)null)
      {
        return false;
      }

      if (ReferenceEquals(this, compareTo))
      {
        return true;
      }

      // Only Computer, ServerConnection and DSALVersion take part here. Two clients that differ
      // only in SoftwareType, Version, ApplicationVersion or ApplicationFilePath compare equal.
      // Each member uses its own == operator, so null on both sides counts as a match.
      return Computer == compareTo.Computer
          && ServerConnection == compareTo.ServerConnection
          && DSALVersion == compareTo.DSALVersion;
    }

    /// <summary>Used to determine if the passed in ClientInfo is null or empty</summary>
    public static bool IsNullOrEmpty(ClientInfo clientInfo)
    {
      if (clientInfo == (ClientInfo)null)
      {
        return true;
      }

      // Any client whose three compared members match a fresh instance is reported as empty, even
      // if its string properties are set.
      var defaultClientInfo = new ClientInfo();

      return clientInfo == defaultClientInfo;
    }

    /// <summary>
    /// This checks the incoming object to see if it is of the same type and that now to the same object.
    ///   If passes then call the Equals(ClinetInfo)
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      // The check is on the exact type, so an instance of a derived class never equals a
      // ClientInfo through this overload.
      if (obj.GetType() != typeof(ClientInfo))
      {
        return false;
      }

      return Equals((ClientInfo)obj);
    }

    /// <summary>GetHash</summary>
    public override int GetHashCode()
    {
      // Each step multiplies the running value by 397 and XORs in the next member, and a null
      // member contributes 0. Arithmetic is unchecked, so overflow wraps instead of throwing.
      return (((DSALVersion != (Version)null ? DSALVersion.GetHashCode() : 0) * 397) ^ 
              (ServerConnection != (ServerConnectionInfo)null ? ServerConnection.GetHashCode() : 0)) * 397 ^
              (Computer != (ComputerInfo)null ? Computer.GetHashCode() : 0);
    }

    /// <summary>Identifies the software type for this client: Examples: CDS, CDPT, SampleTracking</summary>
    [DataMember]
    [XmlAttribute]
    public string SoftwareType { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeSoftwareType()
    {
      return !string.IsNullOrEmpty(SoftwareType);
    }

    /// <summary>Software build version information.  i.e. 5.12.3757.5</summary>
    [DataMember]
    [XmlAttribute]
    public string Version { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeVersion()
    {
      return !string.IsNullOrEmpty(Version);
    }

    /// <summary>Software solution revision (obsolete). Use Version instead</summary>
    [DataMember]
    [XmlAttribute]
    public string ApplicationVersion { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeApplicationVersion()
    {
      return !string.IsNullOrEmpty(ApplicationVersion);
    }

    /// <summary>Identifies the file path where the application was launched from</summary>
    [DataMember]
    [XmlAttribute]
    public string ApplicationFilePath { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeApplicationFilePath()
    {
      return !string.IsNullOrEmpty(ApplicationFilePath);
    }

    /// <summary>Version of the DSAL framework being used to connect to the server</summary>
    [DataMember]
    [XmlIgnore]
    public Version DSALVersion { get; set; }

    /// <summary>This property is used to serialize/deserialize DSAL version</summary>
    [XmlAttribute("DSALVersion")]
    public string DSALVersionSerializable
    {
      // This reads DSALVersion directly, so it throws if DSALVersion has been set to null.
      get { return DSALVersion.ToString(); }
      // new Version throws on null or on text not in major.minor[.build[.revision]] form, so a
      // malformed attribute fails deserialization.
      set { DSALVersion = new Version(value); }
    }

    /// <summary>Used to serialize or deserialize the DSALVersionSerializable properties</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDSALVersionSerializable()
    {
      var defaultVersion = new Version();
      // Version compares by value, and new Version() has build and revision -1. So 0.0 is omitted,
      // but 0.0.0 is still written because its build is 0.
      return DSALVersion != defaultVersion;
    }

    /// <summary>Database connection information for this client.</summary>
    [DataMember]
    public ServerConnectionInfo ServerConnection { get; set; }

    /// <summary>Used to serialize or deserialize the server connection info</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeServerConnection()
    {
      // The overloaded != compares by value, so a connection equal to a fresh one is left out of
      // the XML.
      return ServerConnection != new ServerConnectionInfo();
    }

    /// <summary>Computer information for this client.</summary>
    [DataMember]
    public ComputerInfo Computer { get; set; }

    /// <summary>Method used to evaluate if the computer object should be serialized</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeComputer()
    {
      // Same rule as above: a computer equal to a fresh ComputerInfo is not written.
      return Computer != new ComputerInfo();
    }
  }
}
