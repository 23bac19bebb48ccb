/*
 * Publishes the configuration query service as a remotely callable object. It registers itself
 * under a fixed id and creates the implementation bound to the server context. It then registers
 * one method, GetValue, which takes a single string. Calls arrive at GetValue_0, which unpacks the
 * key and wraps the implementation's text answer as a string result.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Servers._TemMicroscope._Service._BrimeTor._Server
{
    internal class Configuration : TemMicroscope.ApplicationServerObjectBase, IStreamEngine
    {
        private readonly ConfigurationImplementation implementation;

        public Configuration(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Service.BrimeTor.Server.Configuration";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
            // The context is set after the implementation's constructor has filled its dictionary;
            // this works because those entries read the context only when invoked.
            implementation = new ConfigurationImplementation {ServerContext = applicationServer.Context};

            MethodSignature methodSignature = new MethodSignature("GetValue", new List<DataTypeDefinition> { DataType.String });
            methodRegistrar.RegisterMethod(methodSignature, GetValue_0);
        }

        private CallResult GetValue_0(CallParameters parameters)
        {
            object result = null;
            // A non-string argument makes the cast throw InvalidCastException, and a key missing
            // from the dictionary throws inside the implementation.
            result = implementation.GetValue((String)parameters.GetValue(0));

            CallResult callResult = new CallResult(DataType.String, result);
            return callResult;
        }
    }
}
