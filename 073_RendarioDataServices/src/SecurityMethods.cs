namespace Rendario.DataServices
{
    using System.Collections.Generic;

    using Types;

    /// <summary>
    /// Holds methods associated to security.
    /// </summary>
    public class SecurityMethods
    {
        /// <summary>
        /// The service.
        /// </summary>
        private readonly Service _service;

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityMethods"/> class.
        /// </summary>
        /// <param name="svc">The svc.</param>
        internal SecurityMethods(Service svc)
        {
            _service = svc;
        }

        #region User Authentication

        /// <summary>
        /// Authenticates a user with a login name and PlainTextPassword password with a user name.
        /// </summary>
        /// <param name="loginName">Plain text version of the user's name.</param>
        /// <param name="plainTextPassword">Plain text version of the user's password.</param>
        /// <returns>A user, if the user was authenticated, otherwise null.</returns>
        public DsUser AuthenticateUser(string loginName, string plainTextPassword)
        {
            // Defaults to no role requirement and to accepting only active users.
            return AuthenticateUser(loginName, plainTextPassword, (DsRole)null, true);
        }

        /// <summary>
        /// Authenticates a user with a login name and PlainTextPassword password with a user name.
        /// </summary>
        /// <param name="loginName">Plain text version of the user's name.</param>
        /// <param name="plainTextPassword">Plain text version of the user's password.</param>
        /// <param name="belongsToRoleName">The name of the role that the user must belong to.</param>
        /// <returns>A user, if the user was authenticated, otherwise null.</returns>
        public DsUser AuthenticateUser(string loginName, string plainTextPassword, string belongsToRoleName)
        {
            // Accepts only active users; the role is resolved by name before the check.
            return AuthenticateUser(loginName, plainTextPassword, belongsToRoleName, true);
        }

        /// <summary>
        /// Authenticates a user with a login name and PlainTextPassword password with a user name.
        /// </summary>
        /// <param name="loginName">Plain text version of the user's name.</param>
        /// <param name="plainTextPassword">Plain text version of the user's password.</param>
        /// <param name="belongsToRole">The role that the user must belong to or null.</param>
        /// <returns>A user, if the user was authenticated, otherwise null.</returns>
        public DsUser AuthenticateUser(string loginName, string plainTextPassword, DsRole belongsToRole)
        {
            return AuthenticateUser(loginName, plainTextPassword, belongsToRole, true);
        }

        /// <summary>
        /// Authenticates a user with a login name and PlainTextPassword password with a user name.
        /// </summary>
        /// <param name="loginName">Plain text version of the user's name.</param>
        /// <param name="plainTextPassword">Plain text version of the user's password.</param>
        /// <param name="isActive">if true authenticates only an active user, otherwise false.</param>
        /// <returns>A user, if the user was authenticated, otherwise null.</returns>
        public DsUser AuthenticateUser(string loginName, string plainTextPassword, bool isActive)
        {
            // Passes no role requirement, so any role membership is accepted.
            return AuthenticateUser(loginName, plainTextPassword, (DsRole)null, isActive);
        }

        /// <summary>
        /// Authenticates a user with a login name and PlainTextPassword password with a user name.
        /// </summary>
        /// <param name="loginName">Plain text version of the user's name.</param>
        /// <param name="plainTextPassword">Plain text version of the user's password.</param>
        /// <param name="belongsToRoleName">The name of the role that the user must belong to or null.</param>
        /// <param name="isActive">if true authenticates only an active user, otherwise false.</param>
        /// <returns>A user, if the user was authenticated, otherwise null.</returns>
        public DsUser AuthenticateUser(string loginName, string plainTextPassword, string belongsToRoleName, bool isActive)
        {
            // Resolves the role name to a role, then defers to the role-typed overload.
            DsRole belongsToRole;
            try
            {
                // A name that resolves to a user rather than a role gives null through the cast,
                // which fails sign-in rather than removing the role requirement.
                belongsToRole = _service.SecurityMethods.GetAgent(belongsToRoleName) as DsRole;
                if (belongsToRoleName != null && belongsToRole == null) return null;
            }
            catch
            {
                // Any error while looking up the role counts as failed authentication rather than
                // propagating to the caller.
                return null;
            }

            return AuthenticateUser(loginName, plainTextPassword, belongsToRole, isActive);
        }

        /// <summary>
        /// Authenticates a user with a login name and PlainTextPassword password with a user name.
        /// </summary>
        /// <param name="loginName">Plain text version of the user's name.</param>
        /// <param name="plainTextPassword">Plain text version of the user's password.</param>
        /// <param name="belongsToRole">The role that the user must belong to or null.</param>
        /// <param name="isActive">if true authenticates only an active user, otherwise false.</param>
        /// <returns>A user, if the user was authenticated, otherwise null.</returns>
        public DsUser AuthenticateUser(string loginName, string plainTextPassword, DsRole belongsToRole, bool isActive)
        {
            // The lookup goes by login name only; the agent ID is passed as null.
            Agent agent = _service.SecurityMethods.GetAgent(loginName);

            // Checks run in this order so that roles, and users whose active state does not match,
            // are rejected before the password is compared. An unknown login name yields null.
            if (agent == null || agent.Type != AgentType.User) return null;

            // isActive must match exactly, so passing false accepts only inactive users, not both.
            if (agent.IsActive != isActive) return null;

            if (!agent.PasswordEquals(plainTextPassword)) return null;

            // Role membership is matched on LoginName, not on DSID or object identity, so the role
            // passed in only needs its LoginName set.
            if (belongsToRole != null)
            {
                bool found = false;
                // The cast is valid here because the Type check above already ensured this agent
                // is a user.
                foreach (DsRole role in ((DsUser)agent).Roles)
                {
                    if (role.LoginName == belongsToRole.LoginName)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                    return null;
            }

            return agent as DsUser;
        }

        #endregion

        #region Role Authentication

        /// <summary>
        /// Authenticates a role with a login name and PlainTextPassword password with a user name.
        /// </summary>
        /// <param name="loginName">Plain text version of the role name.</param>
        /// <param name="plainTextPassword">Plain text version of the role password.</param>
        /// <returns>A role, if the role was authenticated, otherwise null.</returns>
        public DsRole AuthenticateRole(string loginName, string plainTextPassword)
        {
            // Defaults to accepting only active roles.
            return AuthenticateRole(loginName, plainTextPassword, true);
        }

        /// <summary>
        /// Authenticates a role with a login name and PlainTextPassword password with a user name.
        /// </summary>
        /// <param name="loginName">Plain text version of the user's name.</param>
        /// <param name="plainTextPassword">Plain text version of the user's password.</param>
        /// <param name="isActive">if true authenticates only an active role, otherwise for an inactive role.</param>
        /// <returns>A role, if the role was authenticated, otherwise null.</returns>
        public DsRole AuthenticateRole(string loginName, string plainTextPassword, bool isActive)
        {
            // Mirrors AuthenticateUser: type, then active state, then password, each failing with
            // null.
            Agent agent = _service.SecurityMethods.GetAgent(loginName);

            if (agent == null || agent.Type != AgentType.Role) return null;

            if (agent.IsActive != isActive) return null;

            if (!agent.PasswordEquals(plainTextPassword)) return null;

            return agent as DsRole;
        }

        #endregion

        #region Agent Methods

        /// <summary>
        /// Saves the agent, typically called after updates were made.
        /// </summary>
        /// <param name="agent">The agent.</param>
        public void SaveAgent(Agent agent)
        {
            // The service returns the stored agent's DSID, which is written back so a newly
            // created agent gets its ID.
            agent.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(
                delegate
                {
                    return _service.ServiceProxy.SaveAgent(agent, _service.SessionHandle, null);
                }, _service);
        }

        /// <summary>
        /// Saves the agents to the data services for the specified role ID.
        /// </summary>
        /// <param name="roleID">The role ID.</param>
        /// <param name="agentIDsToAdd">The agent IDs to add.</param>
        /// <param name="agentIDsToRemove">The agent IDs to remove.</param>
        public void SaveRoleAgents(DSID roleID, List<DSID> agentIDsToAdd, List<DSID> agentIDsToRemove)
        {
            ServiceHelper.ExecServiceMethod(delegate
                                                {
                                                    _service.ServiceProxy.SaveRoleAgents(roleID, agentIDsToAdd,
                                                        agentIDsToRemove, _service.SessionHandle, null);
                                                }, _service);
        }

        /// <summary>
        /// Saves the agents to the data services for the specified role.
        /// </summary>
        /// <param name="role">The role, this should have only the role ID set.</param>
        /// <param name="agentsToAdd">The agents to add.</param>
        /// <param name="agentsToRemove">The agents to remove.</param>
        public void SaveRoleAgents(DsRole role, List<Agent> agentsToAdd, List<Agent> agentsToRemove)
        {
            // Flattens agents to their DSIDs; a null or empty list becomes an empty ID list, so
            // the service always receives non-null lists.
            var agentIDsToAdd = new List<DSID>();
            var agentIDsToRemove = new List<DSID>();

            if (agentsToAdd != null && agentsToAdd.Count > 0)
            {
                foreach (Agent agnt in agentsToAdd)
                {
                    agentIDsToAdd.Add(agnt.DSID);
                }
            }

            if (agentsToRemove != null && agentsToRemove.Count > 0)
            {
                foreach (Agent agnt in agentsToRemove)
                {
                    agentIDsToRemove.Add(agnt.DSID);
                }
            }

            // Only role.DSID is read, so any other field set on the role is ignored.
            SaveRoleAgents(role.DSID, agentIDsToAdd, agentIDsToRemove);
        }

        /// <summary>
        /// Gets an agent using its ID.
        /// </summary>
        /// <param name="agentID">The agent ID.</param>
        /// <returns>An agent or null if not found.</returns>
        public Agent GetAgent(DSID agentID)
        {
            return GetAgent(agentID, null);
        }

        /// <summary>
        /// Gets an agent using its identifying name.
        /// </summary>
        /// <param name="loginName">The login name.</param>
        /// <returns>An agent or null if not found.</returns>
        public Agent GetAgent(string loginName)
        {
            return GetAgent((DSID)null, loginName);
        }

        /// <summary>
        /// Gets an agent using its ID or identifying name.
        /// </summary>
        /// <param name="agentID">The agent ID.</param>
        /// <param name="identifyingName">The identifying name of the agent.</param>
        /// <returns>An agent or null if not found.</returns>
        public Agent GetAgent(DSID agentID, string identifyingName)
        {
            // The login name is sent in the args while the ID is sent separately; either may be
            // null.
            var args = new GetAgentMethodArgs { LoginName = identifyingName };

            return (Agent)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
                                                                           {
                                                                               return
                                                                                   _service.ServiceProxy.GetAgent(
                                                                                       agentID, args);
                                                                           }, _service);
        }

        /// <summary>
        /// Deletes an agent, given its ID.
        /// </summary>
        /// <param name="agentID">The agent ID.</param>
        public void DeleteAgent(DSID agentID)
        {
            // Rejected locally so that no service call is made for a missing ID.
            if (DSID.IsNullOrEmpty(agentID))
            {
                throw new DSArgumentException("DSID cannot be null or empty.");
            }

            ServiceHelper.ExecServiceMethod(delegate {
                // Sent as a generic element delete tagged ElementType.Agent.
                _service.ServiceProxy.DeleteElement(agentID, true, ElementType.Agent, 
                    _service.SessionHandle, null);
            }, _service);
        }

        /// <summary>
        /// Deletes an agent, given the agent object.
        /// </summary>
        /// <param name="agent">The agent object.</param>
        public void DeleteAgent(Agent agent)
        {
            // Null and ID checks happen here so the ID overload receives a usable DSID.
            if (agent == null)
            {
                throw new DSArgumentException("Agent cannot be null.");
            }

            if (DSID.IsNullOrEmpty(agent.DSID))
            {
                throw new DSArgumentException("Agent's DSID cannot be null or empty.");
            }

            DeleteAgent(agent.DSID);
        }

        #endregion

        #region Securable Methods

        /// <summary>
        /// Gets a securable using its SecurableID.
        /// </summary>
        /// <param name="securableID">The SecurableID of the securable.</param>
        /// <returns>A securable or null if not found.</returns>
        public Securable GetSecurable(long securableID)
        {
            // Looks up by ID only, with no identifying name.
            return GetSecurable(securableID, null);
        }

        /// <summary>
        /// Gets a securable using its SecurableID or identifying name.
        /// </summary>
        /// <param name="securableID">The SecurableID of the securable.</param>
        /// <param name="identifyingName">The identifying name of the securable.</param>
        /// <returns>A securable or null if not found.</returns>
        public Securable GetSecurable(long securableID, string identifyingName)
        {
            var args = new GetSecurableMethodArgs { IdentifyingName = identifyingName };

            return (Securable)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
                                                                               {
                                                                                   // The long ID is wrapped in a DSID because the proxy
                                                                                   // takes DSIDs.
                                                                                   return
                                                                                       _service.ServiceProxy.
                                                                                           GetSecurable(
                                                                                               new DSID(securableID),
                                                                                               args);
                                                                               }, _service);
        }

        /// <summary>
        /// Gets the securables.
        /// </summary>
        /// <param name="type">The securable type.</param>
        /// <returns>A list of securables.</returns>
        public List<Securable> GetSecurables(SecurableType type)
        {
            // Unknown is passed for the unused criterion so that the service filters only on the
            // given one.
            return GetSecurables(type, SoftwareType.Unknown);
        }

        /// <summary>
        /// Gets the securables.
        /// </summary>
        /// <param name="applicationScope">The application scope.</param>
        /// <returns>A list of securables.</returns>
        public List<Securable> GetSecurables(SoftwareType applicationScope)
        {
            return GetSecurables(SecurableType.Unknown, applicationScope);
        }

        /// <summary>
        /// Gets the securables using the type or application scope.
        /// </summary>
        /// <param name="type">The securable type.</param>
        /// <param name="applicationScope">The application scope.</param>
        /// <returns>A list of securables.</returns>
        public List<Securable> GetSecurables(SecurableType type, SoftwareType applicationScope)
        {
            var args = new GetSecurablesMethodArgs { Type = type, ApplicationScope = applicationScope };

            return (List<Securable>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
                                                                               {
                                                                                   return
                                                                                       _service.ServiceProxy.
                                                                                           GetSecurables(args);
                                                                               }, _service);
        }


        /// <summary>
        /// Saves the securable agents.
        /// </summary>
        /// <param name="securableID">The securable id.</param>
        /// <param name="agentIDsToAdd">The agent ids to add.</param>
        /// <param name="agentIDsToRemove">The agent ids to remove.</param>
        public void SaveSecurableAgents(long securableID,
            List<DSID> agentIDsToAdd, List<DSID> agentIDsToRemove)
        {
            ServiceHelper.ExecServiceMethod(delegate
                                                {
                                                    _service.ServiceProxy.SaveSecurableAgents(new DSID(securableID),
                                                        agentIDsToAdd, agentIDsToRemove, _service.SessionHandle, null);
                                                }, _service);
        }

        /// <summary>
        /// Saves the securable agents.
        /// </summary>
        /// <param name="securable">The securable.</param>
        /// <param name="agentsToAdd">The agents to add.</param>
        /// <param name="agentsToRemove">The agents to remove.</param>
        public void SaveSecurableAgents(Securable securable,
            List<Agent> agentsToAdd, List<Agent> agentsToRemove)
        {
            // Same flattening as SaveRoleAgents: null or empty lists become empty ID lists.
            var agentIDsToAdd = new List<DSID>();
            var agentIDsToRemove = new List<DSID>();

            if (agentsToAdd != null && agentsToAdd.Count > 0)
            {
                foreach (Agent agnt in agentsToAdd)
                {
                    agentIDsToAdd.Add(agnt.DSID);
                }
            }

            if (agentsToRemove != null && agentsToRemove.Count > 0)
            {
                foreach (Agent agnt in agentsToRemove)
                {
                    agentIDsToRemove.Add(agnt.DSID);
                }
            }

            SaveSecurableAgents(securable.SecurableID, agentIDsToAdd, agentIDsToRemove);
        }


        /// <summary>
        /// Saves the securable.
        /// </summary>
        /// <param name="securable">The securable.</param>
        public void SaveSecurable(Securable securable)
        {
            var dsID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
                                                                        {
                                                                            return
                                                                                _service.ServiceProxy.SaveSecurable(
                                                                                    securable,_service.SessionHandle,null);
                                                                        }, _service);

            // SecurableID is updated only when the service returns a non-empty DSID; otherwise the
            // caller's value is kept.
            if (!DSID.IsNullOrEmpty(dsID))
            {
                securable.SecurableID = dsID.Value;
            }
        }

        /// <summary>
        /// Deletes an securable, given its SecurableID.
        /// </summary>
        /// <param name="securableID">The SecurableID.</param>
        public void DeleteSecurable(long securableID)
        {
            // IDs below 1 are rejected locally, so 0 and negative values never reach the service.
            if (securableID < 1)
            {
                throw new DSArgumentException("SecurableID needs to have a valid value.");
            }

            ServiceHelper.ExecServiceMethod(delegate {
                _service.ServiceProxy.DeleteSecurable(new DSID(securableID), _service.SessionHandle, null);
            }, _service);
        }

        /// <summary>
        /// Deletes an securable, given the securable object.
        /// </summary>
        /// <param name="securable">The securable object.</param>
        public void DeleteSecurable(Securable securable)
        {
            if (securable == null)
            {
                throw new DSArgumentException("Securable cannot be null.");
            }

            // Validation of the ID happens in the long overload.
            DeleteSecurable(securable.SecurableID);
        }

        #endregion Securable Methods
    }
}
