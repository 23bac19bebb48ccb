using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
	/// <summary>Contains database information</summary>
	[Serializable]
  [DataContract]
	[XmlType("Database")]
  public class DatabaseInfo : IEquatable<DatabaseInfo>
  {
    /// <summary>
    /// The field starts at Unknown (0), which the Type getter reports as MSSQL.
    /// </summary>
    private DBServiceInfo.DBServerType _dbServerType;

    /// <summary>Comparision operator</summary>
    public static bool operator ==(DatabaseInfo x, DatabaseInfo y)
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
    public static bool operator !=(DatabaseInfo x, DatabaseInfo y)
    {
      return !(x == y);
    }

    /// <summary>This gets called when there is already been a determination that the objects are of the same type.</summary>
    public bool Equals(DatabaseInfo compareTo)
    {
      // The cast uses the overloaded == operator, so null is settled without recursion.
      if (compareTo == (DatabaseInfo)null)
      {
        return false;
      }

      if (ReferenceEquals(this, compareTo))
      {
        return true;
      }

      // Only Name, Version and DBGuid are compared. The sizes and Type do not affect equality.
      return Name == compareTo.Name
        && Version == compareTo.Version
        && DBGuid == compareTo.DBGuid;
    }

    /// <summary>This checks if the database has been initialized and or populated with values</summary>
    public static bool IsNullOrEmpty(DatabaseInfo databaseInfo)
    {
      if (databaseInfo == (DatabaseInfo)null)
      {
        return true;
      }

      var defaultDatabase = new DatabaseInfo();

      // A fresh instance has null strings and zero sizes, so any populated identifying string
      // makes it non-empty.
      return databaseInfo == defaultDatabase;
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
      if (obj.GetType() != typeof(DatabaseInfo))
      {
        return false;
      }

      return Equals((DatabaseInfo)obj);
    }

    /// <summary>GetHash</summary>
    public override int GetHashCode()
    {
      // Name is scaled by 397, then Version and DBGuid are XORed in; null values contribute 0.
      return (Name != null ? Name.GetHashCode() : 0) * 397 ^
              (Version != null ? Version.GetHashCode() : 0) ^
              (DBGuid != null ? DBGuid.GetHashCode() : 0);
    }

    /// <summary>The name of the database</summary>
    [DataMember]
    [XmlAttribute]
    public string Name { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeName()
    {
      return !string.IsNullOrEmpty(Name);
    }

    /// <summary>Describes the schema version of the database</summary>
    [DataMember]
    [XmlAttribute]
    public string Version { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeVersion()
    {
      return !string.IsNullOrEmpty(Version);
    }

    /// <summary>Used to identify whether or not the database is already tied to a specific instrument</summary>
    [DataMember(EmitDefaultValue = false)]
    [XmlAttribute]
    public string DBGuid { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDBGuid()
    {
      return ! string.IsNullOrEmpty(DBGuid);
    }

    /// <summary>The total file size in megabytes</summary>
    [DataMember]
    [XmlAttribute]
    public double TotalFileSizeMb { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeTotalFileSizeMb()
    {
      // Zero or negative sizes are not written, and a missing attribute reads back as 0.
      return TotalFileSizeMb > 0;
    }

    /// <summary>
    /// DB Server type for this dbInfo.
    /// </summary>
    [DataMember(EmitDefaultValue= false, IsRequired= false)]
    [XmlAttribute]
    public DBServiceInfo.DBServerType Type
    {
      get
      {
        // This check is here due to the fact
        // that legacy code like post successful restore will not populate the fields.
        if(_dbServerType == DBServiceInfo.DBServerType.Uknown || _dbServerType == DBServiceInfo.DBServerType.Unknown)
        {
          // Both Unknown and the obsolete Uknown are reported as MSSQL, so callers never see an
          // unknown type from this getter.
          return DBServiceInfo.DBServerType.MSSQL;
        }
        return _dbServerType;
      }
      set
      {
        if(value == DBServiceInfo.DBServerType.Unknown || _dbServerType == DBServiceInfo.DBServerType.Uknown)
        {
          // An incoming Unknown is stored as MSSQL.
          _dbServerType = DBServiceInfo.DBServerType.MSSQL;
        }
        else
        {
         // Other values, such as PostgreSQL, are stored as given.
         _dbServerType = value; 
        }
      }
    }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeType()
    {
      // The getter never returns Unknown or Uknown, so for the defined server types this attribute
      // is written.
      return Type > 0;
    }

    /// <summary>The data file size in megabytes</summary>
    [DataMember]
    [XmlAttribute]
    public double DataFileSizeMb { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDataFileSizeMb()
    {
      return DataFileSizeMb > 0;
    }

    /// <summary>The space used by data in megabytes</summary>
    [DataMember]
    [XmlAttribute]
    public double UsedSpaceMb { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeUsedSpaceMb()
    {
      return UsedSpaceMb > 0;
    }

    /// <summary>The maximum size in megabytes permitted on the SQL Server</summary>
    [DataMember]
    [XmlAttribute]
    public double MaxSizeMb { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMaxSizeMb()
    {
      return MaxSizeMb > 0;
    }

    /// <summary>Returns the amount of free space in the database file(s)</summary>
    public double AvailableSpaceMb
    {
      // This value is derived and never stored. For example, DataFileSizeMb 500 and UsedSpaceMb
      // 320 give 180. It goes negative if the used space exceeds the data file size.
      get { return DataFileSizeMb - UsedSpaceMb; }
    }
	}
}
