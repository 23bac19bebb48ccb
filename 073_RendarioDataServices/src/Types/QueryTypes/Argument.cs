using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Definition of a argument item.
    /// </summary>
    [DataContract]
    public class Argument
    {
        /// <summary>
        /// Definition of an argument constructor.
        /// </summary>
        public Argument()
        {
        }
        /// <summary>
        /// Associated Parameter.
        /// </summary>
        [DataMember]
        public Parameter Parameter { get; set; }
        /// <summary>
        /// Associated query operator.
        /// </summary>
        [DataMember]
        public Operator QueryOperator { get; set; }
        /// <summary>
        /// List of values to compare.
        /// </summary>
        private CompareValuesCollection _compareValue = new CompareValuesCollection();
        /// <summary>
        /// List of values to compare.
        /// </summary>
        [DataMember]
        public CompareValuesCollection CompareValue
        {
            // The setter can replace the collection with null, after which Validate and XML
            // rendering throw on Count.
            get
            {
                return this._compareValue;
            }
            set
            {
                this._compareValue = value;
            }
        }
    }
    /// <summary>
    /// Collection definition of an argument item.
    /// </summary>
    public class ArgumentsCollection : List<Argument>
    {
        /// <summary>
        /// Definition of an ArgumentsCollection class.
        /// </summary>
        public ArgumentsCollection()
        {
        }
        /// <summary>
        /// Validates the Parameter and then add the Argument to this collection.
        /// </summary>
        /// <param name="argument">The Argument type item.</param>
        public void Add(Argument argument)
        {
            // Validation runs before the insert, so a failing argument is never added. A null
            // Parameter throws here. Only this Add validates; AddRange, Insert and indexer writes
            // skip it.
            argument.Parameter.Validate(argument);
            base.Add(argument);
        }
        /// <summary>
        /// Simplified method of call for rendering XML.
        /// </summary>
        /// <returns>The arguments as XML.</returns>
        internal string ArgumentsToXml()
        {
            // A null MethodArgs means no extra FilterAgentID argument is added.
            return this.ArgumentsToXml(null);
        }
        /// <summary>
        /// Renders all Query Arguments as XML (calls addArgumentToXMLDoc with each Argument and adds it to our list of Arguments).
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        internal string ArgumentsToXml(MethodArgs args)
        {
            var stringBuilder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            // Fragment mode with no declaration lets the Arguments element be embedded in a larger
            // request string.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings))
            {
                writer.WriteStartElement("Arguments");
                foreach (Argument argument in this)
                {
                    // Arguments with no parameter name or with no operator (Unknown) are skipped quietly, not
                    // rejected.
                    if (!string.IsNullOrEmpty(argument.Parameter.Name) && argument.QueryOperator != Operator.Unknown)
                    {
                        addArgumentToXMLDoc(writer, argument);
                    }
                }
                if (args != null)
                {
                    // A FilterByAgentID of zero or less is treated as absent.
                    if (args.FilterByAgentID.HasValue && args.FilterByAgentID.Value > 0)
                    {
                        Argument argument = new Argument();
                        // The value is built directly into CompareValue and never goes through
                        // ArgumentsCollection.Add, so Validate is not run on it; it does pass the
                        // SetVariables check because the operator is Equal.
                        argument.CompareValue.Add(args.FilterByAgentID.Value.ToString(DSConstants.DSCultureInfo));
                        argument.Parameter = new Parameter("FilterAgentID", ParameterType.Int, ParameterRole.SetVariables);
                        argument.QueryOperator = Operator.Equal;
                        addArgumentToXMLDoc(writer, argument);
                    }
                }
                writer.WriteEndElement();
                // Flush before leaving the using block so all output reaches the StringBuilder
                // before ToString.
                writer.Flush();
            }
            return stringBuilder.ToString();
        }
        private struct AttributeNames
        {
            internal const string ARGUMENT = "Argument";
            internal const string PARAMETERID = "ParameterID";
            internal const string OPERATORID = "OperatorID";
            internal const string COMPAREVALUES = "CompareValues";
            internal const string VALUE = "Value";
            internal const string METADATACUSTOMPROPERTYNAME = "MetadataCustomPropertyName";
            internal const string PARAMETERNAME = "ParameterName";
            internal const string PARAMETERTYPE = "ParameterType";
            internal const string PARAMETERROLE = "ParameterRoleID";
        }
        /// <summary>
        /// Adds the XML Argument definitions to our XML writer.
        /// </summary>
        /// <param name="writer">The XMLWriter to use to render the Arguments as XML.</param>
        /// <param name="argument">The argument to add to render to an XML item.</param>
        private static void addArgumentToXMLDoc(XmlWriter writer, Argument argument)
        {
            // SetVariables arguments may use only Equal, or IsTrue/IsFalse when the type is
            // Boolean; anything else throws while rendering, which can leave partial output in the
            // writer.
            if (argument.Parameter.Role == ParameterRole.SetVariables)
            {
                if ((argument.Parameter.Type == ParameterType.Boolean &&
                    (argument.QueryOperator != Operator.IsTrue && argument.QueryOperator != Operator.IsFalse)) ||
                    (argument.Parameter.Type != ParameterType.Boolean &&
                    argument.QueryOperator != Operator.Equal))
                    throw new DSArgumentException(
                        string.Format("Parameter {0} has Role = SetVariables but only the Equals Operator is valid for SetVariables.", argument.Parameter.Name));
            }
            writer.WriteStartElement(AttributeNames.ARGUMENT);
            // A positive id takes precedence, and then the name and type are not sent. With no id
            // and no name, neither is written.
            if (argument.Parameter._id > 0)
            {
                writer.WriteAttributeString(AttributeNames.PARAMETERID, argument.Parameter._id.ToString(DSConstants.DSCultureInfo));
            }
            else
            {
                if (!string.IsNullOrEmpty(argument.Parameter.Name))
                {
                    writer.WriteAttributeString(AttributeNames.PARAMETERNAME, argument.Parameter.Name);
                    writer.WriteAttributeString(AttributeNames.PARAMETERTYPE, ((int)argument.Parameter.Type).ToString(DSConstants.DSCultureInfo));
                }
            }
            writer.WriteAttributeString(AttributeNames.OPERATORID, ((int)argument.QueryOperator).ToString(DSConstants.DSCultureInfo));
            writer.WriteAttributeString(AttributeNames.PARAMETERROLE, ((int)argument.Parameter.Role).ToString(DSConstants.DSCultureInfo));
            // A null CustomPropertyName writes no attribute, since XmlWriter skips a null
            // attribute value.
            writer.WriteAttributeString(AttributeNames.METADATACUSTOMPROPERTYNAME, argument.Parameter.CustomPropertyName);
            //Write CompareValues
            if (argument.CompareValue.Count > 0)
            {
                writer.WriteStartElement(AttributeNames.COMPAREVALUES);
                foreach (string singleItem in argument.CompareValue)
                {
                    // Values go through XmlWriter, which escapes them, unlike the hand-built
                    // Instrument attributes.
                    writer.WriteElementString(AttributeNames.VALUE, singleItem);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Definition of a compare values collection item.
    /// </summary>
    public class CompareValuesCollection : List<string>
    {
        /// <summary>
        /// Definition of a CompareValuesCollection class.
        /// </summary>
        public CompareValuesCollection()
        {
        }
        /// <summary>
        /// Adds value to the CompareValuesCollection.
        /// </summary>
        /// <param name="value">The string value to add.</param>
        public void Add(string value)
        {
            // Values are trimmed on entry, so " 5 " is stored as "5". A null value throws
            // NullReferenceException, and duplicates are kept.
            base.Add(value.Trim());
        }
        /// <summary>
        /// Adds value to the CompareValuesCollection.
        /// </summary>
        /// <param name="value">The DSID value to add.</param>
        public void Add(DSID value)
        {
            // A DSID that IsNullOrEmpty reports as null or empty is refused.
            if (DSID.IsNullOrEmpty(value))
                throw new DSArgumentException("DSID does not have a valid value.");
            // When Value differs from Empty's Value, the numeric form is stored; otherwise the
            // Guid form is stored.
            if (DSID.Empty.Value != value.Value)
            {
                base.Add(value.Value.ToString(DSConstants.DSCultureInfo));
            }
            else
            {
                base.Add(value.GuidValue.ToString());
            }
        }
    }
}
