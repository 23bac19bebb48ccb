/*
 * Builds the "TemMicroscope.Service" object. The constructor registers it under its Id with the
 * server's object registrar and hands a ServiceImplementation the server context. It then creates
 * six child objects, each built from the same server and reachable through a property that only
 * this class can set. This class registers no callable methods of its own.
 */
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope
{
    internal class Service : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly ServiceImplementation implementation;

        public Service(TemMicroscopeServer applicationServer)
        {
            this.Id = "TemMicroscope.Service";
            this.applicationServer = applicationServer;
            // Registration uses the Id set just above, so Id must be assigned before this call.
            this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
            implementation = new ServiceImplementation();
            this.implementation.ServerContext = applicationServer.Context;
            // Each child is created after this object's registration and receives the same server
            // instance.
            BrimeTor = new BrimeTor.Servers._TemMicroscope._Service.BrimeTor(applicationServer);
    this.System = new BrimeTor.Servers._TemMicroscope._Service.System(applicationServer);
    this.Simulator = new BrimeTor.Servers._TemMicroscope._Service.Simulator(applicationServer);
    this.Internal = new BrimeTor.Servers._TemMicroscope._Service.Internal(applicationServer);
    this.Offline = new BrimeTor.Servers._TemMicroscope._Service.Offline(applicationServer);
    this.Toolkit = new BrimeTor.Servers._TemMicroscope._Service.Toolkit(applicationServer);
        }

        internal BrimeTor.Servers._TemMicroscope._Service.BrimeTor BrimeTor { get; private set; }
        internal BrimeTor.Servers._TemMicroscope._Service.System System { get; private set; }
        internal BrimeTor.Servers._TemMicroscope._Service.Simulator Simulator { get; private set; }
        internal BrimeTor.Servers._TemMicroscope._Service.Internal Internal { get; private set; }
        internal BrimeTor.Servers._TemMicroscope._Service.Offline Offline { get; private set; }
        internal BrimeTor.Servers._TemMicroscope._Service.Toolkit Toolkit { get; private set; }

    }
}
