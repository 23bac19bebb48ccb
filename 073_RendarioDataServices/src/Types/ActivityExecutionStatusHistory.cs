/*
 * Converts a list of activity execution statuses to and from an XML string with a StatusHistory
 * root and one Status element per entry. XmlToHistory parses each Status element into an
 * ActivityExecutionStatus and appends it to this list, without clearing it first, and returns the
 * list itself. HistoryToXml builds a new document and skips entries that compare equal to
 * ActivityExecutionStatus.Empty. For every other entry it calls
 * addActivityExecutionStatusToXMLDoc, which writes an id, a datetime, an optional message and an
 * agent type attribute. Reading and writing share the AttributeNames constants, so the two
 * directions stay in step only while those names match.
 */
using System.Collections.Generic;
using System.Xml;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Represents an ActivityExecutionStatus history.
    /// </summary>
    /// <remarks>
    /// Used with members: <see cref="Activity.StatusHistory"/> and <see cref="ActivityResult.StatusHistory"/> 
    /// </remarks>
    public class ActivityExecutionStatusHistory : List<ActivityExecutionStatus>
    {
        #region Private Constants  

        /// <summary>
        /// Names shared by the reader and the writer. Changing one of them means XML written under
        /// the old name is no longer read back.
        /// </summary>
        private struct AttributeNames
        {
            /// <summary>
            /// Status is the element name, not an attribute; GetElementsByTagName matches it
            /// case-sensitively.
            /// </summary>
            internal const string Status = "Status";
            internal const string id = "id";
            internal const string datetime = "datetime";
            internal const string Message = "message";
            internal const string UpdAgentType = "UpdAgentTypeID";
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Converts a xml string (ToString() from <see cref="ActivityExecutionStatusHistory"/> into a <see cref="ActivityExecutionStatusHistory"/>
        /// The xml represented is loaded into this object (List of ActivityExecutionStatus).
        /// It is intended to be used during XmlReader.ReadXml mathod calls.
        /// </summary>
        internal List<ActivityExecutionStatus> XmlToHistory(string activityExecutionStatusHistoryXml)
        {
            // Null or empty input leaves the list as it was.
            if (string.IsNullOrEmpty(activityExecutionStatusHistoryXml))
            {
                // Returns this same instance, so the result and the list it was called on are one
                // object.
                return this;
            }
            var wfHistoryXmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities in the input are not fetched.
            wfHistoryXmlDoc.XmlResolver = null;
            // LoadXml throws XmlException on malformed text, and nothing here catches it.
            wfHistoryXmlDoc.LoadXml(activityExecutionStatusHistoryXml);
            if (!wfHistoryXmlDoc.HasChildNodes)
            {
                return this;
            }

            //"<StatusHistory><Status id="3" datetime="2014-02-17T22:29:03.2673363-06:00" message="I Timed Out" />
            //< Status id = "5" datetime = "2014-02-17T22:29:03.4119294-06:00" message = "I am submitted" /></ StatusHistory >";

            var statusNodes = wfHistoryXmlDoc.GetElementsByTagName(AttributeNames.Status);
            // Matches Status elements at any depth, in document order, and appends them to any
            // existing entries. Calling this twice on the same list duplicates them.
            foreach (XmlNode node in statusNodes)
            {
                // The id attribute is required, because GetNamedItem returns null when it is
                // missing. The number is cast without a range check, so id="3" becomes
                // (ActivityExecStatus)3 whether or not that value is named.
                var status = (ActivityExecStatus)int.Parse(node.Attributes.GetNamedItem(AttributeNames.id).Value);
                // The offset in the text is kept, e.g. -06:00 in
                // 2014-02-17T22:29:03.2673363-06:00.
                var datetime = System.DateTimeOffset.Parse(node.Attributes.GetNamedItem(AttributeNames.datetime).Value);
                var newStatus = new ActivityExecutionStatus
                {
                    ActivityExecStatus = status,
                    ActivityExecDateTime = datetime,
                    AgentType = ActivityExecutionAgentType.Unknown
                };
                // The message attribute is optional; when it is absent, StatusMessage is left
                // unset.
                var msgNode = node.Attributes.GetNamedItem(AttributeNames.Message);
                if (msgNode != null)
                {
                    newStatus.StatusMessage = msgNode.Value;
                }

                // When UpdAgentTypeID is absent, AgentType stays Unknown from the initializer
                // above.
                if (node.Attributes.GetNamedItem(AttributeNames.UpdAgentType) != null)
                {
                    newStatus.AgentType = (ActivityExecutionAgentType)int.Parse(node.Attributes.GetNamedItem(AttributeNames.UpdAgentType).Value);
                }

                this.Add(newStatus);
            }
            return this;
        }

        /// <summary>
        /// Produces the string that XmlToHistory reads back.
        /// </summary>
        internal string HistoryToXml()
        {
            var wfHistoryXmlDoc = new XmlDocument();
            // Because the root is loaded up front, an empty list still yields the StatusHistory
            // element.
            wfHistoryXmlDoc.LoadXml("<StatusHistory></StatusHistory>");
            foreach (var status in this)
            {
                // Empty entries are not written, so reading the result back gives fewer entries
                // than this list holds.
                if (status == ActivityExecutionStatus.Empty) continue;
                addActivityExecutionStatusToXMLDoc(wfHistoryXmlDoc, status);
            }
            // InnerXml carries no XML declaration, since none was loaded.
            return wfHistoryXmlDoc.InnerXml;
        }

        private static void addActivityExecutionStatusToXMLDoc(XmlDocument xmlDoc, ActivityExecutionStatus status)
        {
            XmlNode statusNode = xmlDoc.CreateNode(XmlNodeType.Element, AttributeNames.Status, string.Empty);

            XmlNode statusIDAttributeNode = xmlDoc.CreateNode(XmlNodeType.Attribute, AttributeNames.id, string.Empty);
            // The enum is written as its number, formatted with DSCultureInfo, e.g. "5".
            statusIDAttributeNode.Value = ((int)status.ActivityExecStatus).ToString(DSConstants.DSCultureInfo);
            statusNode.Attributes.SetNamedItem(statusIDAttributeNode);

            XmlNode updateTimeAttributeNode = xmlDoc.CreateNode(XmlNodeType.Attribute, AttributeNames.datetime, string.Empty);
            // All seven fractional-second digits are written, e.g. 22:29:03.2673363, so the time
            // comes back as it was.
            updateTimeAttributeNode.Value = status.ActivityExecDateTime.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.fffffffK");           

			statusNode.Attributes.SetNamedItem(updateTimeAttributeNode);

            // The message attribute is written only when there is text.
            if (!string.IsNullOrEmpty(status.StatusMessage))
            {
                XmlNode statusMsgAttributeNode = xmlDoc.CreateNode(XmlNodeType.Attribute, AttributeNames.Message, string.Empty);
                statusMsgAttributeNode.Value = status.StatusMessage;
                statusNode.Attributes.SetNamedItem(statusMsgAttributeNode);
            }

            // The agent type is always written, so a read-back restores it rather than falling
            // back to Unknown.
            XmlNode updAgentTypeAttributeNode = xmlDoc.CreateNode(XmlNodeType.Attribute, AttributeNames.UpdAgentType, string.Empty);
            updAgentTypeAttributeNode.Value = ((int)status.AgentType).ToString(DSConstants.DSCultureInfo);
            statusNode.Attributes.SetNamedItem(updAgentTypeAttributeNode);

            // The document built in HistoryToXml always has a root, so the node is appended there.
            if (xmlDoc.DocumentElement != null)
                xmlDoc.DocumentElement.AppendChild(statusNode);
        }
        #endregion
    }
}
