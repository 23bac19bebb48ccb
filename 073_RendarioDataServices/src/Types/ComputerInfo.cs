using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
  /// <summary>Contains computer information</summary>
  [Serializable]
	[XmlType("Computer")]
  [DataContract]
  public class ComputerInfo : IEquatable<ComputerInfo>
  {
    /// <summary>Comparision operator</summary>
    public static bool operator ==(ComputerInfo x, ComputerInfo y)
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

    /// <summary>Not equals comparison operator</summary>
    public static bool operator !=(ComputerInfo x, ComputerInfo y)
    {
      return !(x == y);
    }

    /// <summary>This gets called when there is already been a determination that the objects are of the same type.</summary>
    public bool Equals(ComputerInfo compareTo)
    {
      // The cast selects the overloaded == operator, which handles null without calling back into
      // Equals.
      if (compareTo == (ComputerInfo)null)
      {
        return false;
      }

      if (ReferenceEquals(this, compareTo))
      {
        return true;
      }
      // All eight properties must match. String == is ordinal and case-sensitive, so "x64" and
      // "X64" differ, and null and "" are not equal.
      return IPAddress == compareTo.IPAddress
        && MACAddress == compareTo.MACAddress
        && NetworkName == compareTo.NetworkName
        && OSVersion == compareTo.OSVersion
        && PhysicalMemoryMb == compareTo.PhysicalMemoryMb
        && OSArchitecture == compareTo.OSArchitecture
        && ProcessorID == compareTo.ProcessorID
        && Processors == compareTo.Processors;
    }

    /// <summary>This checks if the computer has been initialized and or populated with values</summary>
    public static bool IsNullOrEmpty(ComputerInfo computerInfo)
    {
      if (computerInfo == (ComputerInfo)null)
      {
        return true;
      }

      // A fresh instance has null strings and zero counts, so setting any property, even to an
      // empty string, makes the computer non-empty.
      var defaultServerConnection = new ComputerInfo();

      return computerInfo == defaultServerConnection;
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
      if (obj.GetType() != typeof(ComputerInfo))
      {
        return false;
      }

      return Equals((ComputerInfo)obj);
    }

    /// <summary>GetHash</summary>
    public override int GetHashCode()
    {
      // Each step multiplies by 397 and XORs the next member. The int properties feed in their raw
      // values, for example Processors 4 and PhysicalMemoryMb 8192, while null strings feed 0.
      // Overflow wraps because the arithmetic is unchecked.
      return (((((((NetworkName != null ? NetworkName.GetHashCode() : 0) * 397 ^
                  (OSVersion != null ? OSVersion.GetHashCode() : 0)) * 397 ^
                  (OSArchitecture != null ? OSArchitecture.GetHashCode() : 0)) * 397 ^
                  Processors) * 397 ^
                  PhysicalMemoryMb) * 397 ^
                  (IPAddress != null ? IPAddress.GetHashCode() : 0)) * 397 ^
                  (ProcessorID != null ? ProcessorID.GetHashCode() : 0)) * 397 ^
                  (MACAddress != null ? MACAddress.GetHashCode() : 0);
    }

    /// <summary>The computer's network name</summary>
    [DataMember]
    [XmlAttribute]
    public string NetworkName { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeNetworkName()
    {
      return !string.IsNullOrEmpty(NetworkName);
    }

    /// <summary>Operating system version information</summary>
    [DataMember]
    [XmlAttribute]
    public string OSVersion { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeOSVersion()
    {
      return !string.IsNullOrEmpty(OSVersion);
    }

    /// <summary>
    /// OSArchitecture like: x86, x64
    /// </summary>
    [DataMember]
    [XmlAttribute]
    public string OSArchitecture { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializePlatform()
    {
      return !string.IsNullOrEmpty(OSArchitecture);
    }

    /// <summary>Number of processors on this computer</summary>
    [DataMember]
    [XmlAttribute]
    public int Processors { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeProcessors()
    {
      // Zero or negative counts are omitted, and a missing attribute deserializes back to 0.
      return Processors > 0;
    }

    /// <summary>Amount of physical memory in Megabytes on this computer</summary>
    [DataMember]
    [XmlAttribute]
    public int PhysicalMemoryMb { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializePhysicalMemoryMb()
    {
      // Zero or negative memory is omitted, and reading a missing attribute leaves 0.
      return PhysicalMemoryMb > 0;
    }

    /// <summary>IP address of this computer</summary>
    [DataMember]
    [XmlAttribute]
    public string IPAddress { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeIPAddress()
    {
      return !string.IsNullOrEmpty(IPAddress);
    }

    /// <summary>Processor ID</summary>
    [DataMember]
    [XmlAttribute]
    public string ProcessorID { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeProcessorID()
    {
      return !string.IsNullOrEmpty(ProcessorID);
    }

    /// <summary>First Network Interface Card's Media Access Control address</summary>
    [DataMember]
    [XmlAttribute]
    public string MACAddress { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMACAddress()
    {
      return !string.IsNullOrEmpty(MACAddress);
    }
  }
}
