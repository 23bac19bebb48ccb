/*
 * Defines the XML form of a workflow activity inside a custom section. Typed members such as Type,
 * the three DSIDs, StatusDateTime and Instrument are XmlIgnore'd. They reach the XML through
 * string or proxy properties that format on get and parse on set. Unparsable input turns into
 * defaults instead of exceptions. The ShouldSerialize methods drop members that are empty or zero.
 * The legacy "type" attribute and RootName element are accepted on read, but their ShouldSerialize
 * methods keep them from ever being written.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Xml.Serialization;

#endregion

namespace Rendario.DataServices.Types
{
    /// <summary>
    ///     Implements the <see cref="WorkflowActivity" /> structure available in DataServicesClient v5.0.0.x.
    /// </summary>
    [XmlRoot(ElementName = "Activity")]
    public class CustomSectionWorkflowActivity
    {
        /// <summary>
        /// Reaches the XML through the Type and type attributes defined below.
        /// </summary>
        [XmlIgnore]
        public WorkflowActivityType Type { get; set; }

        [XmlIgnore]
        public Instrument Instrument
        {
            // Each read converts the stored CustomSectionInstrument into a new Instrument, so
            // changing properties on the returned object does not change what is serialized; a
            // null proxy yields null.
            get => (Instrument)InstrumentForWorkflowXml;
            // The explicit cast copies the five string fields into a new CustomSectionInstrument.
            set => InstrumentForWorkflowXml = (CustomSectionInstrument)value;
        }

        public string RootActivityName { get; set; }

        public string ActivityName { get; set; }

        [XmlIgnore]
        public DSID RootActivityDSID { get; set; }

        [XmlIgnore]
        public DSID ActivityDSID { get; set; }

        [XmlIgnore]
		public DSID ResultDSID { get; set; }

		/// <summary>
		/// Written directly as the enum name; ShouldSerializeStatus omits it when the numeric value
		/// is 0.
		/// </summary>
		public ActivityExecStatus Status { get; set; }

		[XmlIgnore]
        public DateTimeOffset StatusDateTime { get; set; }

        public string Comment { get; set; }

        public bool ShouldSerializeRootActivityDSID() { return !DSID.IsNullOrEmpty(RootActivityDSID); }

        public bool ShouldSerializeActivityDSID() { return !DSID.IsNullOrEmpty(ActivityDSID); }

        public bool ShouldSerializeResultDSID() { return !DSID.IsNullOrEmpty(ResultDSID); }

        /// <summary>
        /// Omits the StatusDateTime element when the value is MinValue, which is also what a failed
        /// parse stores.
        /// </summary>
        public bool ShouldSerializeStatusDateTimeString() { return DateTimeOffset.MinValue != StatusDateTime; }

        public bool ShouldSerializeStatus() { return 0 != (int)Status; }

        /// <summary>
        /// Used during serialization.
        /// </summary>
        [XmlElement(ElementName = "Instrument")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CustomSectionInstrument InstrumentForWorkflowXml { get; set; }

        /// <summary>
        /// Used during serialization.
        /// </summary>
        [XmlElement(ElementName = "StatusDateTime")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string StatusDateTimeString
        {
            // Seven fractional digits plus the offset, e.g. 2014-02-17T22:29:03.2673363-06:00.
            get => StatusDateTime.ToString("yyyy-MM-ddTHH:mm:ss.fffffffzzz");
            set
            {
                DateTimeOffset tmpDate;
                // Empty or unparsable text gives MinValue instead of throwing, and MinValue
                // suppresses the element on the next write.
                if (DateTimeOffset.TryParse(value, out tmpDate))
                {
                    StatusDateTime = tmpDate;
                }
                else
                {
                    StatusDateTime = DateTimeOffset.MinValue;
                }
            }
        }

        /// <summary>
        /// Used during serialization.
        /// </summary>
        [XmlElement(ElementName = "RootActivityDSID")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string RootActivityDsidString
        {
            // A null DSID reads as an empty string.
            get => null != RootActivityDSID
                        ? RootActivityDSID.ToString()
                        : string.Empty;
            set
            {
                DSID result;
                // Unparsable or empty text stores null rather than throwing.
                RootActivityDSID = DSID.TryParse(value, out result)
                                                      ? result
                                                      : null;
            }
        }

        /// <summary>
        /// Used during serialization.
        /// </summary>
        [XmlElement(ElementName = "ActivityDSID")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ActivityDsidString
        {
            // A null DSID gives an empty string, which makes ShouldSerializeActivityDsidString
            // drop the element.
            get => null != ActivityDSID
                        ? ActivityDSID.ToString()
                        : string.Empty;
            set
            {
                DSID result;
                ActivityDSID = DSID.TryParse(value, out result)
                                                   ? result
                                                   : null;
            }
        }

        /// <summary>
        /// Used during serialization.
        /// </summary>
        [XmlElement(ElementName = "ResultDSID")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ResultDsidString
        {
            // A null DSID gives an empty string, which makes ShouldSerializeResultDsidString drop
            // the element.
            get => null != ResultDSID
                        ? ResultDSID.ToString()
                        : string.Empty;
            set
            {
                DSID result;
                ResultDSID = DSID.TryParse(value, out result)
                                                 ? result
                                                 : null;
            }
        }

        /// <summary>
        /// Used during serialization.
        /// </summary>
        [XmlAttribute(AttributeName = "Type")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string WorkflowActivityTypeString
        {
            // Written as the enum member's name.
            get => Type.ToString();
            set
            {
                WorkflowActivityType type;
                // When parsing fails, type stays at its default (numeric 0) and is still assigned,
                // so an unknown name resets Type instead of keeping the earlier value.
                Enum.TryParse(value, out type);
                Type = type;
            }
        }

        /// <summary>
        /// Used during serialization.
        /// </summary>
        [XmlAttribute(AttributeName = "type")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string WorkflowActivityTypeStringV100
        {
            // XML attribute names are case-sensitive, so "type" and "Type" are different
            // attributes. Both set the same Type, and whichever is applied last wins.
            get => Type.ToString();
            set
            {
                WorkflowActivityType type;
                Enum.TryParse(value, out type);
                Type = type;
            }
        }

        /// <summary>
        /// Used during serialization for Activity in v1.0.0.x.
        /// </summary>
        [XmlElement(ElementName = "RootName")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string RootActivityNameV100
        {
            // Maps the RootName element onto RootActivityName, so either element name fills the
            // same value.
            get => RootActivityName;
            set => RootActivityName = value;
        }

        /// <summary>
        /// Used during serialization for Activity in v1.0.0.x.
        /// </summary>
        [XmlElement(ElementName = "StatusDtm")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string StatusDateTimeV100
        {
            // StatusDtm shares its parsing and formatting with StatusDateTimeString.
            get => StatusDateTimeString;
            set => StatusDateTimeString = value;
        }

        #region Serialization "ShouldSerialize" Methods

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeInstrumentForWorkflowXml()
        {
            // Writes the Instrument element only when one is present and at least one of its five
            // strings is non-empty.
            return InstrumentForWorkflowXml != null
                && (!string.IsNullOrEmpty(InstrumentForWorkflowXml.ComputerName)
                || !string.IsNullOrEmpty(InstrumentForWorkflowXml.InstrumentID)
                || !string.IsNullOrEmpty(InstrumentForWorkflowXml.CommercialIDDescription)
                || !string.IsNullOrEmpty(InstrumentForWorkflowXml.ConfigurationName)
                || !string.IsNullOrEmpty(InstrumentForWorkflowXml.SupportComputerName));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeRooActivitytDsidString() { return !string.IsNullOrEmpty(RootActivityDsidString); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeActivityDsidString() { return !string.IsNullOrEmpty(ActivityDsidString); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeResultDsidString() { return !string.IsNullOrEmpty(ResultDsidString); }

        /// <summary>
        /// Returns false, so the lowercase type attribute is read but never written.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeWorkflowActivityTypeStringV100() { return false; }

        /// <summary>
        /// Returns false, so RootName is read but never written; RootActivityName is written
        /// instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeRootActivityNameV100() { return false; }

        #endregion
    }
}
