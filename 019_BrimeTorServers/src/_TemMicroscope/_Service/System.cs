/*
 * Publishes the TEM microscope's read-only identity facts (name, serial number and version) under
 * the id "TemMicroscope.Service.System". The constructor registers this object and builds a
 * SystemImplementation bound to the server context. It then registers three _GET handlers. Each
 * one takes no arguments, reads one implementation property on every call and returns it as a
 * String.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using System;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Service
{
  class System : ApplicationServerObjectBase, IStreamEngine
  {
    /// <summary>
    /// All three handlers share this instance through closure capture, and its ServerContext is
    /// assigned before any handler is registered.
    /// </summary>
    readonly SystemImplementation implementation;

    public System(TemMicroscopeServer applicationServer)
    {
      Id = "TemMicroscope.Service.System";
      this.applicationServer = applicationServer;
      ((ObjectRegistrar<IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(Id, this);
      implementation = new SystemImplementation();
      implementation.ServerContext = applicationServer.Context;

      var mName_GET = new MethodSignature("Name_GET", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mName_GET, p =>
        {
          var resultValue = implementation.Name;
          return new CallResult(DataType.String, resultValue);
        });

      var mSerialNumber_GET = new MethodSignature("SerialNumber_GET", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mSerialNumber_GET, p =>
        {
          var resultValue = implementation.SerialNumber;
          return new CallResult(DataType.String, resultValue);
        });

      var mVersion_GET = new MethodSignature("Version_GET", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mVersion_GET, p =>
        {
          var resultValue = implementation.Version;
          return new CallResult(DataType.String, resultValue);
        });
    }
  }
}
