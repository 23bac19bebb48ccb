/*
 * Immutable pair of reader message ID and timestamp that LogFileProcessor uses to mark the last
 * parsed message. (0, DateTime.MinValue) marks that nothing has been parsed yet.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    internal class RecordIdentifier
    {
        private readonly ulong id;
        private readonly System.DateTime dateTime;

        public RecordIdentifier(ulong id, System.DateTime dateTime)
        {
            this.id = id;
            this.dateTime = dateTime;
        }

        public ulong Id { get { return id; } }

        public System.DateTime DateTime { get { return dateTime; } }
        
        /// <summary>
        /// Equal only when both the ID and the timestamp match; Refresh relies on this to decide
        /// that no new messages arrived.
        /// </summary>
        public override bool Equals(object otherObject)
        {
            RecordIdentifier otherRecordIdentifier = otherObject as RecordIdentifier;
            return otherRecordIdentifier != null && Id == otherRecordIdentifier.Id &&
                DateTime == otherRecordIdentifier.DateTime;
        }

        /// <summary>
        /// Hashes the same two fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 429856144;
            hash = hash * -1521134295 + Id.GetHashCode();
            hash = hash * -1521134295 + DateTime.GetHashCode();
            return hash;
        }
        
        /// <summary>
        /// Two nulls are equal and null against an instance is not; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(RecordIdentifier recordIdentifier1, RecordIdentifier recordIdentifier2)
        {
            if (ReferenceEquals(recordIdentifier1, recordIdentifier2))
            {
                return true;
            }

            if (recordIdentifier1 is null)
            {
                return false;
            }

            if (recordIdentifier2 is null)
            {
                return false;
            }

            return recordIdentifier1.Equals(recordIdentifier2);
        }

        public static bool operator !=(RecordIdentifier recordIdentifier1, RecordIdentifier recordIdentifier2)
        {
            return !(recordIdentifier1 == recordIdentifier2);
        }
    }
}
