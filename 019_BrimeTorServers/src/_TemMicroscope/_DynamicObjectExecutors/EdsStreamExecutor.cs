/*
 * Publishes the EDS stream dynamic object to the application server. The constructor registers the
 * object under a fixed id, builds an implementation that shares the server context, and registers
 * the Save, GetNumberOfFileParts and GetFilePart methods by signature. Each handler unpacks
 * positional arguments from the call parameters, forwards them to the implementation, and wraps
 * the return value in a CallResult typed to match the method.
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
	internal class EdsStreamExecutor : ApplicationServerObjectBase
	{
		private readonly EdsStreamExecutorImplementation implementation;

		public EdsStreamExecutor(TemMicroscopeServer applicationServer)
		{
			this.Id = "TemMicroscope.DynamicObjects.EdsStream";
			applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);

			// The implementation and its context are set before any handler is registered, since
			// every handler reads this.implementation.
			this.implementation = new EdsStreamExecutorImplementation();
			this.implementation.ServerContext = applicationServer.Context;

			// The first parameter is a handle to an EdsStream dynamic object. Argument 0 is cast
			// to EdsStreamHandle and argument 1 to string.
			var methodSignature = new MethodSignature(
				"Save",
				new List<DataTypeDefinition>
				{
					new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsStream"),
					DataType.String
				});
			this.methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) =>
				{
					object returnValue = null;
					this.implementation.Save((Libraries.TemMicroscope.DynamicObjects.Handles.EdsStreamHandle)((ApiValueCollection)p).GetValue(0), (string)((ApiValueCollection)p).GetValue(1));
					// Save has no result, so the call returns Void with a null value.
					var result = new CallResult(DataType.Void, returnValue);
					return result;
				});
			methodSignature = new MethodSignature(
				"GetNumberOfFileParts",
				new List<DataTypeDefinition>
				{
					new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsStream")
				});
			this.methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) =>
				{
					object returnValue = null;
					returnValue = this.implementation.GetNumberOfFileParts((Libraries.TemMicroscope.DynamicObjects.Handles.EdsStreamHandle)((ApiValueCollection)p).GetValue(0));
					var result = new CallResult(DataType.Int32, returnValue);
					return result;
				});
			methodSignature = new MethodSignature(
				"GetFilePart",
				new List<DataTypeDefinition>
				{
					new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsStream"),
					DataType.Int32
				});
			this.methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) =>
				{
					object returnValue = null;
					returnValue = this.implementation.GetFilePart((Libraries.TemMicroscope.DynamicObjects.Handles.EdsStreamHandle)((ApiValueCollection)p).GetValue(0), (int)((ApiValueCollection)p).GetValue(1));
					var result = new CallResult(DataType.ByteArray, returnValue);
					return result;
				});
		}

	}
}
