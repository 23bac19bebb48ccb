using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class GenericCustomSection : IElementCustomSection
    {
        [DataMember]
        public DSID ElementID { get; set; }

        [DataMember]
        public string ScopeName { get; set; }

        [DataMember]
        public XElement Xml { get; set; }

        /// <summary>
        /// Gets the Xml property's inner nodes as a string, 
        /// which can be inserted into another XML document,
        /// but can't be transocded into another data type like Decimal.
        /// </summary>
        /// <returns>Inner XML string for this element.</returns>
        public string GetInnerXmlAsString()
        {
            // This throws if Xml is null.
            return string.Concat(Xml.Nodes());
        }

        public static implicit operator GenericCustomSection(
            WaferLamellaWorkflowCustomSection waferLamellaWorkflowCustomSection)
        {
            // ElementID is not carried over and stays null.
            return new GenericCustomSection
            {
                ScopeName = waferLamellaWorkflowCustomSection.ScopeName,
                Xml = waferLamellaWorkflowCustomSection.Xml
            };
        }
    }
}
