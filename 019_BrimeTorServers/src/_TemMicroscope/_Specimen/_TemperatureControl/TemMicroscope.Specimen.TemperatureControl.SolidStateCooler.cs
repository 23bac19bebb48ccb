/*
 * Publishes the solid-state cooler as a remote object with Id
 * TemMicroscope.Specimen.TemperatureControl.SolidStateCooler. The constructor registers the
 * object, creates a SolidStateCoolerImplementation bound to the server context, and registers four
 * commands (start and stop cooling, start and stop temperature hold) plus three _GET property
 * readers. Each delegate casts its arguments from the ApiValueCollection and calls the
 * implementation, where the license and range checks apply, then wraps the result in a CallResult.
 * Exceptions thrown by the implementation are not caught in these delegates.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Specimen._TemperatureControl
{
    internal class SolidStateCooler : ApplicationServerObjectBase, IStreamEngine
    {
        /// <summary>
        /// Shared by every delegate registered in the constructor; one implementation instance
        /// serves all remote calls on this cooler.
        /// </summary>
        private readonly SolidStateCoolerImplementation implementation;

        public SolidStateCooler(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Specimen.TemperatureControl.SolidStateCooler";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new SolidStateCoolerImplementation();
            // Set right after construction, before any registration, because every implementation
            // member reads both its cooler interface and its license checker through
            // ServerContext.
            implementation.ServerContext = applicationServer.Context;

            MethodSignature methodSignature;

            //--------------------------------------------------------------
            // Void StartCooling(Double targetSpecimenTemperature)
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "StartCooling", 
                new List<DataTypeDefinition>	
			    { 
                    DataType.Double 
			    }
            );
            // The single Double at position 0 is unboxed with a (double) cast, so the collection
            // must hold a boxed double. A negative target is rejected inside the implementation,
            // not here.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.StartCooling(
                        (double)((ApiValueCollection)p).GetValue(0));
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void StopCooling()
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "StopCooling", 
                new List<DataTypeDefinition>	
			    { 
			    }
            );
            // StopCooling, StartTemperatureHold and StopTemperatureHold all take no arguments and
            // return DataType.Void with a null value; they differ only in which implementation
            // method they call.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.StopCooling();
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void StartTemperatureHold()
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "StartTemperatureHold", 
                new List<DataTypeDefinition>	
			    { 
			    }
            );
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    // Like every member reached from this object, the call first passes the
                    // JointPrototype license check in the implementation.
                    implementation.StartTemperatureHold();
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void StopTemperatureHold()
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "StopTemperatureHold", 
                new List<DataTypeDefinition>	
			    { 
			    }
            );
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.StopTemperatureHold();
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );
        #region Property Accessors

            //--------------------------------------------------------------
            // Double SpecimenTemperature
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "SpecimenTemperature_GET", 
                new List<DataTypeDefinition>()
            );
            // Each property reader is registered as Name_GET with an empty parameter list. No _SET
            // counterparts are registered, so these three values can only be read through this
            // object.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    // Each read runs the license check and queries the cooler again; no value is
                    // kept between calls.
                    double retVal = implementation.SpecimenTemperature;
                    CallResult callResult = 
                        new CallResult(DataType.Double, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Double RemainingCapacity
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "RemainingCapacity_GET", 
                new List<DataTypeDefinition>()
            );
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    // RemainingCapacity is returned as a raw double tagged DataType.Double; no
                    // unit or range is applied here.
                    double retVal = implementation.RemainingCapacity;
                    CallResult callResult = 
                        new CallResult(DataType.Double, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // String ChargingState
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "ChargingState_GET", 
                new List<DataTypeDefinition>()
            );
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    // The implementation has already converted ChargingState to a string with
                    // EnumConverter, which is why it is tagged DataType.String.
                    string retVal = implementation.ChargingState;
                    CallResult callResult = 
                        new CallResult(DataType.String, retVal);
                    return callResult;
                }
            );

        #endregion
        }
    }
}
