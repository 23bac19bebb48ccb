/*
 * Registers five remote endpoints that mirror IClientImplementation: two void checks and three
 * _GET property reads. Each handler forwards its call to a single ClientImplementation bound to
 * the server context. None of the handlers catches anything, so the exception raised in the
 * implementation leaves the handler before any CallResult is built.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using System;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.TemMicroscope;


namespace BrimeTor.Servers._TemMicroscope._Service._BrimeTor
{
	/// <summary>
	/// Client-side queries answered on the server, under the id
	/// "TemMicroscope.Service.BrimeTor.Client"; every endpoint ends in the exception thrown by
	/// ClientImplementation.
	/// </summary>
	class Client : ApplicationServerObjectBase, IStreamEngine
	{
		/// <summary>
		/// A single instance shared by all five handlers; its members throw
		/// ApplicationServerException whatever the input.
		/// </summary>
		readonly ClientImplementation implementation;

		public Client(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.Service.BrimeTor.Client";
			this.applicationServer = applicationServer;
			((ObjectRegistrar<IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(Id, this);
			implementation = new ClientImplementation();
			implementation.ServerContext = applicationServer.Context;

			// Takes no parameters; the handler ignores p and calls CheckStopRequested, which
			// throws before the Void result is constructed.
			var mCheckStopRequested = new MethodSignature("CheckStopRequested", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(mCheckStopRequested, p =>
			{
				object resultValue = null;
				implementation.CheckStopRequested();
				return new CallResult(DataType.Void, resultValue);
			});

			// Same shape as CheckStopRequested, but for pause; the implementation throws with its
			// own pause-specific message.
			var mCheckPauseRequested = new MethodSignature("CheckPauseRequested", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(mCheckPauseRequested, p =>
			{
				object resultValue = null;
				implementation.CheckPauseRequested();
				return new CallResult(DataType.Void, resultValue);
			});

			// Reading implementation.Version runs a getter that throws, so the String CallResult
			// below is not created.
			var mVersion_GET = new MethodSignature("Version_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(mVersion_GET, p =>
			{
				var resultValue = implementation.Version;
				return new CallResult(DataType.String, resultValue);
			});

			// The stop and pause flags follow the same pattern: a Bool result type is declared,
			// but the getter throws first.
			var mIsStopRequested_GET = new MethodSignature("IsStopRequested_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(mIsStopRequested_GET, p =>
			{
				var resultValue = implementation.IsStopRequested;
				return new CallResult(DataType.Bool, resultValue);
			});

			var mIsPauseRequested_GET = new MethodSignature("IsPauseRequested_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(mIsPauseRequested_GET, p =>
			{
				var resultValue = implementation.IsPauseRequested;
				return new CallResult(DataType.Bool, resultValue);
			});
		}
	}
}
