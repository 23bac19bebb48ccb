/*
 * Exposes EDS detector segment properties to remote callers by binding named, typed method
 * signatures to private adapter methods. The constructor sets the object Id, registers this
 * instance under it with the server's object registrar, builds the implementation with the server
 * context, and then registers each signature with a lambda. Each adapter takes a segment handle
 * from argument 0 (and, for the setter, a bool from argument 1), forwards the call to the
 * implementation, and wraps the answer in a CallResult tagged with the matching DataType.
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
    class EdsDetectorSegmentExecutor : ApplicationServerObjectBase
    {
        /// <summary>
        /// Does the real work for every adapter below; being readonly, it is assigned once in the
        /// constructor and the same instance serves all registered calls.
        /// </summary>
        private readonly EdsDetectorSegmentExecutorImplementation implementation;

        public EdsDetectorSegmentExecutor(TemMicroscopeServer applicationServer)
        {
            // Id has to be assigned first, because the registration on the next line is keyed by
            // it.
            Id = "TemMicroscope.DynamicObjects.EdsDetectorSegment";
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);
            // The implementation gets the server's Context through an object initializer; the
            // adapters never use the context themselves.
            implementation = new EdsDetectorSegmentExecutorImplementation { ServerContext = applicationServer.Context };

            // Each signature pairs a method name with its parameter types; the first parameter is
            // a dynamic-object handle qualified by the type name "EdsDetectorSegment", which is
            // what every adapter casts argument 0 to.
            var methodSignature = new MethodSignature(methodName: "Name_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Name_GET(p));
            methodSignature = new MethodSignature(methodName: "DetectorName_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => DetectorName_GET(p));
            methodSignature = new MethodSignature(methodName: "IsEnabled_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => IsEnabled_GET(p));
            // The only setter adds a second parameter of DataType.Bool, matching the (bool) cast
            // of argument 1 in IsEnabled_SET, so the two must be changed together.
            methodSignature = new MethodSignature(methodName: "IsEnabled_SET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), DataType.Bool });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => IsEnabled_SET(p));
            methodSignature = new MethodSignature(methodName: "DeadTimeFraction_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => DeadTimeFraction_GET(p));
            methodSignature = new MethodSignature(methodName: "InputCountRate_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => InputCountRate_GET(p));
            methodSignature = new MethodSignature(methodName: "OutputCountRate_GET", parameterTypes: new[] { new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment") });
            methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => OutputCountRate_GET(p));
        }

        /// <summary>
        /// If argument 0 holds a value of another type, the cast throws at runtime, and nothing
        /// here catches it.
        /// </summary>
        private CallResult Name_GET(CallParameters parameters)
        {
            var result = implementation.Name_GET(
                (EdsDetectorSegmentHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.String, result);
            return returnValue;
        }

        private CallResult DetectorName_GET(CallParameters parameters)
        {
            var result = implementation.DetectorName_GET(
                (EdsDetectorSegmentHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.String, result);
            return returnValue;
        }

        private CallResult IsEnabled_GET(CallParameters parameters)
        {
            var result = implementation.IsEnabled_GET(
                (EdsDetectorSegmentHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.Bool, result);
            return returnValue;
        }

        /// <summary>
        /// Setters return a CallResult of DataType.Void with a null value, so the caller gets only
        /// confirmation that the call completed.
        /// </summary>
        private CallResult IsEnabled_SET(CallParameters parameters)
        {
            implementation.IsEnabled_SET(
                (EdsDetectorSegmentHandle)parameters.GetValue(0),
                (bool)parameters.GetValue(1));
            var returnValue = new CallResult(DataType.Void, null);
            return returnValue;
        }

        /// <summary>
        /// The dead-time fraction is tagged Double, while the two count rates below are tagged
        /// Int32; each tag has to agree with the type the implementation returns.
        /// </summary>
        private CallResult DeadTimeFraction_GET(CallParameters parameters)
        {
            var result = implementation.DeadTimeFraction_GET(
                (EdsDetectorSegmentHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.Double, result);
            return returnValue;
        }

        private CallResult InputCountRate_GET(CallParameters parameters)
        {
            var result = implementation.InputCountRate_GET(
                (EdsDetectorSegmentHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.Int32, result);
            return returnValue;
        }

        private CallResult OutputCountRate_GET(CallParameters parameters)
        {
            var result = implementation.OutputCountRate_GET(
                (EdsDetectorSegmentHandle)parameters.GetValue(0));
            var returnValue = new CallResult(DataType.Int32, result);
            return returnValue;
        }
    }
}
