using System.Runtime.Serialization;
using Rendario.DataServices.Types;

// ------------------------------------------------------------------------
// PRIVATE Rendario.Framework/QueryTypes/QuerySiteLocationByItemActivityExecQueryParameters.cs
// ------------------------------------------------------------------------
namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// This file contains the data contract definition for the query:
	/// QuerySiteLocationByItemActivityExec.
	/// 
	/// do a table dump to SitesInTable for menu to pick a site on the wafer
	/// 
	/// Defined for all parameters to the query.
	/// </summary>
	[DataContract]
	public class QuerySiteLocationByItemActivityExecQueryParameters : QueryParameters
	{
		/// <summary>
		/// Static and shared by all instances. Assigning null makes the next get return a new
		/// object with no Role set here.
		/// </summary>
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
			set
			{
				_activityName = value;
			}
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
			set
			{
				_nodeName = value;
			}
		}

		[DataMember]
		public static RootActivityExecLotIDParameter RootActivityExecLotID
		{
			get
			{
				if (_rootActivityExecLotID == null)
				{
					_rootActivityExecLotID = new RootActivityExecLotIDParameter();
				}
				return _rootActivityExecLotID;
			}
			set
			{
				_rootActivityExecLotID = value;
			}
		}

		[DataMember]
		public static RootActivityExecWaferIDParameter RootActivityExecWaferID
		{
			get
			{
				if (_rootActivityExecWaferID == null)
				{
					_rootActivityExecWaferID = new RootActivityExecWaferIDParameter();
				}
				return _rootActivityExecWaferID;
			}
			set
			{
				_rootActivityExecWaferID = value;
			}
		}

		// parameters singletons
		private static ActivityNameParameter _activityName = new ActivityNameParameter { Role = ParameterRole.WhereClause };
		private static NodeNameParameter _nodeName = new NodeNameParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// Here the lot and wafer IDs have the WhereClause role.
		/// QueryActivityExecPropertyByItemLocationQueryParameters uses the same types with the
		/// SetVariables role instead. The role belongs to the field in each class, not to the
		/// parameter type.
		/// </summary>
		private static RootActivityExecLotIDParameter _rootActivityExecLotID = new RootActivityExecLotIDParameter { Role = ParameterRole.WhereClause };
		private static RootActivityExecWaferIDParameter _rootActivityExecWaferID = new RootActivityExecWaferIDParameter { Role = ParameterRole.WhereClause };

		/// <summary>
		/// Constructs the instance of type QuerySiteLocationByItemActivityExecQueryParameters.
		/// 
		/// Add parameters to the _paramsList below for each parameter defined in this
		/// class.
		/// </summary>
		public QuerySiteLocationByItemActivityExecQueryParameters()
			: base()
		{
			// Add each parameter here ...
			_paramsList.Add(new ActivityNameParameter { Role = ParameterRole.WhereClause });
			// The list entries are new objects with the same WhereClause role and order as the
			// static fields. They are not the static singletons themselves.
			_paramsList.Add(new NodeNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new RootActivityExecLotIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new RootActivityExecWaferIDParameter { Role = ParameterRole.WhereClause });
		}
	}
}
