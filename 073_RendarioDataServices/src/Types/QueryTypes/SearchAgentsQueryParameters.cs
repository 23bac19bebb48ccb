/*
 * Defines the nine search parameters of one query, all with the WhereClause role. Each is a static
 * field exposed by a static property that rebuilds the object if null was stored. The constructor
 * adds a separate new object of each type, with the same role, to the inherited _paramsList. The
 * static objects are shared by every caller in the process, while each new instance's list starts
 * with its own fresh objects.
 */
using System.Runtime.Serialization;
using Rendario.DataServices.Types;

// ------------------------------------------------------------------------
// PRIVATE Rendario.Framework/QueryTypes/QuerySearchAgentsQueryParameters.cs
// ------------------------------------------------------------------------
namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// This file contains the data contract definition for the query:
	/// QuerySearchAgents.
	/// 
	/// Search the agents table after the admin setup login page
	/// 
	/// Defined for all parameters to the query.
	/// </summary>
	[DataContract]
	public class SearchAgentsQueryParameters : QueryParameters
	{
		/// <summary>
		/// The initializer runs before the first static access, so this getter builds a new
		/// AgentIDParameter only after null was assigned. That new object has no Role set.
		/// </summary>
		[DataMember]
		public static AgentIDParameter AgentID
		{
			get
			{
				if (_agentID == null)
				{
					_agentID = new AgentIDParameter();
				}
				return _agentID;
			}
			set
			{
				// Only the static field is replaced. The AgentIDParameter the constructor placed
				// in an instance's _paramsList stays as it was.
				_agentID = value;
			}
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
			set
			{
				_agentTypeID = value;
			}
		}

		[DataMember]
		public static FirstNameParameter FirstName
		{
			get
			{
				if (_firstName == null)
				{
					_firstName = new FirstNameParameter();
				}
				return _firstName;
			}
			set
			{
				_firstName = value;
			}
		}

		/// <summary>
		/// IsActive and IsSystem are separate parameter objects. This class neither ties one to the
		/// other nor gives either a value.
		/// </summary>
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
			set
			{
				_isActive = value;
			}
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
			set
			{
				_isSystem = value;
			}
		}

		[DataMember]
		public static LastNameParameter LastName
		{
			get
			{
				if (_lastName == null)
				{
					_lastName = new LastNameParameter();
				}
				return _lastName;
			}
			set
			{
				_lastName = value;
			}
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
			set
			{
				_loginName = value;
			}
		}

		/// <summary>
		/// RoleID and RoleName are held independently; setting one does not clear or fill the
		/// other.
		/// </summary>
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
			set
			{
				_roleID = value;
			}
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
			set
			{
				_roleName = value;
			}
		}

		// parameters singletons
		private static AgentIDParameter _agentID = new AgentIDParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// All nine fields use WhereClause. Example: storing an AgentTypeIDParameter with a
		/// different Role through the setter changes what AgentTypeID returns, but not the
		/// constructor's entry.
		/// </summary>
		private static AgentTypeIDParameter _agentTypeID = new AgentTypeIDParameter { Role = ParameterRole.WhereClause };
		private static FirstNameParameter _firstName = new FirstNameParameter { Role = ParameterRole.WhereClause };
		private static IsActiveParameter _isActive = new IsActiveParameter { Role = ParameterRole.WhereClause };
		private static IsSystemParameter _isSystem = new IsSystemParameter { Role = ParameterRole.WhereClause };
		private static LastNameParameter _lastName = new LastNameParameter { Role = ParameterRole.WhereClause };
		private static LoginNameParameter _loginName = new LoginNameParameter { Role = ParameterRole.WhereClause };
		private static RoleIDParameter _roleID = new RoleIDParameter { Role = ParameterRole.WhereClause };
		private static RoleNameParameter _roleName = new RoleNameParameter { Role = ParameterRole.WhereClause };

		/// <summary>
		/// Constructs the instance of type SearchAgentsQueryParameters.
		/// 
		/// Add parameters to the _paramsList below for each parameter defined in this
		/// class.
		/// </summary>
		public SearchAgentsQueryParameters()
			: base()
		{
			// Add each parameter here ...
			_paramsList.Add(new AgentIDParameter { Role = ParameterRole.WhereClause });
			// One new object per property, nine in all, in the same order as the fields and with
			// the same WhereClause role. An entry dropped here leaves that parameter out of new
			// instances' lists.
			_paramsList.Add(new AgentTypeIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new FirstNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new IsActiveParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new IsSystemParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new LastNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new LoginNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new RoleIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new RoleNameParameter { Role = ParameterRole.WhereClause });
		}
	}
}
