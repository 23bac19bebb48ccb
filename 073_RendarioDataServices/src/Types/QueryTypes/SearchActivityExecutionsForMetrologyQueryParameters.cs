/*
 * Describes the nine search filters for activity executions used with metrology, every one of them
 * in the WhereClause role and none in SetVariables. They are exec type ID, execution status,
 * activity ID, name and version ID, application scope ID, node name, parent ID and status-updated
 * datetime. A new instance appends a fresh object of each of the nine types, in alphabetical
 * order, to the inherited _paramsList. The static fields and lazily re-created properties form a
 * second, shared set that those list entries do not reference.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class SearchActivityExecutionsForMetrologyQueryParameters : QueryParameters
	{
		#region instance parameters

		/// <summary>
		/// Static, so one object per parameter type is shared by every instance of this class. It
		/// is not the object the constructor places in _paramsList.
		/// </summary>
		private static ActivityExecTypeIDParameter _activityExecTypeID = new ActivityExecTypeIDParameter { Role = ParameterRole.WhereClause };
		private static ActivityExecutionStatusParameter _activityExecutionStatus = new ActivityExecutionStatusParameter { Role = ParameterRole.WhereClause };
		private static ActivityIDParameter _activityID = new ActivityIDParameter { Role = ParameterRole.WhereClause };
		private static ActivityNameParameter _activityName = new ActivityNameParameter { Role = ParameterRole.WhereClause };
		private static ActivityVersionIDParameter _activityVersionID = new ActivityVersionIDParameter { Role = ParameterRole.WhereClause };
		private static ApplicationScopeIDParameter _applicationScopeID = new ApplicationScopeIDParameter { Role = ParameterRole.WhereClause };
		private static NodeNameParameter _nodeName = new NodeNameParameter { Role = ParameterRole.WhereClause };
		private static ParentIDParameter _parentID = new ParentIDParameter { Role = ParameterRole.WhereClause };
		private static StatusUpdatedDatetimeParameter _statusUpdatedDatetime = new StatusUpdatedDatetimeParameter { Role = ParameterRole.WhereClause };
		#endregion //instance parameters

		#region property accessors

		[DataMember]
		public static ActivityExecTypeIDParameter ActivityExecTypeID
		{
			get
			{
				// Only runs the body after the setter has stored null. The new object has no Role
				// set, so it does not carry WhereClause like the initializer's object.
				if (_activityExecTypeID == null)
				{
					_activityExecTypeID = new ActivityExecTypeIDParameter();
				}
				return _activityExecTypeID;
			}
			// Accepts null. The next get then replaces it with a new object whose Role is the
			// type's default.
			set { _activityExecTypeID = value; }
		}

		[DataMember]
		public static ActivityExecutionStatusParameter ActivityExecutionStatus
		{
			get
			{
				if (_activityExecutionStatus == null)
				{
					_activityExecutionStatus = new ActivityExecutionStatusParameter();
				}
				return _activityExecutionStatus;
			}
			set { _activityExecutionStatus = value; }
		}

		[DataMember]
		public static ActivityIDParameter ActivityID
		{
			get
			{
				if (_activityID == null)
				{
					_activityID = new ActivityIDParameter();
				}
				return _activityID;
			}
			set { _activityID = value; }
		}

		[DataMember]
		public static ActivityNameParameter ActivityName
		{
			get
			{
				if (_activityName == null)
				{
					_activityName = new ActivityNameParameter();
				}
				return _activityName;
			}
			set { _activityName = value; }
		}

		[DataMember]
		public static ActivityVersionIDParameter ActivityVersionID
		{
			get
			{
				if (_activityVersionID == null)
				{
					_activityVersionID = new ActivityVersionIDParameter();
				}
				return _activityVersionID;
			}
			set { _activityVersionID = value; }
		}

		[DataMember]
		public static ApplicationScopeIDParameter ApplicationScopeID
		{
			get
			{
				if (_applicationScopeID == null)
				{
					_applicationScopeID = new ApplicationScopeIDParameter();
				}
				return _applicationScopeID;
			}
			set { _applicationScopeID = value; }
		}

		[DataMember]
		public static NodeNameParameter NodeName
		{
			get
			{
				if (_nodeName == null)
				{
					_nodeName = new NodeNameParameter();
				}
				return _nodeName;
			}
			set { _nodeName = value; }
		}

		[DataMember]
		public static ParentIDParameter ParentID
		{
			get
			{
				if (_parentID == null)
				{
					_parentID = new ParentIDParameter();
				}
				return _parentID;
			}
			set { _parentID = value; }
		}

		[DataMember]
		public static StatusUpdatedDatetimeParameter StatusUpdatedDatetime
		{
			get
			{
				if (_statusUpdatedDatetime == null)
				{
					_statusUpdatedDatetime = new StatusUpdatedDatetimeParameter();
				}
				return _statusUpdatedDatetime;
			}
			set { _statusUpdatedDatetime = value; }
		}
		#endregion //property accessors

		#region constructor
		
		/// <summary>
		/// Parameters for the "SearchActivityExecutionsForMetrology" query
		/// </summary>
		public SearchActivityExecutionsForMetrologyQueryParameters()
		{			
			//instance parameters (where clause)			
			_paramsList.Add(new ActivityExecTypeIDParameter { Role = ParameterRole.WhereClause });
			// The constructor mirrors the field list one for one, in types and in the WhereClause
			// role, so a field added above also needs a matching Add here to reach _paramsList.
			_paramsList.Add(new ActivityExecutionStatusParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityVersionIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ApplicationScopeIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new NodeNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ParentIDParameter { Role = ParameterRole.WhereClause });
			// This is the last of nine entries, matching the nine static fields.
			_paramsList.Add(new StatusUpdatedDatetimeParameter { Role = ParameterRole.WhereClause });
		}
		#endregion //constructor
	}
}
