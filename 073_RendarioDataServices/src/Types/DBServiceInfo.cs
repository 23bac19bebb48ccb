using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
	/// <summary>Contains database service information</summary>
	[Serializable]
  [DataContract]
	[XmlType("DBServer")]
  public class DBServiceInfo : IEquatable<DBServiceInfo>
  {
    /// <summary>
    /// Database server type
    /// </summary>
    [DataContract]
    public enum DBServerType
    {
      /// <summary>unknown database type</summary>
      [EnumMember]
      Unknown = 0,
      
      /// <summary>Microsoft SQL Server type</summary>
      [EnumMember]
      MSSQL = 1,
      
      /// <summary>PostgreSQL server type</summary>
      [EnumMember]
      PostgreSQL = 2,
      
      /// <summary>Obsolete.  Use Unknown</summary>
      [Obsolete]
      [EnumMember]
      [EditorBrowsable(EditorBrowsableState.Never)]
      Uknown = -1,
    }

    /// <summary>
    /// The field defaults to Unknown (0). The Type property keeps the obsolete -1 out of it.
    /// </summary>
    private DBServiceInfo.DBServerType _dbServerType;

    /// <summary>Constructor for the DBServiceInfo</summary>
    public DBServiceInfo()
    {
      // Assigning through the property applies the same normalization as any other set.
      Type = DBServerType.Unknown;
    }

    /// <summary>Comparision operator</summary>
    public static bool operator ==(DBServiceInfo x, DBServiceInfo y)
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
    public static bool operator !=(DBServiceInfo x, DBServiceInfo y)
    {
      return !(x == y);
    }

    /// <summary>This gets called when there is already been a determination that the objects are of the same type.</summary>
    public bool Equals(DBServiceInfo compareTo)
    {
      // The cast uses the overloaded == operator, which handles null without recursion.
      if (compareTo == (DBServiceInfo)null)
      {
        return false;
      }

      if (ReferenceEquals(this, compareTo))
      {
        return true;
      }

      // Unknown and the obsolete Uknown are treated as the same type. Any other pair of types must
      // match exactly.
      if (Type == compareTo.Type || ((Type == DBServerType.Unknown || Type == DBServerType.Uknown) &&
                                     (compareTo.Type == DBServerType.Unknown || compareTo.Type == DBServerType.Uknown)))
      {
        
        // ListenAddresses and MaxConnections are not part of equality.
        if(Version == compareTo.Version && Name == compareTo.Name && RootDirectory == compareTo.RootDirectory)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>This checks if the DBServiceInfo has been initialized and or populated with values</summary>
    public static bool IsNullOrEmpty(DBServiceInfo dbServiceInfo)
    {
      if (dbServiceInfo == (DBServiceInfo)null)
      {
        return true;
      }

      var defaultDbServiceInfo = new DBServiceInfo();

      return dbServiceInfo == defaultDbServiceInfo;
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
      if (obj.GetType() != typeof(DBServiceInfo))
      {
        return false;
      }

      return Equals((DBServiceInfo)obj);
    }

    /// <summary>GetHash</summary>
    public override int GetHashCode()
    {
      // Type goes through the normalizing getter, so Uknown and Unknown hash alike. Null strings
      // contribute 0.
      return ((Type.GetHashCode() * 397 ^
              (Name != null ? Name.GetHashCode() : 0)) * 397 ^
              (Version != null ? Version.GetHashCode() : 0)) * 397 ^ 
              (RootDirectory != null ? RootDirectory.GetHashCode() : 0);
    }

    /// <summary>
    /// Server type for this service (MSSQL || PostgreSQL)
    /// </summary>
    [DataMember(EmitDefaultValue = false, IsRequired = false)]
    [XmlAttribute]
    public DBServerType Type
    {
      get
      {
        // A stored -1 is reported as Unknown, so callers only ever see the current value.
        if(_dbServerType == DBServerType.Uknown)
        {
          return DBServerType.Unknown;
        }
        return _dbServerType;
      }
      set
      {
        // The obsolete -1 from older payloads is stored as Unknown.
        if(value == DBServerType.Uknown)
        {
          _dbServerType = DBServerType.Unknown;
        }
        else
        {
          _dbServerType = value;
        }
      }
    }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeType()
    {
      // Unknown (0) is not written. A missing attribute reads back as Unknown.
      return Type > 0;
    }

    /// <summary>The sql server database name</summary>
    [DataMember]
    [XmlAttribute]
    public string Name { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeName()
    {
      return !string.IsNullOrEmpty(Name);
    }

    /// <summary>The version of the database application</summary>
    [DataMember]
    [XmlAttribute]
    public string Version { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeVersion()
    {
      return !string.IsNullOrEmpty(Version);
    }

    /// <summary>The root directory where the database files are stored</summary>
    [DataMember]
    [XmlAttribute]
    public string RootDirectory { get; set; }

    /// <summary>Used for serialization or deserialization</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeRootDirectory()
    {
      return !string.IsNullOrEmpty(RootDirectory);
    }
    
    /// <summary>
    /// Addresses that are listening the DatabaseInfo connection
    /// </summary>
    [DataMember]
    [XmlAttribute]
    public string ListenAddresses { get; set; }

    /// <summary>
    /// Used for serialization or deserialization
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeListenAddresses()
    {
      return !string.IsNullOrEmpty(ListenAddresses);
    }

    /// <summary>
    /// The maximum number of connections database service has configured for this pgsql instance
    /// </summary>
    [DataMember]
    [XmlAttribute]
    public string MaxConnections { get; set; }

    /// <summary>
    /// Used for serialization or deserialization
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMaxConnections()
    {
      return !string.IsNullOrEmpty(MaxConnections);
    }
  }

}
