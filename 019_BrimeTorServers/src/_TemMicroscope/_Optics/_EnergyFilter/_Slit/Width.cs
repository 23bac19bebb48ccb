/*
 * Exposes the slit width as a remote object with a double value that can be read and written, plus
 * its allowed limits. The constructor registers the object under its Id, creates the
 * implementation with the server's context, and registers the three handlers under names taken
 * from nameof. The handlers forward to WidthImplementation and wrap each result with its type.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter._Slit
{
	internal class Width : ApplicationServerObjectBase, IStreamEngine
	{
		private readonly WidthImplementation implementation;

		public Width(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.Optics.EnergyFilter.Slit.Width";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation = new WidthImplementation
			{
				ServerContext = applicationServer.Context
			};
			MethodSignature signature;
			signature = new MethodSignature(nameof(Value_GET), new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => Value_GET(p));
			signature = new MethodSignature(nameof(Value_SET), new List<DataTypeDefinition> { DataType.Double });
			methodRegistrar.RegisterMethod(signature, p => Value_SET(p));
			signature = new MethodSignature(nameof(Limits_GET), new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => Limits_GET(p));
		}

		private CallResult Value_GET(CallParameters parameters)
		{
			var result = implementation.Value;
			var callResult = new CallResult(DataType.Double, result);
			return callResult;
		}

		private CallResult Value_SET(CallParameters parameters)
		{
			// The unboxing cast needs the argument to be a boxed double, which the Double type in
			// the Value_SET signature declares; a boxed value of any other type would throw
			// InvalidCastException.
			var value = (double)parameters.GetValue(0);
			implementation.Value = value;
			var callResult = new CallResult(DataType.Void, null);
			return callResult;
		}

		private CallResult Limits_GET(CallParameters parameters)
		{
			var result = implementation.Limits;
			// Limits is sent as a structure type named "Limits".
			var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Limits"), result);
			return callResult;
		}
	}
}
