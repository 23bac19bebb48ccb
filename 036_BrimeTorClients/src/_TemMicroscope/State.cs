/*
 * Holds the state branch of the client; its constructor registers this object under its Id and
 * creates the one child it exposes, the AptExperiment wrapper, which shares the same client.
 */
using BrimeTor.Clients._TemMicroscope._State;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
namespace BrimeTor.Clients._TemMicroscope
{
	internal class State : ApplicationClientObjectBase, IStreamEngine, IState
	{
		public IAptExperiment AptExperiment { get; private set; }


		internal State(TemMicroscopeClient applicationClient)
		{
			Id = "TemMicroscope.State";
			this.applicationClient = applicationClient;
			this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);

			AptExperiment = new AptExperiment(applicationClient);
		}
	}
}
