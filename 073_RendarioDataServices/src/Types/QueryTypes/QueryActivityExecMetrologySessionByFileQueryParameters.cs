/*
 * Describes the inputs of the metrology-session-by-file query. Cached file ID, file ID and root
 * activity type ID are WhereClause parameters, while DBID is the one SetVariables parameter. Each
 * instance appends fresh objects of the four types to the inherited _paramsList in alphabetical
 * order. The static fields and properties keep a separate shared set.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class QueryActivityExecMetrologySessionByFileQueryParameters : QueryParameters
	{
		#region instance parameters

		private static CachedFileIDParameter _cachedFileID = new CachedFileIDParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// Unlike the other three fields, DBID carries the SetVariables role here, and the
		/// constructor's entry matches it.
		/// </summary>
		private static DBIDParameter _dBID = new DBIDParameter { Role = ParameterRole.SetVariables };
		private static FileIDParameter _fileID = new FileIDParameter { Role = ParameterRole.WhereClause };
		private static RootActivityTypeIDParameter _rootActivityTypeID = new RootActivityTypeIDParameter { Role = ParameterRole.WhereClause };
		#endregion //instance parameters

		#region property accessors

		[DataMember]
		public static CachedFileIDParameter CachedFileID
		{
			get
			{
				// A null here only follows an explicit set to null. The new object gets the
				// parameter type's default Role rather than the one in the field initializer.
				if (_cachedFileID == null)
				{
					_cachedFileID = new CachedFileIDParameter();
				}
				return _cachedFileID;
			}
			set { _cachedFileID = value; }
		}

		[DataMember]
		public static DBIDParameter DBID
		{
			get
			{
				if (_dBID == null)
				{
					_dBID = new DBIDParameter();
				}
				return _dBID;
			}
			set { _dBID = value; }
		}

		[DataMember]
		public static FileIDParameter FileID
		{
			get
			{
				if (_fileID == null)
				{
					_fileID = new FileIDParameter();
				}
				return _fileID;
			}
			set { _fileID = value; }
		}

		[DataMember]
		public static RootActivityTypeIDParameter RootActivityTypeID
		{
			get
			{
				if (_rootActivityTypeID == null)
				{
					_rootActivityTypeID = new RootActivityTypeIDParameter();
				}
				return _rootActivityTypeID;
			}
			set { _rootActivityTypeID = value; }
		}
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "QueryActivityExecMetrologySessionByFile" query
		/// </summary>
		public QueryActivityExecMetrologySessionByFileQueryParameters()
		{			
			//instance parameters			
			_paramsList.Add(new CachedFileIDParameter { Role = ParameterRole.WhereClause });
			// Added second, between cached file ID and file ID, so _paramsList keeps the same
			// alphabetical order as the fields.
			_paramsList.Add(new DBIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new FileIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new RootActivityTypeIDParameter { Role = ParameterRole.WhereClause });
		}
		#endregion //constructor
	}
}
