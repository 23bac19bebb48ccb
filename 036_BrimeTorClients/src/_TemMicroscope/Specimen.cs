/*
 * Groups the specimen stage controls: the constructor registers this object under its Id, then
 * builds the Stage and PiezoStage wrappers with the same client, each of which registers itself
 * and forwards its calls through that client.
 */
using BrimeTor.Clients._TemMicroscope._Specimen;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
namespace BrimeTor.Clients._TemMicroscope
{
	internal class Specimen : ApplicationClientObjectBase, IStreamEngine, ISpecimen
	{
		public IStage Stage { get; private set; }
		public IPiezoStage PiezoStage { get; private set; }


		internal Specimen(TemMicroscopeClient applicationClient)
		{
			Id = "TemMicroscope.Specimen";
			this.applicationClient = applicationClient;
			this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);

			Stage = new Stage(applicationClient);
			PiezoStage = new PiezoStage(applicationClient);
		}
	}
}
