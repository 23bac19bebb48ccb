/*
 * An element identifier made of a database id (1 by default), a 64-bit number where -1 marks an
 * unsaved ID, and a Guid. Once the number is set, equality, hashing and ordering go by database id
 * and number. While it is unset they go by Guid alone. ToString writes the parts that are set,
 * separated by commas, and TryParse accepts one-, two- and three-part comma-separated forms.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;

namespace Rendario.DataServices.Types
{
  [DataContract]
  public class DSID : IEquatable<DSID>,
    IComparable<DSID>
  {
    /// <summary>
    /// 1 is both the default and the lowest database id that the setter and deserialization allow,
    /// and LocalDbid exposes it.
    /// </summary>
    internal const int DefaultDbid = 1;
    private int _dbid = DefaultDbid;
    /// <summary>
    /// -1 marks an ID with no number yet. IsNotSaved, ToString, Equals and GetHashCode all test for
    /// it.
    /// </summary>
    private const long DefaultValue = -1;
    private long _value = DefaultValue;
    private Guid _guidValue;

    public static int LocalDbid { get { return DefaultDbid; } }

    [DataMember(Name = "_dbid")]
    internal int DbidValue
    {
      get { return _dbid; }
      // Values below 1 are raised to 1, so 0 or -3 become 1. The constructors and TryParse write
      // _dbid directly and skip this.
      set { _dbid = Math.Max(DefaultDbid, value); }
    }

    public int DBID
    {
      get { return DbidValue; }
    }

    /// <summary>
    /// Follows the ShouldSerialize naming pattern and reports true only for a database id above the
    /// default 1.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDBID()
    {
      return _dbid > DefaultDbid;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeValue()
    {
      return this._value != DefaultValue;
    }

    [DataMember(Name = "_value")]
    internal long Value
    {
      get { return _value; }
      set { _value = value; }
    }

    [DataMember(Name = "_guidValue")]
    internal Guid GuidValue
    {
      get { return _guidValue; }
      set { _guidValue = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeGuid()
    {
      return this._guidValue != Guid.Empty;
    }

    public Guid Guid { get { return _guidValue; } }

    public long IntValue { get { return _value; } }

    public DSID()
    {
    }

    public DSID(Guid guidValue)
    {
      _guidValue = guidValue;
    }

    /// <summary>
    /// Copies all three parts. Guid is a struct, so the new instance shares no mutable state with
    /// the source.
    /// </summary>
    internal DSID(DSID dsid)
    {
      this._guidValue = dsid._guidValue;
      this._dbid = dsid._dbid;
      this._value = dsid._value;
    }

    /// <summary>
    /// Malformed text makes the Guid constructor throw. The database id stays 1 and the number
    /// stays -1.
    /// </summary>
    public DSID(string guidValue)
    {
      _guidValue = new Guid(guidValue);
    }

    public DSID(long idValue)
    {
      this._value = idValue;
    }

    public DSID(int dbidValue, long idValue)
    {
      this._dbid = dbidValue;
      this._value = idValue;
    }

    /// <summary>
    /// A null dbid keeps the default 1. A given value is stored as is, without the minimum.
    /// </summary>
    public DSID(int? dbid, long idValue)
      : this(idValue)
    {
      if (dbid.HasValue)
      {
        this._dbid = dbid.Value;
      }
    }

    internal DSID(long idValue, Guid guidValue)
    {
      this._value = idValue;
      this._guidValue = guidValue;
    }

    internal DSID(int dbidValue, long idValue, Guid guidValue)
    {
      this._dbid = dbidValue;
      this._value = idValue;
      this._guidValue = guidValue;
    }

    /// <summary>
    /// Runs after data-contract deserialization so that a stored id below 1 is raised to 1,
    /// matching the setter.
    /// </summary>
    [OnDeserialized]
    internal void OnDeserialed(StreamingContext c)
    {
      this._dbid = Math.Max(1, this._dbid);
    }

    /// <summary>
    /// One shared unsaved instance with an empty Guid. Empty, IsNullOrEmpty and IsNotSaved compare
    /// against it.
    /// </summary>
    private static readonly DSID _empty = new DSID();
    public static DSID NewDSID()
    {
      return new DSID(Guid.NewGuid());
    }

    public static DSID Empty
    {
      get { return _empty; }
    }

    public static bool IsNullOrEmpty(DSID dsid)
    {
      // Empty == dsid goes through Equals, so any unsaved ID with an empty Guid counts as empty,
      // whatever its database id.
      return null == dsid || Empty == dsid;
    }

    /// <summary>
    /// Checks only the number and is true when it is -1, even if a Guid is set. dsid must not be
    /// null.
    /// </summary>
    public static bool IsNotSaved(DSID dsid)
    {
      return dsid.IntValue == _empty.IntValue;
    }

    public override string ToString()
    {
      // return an empty string for an empty DSID
      if (IntValue == -1 && GuidValue == Guid.Empty)
      {
        return string.Empty;
      }

      // DSID(2, 7) gives "2,7" and DSID(guid) gives "1," followed by the Guid. The database id is
      // always written.
      var sb = new StringBuilder();
      sb.Append(_dbid.ToString());
      if (IntValue != -1)
      {
        sb.Append("," + IntValue);
      }
      if (GuidValue != Guid.Empty)
      {
        sb.Append(",");
        sb.Append(GuidValue.ToString());
      }
      return sb.ToString();
    }

    public static DSID Parse(string s)
    {
      if (s == null)
        throw new ArgumentNullException("s");

      DSID result;
      if (TryParse(s, out result))
      {
        return result;
      }
      else
      {
        throw new FormatException("Unable to parse value into DSID type.");
      }
    }

    public static bool TryParse(string s, out DSID result)
    {
      // result is always a new instance, never null, even when false is returned.
      result = new DSID();
      if (s == null)
        return false;

      // The part count picks the layout. One part is a number or a Guid, two are a database id
      // then a number or a Guid, and three are database id, number and Guid.
      var parts = s.Split(',');
      switch (parts.Length)
      {
        case 1:
          if (long.TryParse(parts[0], out result._value))
            return true;
          if (Guid.TryParse(parts[0], out result._guidValue))
            return true;
          break;
        case 3:
          if (int.TryParse(parts[0], out result._dbid) == false)
            return false;
          if (long.TryParse(parts[1], out result._value) == false)
            return false;
          if (Guid.TryParse(parts[2], out result._guidValue) == false)
            return false;
          return true;
        case 2:
          if (int.TryParse(parts[0], out result._dbid) == false)
            return false;
          if (long.TryParse(parts[1], out result._value))
            return true;
          if (Guid.TryParse(parts[1], out result._guidValue))
            return true;
          break;
      }
      return false;
    }

    public static bool operator ==(DSID dsid1, DSID dsid2)
    {
      // Null on the left equals only null. Otherwise Equals decides.
      if (ReferenceEquals(dsid1, null))
        return ReferenceEquals(dsid2, null);
      return dsid1.Equals(dsid2);
    }

    public static bool operator !=(DSID dsid1, DSID dsid2)
    {
      if (ReferenceEquals(dsid1, null))
        return !ReferenceEquals(dsid2, null);
      return !dsid1.Equals(dsid2);
    }

    public bool Equals(DSID dsid)
    {
      if (dsid == null)
      {
        return false;
      }
      // A saved ID matches on database id and number alone, so DSID(1,5,guidA) equals
      // DSID(1,5,guidB).
      if ((this._value != DefaultValue) && this._dbid == dsid.DBID && this._value == dsid.Value)
      {
        return true;
      }
      // Two unsaved IDs match on Guid only, ignoring database id. A saved ID and an unsaved ID
      // never match.
      if (this._value == DefaultValue && dsid.Value == DefaultValue && Equals(this._guidValue, dsid._guidValue))
      {
        return true;
      }
      return false;
    }
    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj))
        return true;
      // A non-DSID object becomes null through 'as' and compares unequal.
      return this.Equals(obj as DSID);
    }

    public override int GetHashCode()
    {
      // For a saved ID the long is cast to int, so values above int range fold. Equal IDs still
      // hash alike. Unsaved IDs hash on the Guid alone, as Equals matches them.
      return this._value == DefaultValue ? this._guidValue.GetHashCode() : (this._dbid * 397 ^ (int)this._value);
    }

    public int CompareTo(DSID rhs)
    {
      var lhs = this;

      if (Equals(lhs, rhs))
      {
        return 0;
      }

      // lhs is this and never null, so this catches an empty lhs, which sorts first.
      if (IsNullOrEmpty(lhs))
      {
        return -1;
      }

      if (IsNullOrEmpty(rhs))
      {
        return 1;
      }

      // The order is by DBID, then by numeric value, then by Guid.
      if ((lhs.DBID < rhs.DBID) || ((lhs.DBID == rhs.DBID) && (lhs.IntValue < rhs.IntValue)))
      {
        return -1;
      }

      if ((lhs.DBID > rhs.DBID) || ((lhs.DBID == rhs.DBID) && (lhs.IntValue > rhs.IntValue)))
      {
        return 1;
      }

      // Reached only when database id and number are equal but Equals failed, which means both
      // numbers are -1. Guid order then settles unsaved IDs.
      return lhs.Guid.CompareTo(rhs.Guid);
    }
  }
}
