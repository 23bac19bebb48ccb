/*
 * Creates the "TemMicroscope.Vacuum" object, registers it, and exposes one remote call, State_GET,
 * which returns the VacuumImplementation's State string. Its ColumnValves child is built last,
 * after both the object registration and the method registration.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope
{
    internal class Vacuum : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly VacuumImplementation implementation;

        public Vacuum(TemMicroscopeServer applicationServer)
        {
            this.Id = "TemMicroscope.Vacuum";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
            implementation = new VacuumImplementation();
            this.implementation.ServerContext = applicationServer.Context;
            // State_GET takes no arguments, shown by the empty type list, and the registrar routes
            // each call to the private handler below.
            MethodSignature signature8 = new MethodSignature("State_GET", new List<DataTypeDefinition>());
    this.methodRegistrar.RegisterMethod(signature8, delegate(CallParameters p) {
                return this.State_GET(p);
            });
            ColumnValves = new BrimeTor.Servers._TemMicroscope._Vacuum.ColumnValves(applicationServer);
        }

        internal BrimeTor.Servers._TemMicroscope._Vacuum.ColumnValves ColumnValves { get; private set; }
        /// <summary>
        /// Returns the implementation's State as a String-typed CallResult and never reads the
        /// CallParameters.
        /// </summary>
        private CallResult State_GET(CallParameters parameters) {
            string value = implementation.State;
            CallResult result = new CallResult(DataType.String, value);
            return result;
        }
    }
}
