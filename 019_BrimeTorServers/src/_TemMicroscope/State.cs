/*
 * Creates the "TemMicroscope.State" object, registers it under that Id and gives a
 * StateImplementation the server context. It then builds its single child, AptExperiment, which
 * registers itself as "TemMicroscope.State.AptExperiment".
 */
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope
{
    internal class State : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly StateImplementation implementation;

        public State(TemMicroscopeServer applicationServer)
        {
            this.Id = "TemMicroscope.State";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
            implementation = new StateImplementation();
            this.implementation.ServerContext = applicationServer.Context;
            AptExperiment = new BrimeTor.Servers._TemMicroscope._State.AptExperiment(applicationServer);
        }

        internal BrimeTor.Servers._TemMicroscope._State.AptExperiment AptExperiment { get; private set; }

    }
}
