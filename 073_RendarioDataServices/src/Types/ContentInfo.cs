using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
  /// <summary>Contains information about the content of a payload</summary>
  [Serializable]
  [XmlType("Content")]
  [DataContract]
  public class ContentInfo : IEquatable<ContentInfo>
  {
    /// <summary>Data payload type enumeration</summary>
    [DataContract]
    public enum ContentType
    {
      /// <summary>Unknown content type</summary>
      [EnumMember]
      Unknown = 0,

      /// <summary>Database Backup content type</summary>
      [EnumMember]
      DBBackup = 1,

      /// <summary>Instrument Events content type</summary>
      [EnumMember]
      InstrumentEvents = 2,

      /// <summary>Image Download content type</summary>
      [EnumMember]
      ImageDownload = 3,

      /// <summary>Alarms content type</summary>
      [EnumMember]
      Alarms = 4,

      /// <summary>System configuration content type</summary>
      [EnumMember]
      SysConfig = 5,

      /// <summary>Diagnostics content type</summary>
      [EnumMember]
      DiagnosticActivities = 6,

      /// <summary>Cds Events content type</summary>
      [EnumMember]
      Events = 7
    }

    /// <summary>Constructor for ContentInfo</summary>
    public ContentInfo()
    {
      // Unknown is 0, the enum default, so this matches an unset field. IsNullOrEmpty and
      // ShouldSerializeType both treat it as "no type".
      Type = ContentType.Unknown;
    }

    /// <summary>Comparision operator</summary>
    public static bool operator == (ContentInfo x, ContentInfo y)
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

    /// <summary>Not equals operator</summary>
    public static bool operator != (ContentInfo x, ContentInfo y)
    {
      return !(x == y);
    }

    /// <summary>This gets called when there is already been a determination that the objects are of the same type.</summary>
    public bool Equals(ContentInfo compareTo)
    {
      // The cast routes through the overloaded == operator, so null is handled without recursion.
      if (compareTo == (ContentInfo)null)
      {
        return false;
      }

      if (ReferenceEquals(this, compareTo))
      {
        return true;
      }
      // Type is the only member, so two instances with the same content type are always equal.
      return Type == compareTo.Type;
    }

    /// <summary>This checks if the ContentInfo has been initialized and or populated with values</summary>
    public static bool IsNullOrEmpty(ContentInfo clientInfo)
    {
      if (clientInfo == (ContentInfo)null)
      {
        return true;
      }

      var defaultContentInfo = new ContentInfo();

      // Empty means the type is still Unknown.
      return clientInfo == defaultContentInfo;
    }

    /// <summary>
    /// This checks the incoming object to see if it is of the same type and that now to the same object.
    ///   If passes then call the Equals(ClinetInfo)
    /// </summary>
    public override bool Equals (object obj)
    {
      if (obj == null)
      {
        return false;
      }
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      if (obj.GetType() != typeof(ContentInfo))
      {
        return false;
      }

      return Equals((ContentInfo)obj);
    }

    /// <summary>GetHash</summary>
    public override int GetHashCode ()
    {
      if (Type != ContentType.Unknown)
      {
        return 0;
      }

      return Type.GetHashCode();
    }

    /// <summary>Type of content included in the payload.</summary>
    [DataMember]
    [XmlAttribute]
    public ContentType Type { get; set; }

    /// <summary>Used for serialization/deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeType()
    {
      // Unknown is not written. Reading a missing attribute yields 0, which is Unknown, so the
      // value survives a round trip.
      return Type != ContentType.Unknown;
    }
  }
}
