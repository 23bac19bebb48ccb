/*
 * Groups a batch of instrument events under one instrument and one activity execution; the
 * KnownType list lets the serializer carry each typed parameter subclass held inside those events.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    [KnownType(typeof(InstrumentParameterInt))]
    [KnownType(typeof(InstrumentParameterDouble))]
    [KnownType(typeof(InstrumentParameterString))]
    [KnownType(typeof(InstrumentParameterBoolean))]
    public class InstrumentEvents
    {
        /// <summary>
        /// Instrument identifier
        /// </summary>
        [DataMember]
        public DSID InstrumentID { get; set; }

        /// <summary>
        /// Activity execution identifier
        /// </summary>
        [DataMember]
        public DSID ActivityExecutionID { get; set; }

        /// <summary>
        /// List of instrument events
        /// </summary>
        [DataMember]
        public List<InstrumentEvent> Events { get; set; }

        public InstrumentEvents()
        {
            // Starts with an empty list so events can be added right after construction without a
            // null check.
            Events = new List<InstrumentEvent>();
        }
    }
}
