#region Using Statements
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// This class is used to save data moved during a data operation such as checksum or copy.
    /// It can be used to save a file open event as well. 
    /// </summary>
    [DataContract]
    public class DataOperationActivityExecution : ActivityExecution
    {
        internal override ActivityExecutionType ActivityExecutionType
        {
            get { return ActivityExecutionType.DataOperation; }
        }
        
        [DataMember]
        public DataOperationType DataOperationType { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        /// <summary>
        /// The counts are nullable so that an operation with no count can be told apart from zero.
        /// </summary>
        [DataMember]
        public int? TotalCount { get; set; }

        [DataMember]
        public int? FailedCount { get; set; }

        [DataMember]
        public int? IgnoredCount { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string Target { get; set; }
    }

}
