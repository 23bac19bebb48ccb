/*
 * Exposes a server object with no callable methods of its own. The constructor registers it under
 * its Id, connects a BrimeTorImplementation to the server's Context, and builds the Server and
 * Client objects from the same application server.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers._TemMicroscope._Service._BrimeTor;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    internal class BrimeTor : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly BrimeTorImplementation implementation;
        /// <summary>
        /// Id and applicationServer must be assigned before RegisterObject, because the
        /// registration uses both.
        /// </summary>
        public BrimeTor(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Service.BrimeTor";
            this.applicationServer = applicationServer;
            (this.applicationServer.ObjectRegistrar).RegisterObject(Id, this);

            implementation = new BrimeTorImplementation();
            implementation.ServerContext = applicationServer.Context;

            Server = new Server(applicationServer);
            Client = new Client(applicationServer);
        }

        internal Server Server { get; private set; }
        internal Client Client { get; private set; }
    }
}
