/*
 * Serializes custom section objects into XML fragments and edits child elements. The two extension
 * methods pass their object to the generic ToWorkflowXml. That method writes indented XML with no
 * declaration and no namespace declarations. GetOrCreateChildElement finds the first descendant
 * with a given name, or appends an empty child when there is none. UpdateOrCreateChildElement uses
 * it and then sets the element's text.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    ///     Helper methods for writing some workflow custom section corresponding objects into xml.
    /// </summary>
    public static class CustomSectionXmlHelper
    {
        public static string ToWorkflowXml(this CustomSectionWorkflowActivity activity) { return ToWorkflowXml<CustomSectionWorkflowActivity>(activity); }

        public static string ToWorkflowXml(this CustomSectionRelatedFile file) { return ToWorkflowXml<CustomSectionRelatedFile>(file); }

        internal static string ToWorkflowXml<T>(T obj)
        {
            // The serializer is built for the runtime type of obj, so a null obj throws here.
            var xmlSerializer = new XmlSerializer(obj.GetType());
            var ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to the empty namespace keeps the xsi and xsd declarations out
            // of the output.
            ns.Add("", "");
            
            var writer = new StringWriter();

            var xmlWriterSettings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                ConformanceLevel = ConformanceLevel.Auto,
                Indent = true
            };
            XmlWriter xmlWriter =
                XmlWriter.Create(
                    writer, 
                    xmlWriterSettings);

            xmlSerializer.Serialize(xmlWriter, obj, ns);

            // Closing flushes the XmlWriter into the StringWriter; reading the string before this
            // could return incomplete output.
            xmlWriter.Close();
            return writer.ToString();
        }

        internal static XElement GetOrCreateChildElement(
            this XElement parent, string childElementName)
        {
            // Descendants searches at any depth, so a matching grandchild is returned. A new
            // element is added as a direct child only when no match exists anywhere.
            var child = parent.Descendants(childElementName).FirstOrDefault();
            if (null == child)
            {
                parent.Add(new XElement(childElementName));
            }
            // Queries again so that a newly added element is the one returned.
            child = parent.Descendants(childElementName).FirstOrDefault();

            return child;
        }

        internal static XElement UpdateOrCreateChildElement(
            this XElement parent, string childElementName, string value)
        {
            var child = parent.GetOrCreateChildElement(childElementName);
            child.Value = value;
            return child;
        }
    }
}
