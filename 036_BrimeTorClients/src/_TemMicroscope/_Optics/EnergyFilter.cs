/*
 * Groups five energy-filter sub-objects behind one proxy. The constructor sets Id, stores the
 * client, registers this instance, and then builds Mode, Slit, EnergyShift, HighTensionOffset and
 * Apertures, each given the same TemMicroscopeClient. This class sends no calls of its own;
 * requests come only from those child objects.
 */
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    internal class EnergyFilter : ApplicationClientObjectBase, IStreamEngine, IEnergyFilter
    {
        // ====================================================================================================
        internal EnergyFilter(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.EnergyFilter";
            this.applicationClient = applicationClient;
            // Registration happens before the children are built, so this object is already
            // registered when their constructors run.
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
            // Each child is created once here and receives the same client, so all of them share
            // one connection object.
            Mode = new Mode(applicationClient);
            Slit = new Slit(applicationClient);
            EnergyShift = new EnergyShift(applicationClient);
            HighTensionOffset = new HighTensionOffset(applicationClient);
            Apertures = new Apertures(applicationClient);
        }

        // ====================================================================================================
        public IMode Mode { get; private set; }

        // ====================================================================================================
        public ISlit Slit { get; private set; }

        // ====================================================================================================
        public IEnergyShift EnergyShift { get; private set; }
        
        // ====================================================================================================
        public IHighTensionOffset HighTensionOffset { get; private set; }

        // ====================================================================================================
        public IApertures Apertures { get; private set; }
    }
}
