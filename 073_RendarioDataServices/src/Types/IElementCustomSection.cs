using System.Xml.Linq;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// DataServices defines this interface for the custom section of a data element.
    /// </summary>
    public interface IElementCustomSection
    {
        /// <summary>
        /// Database ID of element
        /// </summary>
        DSID ElementID { get; set; }

        /// <summary>
        /// Name of the scope of this custom section
        /// </summary>
        string ScopeName { get; set; }

        /// <summary>
        /// The element set with the value of the custom section
        /// </summary>
        XElement Xml { get; set; }

        /// <summary>
        /// Gets the inner XML child nodes from Xml as a string.
        /// </summary>
        string GetInnerXmlAsString();
    }
}
