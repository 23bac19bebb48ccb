namespace BrimeTor.Servers.TemMicroscope.Engines.Preferences
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Xml.Linq;

    using BrimeTor.Common.CSharp;

    /// <summary>
    /// Implementation of a preferences storage as XML based file.
    /// </summary>
    public class XmlPreferencesStorage : IPreferencesStorage
    {
        private readonly string xmlFilePath;
        private readonly string rootXmlElementName;
        private XDocument xmlDocument;

        /// <summary>
        /// Initializes a new instance of <see cref="XmlPreferencesStorage"/> type.
        /// </summary>
        /// <param name="xmlFilePath">Path to the XML file.</param>
        /// <param name="rootXmlElementName">Name of the XML root element in the XML file.</param>
        public XmlPreferencesStorage(string xmlFilePath, string rootXmlElementName)
        {
            this.xmlFilePath = xmlFilePath;
            this.rootXmlElementName = rootXmlElementName;
        }

        /// <summary>
        /// Open XML file.
        /// </summary>
        /// <exception cref="Exception">Thrown if the XML file failed to open and doesn't look like a valid XML structure.</exception>
        public void Open()
        {
            // A missing file is not an error; an empty document with just the root element is
            // created and saved.
            if (!File.Exists(xmlFilePath))
            {
                xmlDocument = CreateNewStorage();
                return;
            }

            var loadedDocument = XDocument.Load(xmlFilePath);
            // A document with a different root name is rejected so it is not silently overwritten
            // on the next write.
            if (loadedDocument.Root == null || loadedDocument.Root.Name != rootXmlElementName)
            {
                throw new Exception("Root element of the loaded XML document is not valid.");
            }

            xmlDocument = loadedDocument;
        }

        /// <summary>
        /// Safely open preferences storage.
        /// </summary>
        /// <remarks>Attempts to rectify defects encountered when opening preferences storage.</remarks>
        public void OpenSafe()
        {
            try
            {
                Open();
            }
            catch (Exception exception)
            {
                Logging.Loggers[LogDomain.TcpServer].LogError("Error opening preferences storage, creating new one", exception);

                // failed to open, some defect detected, just create a new empty profile
                try
                {
                    // Any open failure, including unreadable XML or a wrong root, discards the
                    // existing file and all its preferences.
                    if (File.Exists(xmlFilePath))
                    {
                        File.Delete(xmlFilePath);
                    }
                }
                catch (IOException)
                {
                }

                // If the delete failed with an IOException, this save may also fail and that
                // exception leaves OpenSafe.
                xmlDocument = CreateNewStorage();
            }
        }

        /// <summary>
        /// Close XML file.
        /// </summary>
        public void Close()
        {
            xmlDocument = null;
        }

        /// <summary>
        /// See <see cref="IPreferencesStorage.ReadInt"/>.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when the given key associated value cannot be interpreted as an integer value.</exception>
        public int? ReadInt(string key)
        {
            var serializedValue = ReadSerializedValue(key);
            if (serializedValue == null)
            {
                return null;
            }

            // Only an optional leading sign is allowed, so "7521" parses but " 7521" or "7,521"
            // throws.
            if (int.TryParse(serializedValue, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var result))
            {
                return result;
            }

            throw new ArgumentException($"The value stored under the \'{key}\' key can not be read because it has a serialized form of \'{serializedValue}\', which is invalid for integer value.");
        }

        /// <summary>
        /// See <see cref="IPreferencesStorage.WriteInt"/>.
        /// </summary>
        public void WriteInt(string key, int value)
        {
            var serializedValue = value.ToString(CultureInfo.InvariantCulture);
            WriteSerializedValue(key, serializedValue);
            // Every write saves the whole document to disk straight away.
            SaveXmlDocument();
        }

        /// <summary>
        /// Read the name-value pair for the specified name.
        /// </summary>
        /// <param name="key">Name of the preference.</param>
        /// <returns>Serialized string for the preference or null if the given key is not found.</returns>
        /// <remarks>
        /// The value can be nested bottom in hierarchy, therefore a name given
        /// can resemble a path containing delimiters. Delimiter character is '.' (point).
        /// </remarks>
        private string ReadSerializedValue(string key)
        {
            if (xmlDocument == null)
            {
                throw new InvalidOperationException("XML preferences storage is not opened for reading.");
            }

            // A dotted key is a path of child elements, e.g. "Networking.ListeningPort" reads
            // Root/Networking/ListeningPort.
            var keyParts = key.Split('.');
            var currentElement = xmlDocument.Root;
            foreach (var keyPart in keyParts)
            {
                if (currentElement == null)
                {
                    // parent element
                    return null;
                }

                currentElement = currentElement.Element(keyPart);
            }

            // An element that still has children returns the concatenated text of all of them, not
            // null.
            return currentElement?.Value;
        }

        /// <summary>
        /// Write the name-value pair as given.
        /// </summary>
        /// <param name="key">Name of the preference to write.</param>
        /// <param name="serializedValue">Serialized value of the preference to write.</param>
        private void WriteSerializedValue(string key, string serializedValue)
        {
            if (xmlDocument == null)
            {
                throw new InvalidOperationException("XML preferences storage is not opened for writing.");
            }

            var keyParts = key.Split('.');
            var currentElement = xmlDocument.Root;
            foreach (var keyPart in keyParts)
            {
                // Missing path elements are created on the way down, so writing a new key builds
                // its whole branch.
                if (currentElement.Element(keyPart) == null)
                {
                    // insert a new one at after the last element
                    currentElement.Add(new XElement(keyPart));
                }

                currentElement = currentElement.Element(keyPart);
            }

            // Writing to an element with child elements would replace them, so such keys are
            // refused.
            if (currentElement.HasElements)
            {
                throw new InvalidOperationException($"The given value can not be written under the \'{key}\' key because the key contains nested keys.");
            }

            currentElement.Value = serializedValue;
        }

        private void SaveXmlDocument()
        {
            xmlDocument.Save(xmlFilePath);
        }

        private XDocument CreateNewStorage()
        {
            var newStorage = new XDocument(new XElement(rootXmlElementName));
            newStorage.Save(xmlFilePath);
            return newStorage;
        }
    }
}
