using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Defines an event type and its property types. Name and DisplayName reject null, because the
    /// length check dereferences the value.
    /// </summary>
    [DataContract]
    public class InstrumentEventType
    {
        #region Fields

        private string _name;
        private string _displayName;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public InstrumentEventType()
        {
            // Deserialization skips this constructor, so a received instance can have a null list
            // if the sender omitted it.
            EventPropertyTypes = new List<InstrumentEventPropertyType>();
        }

        #endregion

        #region Data members

        /// <summary>
        /// Name of the instrument event
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                // Same 100-character limit as InstrumentEvent.Name. Event names are checked
                // against this limit on both types.
                if (value.Length > 100)
                {
                    throw new ArgumentException(
                        String.Format(
                            "Value must be no more than {0} characters.",
                            100), "value");
                }
                _name = value;
            }
        }

        /// <summary>
        /// Display Name of the instrument event
        /// </summary>
        [DataMember]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                // Display names allow 200 characters, twice the internal name limit.
                if (value.Length > 200)
                {
                    throw new ArgumentException(
                        String.Format(
                            "Value must be no more than {0} characters.",
                            200), "value");
                }
                _displayName = value;
            }
        }

        /// <summary>
        /// List of Event Property Types for this Event Type
        /// </summary>
        [DataMember]
        public List<InstrumentEventPropertyType> EventPropertyTypes { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents the definition of an event property.
    /// </summary>
    [DataContract]
    public class InstrumentEventPropertyType
    {
        #region Fields

        private string _name;
        private string _displayName;

        #endregion

        #region Data members

        /// <summary>
        /// Name of the event property. This is the name that will be used for queries and through the Data Services API.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                // Parameter names in events must match this Name and share the 100-character
                // limit, so the limits must change together.
                if (value.Length > 100)
                {
                    throw new ArgumentException(
                        String.Format("Value must be no more than {0} characters.",
                        100), "value");
                }
                _name = value;
            }
        }

        /// <summary>
        /// Display Name of the event property. This is the name that will be shown in the AppSuite user interface.
        /// </summary>
        [DataMember]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                // Null throws NullReferenceException. Only lengths above 200 are rejected.
                if (value.Length > 200)
                {
                    throw new ArgumentException(
                        String.Format("Value must be no more than {0} characters.",
                        200), "value");
                }
                _displayName = value;
            }
        }

        /// <summary>
        /// Type of the event property (i.e. string, int, double, boolean)
        /// </summary>
        [DataMember]
        public ParameterType Type { get; set; }

        /// <summary>
        /// (Optional) The unit of measurement the property will be shown in.
        /// If not specified, the property value will be shown in its default storage units, if any.
        /// </summary>
        [DataMember]
        public string DisplayUnits { get; set; }

        /// <summary>
        /// (Optional) The unit of measurement the system will store the property in.
        /// If not specified, no special units will be stored, and the property value will be shown as a number.
        /// If a DisplayUnits are specified but StorageUnits are not, the property value to be shown as an unprocessed number in the DisplayUnits.
        /// </summary>
        [DataMember]
        public string StorageUnits { get; set; }

        #endregion
    }
}
