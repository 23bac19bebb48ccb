#region Using Directives

using System.Xml.Serialization;

#endregion

namespace Rendario.DataServices.Types
{
    /// <summary>
    ///     Implements the workflow File structure available in DataServicesClient v5.0.0.x.
    /// </summary>
    [XmlRoot("File")]
    public class CustomSectionRelatedFile
    {
        /// <summary>
        /// Role is written as an attribute and the file name as the element text, for example
        /// &lt;File Role="TemLinkImport"&gt;name&lt;/File&gt;.
        /// </summary>
        [XmlAttribute(AttributeName = "Role")]
        public string Role { get; set; }

        [XmlText]
        public string FileName { get; set; }
    }
}
