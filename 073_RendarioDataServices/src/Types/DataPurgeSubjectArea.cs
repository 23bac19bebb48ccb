/*
 * Data-contract record for one purge subject area: its ID, name and description, the purge
 * procedure to run, and how many days of data to retain.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class DataPurgeSubjectArea
    {
        [DataMember]
        public int PurgeSubjectAreaID { get; set; }
        [DataMember]
        public string IdentifyingName { get; set; }
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string PurgeProcedure { get; set; }
        [DataMember]
        public int RetainDays { get; set; }
    }
}
