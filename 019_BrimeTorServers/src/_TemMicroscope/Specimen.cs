/*
 * Creates the "TemMicroscope.Specimen" object, registers it under that Id and gives a
 * SpecimenImplementation the server context. It then builds the Stage, PiezoStage and
 * TemperatureControl children from the same server. The children are fixed once construction ends,
 * because their properties have private setters.
 */
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope
{
    internal class Specimen : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly SpecimenImplementation implementation;

        public Specimen(TemMicroscopeServer applicationServer)
        {
            this.Id = "TemMicroscope.Specimen";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
            implementation = new SpecimenImplementation();
            this.implementation.ServerContext = applicationServer.Context;
            // Children are built after registration, so this object's Id is already in the
            // registrar when they are created.
            Stage = new BrimeTor.Servers._TemMicroscope._Specimen.Stage(applicationServer);
    this.PiezoStage = new BrimeTor.Servers._TemMicroscope._Specimen.PiezoStage(applicationServer);
    this.TemperatureControl = new BrimeTor.Servers._TemMicroscope._Specimen.TemperatureControl(applicationServer);
        }

        internal BrimeTor.Servers._TemMicroscope._Specimen.Stage Stage { get; private set; }
        internal BrimeTor.Servers._TemMicroscope._Specimen.PiezoStage PiezoStage { get; private set; }
        internal BrimeTor.Servers._TemMicroscope._Specimen.TemperatureControl TemperatureControl { get; private set; }

    }
}
