/*
 * Describes the input of the metrology-by-file query, a single file ID list parameter in the
 * SetVariables role. It is held both as a shared static object and as a fresh entry that each
 * instance adds to the inherited _paramsList.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class QueryActivityExecMetrologyByFileQueryParameters : QueryParameters
	{
		#region instance parameters

		private static FileIDListParameter _fileIDList = new FileIDListParameter { Role = ParameterRole.SetVariables };
		#endregion //instance parameters

		#region property accessors

		[DataMember]
		public static FileIDListParameter FileIDList
		{
			get
			{
				// After a null assignment, the getter builds a replacement with no Role set, so it
				// does not carry SetVariables.
				if (_fileIDList == null)
				{
					_fileIDList = new FileIDListParameter();
				}
				return _fileIDList;
			}
			set { _fileIDList = value; }
		}
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "QueryActivityExecMetrologyByFile" query
		/// </summary>
		public QueryActivityExecMetrologyByFileQueryParameters()
		{			
			//instance parameters (SetVariables) 
			_paramsList.Add(new FileIDListParameter { Role = ParameterRole.SetVariables });
		}
		#endregion //constructor
	}
}
