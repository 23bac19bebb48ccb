using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using Rendario.DataServices;
using System.Text.RegularExpressions;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Defines a Data Services package: the client, the server and the content being sent or requested
    /// </summary>
    [SerializableAttribute()]
    [DataContractAttribute]
    [XmlRoot("DSPackage", Namespace = "http://schemas.dspackage.example/DataServices/DSPackage", IsNullable = false)]
	public class DSPackageInfo : IEquatable<DSPackageInfo>
	{
        /// <summary>
        /// This value is registered as the "xsd" prefix namespace URI when the package is written.
        /// </summary>
        private const string XsdFileName = "RendarioDataServicesPackage_201901.xsd";

        /// <summary>
        /// May be null after assignment; the DSPackageContent getter then returns a new empty
        /// instance that is not stored.
        /// </summary>
        DSPackageContentInfo _dSPackageContentInfo;
        private const string DSServiceXMLTagName = "DSService";
        private const string DSServiceVersionXMLAttributeName = "Version";

        /// <summary>
        /// Cached serializer; building an XmlSerializer is costly, so one instance is reused across
        /// all packages.
        /// </summary>
        private static XmlSerializer _serializer;

        /// <summary>
        /// Initializes a new instance of the <see cref="DSPackageInfo"/> class.
        /// </summary>
        public DSPackageInfo()
        {
            Client = new ClientInfo();
            Server = new ServerInfo();
            DSPackageContent = new DSPackageContentInfo();
        }

        /// <summary>
        /// Defines the properties of the Client making the request for a package
        /// </summary>
        [DataMember]
        public ClientInfo Client
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether the Client property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeClient()
        {
            // The Client element is written only when it differs from a default ClientInfo, as
            // decided by ClientInfo's equality.
            return (Client != new ClientInfo());
        }

        /// <summary>
        /// Defines the properties of the Data Services Server
        /// </summary>
        [DataMember]
        public ServerInfo Server
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether the Server property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeServer()
        {
            // Compares by value against a default ServerInfo, so a server holding only default
            // members is left out of the XML.
            return (Server != new ServerInfo());
        }

        /// <summary>
        /// Defines the content being sent or being requested
        /// </summary>
        [DataMember]
        [XmlElement("PackageContent")]
        public DSPackageContentInfo DSPackageContent
        {
            // A null field reads as a fresh empty content object, which keeps Equals and
            // ShouldSerialize free of null checks.
            get { return _dSPackageContentInfo ?? new DSPackageContentInfo(); }
            set { _dSPackageContentInfo = value; }
        }

        /// <summary>
        /// Determines whether the DSPackageContent property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDSPackageContent()
        {
            // Content equal to a new DSPackageContentInfo, with Unknown type and empty lists, is
            // left out of the XML.
            return (DSPackageContent != new DSPackageContentInfo());
        }

        /// <summary>
        /// Equals the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator ==(DSPackageInfo x, DSPackageInfo y)
        {
            // ReSharper disable CompareNonConstrainedGenericWithNull
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(x, y))
                return true;

            // If one is null, but not both, return false.
            if ((object)x == null || (object)y == null)
                return false;
            // ReSharper restore CompareNonConstrainedGenericWithNull

            // Return true if the fields match:
            return x.Equals(y);
        }

        /// <summary>
        /// DSPackage != not equal
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static bool operator !=(DSPackageInfo x, DSPackageInfo y)
        {
            return !(x == y);
        }


        #region IEquatable<DSPackage> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="compareTo"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="compareTo">An object to compare with this
        ///                     object</param>
        public bool Equals(DSPackageInfo compareTo)
        {
            // The cast selects the overloaded ==, which handles null without calling Equals again.
            if (compareTo == (DSPackageInfo)null)
                return false;

            // Optimization for a common success case.
            if (ReferenceEquals(this, compareTo))
                return true;

            // Return true if the fields match:
            return (Client == compareTo.Client) && (DSPackageContent == compareTo.DSPackageContent) && (Server == compareTo.Server);
        }

        /// <summary>
        /// Determines whether this instance is null or empty.
        /// </summary>
        /// <param name="dsPackageInfo">The ds service.</param>
        /// <returns>true or false</returns>
        public static bool IsNullOrEmpty(DSPackageInfo dsPackageInfo)
        {
            if (dsPackageInfo == (DSPackageInfo)null) return true;
            // Empty means equal to a freshly constructed package with default client, server and
            // content.
            return (dsPackageInfo == new DSPackageInfo());
        }

        #endregion

        #region Overrides of Object

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(DSPackageInfo)) return false;
            return Equals((DSPackageInfo)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Combines the three part hashes with the 397 multiply and XOR pattern; each null part
            // contributes 0.
            return ((Client != null ? Client.GetHashCode() : 0) * 397 ^
                    (Server != null ? Server.GetHashCode() : 0)) * 397 ^
                   (DSPackageContent != null ? DSPackageContent.GetHashCode() : 0);
        }

        #endregion

        private static XmlSerializer serializer
        {
			 get {
			    // Lazy creation has no lock, so two threads may each build a serializer; the last
			    // one written is kept, and both work.
			    if (_serializer == null)
			    {
                    _serializer = new XmlSerializer(typeof(DSPackageInfo));
			    }
			    return _serializer;
			 }
		}

        /// <summary>
        /// Serializes this instance of object into an XML string.
        /// </summary>
        /// <returns>string of serialized xml</returns>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        public string Serialize()
        {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try
            {
                // The stream comes back rewound to position 0, so the reader starts at the
                // beginning of the XML.
                memoryStream = serializeToStream();
                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                // Disposing the reader also disposes the stream it wraps; disposing the stream
                // again afterwards has no further effect.
                if (streamReader != null)
                    streamReader.Dispose();
                if (memoryStream != null)
                    memoryStream.Dispose();
            }
        }

		/// <summary>
		/// Serializes this instance of object into an XML string.
		/// </summary>
		/// <param name="exception"></param>
		/// <returns>string of serialized xml</returns>
		public string Serialize(out Exception exception)
		{
			// On failure the caller gets an empty string, with the cause in exception, and no
			// exception is thrown.
			string xml = string.Empty;
			exception = null;
			try
			{
				xml = Serialize();
			}
			catch (Exception ex)
			{
				exception = ex;
			}
			return xml;
		}

        private MemoryStream serializeToStream()
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // With these prefixes, the root element declares xsi and xsd instead of the
            // serializer's default prefix set.
            ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            ns.Add("xsd", XsdFileName);
            serializer.Serialize(memoryStream, this, ns);
            // Rewinding is required so that a reader starts at the first byte rather than at the
            // end of the written data.
            memoryStream.Seek(0, SeekOrigin.Begin);
            return memoryStream;
        }

        /// <summary>
        /// Files whose text contains "Package/2012/0" are rewritten before parsing: the Uknown
        /// attribute value is renamed, and the first xmlns declaration found is replaced with the
        /// current package namespace.
        /// </summary>
        private static string convertDsPackageFromPriorVersion(string xml)
        {
            // 2012/0 was a name after which Rendario names of services where changed, so to be able to retrieve data of that version and all prior version
            // we need to change the old namespace and retreived element.

            if(xml.Contains("Package/2012/0") == true)
            {
                // Only the exact text Type="Uknown" is replaced; other spacing or quoting is left
                // as it is.
                xml = xml.Replace("Type=\"Uknown\"", "Type=\"Unknown\"");

                // Determine the reference from the xml itself
                var m = Regex.Matches(xml, @"\s+xmlns\s*(:\w)?\s*=\s*\""(?<url>[^\""]*)\""");
                // Only the first namespace declaration matched is taken, but Replace then swaps
                // every occurrence of that exact text in the document.
                if(m.Count > 0)
                {
                    var ns = m[0].ToString();
                    xml = xml.Replace(ns, " xmlns=\"http://schemas.dspackage.example/DataServices/DSPackage\"");
                }
                
            }
            return xml;
        }

        /// <summary>
        /// Deserializes the obj.
        /// </summary>
        /// <param name="xml">The string to obj.</param>
        /// <param name="obj">The obj resulting from the serialization</param>
        /// <param name="exception">The exception.</param>
        /// <returns></returns>
        public static bool Deserialize(string xml, out DSPackageInfo obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                // The conversion runs here and again in the inner Deserialize; running it twice
                // does no harm, because after the first pass the xmlns text already points to the
                // current namespace.
                xml = convertDsPackageFromPriorVersion(xml);

                // Any failure, including the DSException raised for version problems, is caught
                // below and returned as false.
                obj = Deserialize(xml);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Deserializes the obj.
        /// </summary>
        /// <param name="xml">The string to obj.</param>
        /// <param name="obj">The obj resulting from the serialization</param>
        /// <returns></returns>
        public static bool Deserialize(string xml, out DSPackageInfo obj)
        {
            // The conversion will run again in the overload called next; the exception is
            // discarded, so the caller sees only true or false.
            xml = convertDsPackageFromPriorVersion(xml);
            Exception exception;
            return Deserialize(xml, out obj, out exception);
        }

        /// <summary>
        /// Deserializes the specified XML to a DSPackageInfo obj.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns>DSPackageInfo obj</returns>
        /// <exception cref="DSException">throws an exception</exception>
        public static DSPackageInfo Deserialize(string xml)
        {
            StringReader stringReader = null;
            try
            {
                // Every public Deserialize path goes through here, so an old-format string is
                // upgraded even when a caller uses this method directly.
                xml = convertDsPackageFromPriorVersion(xml);

                stringReader = new StringReader(xml);
                // The serializer reads through an XmlReader built over the converted string.
                var XML = XmlReader.Create(stringReader);
                return (DSPackageInfo)serializer.Deserialize(XML);
            }
            catch (Exception ex)
            {
                try
                {
                    // if creating the ds service object from the dspackage file created by a newer service version - give a meaningful error!
                    var runningAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, the fallback parse fetches no external DTDs or entities
                    // while it reads the version.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(xml);
                    // Reads the Version attribute of the first DSService element. If that element
                    // or attribute is missing, or the text is not a valid version, an exception is
                    // thrown here and is wrapped below.
                    Version processAssemplyServiceVersion = new Version(xmlDoc.GetElementsByTagName(DSServiceXMLTagName)[0].Attributes[DSServiceVersionXMLAttributeName].Value);
                    // A version newer than the running assembly gets its own message, so the
                    // caller can tell a format mismatch from other errors.
                    if (processAssemplyServiceVersion > runningAssemblyVersion)
                    {
                        throw new DSException(
                            string.Format(
                                "The DSPackage XML was created with a newer version of DSService ({0}) ",
                                processAssemplyServiceVersion) + ex.ToString());
                    }
                    else
                    {
                        throw new DSException("There was an error in deserialization process " + ex.ToString());
                    }
                }
                catch (Exception exNew)
                {
                    // Only an exact DSException is passed on unchanged; any other failure from the
                    // version check is wrapped with the original text of that failure.
                    if (exNew.GetType() != typeof (DSException))
                    {
                        throw new DSException(
                            "There was an error checking the version of DSService in DSPackage XML " + exNew.ToString());
                    }
                    else
                    {
                        // the exception raised above is already more helpful than a wrapped one
                        throw;
                    }
                }
            }
            finally
            {
                if (stringReader != null)
                    stringReader.Dispose();
            }
        }

        /// <summary>
        /// Serializes this instance of object and stores it into the specified XML file.
        /// </summary>
        /// <param name="fileName">Full file path and name of XML file</param>
        /// <param name="exception"></param>
        /// <returns>Successful (true/false)</returns>
        public bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Serializes this instance of object and stores it into the specified XML file.
        /// </summary>
        /// <param name="fileName">Full file path and name of XML file</param>
        public void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = this.Serialize();

                // CreateText overwrites an existing file; the file is written with UTF-8 encoding.
                FileInfo fileInfo = new FileInfo(fileName);
                streamWriter = fileInfo.CreateText();

                // WriteLine adds a line break after the XML, so the saved file ends one line
                // longer than the Serialize output.
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Loads and Deserializes the specified XML file to a DSPackageInfo obj.
        /// </summary>
        /// <param name="fileName">Full file path and name of XML file</param>
        /// <param name="obj">The obj resulting from the serialization</param>
        /// <param name="exception">The exception.</param>
        /// <returns></returns>
        public static bool LoadFromFile(string fileName, out DSPackageInfo obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Loads and Deserializes the specified XML file to a DSPackageInfo obj.
        /// </summary>
        /// <param name="fileName">Full file path and name of XML file</param>
        /// <param name="obj">The obj resulting from the serialization</param>
        /// <returns></returns>
        public static bool LoadFromFile(string fileName, out DSPackageInfo obj)
        {
            Exception exception;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// Loads and Deserializes the specified XML file to a DSPackageInfo obj.
        /// </summary>
        /// <param name="fileName">Full file path and name of XML file</param>
        /// <returns></returns>
        public static DSPackageInfo LoadFromFile(string fileName)
        {
            FileStream fileStream = null;
            StreamReader streamReader = null;
            try
            {
                // Opens the file for reading only; a missing file throws FileNotFoundException,
                // which the bool overloads report through exception.
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader(fileStream);

                // Read the entire file into a string then close it
                string xmlString = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();

                // Deserialize the string into a DSPackageInfo obj and return it
                return DSPackageInfo.Deserialize(xmlString);
            }
            finally
            {
                // Both streams may already be closed above; disposing them again has no further
                // effect.
                if (fileStream != null)
                    fileStream.Dispose();
                if (streamReader != null)
                    streamReader.Dispose();
            }
        }
	}
}
