/*
 * Describes the ten inputs of the latest-site-list-by-activity-wafer-lot query as role-tagged
 * parameter objects. Seven are WhereClause: activity name, the alignment and process site list
 * IDs, lot ID, node name, status-updated datetime and wafer ID. Three are SetVariables: activity
 * type ID, include-aggregates and top-N. Every new instance appends fresh objects of all ten
 * types, alphabetically, to the inherited _paramsList. The static fields and properties keep one
 * separately created set shared across instances and threads.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class QuerySiteListLatestByActivityWaferLotQueryParameters : QueryParameters
	{
		#region instance parameters

		private static ActivityNameParameter _activityName = new ActivityNameParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// ActivityTypeID is SetVariables here, while the activity name beside it is WhereClause,
		/// and the constructor keeps the same split.
		/// </summary>
		private static ActivityTypeIDParameter _activityTypeID = new ActivityTypeIDParameter { Role = ParameterRole.SetVariables };
		/// <summary>
		/// The alignment and process site list IDs both take the WhereClause role.
		/// </summary>
		private static AlignmentSiteListIDParameter _alignmentSiteListID = new AlignmentSiteListIDParameter { Role = ParameterRole.WhereClause };
		private static IncludeAggregatesParameter _includeAggregates = new IncludeAggregatesParameter { Role = ParameterRole.SetVariables };
		private static LotIDParameter _lotID = new LotIDParameter { Role = ParameterRole.WhereClause };
		private static NodeNameParameter _nodeName = new NodeNameParameter { Role = ParameterRole.WhereClause };
		private static ProcessSiteListIDParameter _processSiteListID = new ProcessSiteListIDParameter { Role = ParameterRole.WhereClause };
		private static StatusUpdatedDatetimeParameter _statusUpdatedDatetime = new StatusUpdatedDatetimeParameter { Role = ParameterRole.WhereClause };
		private static TopNParameter _topN = new TopNParameter { Role = ParameterRole.SetVariables };
		private static WaferIDParameter _waferID = new WaferIDParameter { Role = ParameterRole.WhereClause };
		#endregion //instance parameters

		#region property accessors

		[DataMember]
		public static ActivityNameParameter ActivityName
		{
			get
			{
				// Null only after an explicit set to null. The replacement is built without a
				// Role, so it holds the type's default instead of WhereClause.
				if (_activityName == null)
				{
					_activityName = new ActivityNameParameter();
				}
				return _activityName;
			}
			// Replaces the shared object for every instance at once. The entries already in each
			// instance's _paramsList are not affected.
			set { _activityName = value; }
		}

		[DataMember]
		public static ActivityTypeIDParameter ActivityTypeID
		{
			get
			{
				if (_activityTypeID == null)
				{
					_activityTypeID = new ActivityTypeIDParameter();
				}
				return _activityTypeID;
			}
			set { _activityTypeID = value; }
		}

		[DataMember]
		public static AlignmentSiteListIDParameter AlignmentSiteListID
		{
			get
			{
				if (_alignmentSiteListID == null)
				{
					_alignmentSiteListID = new AlignmentSiteListIDParameter();
				}
				return _alignmentSiteListID;
			}
			set { _alignmentSiteListID = value; }
		}

		[DataMember]
		public static IncludeAggregatesParameter IncludeAggregates
		{
			get
			{
				if (_includeAggregates == null)
				{
					_includeAggregates = new IncludeAggregatesParameter();
				}
				return _includeAggregates;
			}
			set { _includeAggregates = value; }
		}

		[DataMember]
		public static LotIDParameter LotID
		{
			get
			{
				if (_lotID == null)
				{
					_lotID = new LotIDParameter();
				}
				return _lotID;
			}
			set { _lotID = value; }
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
		public static ProcessSiteListIDParameter ProcessSiteListID
		{
			get
			{
				if (_processSiteListID == null)
				{
					_processSiteListID = new ProcessSiteListIDParameter();
				}
				return _processSiteListID;
			}
			set { _processSiteListID = value; }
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

		[DataMember]
		public static WaferIDParameter WaferID
		{
			get
			{
				if (_waferID == null)
				{
					_waferID = new WaferIDParameter();
				}
				return _waferID;
			}
			set { _waferID = value; }
		}
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "QuerySiteListLatestByActivityWaferLot" query
		/// </summary>
		public QuerySiteListLatestByActivityWaferLotQueryParameters()
		{			
			//instance parameters			
			_paramsList.Add(new ActivityNameParameter { Role = ParameterRole.WhereClause });
			// Added second because the list follows alphabetical type order, so SetVariables
			// entries sit between WhereClause ones instead of forming a group.
			_paramsList.Add(new ActivityTypeIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new AlignmentSiteListIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new IncludeAggregatesParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new LotIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new NodeNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ProcessSiteListIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new StatusUpdatedDatetimeParameter { Role = ParameterRole.WhereClause });
			// TopN is the last SetVariables entry. Like every Add here, it is a new object,
			// separate from the static _topN field.
			_paramsList.Add(new TopNParameter { Role = ParameterRole.SetVariables });
			// The constructor adds ten entries, one for each static field declared above.
			_paramsList.Add(new WaferIDParameter { Role = ParameterRole.WhereClause });
		}
		#endregion //constructor
	}
}
