/*
 * Holds the parsed call and subsystem records behind IRecordCollection. It raises one change event
 * per list whenever LogFileProcessor appends a batch or clears everything. Additions build a new
 * list and swap it in rather than editing the old one. Because LogFileProcessor's Refresh runs on
 * the Updater's thread, these events can fire on that background thread.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    internal class RecordCollection : IRecordCollection
    {
        private System.Collections.Generic.List<CallRecord> callRecords;
        private System.Collections.Generic.List<SubsystemRecord> subsystemRecords;

        public RecordCollection()
        {
            callRecords = new System.Collections.Generic.List<CallRecord>();
            subsystemRecords = new System.Collections.Generic.List<SubsystemRecord>();
        }

        public System.Collections.Generic.IEnumerable<CallRecord> CallRecords
        {
            // Returns the current list instance. A list obtained earlier keeps its old contents
            // after later additions swap the field.
            get { return callRecords; }
        }

        public System.Collections.Generic.IEnumerable<SubsystemRecord> SubsystemRecords
        {
            get { return subsystemRecords; }
        }
        
        /// <summary>
        /// Call records collection changed event.
        /// </summary>
        public event System.EventHandler CallRecordsChanged;

        /// <summary>
        /// Subsystem records collection changed event.
        /// </summary>
        public event System.EventHandler SubsystemRecordsChanged;

        internal void AddCallRecords(System.Collections.Generic.IEnumerable<CallRecord> recordsToBeAdded)
        {
            // Concat followed by ToList copies the old and new records into a fresh list, so a
            // list already handed out is never changed.
            System.Collections.Generic.List<CallRecord> updatedCallRecords = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Concat(callRecords, recordsToBeAdded));
            callRecords = updatedCallRecords;
            FireCallRecordsChanged();
        }

        internal void AddSubsystemRecords(System.Collections.Generic.IEnumerable<SubsystemRecord> recordsToBeAdded)
        {
            System.Collections.Generic.List<SubsystemRecord> updatedSubsystemRecords = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Concat(subsystemRecords, recordsToBeAdded));
            subsystemRecords = updatedSubsystemRecords;
            FireSubsystemRecordsChanged();
        }

        /// <summary>
        /// Replaces both lists, then raises both events, call records first.
        /// </summary>
        internal void RemoveAllRecords()
        {
            callRecords = new System.Collections.Generic.List<CallRecord>();
            subsystemRecords = new System.Collections.Generic.List<SubsystemRecord>();
            FireCallRecordsChanged();
            FireSubsystemRecordsChanged();
        }

        protected virtual void FireCallRecordsChanged()
        {
            // Raised with null EventArgs.
            CallRecordsChanged?.Invoke(this, null);
        }

        protected virtual void FireSubsystemRecordsChanged()
        {
            SubsystemRecordsChanged?.Invoke(this, null);
        }
    }
}
