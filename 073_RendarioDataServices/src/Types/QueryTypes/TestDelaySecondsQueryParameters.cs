/*
 * Describes the TestDelaySeconds query's single input, a seconds parameter in the SetVariables
 * role. It is kept as a shared static object and is also added afresh to the inherited _paramsList
 * by each instance.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class TestDelaySecondsQueryParameters : QueryParameters
	{
		#region instance parameters

		private static SecondsParameter _seconds = new SecondsParameter { Role = ParameterRole.SetVariables };
		#endregion //instance parameters

		#region property accessors

		[DataMember]
		public static SecondsParameter Seconds
		{
			get
			{
				// Reached only after Seconds is set to null, and the new object is built without
				// the SetVariables role.
				if (_seconds == null)
				{
					_seconds = new SecondsParameter();
				}
				return _seconds;
			}
			set { _seconds = value; }
		}
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "TestDelaySeconds" query
		/// </summary>
		public TestDelaySecondsQueryParameters()
		{			
			//instance parameters (SetVariables) 
			_paramsList.Add(new SecondsParameter { Role = ParameterRole.SetVariables });
		}
		#endregion //constructor
	}
}
