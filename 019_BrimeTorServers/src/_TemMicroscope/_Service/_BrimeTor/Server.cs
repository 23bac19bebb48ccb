/*
 * Exposes server facts under the id "TemMicroscope.Service.BrimeTor.Server" through two _GET
 * handlers backed by a ServerImplementation. Version is returned as a String and offline mode as a
 * Bool. The constructor registers the object first and binds the implementation to the server
 * context. It then registers both handlers and creates the Configuration last, so the handlers
 * exist before Configuration is built from the same application server.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Servers._TemMicroscope._Service._BrimeTor._Server;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Service._BrimeTor
{
  /// <summary>
  /// Reports server version and offline mode under the id
  /// "TemMicroscope.Service.BrimeTor.Server", and owns the Configuration object.
  /// </summary>
  class Server : ApplicationServerObjectBase, IStreamEngine
  {
    readonly ServerImplementation implementation;
    /// <summary>
    /// Set only by the constructor, as its final step, and readable within the assembly through the
    /// internal getter.
    /// </summary>
    internal Configuration Configuration { get; private set; }

    public Server(TemMicroscopeServer applicationServer)
    {
      Id = "TemMicroscope.Service.BrimeTor.Server";
      this.applicationServer = applicationServer;
      ((ObjectRegistrar<IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(Id, this);
      implementation = new ServerImplementation();
      implementation.ServerContext = applicationServer.Context;

      var mVersion_GET = new MethodSignature("Version_GET", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mVersion_GET, p =>
      {
        var resultValue = implementation.Version;
        return new CallResult(DataType.String, resultValue);
      });

      var mIsOffline_GET = new MethodSignature("IsOffline_GET", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mIsOffline_GET, p =>
      {
        // IsOffline queries the offline provider again on every call, so the result follows the
        // current mode.
        var resultValue = implementation.IsOffline;
        return new CallResult(DataType.Bool, resultValue);
      });

      Configuration = new Configuration(applicationServer);
    }
  }
}
