/*
 * Defines one diagnostic setting and a list of them that can assign one instrument ID to every
 * setting's event property identifier.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract()]
    public class DiagnosticSetting
    {
        public DiagnosticSetting()
        {
        }

        [DataMember()]
        public DSID ModuleActivityVersionID { get; set; }

        [DataMember()]
        public DSID UseCaseActivityVersionID { get; set; }

        [DataMember()]
        public InstrumentEventPropertyTypeIdentifier EventPropertyTypeIdentifier { get; set; }

        /// <summary>
        /// These nullable values may be null, and nothing here checks that CriticalMin is below
        /// CriticalMax.
        /// </summary>
        [DataMember()]
        public double? CriticalMin { get; set; }

        [DataMember()]
        public double? CriticalMax { get; set; }

        [DataMember()]
        public int? ValidDuration { get; set; }
    }

    public class DiagnosticSettingCollection : System.Collections.Generic.List<DiagnosticSetting>
    {
        internal void SetInstrumentID(DSID instrumentID)
        {
            //Set the InstrumentID on all of the items that exist
            foreach (DiagnosticSetting item in this)
            {
                // A null identifier is replaced by a new one holding only the instrument ID, while
                // an existing one keeps its other values and has only InstrumentID overwritten. An
                // empty list is left unchanged.
                if (item.EventPropertyTypeIdentifier == null)
                {
                    item.EventPropertyTypeIdentifier = new InstrumentEventPropertyTypeIdentifier() { InstrumentID = instrumentID };
                }
                else
                {
                    item.EventPropertyTypeIdentifier.InstrumentID = instrumentID;
                }
            }
        }
    }
}
