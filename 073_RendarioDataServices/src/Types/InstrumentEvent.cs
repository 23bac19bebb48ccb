using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Event record sent to the service. The KnownType list lets the serializer send the concrete
    /// parameter subclasses held in the base-typed Parameters list. A new subclass must be added
    /// here too.
    /// </summary>
    [DataContract]
    [KnownType(typeof(InstrumentParameterInt))]
    [KnownType(typeof(InstrumentParameterDouble))]
    [KnownType(typeof(InstrumentParameterString))]
    [KnownType(typeof(InstrumentParameterBoolean))]
    public class InstrumentEvent
    {
        private string _name;

        /// <summary>
        /// Default constructor
        /// </summary>
        public InstrumentEvent()
        {
            Parameters = new List<InstrumentParameterBase>();
            // Local time with its offset. A deserialized instance keeps the value it was sent
            // with, since WCF data contracts skip constructors.
            EventDateTime = DateTimeOffset.Now;
        }

        /// <summary>
        /// Name of the instrument event
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                // A null value throws NullReferenceException here, not ArgumentException. A limit
                // of exactly 100 characters is accepted.
                if (value.Length > 100)
                {
                    throw new ArgumentException("Value must be no more than 100 characters.", "value");
                }
                _name = value;
            }
        }

        /// <summary>
        /// Date and time the instrument event occurred
        /// </summary>
        [DataMember]
        public DateTimeOffset EventDateTime { get; set; }

        /// <summary>
        /// List of parameters associated with the instrument event
        /// </summary>
        [DataMember]
        public List<InstrumentParameterBase> Parameters { get; set; }
    }
}
