/*
 * A user-type Agent that adds first and last names, role membership and inherited permissions. Its
 * Get overloads cast the GetAgent result as DsRole's do, so they throw InvalidCastException when
 * the agent found is not a user.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class DsUser : Agent
    {
        private string _firstName;
        private string _lastName;

        public static DsUser Get(DSID agentID)
        {
            return (DsUser)DSInstance.Service.SecurityMethods.GetAgent(agentID);
        }

        public static DsUser Get(string loginName)
        {
            return (DsUser)DSInstance.Service.SecurityMethods.GetAgent(loginName);
        }

        #region Static Access

        /// <summary>
        /// Reports User so that code holding an Agent can tell users from roles.
        /// </summary>
        internal override AgentType Type
        {
            get
            {
                return AgentType.User;
            }
        }
        #endregion

        #region Properties    
        [DataMember]
        public string FirstName
        {
            get { return _firstName; }
            // Null is accepted; any non-null value over 50 characters throws DSArgumentException
            // and leaves the old name in place.
            set
            {
                if (value != null && value.Length > 50)
                {
                    throw new DSArgumentException("FirstName must be no longer than 50 characters.");
                }
                _firstName = value;
            }
        }
        [DataMember]
        public string LastName
        {
            get { return _lastName; }
            set
            {
                // Same 50-character rule as FirstName, with the same null allowance.
                if (value != null && value.Length > 50)
                {
                    throw new DSArgumentException("LastName must be no longer than 50 characters.");
                }
                _lastName = value;
            }
        }

        /// <summary>
        /// Roles and InheritedPermissions are plain settable lists; nothing in this class derives
        /// one from the other.
        /// </summary>
        [DataMember]
        public List<DsRole> Roles { get; set; }
        [DataMember]
        /// <summary>
        /// Gets the collection of permissions the this Agent inherit from it's assigned roles
        /// </summary>
        public List<AgentPermission> InheritedPermissions { get; set; }

        public override string FullDisplayName
        {
            get
            {
                // Appends whichever names are present, in parentheses, after LoginName. For login
                // op7, names Night and Shift give "op7 (Night Shift)", only Night gives "op7
                // (Night)", and neither gives plain "op7".
                var fullName = string.Empty;

                if (!string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName))
                {
                    fullName = $" ({FirstName} {LastName})";
                }
                else if (!string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(LastName))
                {
                    fullName = $" ({FirstName})";
                }
                else if (string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName))
                {
                    fullName = $" ({LastName})";
                }
                return LoginName + fullName;
            }
        }
        #endregion
    }
}
