/*
 * Lets remote callers read a lens's name, read and write its value in two forms, plain and raw,
 * and read its raw limits. Construction sets the Id, registers this instance with the server's
 * object registrar, creates the implementation with the server context, and registers six
 * signatures, each bound to a private adapter. Adapters cast argument 0 to a LensHandle, cast
 * argument 1 to double for the two setters, delegate to the implementation, and wrap the outcome
 * in a CallResult tagged with its data type.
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
    class LensExecutor : ApplicationServerObjectBase
    {
        private readonly LensExecutorImplementation implementation;

        public LensExecutor(TemMicroscopeServer applicationServer)
        {
            // Registration on the next line is keyed by this Id, so it must be set first.
            Id = "TemMicroscope.DynamicObjects.Lens";
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);
            implementation = new LensExecutorImplementation { ServerContext = applicationServer.Context };

            var methodSignature = new MethodSignature(methodName: "Name_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Name_GET(p));
            methodSignature = new MethodSignature(methodName: "Value_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Value_GET(p));
            // Both setters declare DataType.Double as their second parameter, matching the
            // (double) cast of argument 1 in their adapters; change signature and cast together.
            methodSignature = new MethodSignature(methodName: "Value_SET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens"), DataType.Double });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Value_SET(p));
            methodSignature = new MethodSignature(methodName: "ValueRaw_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => ValueRaw_GET(p));
            methodSignature = new MethodSignature(methodName: "ValueRaw_SET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens"), DataType.Double });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => ValueRaw_SET(p));
            methodSignature = new MethodSignature(methodName: "LimitsRaw_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => LimitsRaw_GET(p));
        }

        #region Property Member

        private CallResult Name_GET(CallParameters parameters)
        {
            var result = implementation.Name_GET(
                (LensHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.String, result);
            return returnValue;
        }

        /// <summary>
        /// Value_GET and ValueRaw_GET differ only in which implementation method they call, and
        /// both report a Double.
        /// </summary>
        private CallResult Value_GET(CallParameters parameters)
        {
            var result = implementation.Value_GET(
                (LensHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.Double, result);
            return returnValue;
        }

        /// <summary>
        /// Returns a Void result with a null value once the implementation has taken the new value;
        /// exceptions from the casts or the implementation propagate.
        /// </summary>
        private CallResult Value_SET(CallParameters parameters)
        {
            implementation.Value_SET(
                (LensHandle)parameters.GetValue(0),
                (double)parameters.GetValue(1));
            var returnValue = new CallResult(DataType.Void, null);
            return returnValue;
        }

        private CallResult ValueRaw_GET(CallParameters parameters)
        {
            var result = implementation.ValueRaw_GET(
                (LensHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.Double, result);
            return returnValue;
        }

        private CallResult ValueRaw_SET(CallParameters parameters)
        {
            implementation.ValueRaw_SET(
                (LensHandle)parameters.GetValue(0),
                (double)parameters.GetValue(1));
            var returnValue = new CallResult(DataType.Void, null);
            return returnValue;
        }

        /// <summary>
        /// Limits is a structure, so the result type is a DataTypeDefinition for StructurePrimaryId
        /// qualified by "Limits" rather than a plain DataType.
        /// </summary>
        private CallResult LimitsRaw_GET(CallParameters parameters)
        {
            var result = implementation.LimitsRaw_GET(
                (LensHandle)parameters.GetValue(0));
            var returnValue = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Limits"), result);
            return returnValue;
        }

        #endregion
    }
}
