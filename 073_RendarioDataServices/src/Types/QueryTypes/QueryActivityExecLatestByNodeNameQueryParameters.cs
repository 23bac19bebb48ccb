/*
 * Describes the inputs of the latest-activity-execution-by-node query as parameter objects tagged
 * with a role. Activity name, node name and status-updated datetime are marked WhereClause, and
 * top-N is marked SetVariables. Static fields hold one shared object per parameter, reached
 * through lazily re-created static properties. Separately, each constructed instance appends its
 * own fresh set of four objects to the inherited _paramsList.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class QueryActivityExecLatestByNodeNameQueryParameters : QueryParameters
	{
		#region instance parameters

		/// <summary>
		/// Static, so one object is shared by every instance and thread. The constructor's list
		/// entries are separate objects, so changing this one leaves them as they were.
		/// </summary>
		private static ActivityNameParameter _activityName = new ActivityNameParameter { Role = ParameterRole.WhereClause };
		private static NodeNameParameter _nodeName = new NodeNameParameter { Role = ParameterRole.WhereClause };
		private static StatusUpdatedDatetimeParameter _statusUpdatedDatetime = new StatusUpdatedDatetimeParameter { Role = ParameterRole.WhereClause };
		private static TopNParameter _topN = new TopNParameter { Role = ParameterRole.SetVariables };
		#endregion //instance parameters

		#region property accessors

		[DataMember]
		public static ActivityNameParameter ActivityName
		{
			get
			{
				// Only reached after the setter stores null. The replacement is built without a
				// Role, so it keeps the parameter type's default rather than WhereClause.
				if (_activityName == null)
				{
					_activityName = new ActivityNameParameter();
				}
				return _activityName;
			}
			set { _activityName = value; }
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

		[DataMember]
		public static TopNParameter TopN
		{
			get
			{
				if (_topN == null)
				{
					_topN = new TopNParameter();
				}
				return _topN;
			}
			set { _topN = value; }
		}
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "QueryActivityExecLatestByNodeName" query
		/// </summary>
		public QueryActivityExecLatestByNodeNameQueryParameters()
		{			
			//instance parameters (where clause)			
			_paramsList.Add(new ActivityNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new NodeNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new StatusUpdatedDatetimeParameter { Role = ParameterRole.WhereClause });
			
			//instance parameters (SetVariables) 
			_paramsList.Add(new TopNParameter { Role = ParameterRole.SetVariables });
		}
		#endregion //constructor
	}
}
