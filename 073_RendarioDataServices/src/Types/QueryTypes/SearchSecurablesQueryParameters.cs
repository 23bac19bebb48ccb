/*
 * Describes the eight inputs of the securables search. Agent ID is in the SetVariables role, and
 * agent type ID, the active and system flags, login name, role ID, role name and securable ID are
 * in the WhereClause role. Each new instance appends a fresh object of every type, alphabetically,
 * to the inherited _paramsList. A separate shared set lives in the static fields behind lazily
 * re-created static properties.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class SearchSecurablesQueryParameters : QueryParameters
	{
		#region instance parameters

		/// <summary>
		/// Agent ID is the only SetVariables parameter here, while agent type ID beside it is
		/// WhereClause.
		/// </summary>
		private static AgentIDParameter _agentID = new AgentIDParameter { Role = ParameterRole.SetVariables };
		private static AgentTypeIDParameter _agentTypeID = new AgentTypeIDParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// IsActive and IsSystem are separate WhereClause parameters, each with its own field,
		/// property and list entry.
		/// </summary>
		private static IsActiveParameter _isActive = new IsActiveParameter { Role = ParameterRole.WhereClause };
		private static IsSystemParameter _isSystem = new IsSystemParameter { Role = ParameterRole.WhereClause };
		private static LoginNameParameter _loginName = new LoginNameParameter { Role = ParameterRole.WhereClause };
		private static RoleIDParameter _roleID = new RoleIDParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// RoleName is a query parameter type here, distinct from the Role property that every
		/// initializer sets.
		/// </summary>
		private static RoleNameParameter _roleName = new RoleNameParameter { Role = ParameterRole.WhereClause };
		private static SecurableIDParameter _securableID = new SecurableIDParameter { Role = ParameterRole.WhereClause };
		#endregion //instance parameters

		#region property accessors

		[DataMember]
		public static AgentIDParameter AgentID
		{
			get
			{
				// Null only after an explicit set to null. The replacement gets no Role, so it
				// differs from the initializer's SetVariables object.
				if (_agentID == null)
				{
					_agentID = new AgentIDParameter();
				}
				return _agentID;
			}
			set { _agentID = value; }
		}

		[DataMember]
		public static AgentTypeIDParameter AgentTypeID
		{
			get
			{
				if (_agentTypeID == null)
				{
					_agentTypeID = new AgentTypeIDParameter();
				}
				return _agentTypeID;
			}
			set { _agentTypeID = value; }
		}

		[DataMember]
		public static IsActiveParameter IsActive
		{
			get
			{
				if (_isActive == null)
				{
					_isActive = new IsActiveParameter();
				}
				return _isActive;
			}
			set { _isActive = value; }
		}

		[DataMember]
		public static IsSystemParameter IsSystem
		{
			get
			{
				if (_isSystem == null)
				{
					_isSystem = new IsSystemParameter();
				}
				return _isSystem;
			}
			set { _isSystem = value; }
		}

		[DataMember]
		public static LoginNameParameter LoginName
		{
			get
			{
				if (_loginName == null)
				{
					_loginName = new LoginNameParameter();
				}
				return _loginName;
			}
			set { _loginName = value; }
		}

		[DataMember]
		public static RoleIDParameter RoleID
		{
			get
			{
				if (_roleID == null)
				{
					_roleID = new RoleIDParameter();
				}
				return _roleID;
			}
			set { _roleID = value; }
		}

		[DataMember]
		public static RoleNameParameter RoleName
		{
			get
			{
				if (_roleName == null)
				{
					_roleName = new RoleNameParameter();
				}
				return _roleName;
			}
			set { _roleName = value; }
		}

		[DataMember]
		public static SecurableIDParameter SecurableID
		{
			get
			{
				if (_securableID == null)
				{
					_securableID = new SecurableIDParameter();
				}
				return _securableID;
			}
			set { _securableID = value; }
		}
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "SearchSecurables" query
		/// </summary>
		public SearchSecurablesQueryParameters()
		{			
			//instance parameters			
			_paramsList.Add(new AgentIDParameter { Role = ParameterRole.SetVariables });
			// Agent ID's SetVariables entry comes first only because entries follow alphabetical
			// order; this and the six after it are WhereClause.
			_paramsList.Add(new AgentTypeIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new IsActiveParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new IsSystemParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new LoginNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new RoleIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new RoleNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new SecurableIDParameter { Role = ParameterRole.WhereClause });
		}
		#endregion //constructor
	}
}
