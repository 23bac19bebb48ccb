/*
 * Identifies an event property type either directly by its ID or by the triple of instrument ID,
 * event type name and property type name. Both value constructors run IsValid and throw
 * ArgumentException when neither form is complete.
 */
namespace Rendario.DataServices.Types
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class InstrumentEventPropertyTypeIdentifier
    {
        [DataMember]
        public DSID EventPropertyTypeID { get; set; }

        [DataMember]
        public DSID InstrumentID { get; set; }

        [DataMember]
        public string EventTypeName { get; set; }

        [DataMember]
        public string EventPropertyTypeName { get; set; }

        /// <summary>
        /// Performs no validation, so an instance can start empty and be filled through the
        /// setters.
        /// </summary>
        public InstrumentEventPropertyTypeIdentifier()
        {
        }

        /// <summary>
        /// Only the ID is set here, so the name-based fallback cannot pass, and an unusable ID
        /// throws ArgumentException naming eventPropertyTypeID.
        /// </summary>
        public InstrumentEventPropertyTypeIdentifier(DSID eventPropertyTypeID)
        {
            this.EventPropertyTypeID = eventPropertyTypeID;
            string validationMessage;
            if (!IsValid(out validationMessage))
            {
                throw new ArgumentException(string.Format("eventPropertyTypeID must contain a valid identifier. {0}", validationMessage), "eventPropertyTypeID");
            }
        }

        /// <summary>
        /// All three values must be present; the ArgumentException thrown here carries only
        /// IsValid's message and no parameter name.
        /// </summary>
        public InstrumentEventPropertyTypeIdentifier(DSID instrumentID, string eventTypeName, string eventPropertyTypeName)
        {
            InstrumentID = instrumentID;
            EventTypeName = eventTypeName;
            EventPropertyTypeName = eventPropertyTypeName;
            string validationMessage;
            if (!IsValid(out validationMessage))
            {
                throw new ArgumentException(validationMessage);
            }
        }

        /// <summary>
        /// A usable ID alone is enough; otherwise all three names must be non-empty. For example,
        /// an instrument ID with EventTypeName "Start" and an empty property name fails, and the
        /// message lists [ &lt;id&gt;, Start, &lt;missing&gt; ].
        /// </summary>
        internal bool IsValid(out string validationMessage)
        {
            validationMessage = string.Empty;
            if (!DSID.IsNullOrEmpty(this.EventPropertyTypeID))
            {
                return true;
            }

            if (!DSID.IsNullOrEmpty(this.InstrumentID) && !string.IsNullOrEmpty(this.EventTypeName) && !string.IsNullOrEmpty(this.EventPropertyTypeName))
            {
                return true;
            }
            validationMessage = string.Format("No EventPropertyTypeID so requires [InstrumentID, EventTypeName, EventPropertyTypeName]. But found values: [ {0}, {1}, {2} ]", DSID.IsNullOrEmpty(this.InstrumentID) ? "<missing>" : this.InstrumentID.ToString(), string.IsNullOrEmpty(this.EventTypeName) ? "<missing>" : this.EventTypeName, string.IsNullOrEmpty(this.EventPropertyTypeName) ? "<missing>" : this.EventPropertyTypeName);
            return false;
        }
    }
}
