/*
 * Exposes a magnification implementation as a registered server object whose operations are
 * invoked by name. The constructor registers the object under its Id, creates one implementation
 * bound to the server context, then registers four signatures, each pairing a method name and
 * parameter type list with a lambda. Each lambda forwards the call parameters to a private
 * wrapper, which reads or writes the implementation and packs the outcome into a CallResult tagged
 * with its data type.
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
	// Class: Magnification
	internal class Magnification : ApplicationServerObjectBase, IStreamEngine
	{
		/// <summary>
		/// The single instance that every wrapper reads and writes; it is created in the
		/// constructor and, being readonly, never replaced.
		/// </summary>
		private readonly MagnificationImplementation implementation;

	///////////////////////////////////////////////////////////////////////////
	// Class construction.
	///////////////////////////////////////////////////////////////////////////

		public Magnification(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.Optics.Magnification";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			
			implementation             = new MagnificationImplementation();
			// The context is assigned before any method is registered, so every wrapper reached
			// through the registrations below finds it set.
			implementation.ServerContext = applicationServer.Context;

			MethodSignature signature;
			signature = new MethodSignature("Increase", 
			                                new List<DataTypeDefinition>
				                                {
					                                DataType.Int32
				                                });
			// The lambda runs the wrapper only when the registered method is invoked; the one
			// Int32 listed here is what Increase_0 reads at index 0.
			methodRegistrar.RegisterMethod(signature, p => { return Increase_0(p); });
			
			MethodSignature signature1;
			signature1 = new MethodSignature("AvailableValues_GET", 
			                                new List<DataTypeDefinition>
				                                {
				                                });
			methodRegistrar.RegisterMethod(signature1, p => { return AvailableValues_GET(p); });
			
			MethodSignature signature2;
			signature2 = new MethodSignature("Value_GET", 
			                                new List<DataTypeDefinition>
				                                {
				                                });
			methodRegistrar.RegisterMethod(signature2, p => { return Value_GET(p); });
			
			MethodSignature signature3;
			signature3 = new MethodSignature("Value_SET", 
			                                new List<DataTypeDefinition>
				                                {
					                                new DataTypeDefinition(DataType.StructurePrimaryId, "MagnificationData")
				                                });
			// The parameter is declared as the MagnificationData structure, the same type
			// Value_SET casts parameter 0 to.
			methodRegistrar.RegisterMethod(signature3, p => { return Value_SET(p); });
			
		}

	///////////////////////////////////////////////////////////////////////////
	// Method wrapppers.
	///////////////////////////////////////////////////////////////////////////

		// Increase
		private CallResult Increase_0(CallParameters parameters) 
		{
			object result = null;
			// GetValue(0) returns an object and the (int) cast unboxes it, so a value boxed as any
			// other type, such as a long, throws InvalidCastException.
			result = implementation.Increase((int)parameters.GetValue(0));
			
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "MagnificationData"), result);			
			return callResult; 
		}
		
		// AvailableValues
		private CallResult AvailableValues_GET(CallParameters parameters) 
		{
			List<MagnificationData> result = implementation.AvailableValues;
			
			ListMagnificationDataWrapper wrapper = new ListMagnificationDataWrapper(result);
			// The declared type nests the structure definition inside a list definition,
			// describing the wrapper as a list of MagnificationData.
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "MagnificationData")), wrapper);			
			return callResult; 
		}
		
		// Value
		private CallResult Value_GET(CallParameters parameters) 
		{
			MagnificationData result = implementation.Value;
			
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "MagnificationData"), result);			
			return callResult; 
		}
		
		private CallResult Value_SET(CallParameters parameters) 
		{
			implementation.Value = (MagnificationData)parameters.GetValue(0);
			
			// Setters return a Void result with a null value, reporting completion with no data.
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		

	}//class
}//namespace
