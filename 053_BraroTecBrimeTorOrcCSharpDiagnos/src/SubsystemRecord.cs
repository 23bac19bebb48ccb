/*
 * Record for a STATE or ERR message, keeping the subsystem type and which of the two kinds it is.
 * The state fields start empty, and LogFileProcessor fills them only for STATE records.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    public class SubsystemRecord : Record
    {
        public SubsystemRecord(ulong messageId, string sessionId, System.DateTime timestamp, string communicationSide,
            string message, OrcDiagnosticsFile odFile, string subsystemType, string subsystemRecordType) 
            : base(messageId, sessionId, timestamp, communicationSide, message, odFile)
        {
            SubsystemType = subsystemType;
            SubsystemRecordType = subsystemRecordType;
            OldState = "";
            NewState = "";
            Transition = "";
        }

        public string SubsystemType { get; }

        public string SubsystemRecordType { get; }

        public string OldState { get; set; }

        public string NewState { get; set; }

        public string Transition { get; set; }

        public override string ToString()
        {
            string shortenedMessage = Message;
            int charactersInRow = 50;
            // Messages longer than 50 characters are cut to their first 50 plus "..."; for
            // example, 60 characters become 53.
            if (Message.Length > charactersInRow)
            {
                shortenedMessage = Message.Substring(0, charactersInRow) + "...";
            }
            string timestamp = Timestamp.ToString("yyyy-MM-dd HH:mm:ss.ffff");
            string result = timestamp + " " + SessionId + " " + shortenedMessage;
            return result;
        }
    }
}
