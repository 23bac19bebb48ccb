/*
 * Exposes the energy filter mode as a remote object with a list of available values and a string
 * value that can be read and written. The constructor registers the object under its Id, creates
 * the implementation with the server's context, and then registers three handlers. Each handler
 * forwards to the matching property of the implementation and wraps the result with its type for
 * the caller.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
	internal class Mode : ApplicationServerObjectBase, IStreamEngine
	{
		private readonly ModeImplementation implementation;

		public Mode(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.Optics.EnergyFilter.Mode";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation = new ModeImplementation
			{
				ServerContext = applicationServer.Context
			};
			MethodSignature signature;
			// The signature names come from nameof, so the remote method names are exactly
			// AvailableValues_GET, Value_GET and Value_SET, and renaming a handler also renames
			// the remote method.
			signature = new MethodSignature(nameof(AvailableValues_GET), new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => AvailableValues_GET(p));
			signature = new MethodSignature(nameof(Value_GET), new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => Value_GET(p));
			signature = new MethodSignature(nameof(Value_SET), new List<DataTypeDefinition> { DataType.String });
			methodRegistrar.RegisterMethod(signature, p => Value_SET(p));
		}

		private CallResult AvailableValues_GET(CallParameters parameters)
		{
			var result = implementation.AvailableValues;
			// The list is wrapped so that it matches the list-of-string type definition.
			var wrapped = new ListStringWrapper(result);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), wrapped);
			return callResult;
		}

		private CallResult Value_GET(CallParameters parameters)
		{
			var result = implementation.Value;
			var callResult = new CallResult(DataType.String, result);
			return callResult;
		}

		private CallResult Value_SET(CallParameters parameters)
		{
			// The cast matches the single String argument declared for Value_SET.
			var value = (string)parameters.GetValue(0);
			implementation.Value = value;
			// A setter returns a Void result with a null value.
			var callResult = new CallResult(DataType.Void, null);
			return callResult;
		}

	}
}
