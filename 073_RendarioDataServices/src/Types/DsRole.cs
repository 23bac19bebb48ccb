/*
 * A role-type Agent that carries a list of assigned permissions. Both Get overloads fetch through
 * the same GetAgent calls as Agent.Get and cast the result, so an id or login that resolves to a
 * DsUser throws InvalidCastException. A null result passes through as null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class DsRole : Agent
    {
        public static DsRole Get(DSID agentID)
        {
            return (DsRole) DSInstance.Service.SecurityMethods.GetAgent(agentID);
        }

        public static DsRole Get(string loginName)
        {
            return (DsRole)DSInstance.Service.SecurityMethods.GetAgent(loginName);
        }

        #region Static Access

        internal override AgentType Type
        {
            get
            {
                return AgentType.Role;
            }
        }
        #endregion

        #region Properties

        [DataMember]
        public List<AgentPermission> AssignedPermissions { get; set; }
        #endregion
    }
}
