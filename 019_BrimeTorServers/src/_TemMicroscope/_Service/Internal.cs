/*
 * Publishes three remotely callable operations on the object registered as
 * TemMicroscope.Service.Internal. The constructor registers the object, connects an
 * InternalImplementation to the server Context, then registers each method signature with a
 * handler. Each handler unpacks its arguments from the call parameters, forwards them to the
 * implementation and answers with a void result.
 */
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Common.CSharp;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    internal class Internal : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly InternalImplementation implementation;
        public Internal(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Service.Internal";
            this.applicationServer = applicationServer;
            (this.applicationServer.ObjectRegistrar).RegisterObject(Id, this);

            // The implementation gets its ServerContext before any handler is registered, so no
            // call can reach it without a context.
            implementation = new InternalImplementation();
            implementation.ServerContext = applicationServer.Context;

            // A signature is a method name plus its ordered parameter types. Here it has one
            // string argument, which the handler reads back at index 0.
            var signature = new MethodSignature("EnableScanningDetector",
                new List<DataTypeDefinition>() { DataType.String });
            methodRegistrar.RegisterMethod(signature, p => EnableScanningDetector_0(p));

            signature = new MethodSignature("DisableScanningDetector",
                new List<DataTypeDefinition>() { DataType.String });
            methodRegistrar.RegisterMethod(signature, p => DisableScanningDetector_1(p));

            // An empty type list registers a method that takes no arguments.
            signature = new MethodSignature("WaitUntilCmosProtectorIsNotBlanked",
                new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(signature, p => WaitUntilCmosProtectorIsNotBlanked_2(p));
        }
        private CallResult EnableScanningDetector_0(CallParameters parameters)
        {
            // returnValue stays null because the declared result type is Void.
            object returnValue = null;
            implementation.EnableScanningDetector(
                	(string)((ApiValueCollection)parameters).GetValue(0));
            var result = new CallResult(DataType.Void, returnValue);
            return result;
        }
        private CallResult DisableScanningDetector_1(CallParameters parameters)
        {
            object returnValue = null;
            implementation.DisableScanningDetector(
                	(string)((ApiValueCollection)parameters).GetValue(0));
            var result = new CallResult(DataType.Void, returnValue);
            return result;
        }
        private CallResult WaitUntilCmosProtectorIsNotBlanked_2(CallParameters parameters)
        {
            object returnValue = null;
            implementation.WaitUntilCmosProtectorIsNotBlanked();
            var result = new CallResult(DataType.Void, returnValue);
            return result;
        }
    }
}
