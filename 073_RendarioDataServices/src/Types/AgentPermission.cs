using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// A DataServices.AgentPermission represents an assignment of a given DataServices.Agent's related 
    /// DataServices.Securable to a DataServices.PermissionType.
    /// </summary>
    [DataContract]
    public class AgentPermission
    {
        ///<summary>
        /// Gets the related Securable.
        ///</summary>
        [DataMember]
        public Securable Securable { get; set; }

        ///<summary>
        /// Gets the associated PermissionType.
        ///</summary>
        [DataMember]
        public PermissionType PermissionType { get; set; }
    }
}
