/*
 * Wraps the vacuum branch: the constructor registers this object and creates the ColumnValves
 * wrapper, while State is not stored but read remotely on every access.
 */
using BrimeTor.Clients._TemMicroscope._Vacuum;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
namespace BrimeTor.Clients._TemMicroscope
{
	internal class Vacuum : ApplicationClientObjectBase, IStreamEngine, IVacuum
	{
		public IColumnValves ColumnValves { get; private set; }

		public string State
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.Vacuum";
				request.MethodName = "State_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				// Each read sends a call with no parameters and returns the result cast to string;
				// a null result comes back as null, and a non-string one throws
				// InvalidCastException.
				CallResponse response = applicationClient.PerformCall(request);
				return (string)response.Result.Value;
			}
		}


		internal Vacuum(TemMicroscopeClient applicationClient)
		{
			Id = "TemMicroscope.Vacuum";
			this.applicationClient = applicationClient;
			this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);

			ColumnValves = new ColumnValves(applicationClient);
		}
	}
}
