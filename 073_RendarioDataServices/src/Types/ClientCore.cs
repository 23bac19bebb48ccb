/*
 * Holds application settings that round-trip through XmlSerializer. One shared serializer, which
 * also knows DSAgentSettings, turns an instance into XML text. After that, the element of each
 * property name queued by DeleteProperty is rewritten as a delete marker. Deserialize parses that
 * text back, and its bool overloads turn any failure into a false result with the exception handed
 * out. The ShouldSerialize methods are the serializer's per-member hooks that decide whether
 * ApplicationScope and the RendarioViewer element are written at all.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using XmlSerializer = System.Xml.Serialization.XmlSerializer;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// XmlInclude lets an instance typed as DSSettings be written and read back as the derived
    /// DSAgentSettings.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof (DSAgentSettings))]
    public class DSSettings
    {
        [XmlAttribute]
        public SoftwareType ApplicationScope { get; set; }

        /// <summary>
        /// Names queued for deletion are kept out of the XML itself and are consumed only by
        /// processPropertiesToDelete during Serialize.
        /// </summary>
        [XmlIgnore]
        readonly StringCollection _propertiesToDelete = new StringCollection();
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeApplicationScope()
        {
            // Omits the attribute when ApplicationScope holds a value that is not a named
            // SoftwareType member, such as a number cast into the enum.
            return Enum.IsDefined(typeof (SoftwareType), ApplicationScope);
        }

        private WebSettings _webSettings;
        [XmlElement("RendarioViewer")]
        public WebSettings WebSettings 
        {
            // Reading the property creates an empty WebSettings, so callers never see null.
            // ShouldSerializeWebSettings checks the backing field instead, so a value that was
            // never touched adds no element.
            get { return _webSettings ?? (_webSettings = new WebSettings()); }
            set { _webSettings = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeWebSettings()
        {
            return _webSettings != null && _webSettings.ShouldSerializeClass();
        }

        // can't serialize a property as null, so we do it ourselves in Serialize()
        public void DeleteProperty(string propertyName)
        {
            // Duplicates are ignored, so each name is rewritten once.
            if (_propertiesToDelete.Contains(propertyName))
                return;
            _propertiesToDelete.Add(propertyName);
        }

        static XmlSerializer _serializer;
        static XmlSerializer serializer
        {
            get
            {
                // lazy get so we don't break design-time stuff
                if (_serializer == null)
                    _serializer = new XmlSerializer(typeof(DSSettings), new[] { typeof(DSAgentSettings) });
                return _serializer;
            }
        }

        string processPropertiesToDelete(string xml)
        {
            if (_propertiesToDelete.Count == 0)
                return xml;

            foreach (string s in _propertiesToDelete)
            {
                // Each queued name replaces either an element holding only text or a self-closing
                // element with a delete marker; for example <RendarioViewer>x</RendarioViewer>
                // becomes <RendarioViewer delete="true" />. A name with no matching element leaves
                // the XML unchanged.
                const string regexFormat = @"(<{0}[^>]*>[^<]*</{0}>)|(<{0}[^/]*/>)";
                string re = string.Format(regexFormat, s);
                const string newFormat = @"<{0} delete=""true"" />";
                string ns = string.Format(newFormat, s);
                var r = new System.Text.RegularExpressions.Regex(re);
                xml = r.Replace(xml, ns);
            }
            return xml;
        }

        public string Serialize()
        {
            StreamReader reader = null;
            MemoryStream ms = null;
            try
            {
                ms = serializeToStream();
                reader = new StreamReader(ms);
                return processPropertiesToDelete(reader.ReadToEnd());
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
                if (ms != null)
                    ms.Dispose();
            }
        }

        public string Serialize(out Exception exception)
        {
            // On failure the result is the empty string and exception holds the error; on success
            // exception stays null.
            string xml = string.Empty;
            exception = null;
            try
            {
                xml = Serialize();
            }
            catch (Exception e)
            {
                exception = e;
            }
            return xml;
        }

        MemoryStream serializeToStream()
        {
            var ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from adding its
            // default xsi and xsd namespace declarations to the root element.
            ns.Add(string.Empty, string.Empty);
            var ms = new MemoryStream();
            serializer.Serialize(ms, this, ns);
            // Rewinds the stream so the caller's reader starts at the beginning of the written
            // XML.
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }

        public static bool Deserialize(string xml, out DSSettings obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
    
        public static bool Deserialize(string xml, out DSSettings obj)
        {
            Exception e;
            return Deserialize(xml, out obj, out e);
        }

        public static DSSettings Deserialize(string xml)
        {
            StringReader reader = null;
            try
            {
                reader = new StringReader(xml);
                return (DSSettings) serializer.Deserialize(XmlReader.Create(reader));
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }
        }
    }

    [Serializable]
    public class DSAgentSettings : DSSettings
    {
        [XmlAttribute]
        public long AgentID { get; set; }
        public DSAgentSettings():base() { }
    }
}
