/*
 * Makes a biprism's operations callable through the microscope application server. The constructor
 * registers this executor under its Id and gives a new implementation object the server context.
 * It then registers seven method signatures, each taking a "BiPrism" handle as its only parameter
 * and bound to a private wrapper. Each wrapper casts argument 0 to BiPrismHandle, forwards it to
 * the implementation and wraps the return in a CallResult. Voltage and Rotation come back as
 * handles of the "BiPrismVoltage" and "BiPrismRotation" kinds rather than as plain values.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Presentation.CSharp;

using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.Spectroscopy;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    class BiPrismExecutor : ApplicationServerObjectBase
    {
        private readonly BiPrismExecutorImplementation implementation;

        public BiPrismExecutor(TemMicroscopeServer applicationServer)
        {
            // Id is assigned before RegisterObject is called, because that call is passed it as
            // the name this executor is registered under.
            Id = "TemMicroscope.DynamicObjects.BiPrism";
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new BiPrismExecutorImplementation();
            // The context is handed over before any method is registered, so a registered call
            // always reaches an implementation that has it.
            implementation.ServerContext = applicationServer.Context;

            // Every signature here has exactly one parameter, the handle, so no wrapper reads past
            // index 0.
            MethodSignature method = new MethodSignature("Recover", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "BiPrism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Recover_0(p); });
            method = new MethodSignature("Enable", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "BiPrism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Enable_1(p); });
            method = new MethodSignature("Disable", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "BiPrism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Disable_2(p); });
            // Properties get only _GET entries; there is no setter for Name, Voltage, Rotation or
            // IsEnabled.
            method = new MethodSignature("Name_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "BiPrism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Name_GET(p); });
            method = new MethodSignature("Voltage_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "BiPrism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Voltage_GET(p); });
            method = new MethodSignature("Rotation_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "BiPrism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Rotation_GET(p); });
            method = new MethodSignature("IsEnabled_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "BiPrism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return IsEnabled_GET(p); });
        }

        /// <summary>
        /// Cast, call, then return Void with a null value. An incompatible value at index 0 makes
        /// the cast throw before the implementation runs.
        /// </summary>
        private CallResult Recover_0(CallParameters parameters)
        {
            object returnValue = null;

            implementation.Recover((BiPrismHandle)parameters.GetValue(0));

            CallResult result = new CallResult(DataType.Void, returnValue);
            return (result);
        }

        private CallResult Enable_1(CallParameters parameters)
        {
            object returnValue = null;

            implementation.Enable((BiPrismHandle)parameters.GetValue(0));

            CallResult result = new CallResult(DataType.Void, returnValue);
            return (result);
        }

        private CallResult Disable_2(CallParameters parameters)
        {
            object returnValue = null;

            implementation.Disable((BiPrismHandle)parameters.GetValue(0));

            CallResult result = new CallResult(DataType.Void, returnValue);
            return (result);
        }

        private CallResult Name_GET(CallParameters parameters)
        {

            // The name is passed through unchanged and tagged DataType.String.
            string returnValueData = implementation.Name_GET((BiPrismHandle)parameters.GetValue(0));

            object returnValue = returnValueData;
            CallResult result = new CallResult(DataType.String, returnValue);
            return (result);
        }

        private CallResult Voltage_GET(CallParameters parameters)
        {

            // The result is tagged as a dynamic-object handle of kind "BiPrismVoltage", not as a
            // numeric type, so the caller receives a reference to another dynamic object rather
            // than a voltage number.
            BiPrismVoltageHandle returnValueData = implementation.Voltage_GET((BiPrismHandle)parameters.GetValue(0));

            object returnValue = returnValueData;
            CallResult result = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"BiPrismVoltage"), returnValue);
            return (result);
        }

        private CallResult Rotation_GET(CallParameters parameters)
        {

            // As with Voltage_GET, the caller receives a handle of kind "BiPrismRotation" instead
            // of an angle value.
            BiPrismRotationHandle returnValueData = implementation.Rotation_GET((BiPrismHandle)parameters.GetValue(0));

            object returnValue = returnValueData;
            CallResult result = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"BiPrismRotation"), returnValue);
            return (result);
        }

        private CallResult IsEnabled_GET(CallParameters parameters)
        {

            // The bool is boxed into object and tagged DataType.Bool.
            bool returnValueData = implementation.IsEnabled_GET((BiPrismHandle)parameters.GetValue(0));

            object returnValue = returnValueData;
            CallResult result = new CallResult(DataType.Bool, returnValue);
            return (result);
        }
    }
}
