/*
 * Common base for parsed log records. It holds the reader message ID, session ID, timestamp,
 * normalized communication side, message text and source file wrapper. Equality and hashing use
 * only the message ID, the timestamp and the file wrapper.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    public abstract class Record
    {
        protected Record(ulong messageId, string sessionId, System.DateTime timestamp, string communicationSide,
            string message, OrcDiagnosticsFile odFile)
        {
            MessageId = messageId;
            SessionId = sessionId;
            Timestamp = timestamp;
            // Maps the short forms "CLNT", "SERV" and "?" to full words; any other text is kept
            // exactly as given.
            if (communicationSide == "CLNT")
            {
                CommunicationSide = "CLIENT";
            }
            else if (communicationSide == "SERV")
            {
                CommunicationSide = "SERVER";
            }
            else if (communicationSide == "?")
            {
                CommunicationSide = "UNKNOWN";
            }
            else
            {
                CommunicationSide = communicationSide;
            }
            Message = message;
            OdFile = odFile;
        }

        public ulong MessageId { get; }

        /// <summary>
        /// Prefix of the message, this is called Session ID in the Orc Inspector.
        /// </summary>
        public string SessionId { get; }

        public System.DateTime Timestamp { get; }

        public string CommunicationSide { get; }

        public string Message { get; }

        internal OrcDiagnosticsFile OdFile { get; }

        /// <summary>
        /// Accepts any Record, so a CallRecord and a SubsystemRecord with the same ID, time and
        /// file compare equal. OdFile is compared by reference, since OrcDiagnosticsFile does not
        /// override Equals.
        /// </summary>
        public override bool Equals(object otherObject)
        {
            Record otherRecord = otherObject as Record;
            return otherRecord != null && MessageId == otherRecord.MessageId &&
                Timestamp == otherRecord.Timestamp && OdFile == otherRecord.OdFile;
        }

        /// <summary>
        /// Hashes the same three fields that Equals compares, so equal records share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = -963981966;
            hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<ulong>.Default.GetHashCode(MessageId);
            hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<System.DateTime>.Default.GetHashCode(Timestamp);
            hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<OrcDiagnosticsFile>.Default.GetHashCode(OdFile);
            return hash;
        }

        /// <summary>
        /// Checks for null on either side before calling Equals: two nulls are equal, and null
        /// never equals an instance.
        /// </summary>
        public static bool operator ==(Record record1, Record record2)
        {
            if (ReferenceEquals(record1, record2))
            {
                return true;
            }

            if (record1 is null)
            {
                return false;
            }

            if (record2 is null)
            {
                return false;
            }

            return record1.Equals(record2);
        }

        public static bool operator !=(Record record1, Record record2)
        {
            return !(record1 == record2);
        }
    }
}
