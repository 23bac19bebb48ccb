/*
 * Exposes a string value and its list of available values as the remote object
 * "TemMicroscope.State.AptExperiment". The AptExperiment constructor registers the object and
 * three calls, Value_GET, Value_SET and AvailableValues_GET, each forwarding to
 * AptExperimentImplementation. On every access, that implementation first runs a license check,
 * which throws unless a JointPrototype license is valid, and then resolves an IAptStateController
 * from the server context. As a result, any of the three calls can fail on licensing before it
 * reaches the controller.
 */
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Servers.Implementation.State;

namespace BrimeTor.Servers._TemMicroscope._State
{
    internal class AptExperimentImplementation : ImplementationBase, IAptExperimentImplementation
    {
        /// <summary>
        /// The license check runs on each get, so a license that stops being valid takes effect at
        /// the next call rather than at construction.
        /// </summary>
        private IAptStateController StateController
        {
            get 
            {
                ServerContext.GetDependency<ILicenseChecker>().ThrowIfNotValidLicense(LicenseType.JointPrototype);

                return ServerContext.GetDependency<IAptStateController>(); 
            }
        }

        public string Value
        {
            get { return StateController.Value; }
            // The getter and setter each resolve the controller separately, so each passes its own
            // license check.
            set { StateController.Value = value; }
        }

        public List<string> AvailableValues
        {
            get { return StateController.AvailableValues; }
        }
    }

    internal class AptExperiment : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly AptExperimentImplementation implementation;

        public AptExperiment(TemMicroscopeServer applicationServer)
        {
            this.Id = "TemMicroscope.State.AptExperiment";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
            implementation = new AptExperimentImplementation();
            this.implementation.ServerContext = applicationServer.Context;
            MethodSignature signature8 = new MethodSignature("Value_GET", new List<DataTypeDefinition>());
    this.methodRegistrar.RegisterMethod(signature8, delegate(CallParameters p) {
                return this.Value_GET(p);
            });
            // Value_SET declares one String argument, which the handler reads back at index 0.
            MethodSignature signature9 = new MethodSignature("Value_SET", new List<DataTypeDefinition>
            {
                DataType.String
            });
    this.methodRegistrar.RegisterMethod(signature9, delegate(CallParameters p) {
                return this.Value_SET(p);
            });
            MethodSignature signature10 = new MethodSignature("AvailableValues_GET", new List<DataTypeDefinition>());
    this.methodRegistrar.RegisterMethod(signature10, delegate(CallParameters p) {
                return this.AvailableValues_GET(p);
            });
        }
        private CallResult Value_GET(CallParameters parameters) {
            string value = implementation.Value;
            CallResult result = new CallResult(DataType.String, value);
            return result;
        }
        private CallResult Value_SET(CallParameters parameters)
        {
            // The first argument is cast to String, and the call returns Void with a null payload.
            implementation.Value = (String)(((ApiValueCollection)parameters).GetValue(0));
            CallResult callResult = new CallResult(DataType.Void, null);
            return callResult;
        }
        private CallResult AvailableValues_GET(CallParameters parameters) {
            List<System.String> value = implementation.AvailableValues;
            // The list is wrapped and typed as a list of String for the returned CallResult.
            ListStringWrapper result = new ListStringWrapper(value);
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), result);
            return callResult;
        }
    }
}
