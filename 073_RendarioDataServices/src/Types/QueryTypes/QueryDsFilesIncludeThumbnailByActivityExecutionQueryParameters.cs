using System.Runtime.Serialization;
using Rendario.DataServices.Types;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
	/// This file contains the data contract definition for the query:
	/// QueryDsFilesIncludeThumbnailByActivityExecution.
	/// 
	/// Query ds files for activity name while update audit time, all parameters
	/// 
	/// Defined for all parameters to the query.
	/// </summary>
	[DataContract]
	public class QueryDsFilesIncludeThumbnailByActivityExecutionQueryParameters : QueryParameters
	{
		/// <summary>
		/// This property is static and shared by all instances. Its getter only creates a new
		/// object if null was assigned, and that object has no Role set here.
		/// </summary>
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
			set
			{
				_statusUpdatedDatetime = value;
			}
		}

		// parameters singletons
		private static NodeNameParameter _nodeName = new NodeNameParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// Both parameters of this query have the WhereClause role, so both go into its filter.
		/// </summary>
		private static StatusUpdatedDatetimeParameter _statusUpdatedDatetime = new StatusUpdatedDatetimeParameter { Role = ParameterRole.WhereClause };
                
		/// <summary>
		/// Constructs the instance of type QueryDsFilesIncludeThumbnailByActivityExecutionQueryParameters.
		/// 
		/// Add parameters to the _paramsList below for each parameter defined in this
		/// class.
		/// </summary>
		public QueryDsFilesIncludeThumbnailByActivityExecutionQueryParameters()
			: base()
		{
			// Add each parameter here ...
			_paramsList.Add(new NodeNameParameter { Role = ParameterRole.WhereClause });
			// The list entries are new objects separate from the static fields, added with the
			// same WhereClause role. Setting a static property does not change them.
			_paramsList.Add(new StatusUpdatedDatetimeParameter { Role = ParameterRole.WhereClause });
		}
	}
}
