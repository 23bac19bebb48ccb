#region Using Directives

using System.ComponentModel;
using System.Xml.Serialization;

#endregion

namespace Rendario.DataServices.Types
{
    /// <summary>
    ///     Implements the <see cref="Instrument" /> structure available in DataServicesClient v5.0.0.x for storing information
    ///     in custom sections in workflow xml.
    /// </summary>
    [XmlRoot("Instrument")]
    public class CustomSectionInstrument
    {
		public string InstrumentID { get; set; }

		public string ConfigurationName { get; set; }

		public string ComputerName { get; set; }

		public string SupportComputerName { get; set; }

		public string CommercialIDDescription { get; set; }

		/// <summary>
		/// Conversion to Instrument is implicit, while the reverse requires an explicit cast; both
		/// directions map null to null.
		/// </summary>
		public static implicit operator Instrument(CustomSectionInstrument instrument)
        {
            if (instrument == null) return null;

            return new Instrument
            {
                InstrumentID = instrument.InstrumentID,
                ConfigurationName = instrument.ConfigurationName,
                ComputerName = instrument.ComputerName,
                SupportComputerName = instrument.SupportComputerName,
                CommercialIDDescription = instrument.CommercialIDDescription
            };
        }

        public static explicit operator CustomSectionInstrument(Instrument instrument)
        {
            if (instrument == null) return null;

            return new CustomSectionInstrument
            {
                InstrumentID = instrument.InstrumentID,
                ConfigurationName = instrument.ConfigurationName,
                ComputerName = instrument.ComputerName,
                SupportComputerName = instrument.SupportComputerName,
                CommercialIDDescription = instrument.CommercialIDDescription
            };
        }

        /// <summary>
        ///     Gets and sets localhost value from the original local value when read from the xml.
        ///     DSClient v5.0.0.x writes computer name incorrectly as the InstrumentComputerName element's inner xml.
        ///     Hence we read the value incorrectly into publically available ComputerName property and change it to the right
        ///     value in this InstrumentComputerName property getter/setter and then print ComputerName here.
        /// </summary>
        /// <value>
        ///     The name of the instrument computer.
        /// </value>
        [XmlText]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string InstrumentComputerName
        {
            get => ComputerName;
            set
            {
                // The element text fills ComputerName only when no ComputerName element was read,
                // so an explicit ComputerName takes precedence over the text content.
                if (string.IsNullOrEmpty(ComputerName))
                {
                    ComputerName = value;
                }
            }
        }
        /// <summary>
        ///     Sets a value indicating whether the InstrumentComputerName property should be serialized. It defaults to false here
        ///     to facilitate the
        ///     idea that a consumer of this class should interact with the ComputerName property and let the property setters and
        ///     getters
        ///     handle serialization, rather than writing to InstrumentComputerName directly.
        ///     NOTE: This method is used because serializing in a property containing "...Specified" would serialize both the
        ///     property
        ///     named "...Specified" and the property without that appended suffix.
        ///     See http://msdn.microsoft.com/en-us/library/53b8022e(VS.80).aspx for more info.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeInstrumentComputerName() { return false; }
    }
}
