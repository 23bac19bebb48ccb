/*
 * Opens and closes the column valves and reads their state by sending parameterless calls to the
 * remote object TemMicroscope.Vacuum.ColumnValves through the client; Open and Close ignore the
 * response.
 */
using BrimeTor.Clients._TemMicroscope._Vacuum;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
namespace BrimeTor.Clients._TemMicroscope._Vacuum
{
	internal class ColumnValves : ApplicationClientObjectBase, IStreamEngine, IColumnValves
	{
		public void Open()
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Vacuum.ColumnValves";
			request.MethodName = "Open";
			CallParameters parameters = new CallParameters();
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		public void Close()
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Vacuum.ColumnValves";
			request.MethodName = "Close";
			CallParameters parameters = new CallParameters();
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// Returns whatever string the remote call yields, read fresh on each access; a null result
		/// stays null, and a non-string one throws InvalidCastException.
		/// </summary>
		public string State
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.Vacuum.ColumnValves";
				request.MethodName = "State_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				return (string)response.Result.Value;
			}
		}


		/// <summary>
		/// Registers under the same id the members use as ObjectId and creates no children.
		/// </summary>
		internal ColumnValves(TemMicroscopeClient applicationClient)
		{
			Id = "TemMicroscope.Vacuum.ColumnValves";
			this.applicationClient = applicationClient;
			this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);

		}
	}
}
