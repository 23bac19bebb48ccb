/*
 * Exposes detector segment properties as remotely callable methods. The constructor registers this
 * object under a fixed Id, creates the implementation that does the real work, and registers one
 * signature per property getter or setter, each bound to a private handler. Each handler reads the
 * handle from parameter 0, and for setters the new value from parameter 1. It forwards the call to
 * the implementation and wraps the outcome in a CallResult whose DataType matches the returned
 * value. Handlers read parameters by position, so each registered signature and its handler's
 * casts must agree in order and type.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    /// <summary>
    /// Adapter between the server's generic call dispatch and the typed implementation; apart from
    /// the implementation reference it keeps no state of its own.
    /// </summary>
    internal class DetectorSegmentExecutor : ApplicationServerObjectBase
    {
        #region Fields

        /// <summary>
        /// Created once in the constructor and used by every handler below; all property reads and
        /// writes go through it.
        /// </summary>
        private readonly DetectorSegmentExecutorImplementation implementation;

        #endregion

        #region Constructors

        public DetectorSegmentExecutor(TemMicroscopeServer applicationServer)
        {
            // Id is assigned before RegisterObject because that call passes Id as the key under
            // which this executor is registered.
            Id = "TemMicroscope.DynamicObjects.DetectorSegment";

            applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new DetectorSegmentExecutorImplementation();
            // The server context is handed to the implementation right after it is created, ahead
            // of any method registration below.
            implementation.ServerContext = applicationServer.Context;

            // Each getter declares a single parameter, the handle typed as
            // DynamicObjectHandlePrimaryId qualified by "DetectorSegment"; its handler casts
            // position 0 to DetectorSegmentHandle to match.
            MethodSignature methodPropertyGET_Name = new MethodSignature("Name_GET",
                new List<DataTypeDefinition>()
                    {new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")});
            methodRegistrar.RegisterMethod(methodPropertyGET_Name, Name_GET);
            MethodSignature methodPropertyGET_DetectorName = new MethodSignature("DetectorName_GET",
                new List<DataTypeDefinition>()
                    {new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")});
            methodRegistrar.RegisterMethod(methodPropertyGET_DetectorName, DetectorName_GET);
            MethodSignature methodPropertyGET_IsEnabled = new MethodSignature("IsEnabled_GET",
                new List<DataTypeDefinition>()
                    {new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")});
            methodRegistrar.RegisterMethod(methodPropertyGET_IsEnabled, IsEnabled_GET);
            // Setters add a second parameter, Bool here, which IsEnabled_SET unboxes with (bool);
            // changing the declared type on one side without the other makes the cast fail at call
            // time.
            MethodSignature methodPropertySET_IsEnabled = new MethodSignature("IsEnabled_SET",
                new List<DataTypeDefinition>()
                    {new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), DataType.Bool});
            methodRegistrar.RegisterMethod(methodPropertySET_IsEnabled, IsEnabled_SET);
            MethodSignature methodPropertyGET_Gain = new MethodSignature("Gain_GET",
                new List<DataTypeDefinition>()
                    {new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")});
            methodRegistrar.RegisterMethod(methodPropertyGET_Gain, Gain_GET);
            // Gain and Offset setters declare Double, and their handlers unbox with (double),
            // which throws InvalidCastException if the boxed value is another numeric type such as
            // int or float.
            MethodSignature methodPropertySET_Gain = new MethodSignature("Gain_SET",
                new List<DataTypeDefinition>()
                    {new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), DataType.Double});
            methodRegistrar.RegisterMethod(methodPropertySET_Gain, Gain_SET);
            MethodSignature methodPropertyGET_Offset = new MethodSignature("Offset_GET",
                new List<DataTypeDefinition>()
                    {new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")});
            methodRegistrar.RegisterMethod(methodPropertyGET_Offset, Offset_GET);
            MethodSignature methodPropertySET_Offset = new MethodSignature("Offset_SET",
                new List<DataTypeDefinition>()
                    {new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), DataType.Double});
            methodRegistrar.RegisterMethod(methodPropertySET_Offset, Offset_SET);
        }

        #endregion

        #region Private Methods For Method Registrar

#pragma warning disable CS1591
        /// <summary>
        /// Getter pattern: cast the handle, ask the implementation, and return the value tagged
        /// with the DataType that matches its C# type, String here.
        /// </summary>
        private CallResult Name_GET(CallParameters parameters)
        {
            var data0 = (DetectorSegmentHandle) parameters.GetValue(0);

            string result;
            result = implementation.Name_GET(data0);

            CallResult retVal = new CallResult(DataType.String, result);
            return retVal;
        }

        private CallResult DetectorName_GET(CallParameters parameters)
        {
            var data0 = (DetectorSegmentHandle) parameters.GetValue(0);

            string result;
            result = implementation.DetectorName_GET(data0);

            CallResult retVal = new CallResult(DataType.String, result);
            return retVal;
        }

        /// <summary>
        /// Same getter pattern, returning the enabled flag tagged as DataType.Bool.
        /// </summary>
        private CallResult IsEnabled_GET(CallParameters parameters)
        {
            var data0 = (DetectorSegmentHandle) parameters.GetValue(0);

            bool result;
            result = implementation.IsEnabled_GET(data0);

            CallResult retVal = new CallResult(DataType.Bool, result);
            return retVal;
        }

        /// <summary>
        /// Setters pass handle and value straight to the implementation and answer with a Void
        /// result carrying null, since no value is returned.
        /// </summary>
        private CallResult IsEnabled_SET(CallParameters parameters)
        {
            var data0 = (DetectorSegmentHandle) parameters.GetValue(0);
            // Unboxing to bool needs a boxed bool at position 1; a null there throws
            // NullReferenceException before the implementation is reached.
            var data1 = (bool) parameters.GetValue(1);

            implementation.IsEnabled_SET(data0, data1);

            CallResult retVal = new CallResult(DataType.Void, null);
            return retVal;
        }

        /// <summary>
        /// Double results are tagged DataType.Double so the caller knows how to read the boxed
        /// value.
        /// </summary>
        private CallResult Gain_GET(CallParameters parameters)
        {
            var data0 = (DetectorSegmentHandle) parameters.GetValue(0);

            double result;
            result = implementation.Gain_GET(data0);

            CallResult retVal = new CallResult(DataType.Double, result);
            return retVal;
        }

        private CallResult Gain_SET(CallParameters parameters)
        {
            var data0 = (DetectorSegmentHandle) parameters.GetValue(0);
            var data1 = (double) parameters.GetValue(1);

            implementation.Gain_SET(data0, data1);

            CallResult retVal = new CallResult(DataType.Void, null);
            return retVal;
        }

        private CallResult Offset_GET(CallParameters parameters)
        {
            var data0 = (DetectorSegmentHandle) parameters.GetValue(0);

            double result;
            result = implementation.Offset_GET(data0);

            CallResult retVal = new CallResult(DataType.Double, result);
            return retVal;
        }

        /// <summary>
        /// Mirrors Gain_SET: parameter 1 must be a boxed double, and the result is Void with null.
        /// </summary>
        private CallResult Offset_SET(CallParameters parameters)
        {
            var data0 = (DetectorSegmentHandle) parameters.GetValue(0);
            var data1 = (double) parameters.GetValue(1);

            implementation.Offset_SET(data0, data1);

            CallResult retVal = new CallResult(DataType.Void, null);
            return retVal;
        }
#pragma warning restore CS1591

        #endregion
    }
}
