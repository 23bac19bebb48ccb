using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
  /// <summary>
  /// Contains information about one or more databases
  /// </summary>
	[Serializable]
  [DataContract]
	[XmlType("Databases")]
  public class DatabasesInfo : IEquatable<DatabasesInfo>
  {
    /// <summary>Constructor for DatabasesInfo</summary>
    public DatabasesInfo()
    {
      // The list starts non-null because ShouldSerializeDatabaseList reads Count without checking
      // for null.
      DatabaseList = new List<DatabaseInfo>();
    }

    /// <summary>Comparision operator</summary>
    public static bool operator ==(DatabasesInfo x, DatabasesInfo y)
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

    /// <summary>Not equals comparision operator</summary>
    public static bool operator !=(DatabasesInfo x, DatabasesInfo y)
    {
      return !(x == y);
    }

    /// <summary>This gets called when there is already been a determination that the objects are of the same type.</summary>
    public bool Equals(DatabasesInfo compareTo)
    {
      // The cast uses the overloaded == operator, so null is handled without recursion.
      if (compareTo == (DatabasesInfo)null)
      {
        return false;
      }

      if (ReferenceEquals(this, compareTo))
      {
        return true;
      }

      // DatabaseList is compared by its entries, in order.
      return TypeUtils.ListEquals(DatabaseList, compareTo.DatabaseList)
        && Directory == compareTo.Directory
        && VolumeFreeSpaceMb == compareTo.VolumeFreeSpaceMb
        && DBGuid == compareTo.DBGuid;
    }

    /// <summary>This checks if the databases collection has been initialized and or populated with values</summary>
    public static bool IsNullOrEmpty(DatabasesInfo databasesInfo)
    {
      if (databasesInfo == (DatabasesInfo)null)
      {
        return true;
      }

      // The fresh instance carries an empty list, so an instance with no databases and no other
      // values matches it.
      var defaultDatabases = new DatabasesInfo();

      return databasesInfo == defaultDatabases;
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
      if (obj.GetType() != typeof(DatabasesInfo))
      {
        return false;
      }

      return Equals((DatabasesInfo)obj);
    }

    /// <summary>GetHash</summary>
    public override int GetHashCode()
    {
      // Directory is scaled by 397 and XORed with the list's count; a null value contributes 0.
      return (Directory != null ? Directory.GetHashCode() : 0) * 397 ^
              (DatabaseList != null ? DatabaseList.Count : 0);
    }

    /// <summary>The directory on the remote SQL Server that contains the database file(s)</summary>
    [DataMember]
    [XmlAttribute]
    public string Directory { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDirectory()
    {
      return !string.IsNullOrEmpty(Directory);
    }

    /// <summary>Indicates if this client is the CDS SQL Server data source</summary>
    [DataMember]
    [XmlAttribute]
    public string IsCdsSource { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeIsCdsSourceTool()
    {
      return ! string.IsNullOrEmpty(IsCdsSource);
    }

    /// <summary>Total free space available on the volume that contains the database file(s)</summary>
    [DataMember]
    [XmlAttribute]
    public long VolumeFreeSpaceMb { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeVolumeFreeSpaceMb()
    {
      // Zero or negative free space is not written.
      return VolumeFreeSpaceMb > 0;
    }

    /// <summary>A collection of DatabaseInfo type</summary>
    [DataMember]
    [XmlElement("Database")]
    public List<DatabaseInfo> DatabaseList { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDatabaseList()
    {
      // This throws if DatabaseList has been set to null. An empty list is left out of the XML.
      return DatabaseList.Count > 0;
    }

    /// <summary>Used to identify whether or not the database is already tied to a specific instrument</summary>
    [DataMember(EmitDefaultValue = false)]
    [XmlAttribute]
    public Guid DBGuid { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDBGuid()
    {
      // Guid.Empty is omitted, and a missing attribute reads back as Guid.Empty.
      return DBGuid != Guid.Empty;
    }
  }
}
