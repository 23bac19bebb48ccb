/*
 * Builds the focusing node of the microscope server. It registers itself under its Id and gives
 * its implementation the server context. It then creates two children, Tem and Stem, from the same
 * server, and it registers no methods itself.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers._TemMicroscope._Optics._Focusing;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
   internal class Focusing : ApplicationServerObjectBase, IStreamEngine
   {
      private readonly FocusingImplementation implementation;

      public Focusing(TemMicroscopeServer applicationServer)
      {
         Id = "TemMicroscope.Optics.Focusing";

         this.applicationServer = applicationServer;
         this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
         implementation = new FocusingImplementation();
         implementation.ServerContext = applicationServer.Context;

         // Both children receive the same server object that was passed to this constructor.
         Tem = new Tem(applicationServer);
         Stem = new Stem(applicationServer);

      }

      internal Tem Tem { get; private set; }
      internal Stem Stem { get; private set; }
   }
}
