using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
  /// <summary>Contains a named content parameter.</summary>
  [Serializable]
  [XmlType("Parameter")]
  [DataContract]
  public class ContentParameter : IEquatable<ContentParameter>
  {
    /// <summary>The name of the parameter.</summary>
    [DataMember]
    [XmlAttribute]
    public string Name;

    /// <summary>The value of the parameter</summary>
    [DataMember]
    [XmlAttribute]
    public string Value;

    #region Constructor

    /// <summary>
    /// Name and Value stay null here, and IsNullOrEmpty compares against this state.
    /// </summary>
    public ContentParameter()
    {
    }
    #endregion
    #region Operators

    public static bool operator ==(ContentParameter x, ContentParameter y)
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

    public static bool operator !=(ContentParameter x, ContentParameter y)
    {
      return !(x == y);
    }
    #endregion
    #region Methods

    public bool Equals(ContentParameter compareTo)
    {
      // The cast uses the overloaded == operator, which handles null without calling back into
      // Equals.
      if (compareTo == (ContentParameter)null)
      {
        return false;
      }

      if (ReferenceEquals(this, compareTo))
      {
        return true;
      }
      // Comparison is ordinal and case-sensitive, and a null Name or Value does not equal an empty
      // one.
      return Name == compareTo.Name
        && Value == compareTo.Value;
    }

    public static bool IsNullOrEmpty(ContentParameter contentParameter)
    {
      if (contentParameter == (ContentParameter)null)
      {
        return true;
      }

      var defaultContentParameter = new ContentParameter();

      // Only an instance whose Name and Value are both null counts as empty. Empty strings make it
      // non-empty.
      return contentParameter == defaultContentParameter;
    }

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
      if (obj.GetType() != typeof(ContentParameter))
      {
        return false;
      }

      return Equals((ContentParameter)obj);
    }

    public override int GetHashCode()
    {
      // A null Name or Value hashes as 0. For example, both null gives 0 * 397 ^ 0 = 0.
      return (Name?.GetHashCode() ?? 0) * 397 ^ (Value?.GetHashCode() ?? 0);
    }

    /// <summary>Used for serialization, and should never been explicitly used</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeType()
    {
      return !string.IsNullOrWhiteSpace(Name) && !string.IsNullOrWhiteSpace(Value);
    }
    #endregion
  }

}
