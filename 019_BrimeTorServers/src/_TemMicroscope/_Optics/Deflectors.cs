/*
 * Exposes the microscope's deflector settings as remotely callable methods. The constructor
 * registers this object under a fixed id, creates a DeflectorsImplementation and hands it the
 * server Context, then registers one handler per method signature. Each handler reads positional
 * arguments from CallParameters, casts them, forwards the call to the implementation, and wraps
 * the outcome in a CallResult tagged with its data type. Getters return a Point structure or a
 * list of strings, and setters return Void.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using System.Collections.Generic;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.CSharp;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Types;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;

using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
	/// <summary>
	/// Acts as the remote-facing adapter for deflector settings; all behaviour is delegated to the
	/// implementation field, and this class only maps signatures to handlers and converts values.
	/// </summary>
	class Deflectors : ApplicationServerObjectBase, IStreamEngine
	{
		/// <summary>
		/// Backing object that every handler forwards to; it is created and given the server
		/// Context in the constructor.
		/// </summary>
		private readonly DeflectorsImplementation implementation;

		public Deflectors(TemMicroscopeServer applicationServer)
		{
			// The Id is the key that RegisterObject stores this instance under, so it must be
			// assigned before the registration on the next lines.
			this.Id = @"TemMicroscope.Optics.Deflectors";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation = new DeflectorsImplementation();
			// The Context is set before any handler is registered, so the implementation is
			// configured before the handlers are registered below.
			implementation.ServerContext = applicationServer.Context;

			// The name and the ordered type list form the signature that callers must match; here
			// one String argument, which the handler reads at index 0.
			MethodSignature methodSignatureGetDeflectorValue = new MethodSignature("GetDeflectorValue", new List<DataTypeDefinition>(){DataType.String});
			methodRegistrar.RegisterMethod(methodSignatureGetDeflectorValue, p => GetDeflectorValue_0(p));
			// The parameter order (String, then Point) must match the indices 0 and 1 that
			// SetDeflectorValue_1 reads; reordering either side breaks the casts.
			MethodSignature methodSignatureSetDeflectorValue = new MethodSignature("SetDeflectorValue", new List<DataTypeDefinition>(){DataType.String, new DataTypeDefinition(DataType.StructurePrimaryId, "Point")});
			methodRegistrar.RegisterMethod(methodSignatureSetDeflectorValue, p => SetDeflectorValue_1(p));
			MethodSignature methodSignatureGetAvailableDeflectors = new MethodSignature("GetAvailableDeflectors", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(methodSignatureGetAvailableDeflectors, p => GetAvailableDeflectors_2(p));
			// Property-style members use the _GET and _SET suffixes: each getter signature has no
			// parameters, and each setter takes exactly one Point read at index 0.
			MethodSignature methodSignatureGetGunTilt = new MethodSignature("GunTilt_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(methodSignatureGetGunTilt, p => GunTilt_GET(p));
			MethodSignature methodSignatureSetGunTilt = new MethodSignature("GunTilt_SET", new List<DataTypeDefinition>(){new DataTypeDefinition(DataType.StructurePrimaryId, "Point")});
			methodRegistrar.RegisterMethod(methodSignatureSetGunTilt, p => GunTilt_SET(p));
			MethodSignature methodSignatureGetGunShift = new MethodSignature("GunShift_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(methodSignatureGetGunShift, p => GunShift_GET(p));
			MethodSignature methodSignatureSetGunShift = new MethodSignature("GunShift_SET", new List<DataTypeDefinition>(){new DataTypeDefinition(DataType.StructurePrimaryId, "Point")});
			methodRegistrar.RegisterMethod(methodSignatureSetGunShift, p => GunShift_SET(p));
			MethodSignature methodSignatureGetBeamShift = new MethodSignature("BeamShift_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(methodSignatureGetBeamShift, p => BeamShift_GET(p));
			MethodSignature methodSignatureSetBeamShift = new MethodSignature("BeamShift_SET", new List<DataTypeDefinition>(){new DataTypeDefinition(DataType.StructurePrimaryId, "Point")});
			methodRegistrar.RegisterMethod(methodSignatureSetBeamShift, p => BeamShift_SET(p));
			MethodSignature methodSignatureGetBeamTilt = new MethodSignature("BeamTilt_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(methodSignatureGetBeamTilt, p => BeamTilt_GET(p));
			MethodSignature methodSignatureSetBeamTilt = new MethodSignature("BeamTilt_SET", new List<DataTypeDefinition>(){new DataTypeDefinition(DataType.StructurePrimaryId, "Point")});
			methodRegistrar.RegisterMethod(methodSignatureSetBeamTilt, p => BeamTilt_SET(p));
			MethodSignature methodSignatureGetImageTilt = new MethodSignature("ImageTilt_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(methodSignatureGetImageTilt, p => ImageTilt_GET(p));
			MethodSignature methodSignatureSetImageTilt = new MethodSignature("ImageTilt_SET", new List<DataTypeDefinition>(){new DataTypeDefinition(DataType.StructurePrimaryId, "Point")});
			methodRegistrar.RegisterMethod(methodSignatureSetImageTilt, p => ImageTilt_SET(p));
			MethodSignature methodSignatureGetImageShift = new MethodSignature("ImageShift_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(methodSignatureGetImageShift, p => ImageShift_GET(p));
			MethodSignature methodSignatureSetImageShift = new MethodSignature("ImageShift_SET", new List<DataTypeDefinition>(){new DataTypeDefinition(DataType.StructurePrimaryId, "Point")});
			methodRegistrar.RegisterMethod(methodSignatureSetImageShift, p => ImageShift_SET(p));
		}

		#region Api methods

		/// <summary>
		/// Looks up the named deflector and returns its value typed as a Point structure, matching
		/// the signature registered in the constructor.
		/// </summary>
		private CallResult GetDeflectorValue_0(CallParameters parameters)
		{
			object value = null;

			// The cast to string throws if argument 0 holds another type; a null argument passes
			// through the cast unchanged.
			value = this.implementation.GetDeflectorValue((string)parameters.GetValue(0));

			CallResult result;
			result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
			return result;
		}

		/// <summary>
		/// Reads the name at index 0 and the Point at index 1, then writes the value through the
		/// implementation.
		/// </summary>
		private CallResult SetDeflectorValue_1(CallParameters parameters)
		{
			object value = null;

			this.implementation.SetDeflectorValue((string)parameters.GetValue(0), (Point)parameters.GetValue(1));

			CallResult result;
			// value is still null here, because the setter produces nothing and the result is
			// tagged Void.
			result = new CallResult(DataType.Void, value);
			return result;
		}

		private CallResult GetAvailableDeflectors_2(CallParameters parameters)
		{
			object value = null;

			// The raw list comes back untyped as object and is converted on the next line.
			value = this.implementation.GetAvailableDeflectors();

            // Wrapping the value lets the result carry it as a list of strings rather than a bare
            // object.
            ListStringWrapper listString = new BrimeTor.Libraries.TemMicroscope.ListStringWrapper(value);
			CallResult result;
			// The type definition nests String inside a list type, so callers receive a typed
			// string list.
			result = new CallResult(
                new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), 
				listString);
			return result;
		}

		private CallResult GunTilt_GET(CallParameters parameters)
		{
			// Reads the current gun tilt from the implementation; no arguments are used.
			Point value = this.implementation.GunTilt;

			CallResult result;
			result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
			return result;
		}

		private CallResult GunTilt_SET(CallParameters parameters)
		{
			// Argument 0 must be a Point, as the registered GunTilt_SET signature requires, or the
			// cast fails before anything is written.
			this.implementation.GunTilt = (Point)parameters.GetValue(0);

			CallResult result;
			result = new CallResult(DataType.Void, null);
			return result;
		}

		private CallResult GunShift_GET(CallParameters parameters)
		{
			// Returns the gun shift in the same Point-typed shape as the other getters.
			Point value = this.implementation.GunShift;

			CallResult result;
			result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
			return result;
		}

		private CallResult GunShift_SET(CallParameters parameters)
		{
			// Writes the gun shift; the result carries no value.
			this.implementation.GunShift = (Point)parameters.GetValue(0);

			CallResult result;
			result = new CallResult(DataType.Void, null);
			return result;
		}

		private CallResult BeamShift_GET(CallParameters parameters)
		{
			// Returns the beam shift as a Point-typed result.
			Point value = this.implementation.BeamShift;

			CallResult result;
			result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
			return result;
		}

		private CallResult BeamShift_SET(CallParameters parameters)
		{
			// Writes the beam shift from argument 0.
			this.implementation.BeamShift = (Point)parameters.GetValue(0);

			CallResult result;
			result = new CallResult(DataType.Void, null);
			return result;
		}

		private CallResult BeamTilt_GET(CallParameters parameters)
		{
			// Returns the beam tilt as a Point-typed result.
			Point value = this.implementation.BeamTilt;

			CallResult result;
			result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
			return result;
		}

		private CallResult BeamTilt_SET(CallParameters parameters)
		{
			// Writes the beam tilt from argument 0.
			this.implementation.BeamTilt = (Point)parameters.GetValue(0);

			CallResult result;
			result = new CallResult(DataType.Void, null);
			return result;
		}

		private CallResult ImageTilt_GET(CallParameters parameters)
		{
			// Returns the image tilt as a Point-typed result.
			Point value = this.implementation.ImageTilt;

			CallResult result;
			result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
			return result;
		}

		private CallResult ImageTilt_SET(CallParameters parameters)
		{
			// Writes the image tilt from argument 0.
			this.implementation.ImageTilt = (Point)parameters.GetValue(0);

			CallResult result;
			result = new CallResult(DataType.Void, null);
			return result;
		}

		private CallResult ImageShift_GET(CallParameters parameters)
		{
			// Returns the image shift as a Point-typed result.
			Point value = this.implementation.ImageShift;

			CallResult result;
			result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
			return result;
		}

		private CallResult ImageShift_SET(CallParameters parameters)
		{
			// Writes the image shift from argument 0; as with every setter here, the Void result
			// means nothing is returned to the caller.
			this.implementation.ImageShift = (Point)parameters.GetValue(0);

			CallResult result;
			result = new CallResult(DataType.Void, null);
			return result;
		}


		#endregion
	}
}
