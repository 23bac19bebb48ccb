using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Rendario.DataServices.Types;

/// <summary>
/// Implements extension methods for all three of the database ID types that are compatible
/// with the 3.6 database and later. (DBID, Value, and GuidValue.)
/// </summary>
public static class DSIDExtensions
{
    /// <summary>
    /// Parses a DSIDList and converts it into a list of DSID objects.
    /// </summary>
    /// <param name="dsidXmlList"></param>
    /// <returns></returns>
    private static IEnumerable<DSID> toDSIDList(this string dsidXmlList)
    {
        // Blank or whitespace input yields null rather than an empty list.
        if (string.IsNullOrWhiteSpace(dsidXmlList))
        {
            return null;
        }
        using (StringReader sr = new StringReader(dsidXmlList))
        {
            // The serializer is built for List<DSIDMember>, so the cast holds whatever the XML
            // contains; an empty list element yields an empty list, not null.
            var dsidMembers = (List<DSIDMember>)DSIDListSerializer.Deserialize(sr);
            return (from p1 in dsidMembers
                    select new
                           {
                               DSID = new DSID(p1.DBID, p1.Value, p1.GuidValue)

                           }).Select(p2 => p2.DSID).ToList();
        }
    }

    /// <summary>
    /// Unions a raw string into the list
    /// </summary>
    /// <param name="lhs"></param>
    /// <param name="xml"></param>
    /// <returns></returns>
    public static IEnumerable<DSID> Union(this IEnumerable<DSID> lhs, string xml)
    {
        if (xml != null)
        {
            // A null left side stays null even when XML is supplied, and null XML returns the left
            // side unchanged. Union drops duplicates using DSID equality.
            return lhs == null ? null : lhs.Union(xml.toDSIDList() ?? Enumerable.Empty<DSID>());
        }
        return lhs;
    }

    /// <summary>
    /// Converts list of DSIDs into an XML string that can be passed back to the server.
    /// </summary>
    /// <param name="dsidList"></param>
    /// <returns></returns>
    public static string ToXml(this IEnumerable<DSIDMember> dsidList)
    {
        if (dsidList == null || !dsidList.Any())
        {
            return null;
        }
        using (MemoryStream ms = new MemoryStream())
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from writing
            // the xsi and xsd declarations on the root element.
            ns.Add(string.Empty, string.Empty);

            // No declaration is written, so the result is a bare element string that can be
            // embedded in a request.
            var xws = new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = Encoding.UTF8 };

            // The writer is never flushed or disposed before the stream is read back, so the
            // string depends on what Serialize has already pushed into the stream.
            var xw = XmlWriter.Create(ms, xws);

            // We're serializing the enumerable instead of the list, so we have to know the
            // concrete type at design time. Since we know IEnumerable<DSIDMember> belongs
            // to the List<DSIDMember> class, we'll cheat a little here.
            DSIDListSerializer.Serialize(xw, dsidList, ns);
            
            // At this point, we've written our XML to the mamory stream, and now we need
            // to read it out to a string so we can pass it.
            ms.Position = 0;
            // The reader detects the UTF-8 byte order mark from the writer settings and strips it
            // from the returned string.
            return new StreamReader(ms).ReadToEnd();
        }
    }

    /// <summary>
    /// Converts list of DSIDs into an XML string that can be passed back to the server.
    /// </summary>
    /// <param name="dsidList"></param>
    /// <returns></returns>
    public static string ToXml(this List<DSID> dsidList)
    {
        // Null or empty input returns null, which matches the other overload.
        if (dsidList == null || !dsidList.Any())
        {
            return null;
        }

        return (from p1 in dsidList
                select
                    new
                    {
                        DSIDMember = new DSIDMember
                                     {
                                         DBID = p1.DBID,
                                         Value = p1.Value,
                                         GuidValue = p1.Guid
                                     }
                }).Select(p2 => p2.DSIDMember).ToList().ToXml();
    }


    [XmlRoot("DSIDMember")]
    public class DSIDMember
    {
        [XmlAttribute("DBID")]
        public int DBID { get; set; } = DSID.LocalDbid;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDBID()
        {
            // Zero and one are both left out, so the attribute appears only for values above one;
            // a member read without it keeps the local DBID, one.
            return DBID > 1; // default value should never be serialized.
        }

        [XmlAttribute("Value")]
        public long Value { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeValue()
        {
            // Minus one is treated as unset and is left out of the XML.
            return Value != -1L; // default value should never be serialized.
        }

        // We can't call this 'Guid' and still use the designer attribute
        [XmlAttribute("Guid")]
        public Guid GuidValue { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeGuidValue()
        {
            // An empty Guid is left out, so a member can carry any mix of the three attributes.
            return GuidValue != Guid.Empty;
        }
    }

    /// <summary>
    /// One shared instance is kept because XmlSerializer builds its serialization code on
    /// construction, and the same instance serves reading and writing.
    /// </summary>
    private static readonly XmlSerializer DSIDListSerializer = new XmlSerializer(typeof(List<DSIDMember>));
}
