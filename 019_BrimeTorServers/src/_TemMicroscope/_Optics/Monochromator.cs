/*
 * Exposes the monochromator's shift and focus settings as named get and set operations on a
 * registered server object. The constructor registers the object under its Id, builds one
 * implementation tied to the server context, and registers four signatures whose lambdas forward
 * to private wrappers. Getters take no parameters and return the current value tagged with its
 * type; setters cast parameter 0 to the property's type, assign it, and return a Void result.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
	// Class: Monochromator
	internal class Monochromator : ApplicationServerObjectBase, IStreamEngine
	{
		/// <summary>
		/// One instance, created in the constructor, backs both Shift and Focus for every call.
		/// </summary>
		private readonly MonochromatorImplementation implementation;

	///////////////////////////////////////////////////////////////////////////
	// Class construction.
	///////////////////////////////////////////////////////////////////////////

		public Monochromator(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.Optics.Monochromator";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			
			implementation             = new MonochromatorImplementation();
			// Assigned before any method is registered, so wrappers reached through those
			// registrations see the context.
			implementation.ServerContext = applicationServer.Context;

			MethodSignature signature;
			signature = new MethodSignature("Shift_GET", 
			                                new List<DataTypeDefinition>
				                                {
				                                });
			methodRegistrar.RegisterMethod(signature, p => { return Shift_GET(p); });
			
			MethodSignature signature1;
			signature1 = new MethodSignature("Shift_SET", 
			                                new List<DataTypeDefinition>
				                                {
					                                new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
				                                });
			// The Point structure declared here is the type Shift_SET casts parameter 0 to.
			methodRegistrar.RegisterMethod(signature1, p => { return Shift_SET(p); });
			
			MethodSignature signature2;
			signature2 = new MethodSignature("Focus_GET", 
			                                new List<DataTypeDefinition>
				                                {
				                                });
			methodRegistrar.RegisterMethod(signature2, p => { return Focus_GET(p); });
			
			MethodSignature signature3;
			signature3 = new MethodSignature("Focus_SET", 
			                                new List<DataTypeDefinition>
				                                {
					                                DataType.Double
				                                });
			// Focus is a plain double, so both its parameter and its result use DataType.Double
			// rather than a structure definition.
			methodRegistrar.RegisterMethod(signature3, p => { return Focus_SET(p); });
			
		}

	///////////////////////////////////////////////////////////////////////////
	// Method wrapppers.
	///////////////////////////////////////////////////////////////////////////

		// Shift
		private CallResult Shift_GET(CallParameters parameters) 
		{
			Point result = implementation.Shift;
			
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), result);			
			return callResult; 
		}
		
		private CallResult Shift_SET(CallParameters parameters) 
		{
			// The cast throws InvalidCastException if parameter 0 holds a non-null value of a type
			// other than Point.
			implementation.Shift = (Point)parameters.GetValue(0);
			
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		
		// Focus
		private CallResult Focus_GET(CallParameters parameters) 
		{
			double result = implementation.Focus;
			
			CallResult callResult = new CallResult(DataType.Double, result);			
			return callResult; 
		}
		
		private CallResult Focus_SET(CallParameters parameters) 
		{
			// Unboxing to double needs a boxed double exactly; a boxed int or float throws
			// InvalidCastException.
			implementation.Focus = (double)parameters.GetValue(0);
			
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		

	}//class
}//namespace
