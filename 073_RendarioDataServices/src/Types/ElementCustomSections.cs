/*
 * Holds an element's custom sections and concatenates each section's Xml in collection order into
 * one string, with no separator or wrapping root; GenericCustomSection is registered as a known
 * contract type.
 */
using System.Collections.ObjectModel;
using System.Text;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [KnownType(typeof(GenericCustomSection))]
    [CollectionDataContract]
    public class ElementCustomSections : Collection<IElementCustomSection>
    {
        public string ToWorkflowXml()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var section in this)
            {
                stringBuilder.Append(section.Xml);
            }
            return stringBuilder.ToString();
        }
    }
}
