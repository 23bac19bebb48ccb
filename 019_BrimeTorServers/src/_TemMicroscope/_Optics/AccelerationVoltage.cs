/*
 * Exposes an acceleration voltage to remote callers under a fixed object id, with three named
 * methods bound to handlers that forward to an AccelerationVoltageImplementation. Each handler
 * takes the untyped CallParameters, reads or writes the implementation, and wraps the outcome in a
 * CallResult tagged with the data type the caller should expect.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class AccelerationVoltage : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly AccelerationVoltageImplementation implementation;

        public AccelerationVoltage(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Optics.AccelerationVoltage";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new AccelerationVoltageImplementation();
            // The implementation gets the server context here, before any handler bound below
            // could be called.
            implementation.ServerContext = applicationServer.Context;

            // Each signature pairs a method name with its parameter types: Value_GET and
            // Limits_GET take none, and Value_SET takes one double.
            var methodSignature = new Presentation.CSharp.MethodSignature("Value_GET", new List<DataTypeDefinition> {});
            methodRegistrar.RegisterMethod(methodSignature, p => Value_GET(p));
            methodSignature = new Presentation.CSharp.MethodSignature("Value_SET", new List<DataTypeDefinition> { DataType.Double });
            methodRegistrar.RegisterMethod(methodSignature, p => Value_SET(p));
            methodSignature = new Presentation.CSharp.MethodSignature("Limits_GET", new List<DataTypeDefinition> {});
            methodRegistrar.RegisterMethod(methodSignature, p => Limits_GET(p));
        }

        private CallResult Value_GET(CallParameters parameters)
        {
            var result = implementation.Value;
            var returnResult = new CallResult(DataType.Double, result);
            
            return returnResult;
        }

        private CallResult Value_SET(CallParameters parameters)
        {
            // The first argument is unboxed as a double, which matches the Double type declared at
            // registration; a boxed value of any other type would throw InvalidCastException.
            implementation.Value = (double)parameters.GetValue(0);
            var returnResult = new CallResult(DataType.Void, null);
            
            return returnResult;
        }

        private CallResult Limits_GET(CallParameters parameters)
        {
            var result = implementation.Limits;
            // Limits is returned as a structure named "Limits" rather than as a primitive, so the
            // caller must know that structure name to read it.
            var returnResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Limits"), result);
            
            return returnResult;
        }
    }
}
