/*
 * A serializable element property holding names, units and a value. The Value setter keeps .NET
 * primitives, DateTimeOffset and byte arrays as they are, stores any other object as XML text with
 * ParameterType set to Xml, and marks IsDirty. GetParameterType maps the current value to a
 * ParameterType and rewrites Value into its stored string form: dates are formatted, strings are
 * escaped and byte arrays become Base64.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
  [DataContract]
  [KnownType(typeof(String))]
  [KnownType(typeof(Double))]
  [KnownType(typeof(Single))]
  [KnownType(typeof(Int32))]
  [KnownType(typeof(DateTimeOffset))] // the dataservices deals with any DateTimeOffsets as DateTimes
  [KnownType(typeof(Boolean))]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class ElementProperty
  {
    [DataMember]
    public ParameterType ParameterType { get; internal set; }

    [DataMember]
    public string ContainingClass { get; set; }
    [DataMember]
    public string DisplayUnits { get; set; }
    [DataMember]
    public string StorageUnits { get; set; }

    [DataMember]
    public string TypeName { get; set; }
    [DataMember]
    public string PropertyName { get; set; }
    [DataMember]
    public string DisplayName { get; set; }
    [DataMember]
    internal bool IsDirty { get; set; }
    private object _value;
    [DataMember]
    public object Value
    {
      get
      {
        return _value;
      }
      set
      {
        // This compares object references, so a newly boxed number equal to the stored one still
        // counts as a change and sets IsDirty.
        if (value != _value)
        {
          // Types without a case here, such as decimal or char, fall to default and go the XML
          // route, and ParameterType becomes Xml.
          switch (Type.GetTypeCode(value.GetType()))
          {
            case TypeCode.Boolean:
            case TypeCode.Int16:
            case TypeCode.Int32:
            case TypeCode.Int64:
            case TypeCode.Single:
            case TypeCode.Double :
            case TypeCode.DateTime:
            case TypeCode.String:
              _value = value;
              break;
            default:
              if (value is DateTimeOffset) {_value = value;break;}
              if (value is byte[]) { _value = value; break; }
              try
              {
                _value = serializeToXml(value);
                // ParameterType is set only here. Assigning a primitive later leaves it unchanged,
                // so a string stored after an XML value still reports Xml in GetParameterType.
                ParameterType = ParameterType.Xml;
              }
              catch (Exception)
              {
                // Any serialization failure surfaces as this DSArgumentException, and the original
                // exception is dropped.
                throw new DSArgumentException("value must be either .NET base type or be Serializable");
              }
              break;
          }
          IsDirty = true;
        }
      }
    }

    public ParameterType GetParameterType()
    {
      // val is this object, so the assignments below go through the Value setter, replace this
      // property's Value and set IsDirty.
      var val = this;
      ParameterType pt;
      if (val.Value is DateTime)
      {
        pt = ParameterType.Datetime;
        // Invariant format with a four-digit year, 24-hour clock and two fractional-second digits.
        // For DateTimeOffset the offset itself is not written. Value is now a string, so a second
        // call reports String.
        val.Value = ((DateTime)val.Value).ToString("yyyy-MM-dd HH:mm:ss.ff", CultureInfo.InvariantCulture);
      }
      else if (val.Value is DateTimeOffset)
      {
        pt = ParameterType.Datetime;
        val.Value = ((DateTimeOffset)val.Value).ToString("yyyy-MM-dd HH:mm:ss.ff", CultureInfo.InvariantCulture);
      }
      else
      {
        var typecode = Type.GetTypeCode(val.Value.GetType());
        switch (typecode)
        {
          case TypeCode.Boolean:
            pt = ParameterType.Boolean;
            break;
          case TypeCode.String:
          case TypeCode.Char:
            if (val.ParameterType == ParameterType.Xml)
            {
              pt = ParameterType.Xml;
              // The string is XML-escaped in place, so each call escapes again ("&" then becomes
              // "&amp;amp;").
              val.Value = SecurityElement.Escape(val.Value.ToString());
            }
            else
            {
              pt = ParameterType.String;
              // SecurityElement.Escape replaces markup characters, so "a<b" becomes "a&lt;b".
              val.Value = SecurityElement.Escape(val.Value.ToString());
            }
            break;
          case TypeCode.DateTime:
            pt = ParameterType.Datetime;
            break;
          case TypeCode.Double:
          case TypeCode.Decimal:
          case TypeCode.Single:
            pt = ParameterType.Float;
            break;
          case TypeCode.Int16:
          case TypeCode.Int32:
          case TypeCode.Int64:
            pt = ParameterType.Int;
            break;
          case TypeCode.Object:
            if (val.Value is Byte[])
            {
              pt = ParameterType.ByteArray;
              // The bytes {1, 2, 3} become "AQID".
              val.Value = Convert.ToBase64String((Byte[])val.Value);
            }
            else
            {
              // Reached by an Object-coded value that is not a byte array.
              throw new DSArgumentException("Property.Value must be a .NET base type, or it must be IXmlSerializable");
            }
            break;
          default:
            throw new DSArgumentException("Property.Value must be a .NET base type, or it must be IXmlSerializable");
        }
      }
      return pt;
    }

    /// <summary>
    /// A shallow copy, so that GetParameterType can rewrite its Value without changing this property.
    /// </summary>
    internal ElementProperty Copy()
    {
      return (ElementProperty)MemberwiseClone();
    }

    /// <exception cref="XmlException">Indicates an error occured in the XmlWriter like calling close without an open tag or trying to write a string as an attribute</exception>
    /// <exception cref="InvalidOperationException">
    /// Indicates an error occured in the XmlSerializer, might mean a field could not be serialized because of an unkown type
    /// </exception>
    private static string serializeToXml(object propertyValue)
    {
      // The serializer is built for the value's runtime type, and the XML declaration is omitted
      // so that only the element text is stored.
      var stringWriter = new StringWriter();
      var serializer = new XmlSerializer(propertyValue.GetType());
      var settings = new XmlWriterSettings {OmitXmlDeclaration = true};

      // The writer is disposed before the StringWriter is read, so all output has been flushed
      // into it.
      using(var writer = XmlWriter.Create(stringWriter, settings))
      {
        serializer.Serialize(writer, propertyValue);
      }

      return stringWriter.ToString();
    }

  }
}
