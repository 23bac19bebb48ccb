/*
 * Builds the energy-filter node of the microscope server. It registers itself under its Id and
 * creates its implementation with the server context. It then constructs five child objects, each
 * given the same server instance. It registers no methods of its own, so callers reach the
 * children through properties that are set only in the constructor.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
   internal class EnergyFilter : ApplicationServerObjectBase, IStreamEngine
   {
      private readonly EnergyFilterImplementation implementation;

      public EnergyFilter(TemMicroscopeServer applicationServer)
      {
         Id = "TemMicroscope.Optics.EnergyFilter";

         this.applicationServer = applicationServer;
         this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
         implementation = new EnergyFilterImplementation();
         implementation.ServerContext = applicationServer.Context;

         // The children are created only after this object is registered and its implementation
         // has its context.
         Mode = new Mode(applicationServer);
         Slit = new Slit(applicationServer);
         EnergyShift = new EnergyShift(applicationServer);
         HighTensionOffset = new HighTensionOffset(applicationServer);
         Apertures = new Apertures(applicationServer);

      }

      internal Mode Mode { get; private set; }
      internal Slit Slit { get; private set; }
      internal EnergyShift EnergyShift { get; private set; }
      internal HighTensionOffset HighTensionOffset { get; private set; }
      internal Apertures Apertures { get; private set; }
   }
}
