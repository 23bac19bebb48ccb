/*
 * Makes the simulator controls of the TEM microscope service callable as remote methods under the
 * id "TemMicroscope.Service.Simulator". The constructor first registers this object with the
 * server's object registrar. It then creates a SimulatorImplementation bound to the server context
 * and registers one handler per operation with methodRegistrar. Each handler reads its parameters,
 * forwards the call to the implementation and wraps the outcome in a CallResult. Seven actions
 * return Void with a null value, and one getter returns a Bool.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Service
{
  class Simulator : ApplicationServerObjectBase, IStreamEngine
  {
    /// <summary>
    /// Created once per Simulator and captured by every registered lambda, so all remote calls
    /// reach this same instance.
    /// </summary>
    private readonly SimulatorImplementation implementation;

    public Simulator(TemMicroscopeServer applicationServer)
    {
      // Id is assigned before RegisterObject, which receives it together with this object.
      Id = "TemMicroscope.Service.Simulator";
      this.applicationServer = applicationServer;
      ((ObjectRegistrar<IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(Id, this);
      implementation = new SimulatorImplementation();
      // ServerContext is set here, before any handler is registered, so implementation members
      // that need server dependencies find the context already in place.
      implementation.ServerContext = applicationServer.Context;

      // An empty parameter list means the operation takes no arguments, and the handler ignores p.
      var mSetAllVacuum = new MethodSignature("SetAllVacuum", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mSetAllVacuum, p =>
        {
          object resultValue = null;
          implementation.SetAllVacuum();
          return new CallResult(DataType.Void, resultValue);
        });

      var mStartFeg = new MethodSignature("StartFeg", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mStartFeg, p =>
      {
        object resultValue = null;
        implementation.StartFeg();
        return new CallResult(DataType.Void, resultValue);
      });

      // One String parameter; its position in this list is the index the handler reads with
      // p.GetValue(0).
      var mSetSpecimenHolder = new MethodSignature("SetSpecimenHolder", new List<DataTypeDefinition>
      {
        DataType.String,
      });
      methodRegistrar.RegisterMethod(mSetSpecimenHolder, p =>
      {
        object resultValue = null;
        // The cast throws InvalidCastException if the argument at index 0 is not a string; a null
        // value passes through to SetSpecimenHolder unchanged.
        implementation.SetSpecimenHolder((String)p.GetValue(0));
        return new CallResult(DataType.Void, resultValue);
      });

      var mSetAcceleratorOn = new MethodSignature("SetAcceleratorOn", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mSetAcceleratorOn, p =>
      {
        object resultValue = null;
        implementation.SetAcceleratorOn();
        return new CallResult(DataType.Void, resultValue);
      });

      var mSetAcceleratorOff = new MethodSignature("SetAcceleratorOff", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mSetAcceleratorOff, p =>
      {
        object resultValue = null;
        implementation.SetAcceleratorOff();
        return new CallResult(DataType.Void, resultValue);
      });

      var mRetractBeamMaskAperture = new MethodSignature("RetractBeamMaskAperture", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mRetractBeamMaskAperture, p =>
      {
        object resultValue = null;
        implementation.RetractBeamMaskAperture();
        return new CallResult(DataType.Void, resultValue);
      });

      var mEnableStage = new MethodSignature("EnableStage", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mEnableStage, p =>
      {
        object resultValue = null;
        implementation.EnableStage();
        return new CallResult(DataType.Void, resultValue);
      });

      // The _GET suffix marks a property read exposed as a method: the handler reads
      // implementation.IsStageInSelectHolderState on each call and returns it typed as Bool.
      var mIsStageInSelectHolderState_GET = new MethodSignature("IsStageInSelectHolderState_GET", new List<DataTypeDefinition>());
      methodRegistrar.RegisterMethod(mIsStageInSelectHolderState_GET, p =>
      {
        var resultValue = implementation.IsStageInSelectHolderState;
        return new CallResult(DataType.Bool, resultValue);
      });
    }
  }
}
