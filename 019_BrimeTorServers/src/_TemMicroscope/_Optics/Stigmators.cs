/*
 * Exposes four stigmator settings, objective, diffraction, condenser and gun, as named get and set
 * operations on a registered server object. The constructor registers the object under its Id,
 * creates one implementation tied to the server context, and then registers eight signatures: a
 * _GET with no parameters and a _SET with one Point parameter for each setting. Each signature's
 * lambda forwards to a private wrapper that reads or writes the matching implementation property.
 * Getters return the Point tagged with the Point structure type; setters cast parameter 0 to
 * Point, assign it, and return a Void result.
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
	// Class: Stigmators
	internal class Stigmators : ApplicationServerObjectBase, IStreamEngine
	{
		/// <summary>
		/// The single implementation behind all eight operations; created in the constructor and
		/// never replaced, since the field is readonly.
		/// </summary>
		private readonly StigmatorsImplementation implementation;

	///////////////////////////////////////////////////////////////////////////
	// Class construction.
	///////////////////////////////////////////////////////////////////////////

		public Stigmators(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.Optics.Stigmators";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			
			implementation             = new StigmatorsImplementation();
			// The context is assigned before any of the eight methods is registered.
			implementation.ServerContext = applicationServer.Context;

			MethodSignature signature;
			signature = new MethodSignature("ObjectiveStigmator_GET", 
			                                new List<DataTypeDefinition>
				                                {
				                                });
			// Each signature pairs a method name with its parameter types; getters list none, and
			// the getter wrappers never read the parameters object.
			methodRegistrar.RegisterMethod(signature, p => { return ObjectiveStigmator_GET(p); });
			
			MethodSignature signature1;
			signature1 = new MethodSignature("ObjectiveStigmator_SET", 
			                                new List<DataTypeDefinition>
				                                {
					                                new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
				                                });
			// All four setters declare the same single Point parameter, matching the Point cast
			// each setter wrapper applies to parameter 0.
			methodRegistrar.RegisterMethod(signature1, p => { return ObjectiveStigmator_SET(p); });
			
			MethodSignature signature2;
			signature2 = new MethodSignature("DiffractionStigmator_GET", 
			                                new List<DataTypeDefinition>
				                                {
				                                });
			methodRegistrar.RegisterMethod(signature2, p => { return DiffractionStigmator_GET(p); });
			
			MethodSignature signature3;
			signature3 = new MethodSignature("DiffractionStigmator_SET", 
			                                new List<DataTypeDefinition>
				                                {
					                                new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
				                                });
			// Diffraction and condenser follow the same GET/SET pairing; only the name and the
			// implementation property differ.
			methodRegistrar.RegisterMethod(signature3, p => { return DiffractionStigmator_SET(p); });
			
			MethodSignature signature4;
			signature4 = new MethodSignature("CondenserStigmator_GET", 
			                                new List<DataTypeDefinition>
				                                {
				                                });
			methodRegistrar.RegisterMethod(signature4, p => { return CondenserStigmator_GET(p); });
			
			MethodSignature signature5;
			signature5 = new MethodSignature("CondenserStigmator_SET", 
			                                new List<DataTypeDefinition>
				                                {
					                                new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
				                                });
			methodRegistrar.RegisterMethod(signature5, p => { return CondenserStigmator_SET(p); });
			
			MethodSignature signature6;
			signature6 = new MethodSignature("GunStigmator_GET", 
			                                new List<DataTypeDefinition>
				                                {
				                                });
			methodRegistrar.RegisterMethod(signature6, p => { return GunStigmator_GET(p); });
			
			MethodSignature signature7;
			signature7 = new MethodSignature("GunStigmator_SET", 
			                                new List<DataTypeDefinition>
				                                {
					                                new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
				                                });
			// The last registration; after this the object answers to the eight names registered
			// above.
			methodRegistrar.RegisterMethod(signature7, p => { return GunStigmator_SET(p); });
			
		}

	///////////////////////////////////////////////////////////////////////////
	// Method wrapppers.
	///////////////////////////////////////////////////////////////////////////

		// ObjectiveStigmator
		private CallResult ObjectiveStigmator_GET(CallParameters parameters) 
		{
			Point result = implementation.ObjectiveStigmator;
			
			// The result type names the Point structure, the same type the setters declare for
			// their parameter, so a value read here has the type the matching setter accepts.
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), result);			
			return callResult; 
		}
		
		private CallResult ObjectiveStigmator_SET(CallParameters parameters) 
		{
			// The cast to Point throws InvalidCastException when parameter 0 holds a non-null
			// value of another type.
			implementation.ObjectiveStigmator = (Point)parameters.GetValue(0);
			
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		
		// DiffractionStigmator
		private CallResult DiffractionStigmator_GET(CallParameters parameters) 
		{
			Point result = implementation.DiffractionStigmator;
			
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), result);			
			return callResult; 
		}
		
		private CallResult DiffractionStigmator_SET(CallParameters parameters) 
		{
			// Writes straight through to the diffraction property; this wrapper applies no range
			// or validity check before assignment.
			implementation.DiffractionStigmator = (Point)parameters.GetValue(0);
			
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		
		// CondenserStigmator
		private CallResult CondenserStigmator_GET(CallParameters parameters) 
		{
			Point result = implementation.CondenserStigmator;
			
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), result);			
			return callResult; 
		}
		
		private CallResult CondenserStigmator_SET(CallParameters parameters) 
		{
			// As with the other setters, the value is assigned as received and the Void result
			// carries no echo of it.
			implementation.CondenserStigmator = (Point)parameters.GetValue(0);
			
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		
		// GunStigmator
		private CallResult GunStigmator_GET(CallParameters parameters) 
		{
			Point result = implementation.GunStigmator;
			
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), result);			
			return callResult; 
		}
		
		private CallResult GunStigmator_SET(CallParameters parameters) 
		{
			implementation.GunStigmator = (Point)parameters.GetValue(0);
			
			// A Void type with a null value is how every setter in this object reports completion.
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		

	}//class
}//namespace
