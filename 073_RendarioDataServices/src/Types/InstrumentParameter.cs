using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Abstract base, so a parameter is always sent as one of the four known subclasses. A fifth
    /// subclass needs a KnownType here and on both event containers.
    /// </summary>
    [DataContract]
    [KnownType(typeof(InstrumentParameterInt))]
    [KnownType(typeof(InstrumentParameterDouble))]
    [KnownType(typeof(InstrumentParameterString))]
    [KnownType(typeof(InstrumentParameterBoolean))] 
    public abstract class InstrumentParameterBase
    {
        private string _name;
        /// <summary>
        /// Name of the parameter. Corresponds to an InstrumentEventPropertyType.Name
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                // Checked on every set, including in the convenience constructors. A name over 100
                // characters makes the constructor throw, and a null name throws
                // NullReferenceException.
                if (value.Length > 100)
                {
                    throw new ArgumentException("Value must be no more than 100 characters.", "value");
                }
                _name = value;
            }
        }

    }

    /// <summary>
    /// Parameter with an integer value
    /// </summary>
    [DataContract]
    public class InstrumentParameterInt : InstrumentParameterBase
    {

        /// <summary>
        /// Int value of the parameter.
        /// </summary>
        [DataMember]
        public int ParameterValue { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public InstrumentParameterInt()
        {
            // Empty name, not null, so the instance is valid without a name. The service may still
            // need a non-empty name matching a property type.
            Name = string.Empty;
            ParameterValue = default(int);
        }

        /// <summary>
        /// Convenience constructor to quickly instantiate a parameter with a name and value
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="value">Parameter value</param>
        public InstrumentParameterInt(string name, int value)
        {
            Name = name;
            ParameterValue = value;
        }
    }

    /// <summary>
    /// Parameter with a double value
    /// </summary>
    [DataContract]
    public class InstrumentParameterDouble : InstrumentParameterBase
    {

        /// <summary>
        /// Double value of the tag.
        /// </summary>
        [DataMember]
        public double ParameterValue { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public InstrumentParameterDouble()
        {
            Name = string.Empty;
            ParameterValue = default(double);
        }

        /// <summary>
        /// Convenience constructor to quickly instantiate a parameter with a name and value
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="value">Parameter value</param>
        public InstrumentParameterDouble(string name, double value)
        {
            Name = name;
            ParameterValue = value;
        }
    }

    /// <summary>
    /// Parameter with a string value
    /// </summary>
    [DataContract]
    public class InstrumentParameterString : InstrumentParameterBase
    {

        /// <summary>
        /// String value of the tag.
        /// </summary>
        [DataMember]
        public string ParameterValue { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public InstrumentParameterString()
        {
            // The value defaults to empty rather than null. The two-argument constructor passes
            // null through unchecked.
            Name = string.Empty;
            ParameterValue = string.Empty;
        }

        /// <summary>
        /// Convenience constructor to quickly instantiate a parameter with a name and value
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="value">Parameter value</param>
        public InstrumentParameterString(string name, string value)
        {
            Name = name;
            ParameterValue = value;
        }
    }

    /// <summary>
    /// Parameter with a bool value
    /// </summary>
    [DataContract]
    public class InstrumentParameterBoolean : InstrumentParameterBase
    {
        /// <summary>
        /// Bool value of the tag.
        /// </summary>
        [DataMember]
        public bool ParameterValue { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public InstrumentParameterBoolean()
        {
            Name = string.Empty;
            ParameterValue = default(bool);
        }

        /// <summary>
        /// Convenience constructor to quickly instantiate a parameter with a name and value
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="value">Parameter value</param>
        public InstrumentParameterBoolean(string name, bool value)
        {
            Name = name;
            ParameterValue = value;
        }
    }
}
