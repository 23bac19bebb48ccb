/*
 * Describes the sys-config-scope query's one input, a DBID parameter in the WhereClause role. It
 * is held as a shared static object and is also added afresh to the inherited _paramsList by each
 * new instance.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class QuerySysConfigScopeQueryParameters : QueryParameters
	{
		#region instance parameters

		/// <summary>
		/// Here DBID is a WhereClause parameter, whereas the metrology-session-by-file parameters
		/// give DBID the SetVariables role.
		/// </summary>
		private static DBIDParameter _dBID = new DBIDParameter { Role = ParameterRole.WhereClause };
		#endregion //instance parameters

		#region property accessors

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
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "QuerySysConfigScope" query
		/// </summary>
		public QuerySysConfigScopeQueryParameters()
		{			
			//instance parameters (where clause)			
			_paramsList.Add(new DBIDParameter { Role = ParameterRole.WhereClause });
		}
		#endregion //constructor
	}
}
