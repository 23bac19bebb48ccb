/*
 * Registers the temperature-control object under TemMicroscope.Specimen.TemperatureControl and
 * binds a TemperatureControlImplementation to the server context. It registers no remote methods
 * of its own; it creates the SolidStateCooler child object and exposes it as a property.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Specimen
{
    internal class TemperatureControl : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly TemperatureControlImplementation implementation;

        public TemperatureControl(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Specimen.TemperatureControl";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new TemperatureControlImplementation();
            implementation.ServerContext = applicationServer.Context;

        #region region _Specimen/_TemperatureControl

            // Built inside the parent's constructor, so the cooler registers itself with the same
            // server whenever this object is created.
            SolidStateCooler = new _TemperatureControl.SolidStateCooler(applicationServer);

        #endregion
        }
        
        internal _TemperatureControl.SolidStateCooler SolidStateCooler { get; private set; }
    }
}
