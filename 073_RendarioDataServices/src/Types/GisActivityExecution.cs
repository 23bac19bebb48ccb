/*
 * Base class for GIS activity executions; it adds serialized Metadata that every GIS subtype
 * inherits.
 */
#region Imports
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    [DataContract]
    public abstract class GisActivityExecution : ActivityExecution, IHasMetadata
    {
        [DataMember]
        public DsMetadata Metadata { get; set; }
    }
}
