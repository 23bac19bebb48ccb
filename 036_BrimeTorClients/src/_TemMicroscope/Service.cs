/*
 * Builds the service branch of the microscope client and hands each child the same client object,
 * so all of them send their remote calls through it. The six child properties have private setters
 * and are assigned only in the constructor.
 */
using BrimeTor.Clients._TemMicroscope._Service;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
namespace BrimeTor.Clients._TemMicroscope
{
	internal class Service : ApplicationClientObjectBase, IStreamEngine, IService
	{
		public IBrimeTor BrimeTor { get; private set; }
		public ISystem System { get; private set; }
		public ISimulator Simulator { get; private set; }
		public IInternal Internal { get; private set; }
		public IOffline Offline { get; private set; }
		public IToolkit Toolkit { get; private set; }


		internal Service(TemMicroscopeClient applicationClient)
		{
			Id = "TemMicroscope.Service";
			this.applicationClient = applicationClient;
			// Registration happens before the children are built; each child registers itself
			// under its own Id in its own constructor.
			this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);

			// The _Service prefix is required because BrimeTor and System would otherwise bind
			// to the namespace and the framework System namespace.
			BrimeTor = new _Service.BrimeTor(applicationClient);
			System = new _Service.System(applicationClient);
			Simulator = new Simulator(applicationClient);
			Internal = new Internal(applicationClient);
			Offline = new Offline(applicationClient);
			Toolkit = new Toolkit(applicationClient);
		}
	}
}
