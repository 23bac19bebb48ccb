using System.ComponentModel;
using System.Security;
using Rendario.DataServices.Types;
using Rendario.DataServices.Types.QueryTypes;


namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Instrument details sent to the server as attributes of one Instrument element; each string
    /// property is written only when it is non-blank.
    /// </summary>
    public class InstrumentValue : DSValuesCollectionItem
    {
        /// <summary>
        /// Paired by name with CustomerInstrumentID, so a serializer that honours the
        /// ShouldSerialize pattern skips it when null, empty or whitespace; hidden from the editor
        /// because it is plumbing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCustomerInstrumentID() { return (!string.IsNullOrWhiteSpace(this.CustomerInstrumentID)); }
        /// <summary>
        ///The string value that refers to a specific CustomerInstrument Configuration.
        /// </summary>
        public string CustomerInstrumentID { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeConfigurationName() { return (!string.IsNullOrWhiteSpace(this.ConfigurationName)); }
        /// <summary>
        ///The local specific name of a CustomerInstrument Configuration.
        /// </summary>
        public string ConfigurationName { get; set; }

        /// <summary>
        /// The name ends in InstrumentModel but the property is Model, so the ShouldSerialize name
        /// pattern does not pair this method with Model.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeInstrumentModel() { return (!string.IsNullOrWhiteSpace(this.Model)); }
        /// <summary>
        ///The string value that refers to a specific CustomerModel Configuration.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// The name ends in InstrumentClass but the property is Class, so the ShouldSerialize name
        /// pattern does not pair this method with Class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeInstrumentClass() { return (!string.IsNullOrWhiteSpace(this.Class)); }
        /// <summary>
        ///The local specific name of a CustomerClass Configuration.
        /// </summary>
        public string Class { get; set; }

        /// <summary>
        /// The name ends in InstrumentCommercialIDDescription but the property is
        /// CommercialIDDescription, so the ShouldSerialize name pattern does not pair them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeInstrumentCommercialIDDescription() { return (!string.IsNullOrWhiteSpace(this.CommercialIDDescription)); }
        /// <summary>
        ///The local specific name of a CommercialID Description.
        /// </summary>
        public string CommercialIDDescription { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeInstrumentNetworkName() { return !string.IsNullOrWhiteSpace(this.InstrumentNetworkName); }
        /// <summary>
        ///The local specific name of a Configuration.
        /// </summary>
        public string InstrumentNetworkName { get; set; }

        /// <summary>
        /// Render the values supplied into XML.
        /// </summary>
        /// <returns>XML value.</returns>
        internal override string ToXml()
        {
            // Builds attributes, not child elements: each present value adds name="value" with a
            // trailing space, so all-blank input gives "<Instrument />". The text is passed to Format
            // as an argument, so a literal brace in it is written as is.
            return string.Format("{0}", "<Instrument "
                + FormatXmlElement("CustomerInstrumentID", this.CustomerInstrumentID)
                + FormatXmlElement("ConfigurationName", this.ConfigurationName)
                + FormatXmlElement("Model", this.Model)
                + FormatXmlElement("Class", this.Class)
                + FormatXmlElement("CommercialIDDescription", this.CommercialIDDescription)
                + FormatXmlElement("InstrumentNetworkName", this.InstrumentNetworkName)
                + "/>");
        }

        /// <summary>
        /// Returns one XML attribute, not an element, or an empty string for a null, empty or
        /// whitespace value, so blank values are left out of the output.
        /// </summary>
        internal string FormatXmlElement(string elementName, string stringValue)
        {
            if (!string.IsNullOrWhiteSpace(stringValue))
            {
                // Escape turns < > & " ' into entities so a value cannot end the attribute early;
                // e.g. A"B is written as A&quot;B.
                return string.Format("{0}=\"{1}\" ", elementName, SecurityElement.Escape(stringValue));
            }
            else
            {
                return "";
            }
        }
    }
}
