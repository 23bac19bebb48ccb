using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
  /// <summary>
  /// Contains Data Services feature information
  /// </summary>
	[Serializable]
  [DataContract]
	[XmlType("Features")]
  public class DSFeatureInfo : IEquatable<DSFeatureInfo>
  {
    /// <summary>The Data Services Client Features</summary>
    [Flags]
    [DataContract]
    public enum DSFeatureType
    {
      /// <summary>Option is None</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [EnumMember]
      None = 0,

      /// <summary>Cds Option is set</summary>
      [EnumMember]
      Cds = 1,
      
      /// <summary>Web Service Option is set</summary>
      [EnumMember]
      WebService = 2,
      
      /// <summary>Windows Service Option is set</summary>
      [EnumMember]
      WinService = 4,
    }

    /// <summary>Constructor for DSFeatureInfo</summary>
    public DSFeatureInfo()
    {
      // None is 0, the enum default. IsNullOrEmpty compares against this state.
      Features = DSFeatureType.None;
    }


    /// <summary>Comparision operator</summary>
    public static bool operator ==(DSFeatureInfo x, DSFeatureInfo y)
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
    public static bool operator !=(DSFeatureInfo x, DSFeatureInfo y)
    {
      return !(x == y);
    }

    /// <summary>This gets called when there is already been a determination that the objects are of the same type.</summary>
    public bool Equals(DSFeatureInfo compareTo)
    {
      // The cast uses the overloaded == operator, so null is handled without recursion.
      if (compareTo == (DSFeatureInfo)null)
      {
        return false;
      }

      if (ReferenceEquals(this, compareTo))
      {
        return true;
      }

      // The whole flag set must match. Cds | WebService (3) does not equal Cds (1).
      return Features == compareTo.Features;
    }

    /// <summary>This checks if the DSFeatureInfo has been initialized and or populated with values</summary>
    public static bool IsNullOrEmpty(DSFeatureInfo dsFeatureInfo)
    {
      if (dsFeatureInfo == (DSFeatureInfo)null)
      {
        return true;
      }

      var defaultDsFeatureInfo = new DSFeatureInfo();

      // Empty means no feature flags are set.
      return dsFeatureInfo == defaultDsFeatureInfo;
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
      if (obj.GetType() != typeof(DSFeatureInfo))
      {
        return false;
      }

      return Equals((DSFeatureInfo)obj);
    }

    /// <summary>GetHash</summary>
    public override int GetHashCode()
    {
      return Features.GetHashCode();
    }

    /// <summary>
    /// Data Services option(s) that are in use
    /// </summary>
    [DataMember(EmitDefaultValue = false, IsRequired= false)]
    [XmlAttribute("Options")]
    public DSFeatureType Features { get; set; }

    /// <summary>
    /// Used for serialization or deserialization
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeFeatures()
    {
      // None (0) is omitted. Any combination of the defined flags is positive and is written.
      return this.Features > 0;
    }

    /// <summary>
    /// Used for identifying whether the Client is running of a CDS dataset.
    /// </summary>
    public bool IsCds
    {
      // This is true whenever the Cds bit is set, for example for 1, 3, 5 or 7.
      get { return this.Features.HasFlag(DSFeatureType.Cds); }
    }
  }
}
