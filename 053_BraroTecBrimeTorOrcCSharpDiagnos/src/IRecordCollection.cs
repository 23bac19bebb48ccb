namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    /// <summary>
    /// Read-only view of parsed records with change events for each kind.
    /// </summary>
    public interface IRecordCollection
    {
        System.Collections.Generic.IEnumerable<CallRecord> CallRecords { get; }

        System.Collections.Generic.IEnumerable<SubsystemRecord> SubsystemRecords { get; }

        /// <summary>
        /// Call records collection changed event.
        /// </summary>
        event System.EventHandler CallRecordsChanged;

        /// <summary>
        /// Subsystem records collection changed event.
        /// </summary>
        event System.EventHandler SubsystemRecordsChanged;
    }
}
