/*
 * Data contract carrying an instrument's event configuration: the events and parameters as an XML
 * string, the instrument and configuration IDs, and the configuration timestamp.
 */
namespace Rendario.DataServices.Types
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class InstrumentEventConfigResult
    {
        [DataMember]
        public string EventsAndParametersXml { get; set; }

        [DataMember]
        public DSID InstrumentID { get; set; }

        [DataMember]
        public DSID InstrumentEventConfigID { get; set; }

        [DataMember]
        public DateTimeOffset ConfigDateTime { get; set; }
    }
}
