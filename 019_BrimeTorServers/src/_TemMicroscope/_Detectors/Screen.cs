/*
 * Exposes the microscope viewing screen through four parameterless methods: Insert, Retract,
 * MeasureCurrent and Position_GET. Each handler ignores its parameters and calls
 * ScreenImplementation. ScreenImplementation forwards to the screen object of the server context's
 * MicroscopeOmp. Insert and Retract answer with a Void result holding null. MeasureCurrent answers
 * with a Double. Position_GET answers with the screen position converted to a string.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers._TemMicroscope._Detectors;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Detectors
{
	internal class Screen : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
	{
		private readonly BrimeTor.Servers._TemMicroscope._Detectors.ScreenImplementation implementation;

		public Screen(BrimeTor.Servers.TemMicroscopeServer applicationServer)
		{
			this.Id = "TemMicroscope.Detectors.Screen";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
			// ScreenImplementation looks up the screen through ServerContext.MicroscopeOmp on each
			// call, so the context must be set here.
			this.implementation = new BrimeTor.Servers._TemMicroscope._Detectors.ScreenImplementation() { ServerContext = applicationServer.Context };


			// register Insert
			MethodSignature methodSignature = new MethodSignature("Insert", new List<BrimeTor.Common.CSharp.DataTypeDefinition>() );
			this.methodRegistrar.RegisterMethod(methodSignature, new Func<CallParameters, CallResult>(p => this.Insert(p)));
			// register Retract
			methodSignature = new MethodSignature("Retract", new List<BrimeTor.Common.CSharp.DataTypeDefinition>() );
			this.methodRegistrar.RegisterMethod(methodSignature, new Func<CallParameters, CallResult>(p => this.Retract(p)));
			// register MeasureCurrent
			methodSignature = new MethodSignature("MeasureCurrent", new List<BrimeTor.Common.CSharp.DataTypeDefinition>() );
			this.methodRegistrar.RegisterMethod(methodSignature, new Func<CallParameters, CallResult>(p => this.MeasureCurrent(p)));
			// register Position_GET
			methodSignature = new MethodSignature("Position_GET", new List<BrimeTor.Common.CSharp.DataTypeDefinition>() );
			// Exposes the read-only Position property as a callable method.
			this.methodRegistrar.RegisterMethod(methodSignature, new Func<CallParameters, CallResult>(p => this.Position_GET(p)));
		}
		private CallResult Insert(CallParameters parameters)
		{
			// A Void result still carries a value slot, filled with null.
			object returnValue = null;
			this.implementation.Insert();
			CallResult returnedValue = new CallResult(BrimeTor.Common.CSharp.DataType.Void, returnValue);
			return returnedValue;
		}
		private CallResult Retract(CallParameters parameters)
		{
			object returnValue = null;
			// Sets the screen to ScreenPosition.Retracted through the Omp screen.
			this.implementation.Retract();
			CallResult returnedValue = new CallResult(BrimeTor.Common.CSharp.DataType.Void, returnValue);
			return returnedValue;
		}
		private CallResult MeasureCurrent(CallParameters parameters)
		{
			object returnedValue = null;
			// The double from Screen.MeasureScreenCurrent is boxed into object for the CallResult.
			returnedValue = this.implementation.MeasureCurrent();
			return new CallResult(BrimeTor.Common.CSharp.DataType.Double, returnedValue);
		}
		private CallResult Position_GET(CallParameters parameters)
		{
            // The string comes from EnumConverter.ConvertScreenPosition, which maps the Omp screen
            // position enum.
            System.String resultValue = this.implementation.Position;
			return new CallResult(BrimeTor.Common.CSharp.DataType.String, resultValue);
		}
	}
}
