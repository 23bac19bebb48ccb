/*
 * Serves a raw preset value to remote callers, letting them get it, set it and read its limits.
 * The constructor sets the Id, registers this instance with the server's object registrar, creates
 * the implementation with the server context, and binds three signatures to adapters. Each adapter
 * casts argument 0 to PresetRawHandle, delegates to the implementation, and wraps the outcome in a
 * typed CallResult.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    class PresetRawExecutor : ApplicationServerObjectBase
    {
        private readonly PresetRawExecutorImplementation implementation;

        public PresetRawExecutor(TemMicroscopeServer applicationServer)
        {
            // Set before registration, since the registrar is given this Id as the key.
            Id = "TemMicroscope.DynamicObjects.PresetRaw";
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);
            implementation = new PresetRawExecutorImplementation { ServerContext = applicationServer.Context };

            var methodSignature = new MethodSignature(methodName: "Value_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "PresetRaw") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Value_GET(p));
            // The setter's second parameter is DataType.Double, matching the (double) cast of
            // argument 1 in Value_SET.
            methodSignature = new MethodSignature(methodName: "Value_SET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "PresetRaw"), DataType.Double });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Value_SET(p));
            methodSignature = new MethodSignature(methodName: "Limits_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "PresetRaw") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Limits_GET(p));
        }

        #region Property Member

        private CallResult Value_GET(CallParameters parameters)
        {
            var result = implementation.Value_GET(
                (PresetRawHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.Double, result);
            return returnValue;
        }

        /// <summary>
        /// A Void CallResult with a null value signals completion, since the implementation's
        /// setter yields nothing to return.
        /// </summary>
        private CallResult Value_SET(CallParameters parameters)
        {
            implementation.Value_SET(
                (PresetRawHandle)parameters.GetValue(0),
                (double)parameters.GetValue(1));
            var returnValue = new CallResult(DataType.Void, null);
            return returnValue;
        }

        private CallResult Limits_GET(CallParameters parameters)
        {
            var result = implementation.Limits_GET(
                (PresetRawHandle)parameters.GetValue(0));
            // Limits is tagged with a structure type definition named "Limits", the same tagging
            // the lens executor uses for LimitsRaw_GET.
            var returnValue = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Limits"), result);
            return returnValue;
        }

        #endregion
    }
}
