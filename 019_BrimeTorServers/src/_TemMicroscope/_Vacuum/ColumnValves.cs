/*
 * Exposes the vacuum column valves as the remote object "TemMicroscope.Vacuum.ColumnValves", with
 * three argument-free calls: Open, Close and State_GET. Each call is forwarded to
 * ColumnValvesImplementation, which reads the vacuum interface from the server context on every
 * access. Open and Close first throw ApplicationServerException when the valves report NotAllowed;
 * otherwise the command goes straight to the vacuum. State is the valve state converted to a
 * string by EnumConverter.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Vacuum
{
    internal class ColumnValvesImplementation : ImplementationBase, IColumnValvesImplementation
    {
        /// <summary>
        /// Not cached, so each use goes back through ServerContext.
        /// </summary>
        private IVacuum Vacuum
        {
            get { return ServerContext.MicroscopeOmp.Vacuum; }
        }

        public string State
        {
            get { return EnumConverter.ConvertColumnValvesState(Vacuum.ColumnValvesState); }
        }

        public void Open()
        {
            CheckNotAllowed();

            Vacuum.OpenColumnValves();
        }

        public void Close()
        {
            CheckNotAllowed();

            Vacuum.CloseColumnValves();
        }

        /// <summary>
        /// Only the NotAllowed state blocks a command, so Open on open valves or Close on closed
        /// valves is still passed to the vacuum.
        /// </summary>
        private void CheckNotAllowed()
        {
            if (Vacuum.ColumnValvesState == ValveState.NotAllowed)
            {
                throw new ApplicationServerException("Changing the state of column valves is not allowed.");
            }
        }
    }

    internal class ColumnValves : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly ColumnValvesImplementation implementation;

        public ColumnValves(TemMicroscopeServer applicationServer)
        {
            this.Id = "TemMicroscope.Vacuum.ColumnValves";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
            implementation = new ColumnValvesImplementation();
            this.implementation.ServerContext = applicationServer.Context;
            // The registrar maps the plain names Open and Close to the suffixed handlers Open_0
            // and Close_1.
            MethodSignature signature6 = new MethodSignature("Open", new List<DataTypeDefinition>());
    this.methodRegistrar.RegisterMethod(signature6, delegate(CallParameters p) {
                return this.Open_0(p);
            });
            MethodSignature signature7 = new MethodSignature("Close", new List<DataTypeDefinition>());
    this.methodRegistrar.RegisterMethod(signature7, delegate(CallParameters p) {
                return this.Close_1(p);
            });
            MethodSignature signature8 = new MethodSignature("State_GET", new List<DataTypeDefinition>());
    this.methodRegistrar.RegisterMethod(signature8, delegate(CallParameters p) {
                return this.State_GET(p);
            });
        }
        /// <summary>
        /// No value is produced, so the result is Void carrying null, and any exception from the
        /// implementation propagates to the caller of the registered method.
        /// </summary>
        private CallResult Open_0(CallParameters parameters)
        {
            object result = null;

            implementation.Open();
            CallResult callResult = new CallResult(DataType.Void, result);
            return callResult;
        }
        private CallResult Close_1(CallParameters parameters)
        {
            object result = null;

            implementation.Close();
            CallResult callResult = new CallResult(DataType.Void, result);
            return callResult;
        }
        private CallResult State_GET(CallParameters parameters) {
            string value = implementation.State;
            CallResult result = new CallResult(DataType.String, value);
            return result;
        }
    }
}
