/*
 * Client-side proxy for the version 2 transformations contract. Each public call packs its
 * arguments into a CallRequest of named generic values and sends it through the client built from
 * the channel and scope. It then turns a failed response into a typed exception, or unpacks the
 * return value. Generalize methods turn enums into Int32-backed enumeration values and structures
 * into numbered members. Specialize methods reverse this by type name and member id, so both ends
 * must agree on those names and ids. The constructor registers to-string converters for the
 * enumerations, and Destroy or the finalizer releases the object reference.
 */
using Sky;
using System;
using System.Collections.Generic;
using Sky.Rpc;
using Sky.CallContext.Clients;
using Sky.CallContext;
using Sky.Exceptions.Infrastructure;
using Sky.Exceptions;
using Type = Sky.Rpc.Type;

namespace Evbera.Calibrations.Transformations
{

	#region Generated client implementation for the contract 'Evbera.Calibrations.Transformations.ITransformations_2' version '2'
	internal class ClientTransformations_2 : IClientObject, ITransformations_2
	{
		/// <summary>
		/// Built once in the constructor. Every call derives its executing-object reference from
		/// it, and Destroy hands it back to the generic client for release.
		/// </summary>
		private readonly Sky.Rpc.ObjectReference localReference;
		/// <summary>
		/// Created from the channel and scope passed to the constructor. It performs every remote
		/// call and the release in Destroy.
		/// </summary>
		private readonly Sky.Rpc.IClient genericClient;

		// Constructor
		internal ClientTransformations_2(Sky.Rpc.ObjectReference globalReference, Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
		{
			// Only the object type and lifetime of the global reference carry over into the local
			// reference. The other two arguments are fixed here.
			this.localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
			this.genericClient = ClientFactory.CreateClient(channel, scope);
			// Each converter is keyed by the full enumeration type name, which must equal the Name
			// string used by the matching Generalize or Specialize method, or lookups by name will
			// not find it.
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.ColumnOperatingMode", EvberaCalibrationsCommonColumnOperatingModeToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.EftemMode", EvberaCalibrationsCommonEftemModeToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.HolographyMode", EvberaCalibrationsCommonHolographyModeToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.IlluminationMode", EvberaCalibrationsCommonIlluminationModeToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.MagnificationMode", EvberaCalibrationsCommonMagnificationModeToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.ObjectiveMode", EvberaCalibrationsCommonObjectiveModeToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.ProbeMode", EvberaCalibrationsCommonProbeModeToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.ProjectorMode", EvberaCalibrationsCommonProjectorModeToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.XlMode", EvberaCalibrationsCommonXlModeToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.CoordinateSystemType", EvberaCalibrationsTransformationsCoordinateSystemTypeToString);
			// Calibrations only ever comes back from the service, inside CalibrationResult, so it
			// gets a converter here but has no Generalize method.
			genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.Calibrations", EvberaCalibrationsTransformationsCalibrationsToString);
		}
		// Destructor
		~ClientTransformations_2()
		{
			((IClientObject) this).Destroy();
		}
		// Members

		public Sky.Rpc.ObjectReference LocalReference 
		{
			get { return localReference; } 
		}
		
		/// <summary>
		/// Releases the remote object through the generic client; the finalizer also calls this.
		/// SuppressFinalize runs only after DestroyObject returns, so an object destroyed
		/// explicitly is not released a second time by the finalizer. If DestroyObject throws,
		/// finalization stays registered.
		/// </summary>
		void IClientObject.Destroy()
		{
			genericClient.DestroyObject(localReference);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Sends from, to, v and settings as named parameters in that order and returns the remote
		/// result as a Vector2D. A failure whose type is CalibrationNotAvailable,
		/// CalibrationsReaderException or NotImplemented is rethrown as that exception. Any other
		/// failure becomes UnknownException.
		/// </summary>
		public Evbera.Calibrations.Common.Vector2D Transform(CoordinateSystemType from, CoordinateSystemType to, Evbera.Calibrations.Common.Vector2D v, Evbera.Calibrations.Common.MicroscopeSettings settings)
		{	
    		CallRequest callRequest;
    		callRequest = new CallRequest();
    		// Each request gets its own reference derived from LocalReference rather than the
    		// stored field itself.
    		callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    		callRequest.MethodName = "Transform";
    		// Parameter names are the remote method's argument names. The enum is sent as its
    		// Int32 value under the CoordinateSystemType type name.
    		CallParameter fromParameter = new CallParameter("from", GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(from));
    		callRequest.AddParameter(fromParameter);
    		CallParameter toParameter = new CallParameter("to", GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(to));
    		callRequest.AddParameter(toParameter);
    		CallParameter vParameter = new CallParameter("v", GeneralizeEvberaCalibrationsCommonVector2D(v));
    		callRequest.AddParameter(vParameter);
    		// Settings are flattened into a thirteen-member structure before the request is sent.
    		CallParameter settingsParameter = new CallParameter("settings", GeneralizeEvberaCalibrationsCommonMicroscopeSettings(settings));
    		callRequest.AddParameter(settingsParameter);
    				
    		// ReturnValue is read only after the failure checks below have run. Because the last
    		// check throws on any failure, a failed response never reaches the unpacking code.
    		CallResponse callResponse = genericClient.PerformCall(callRequest);
    		
			// Order matters: each typed check matches one exact ExceptionType string, while the
			// UnknownException check throws on any failure. It therefore has to come last, or it
			// would hide the typed exceptions.
			SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationNotAvailable(callResponse);
			SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(callResponse);
			SpecializeAndThrowEvberaCalibrationsExceptionsNotImplemented(callResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    		return SpecializeEvberaCalibrationsCommonVector2D(callResponse.ReturnValue);    		
		}

		/// <summary>
		/// Same flow as Transform, without a vector. CalibrationNotAvailable is not checked here,
		/// so a failure of that type reaches the caller as UnknownException. The result unpacks to
		/// a flag and a list of missing calibrations.
		/// </summary>
		public CalibrationResult IsTransformationCalibrated(CoordinateSystemType from, CoordinateSystemType to, Evbera.Calibrations.Common.MicroscopeSettings settings)
		{	
    		CallRequest callRequest;
    		callRequest = new CallRequest();
    		callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    		callRequest.MethodName = "IsTransformationCalibrated";
    		CallParameter fromParameter = new CallParameter("from", GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(from));
    		callRequest.AddParameter(fromParameter);
    		CallParameter toParameter = new CallParameter("to", GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(to));
    		callRequest.AddParameter(toParameter);
    		CallParameter settingsParameter = new CallParameter("settings", GeneralizeEvberaCalibrationsCommonMicroscopeSettings(settings));
    		callRequest.AddParameter(settingsParameter);
    				
    		CallResponse callResponse = genericClient.PerformCall(callRequest);
    		
			SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(callResponse);
			SpecializeAndThrowEvberaCalibrationsExceptionsNotImplemented(callResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    		return SpecializeEvberaCalibrationsTransformationsCalibrationResult(callResponse.ReturnValue);    		
		}

		/// <summary>
		/// Sends no parameters. Only a failure typed Sky.Exceptions.CustomException is rethrown as
		/// that exception; every other failure becomes UnknownException.
		/// </summary>
		public Evbera.Calibrations.Common.Version GetSoftwareVersion()
		{	
    		CallRequest callRequest;
    		callRequest = new CallRequest();
    		callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    		callRequest.MethodName = "GetSoftwareVersion";
    				
    		CallResponse callResponse = genericClient.PerformCall(callRequest);
    		
			SpecializeAndThrowSkyExceptionsCustomException(callResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    		return SpecializeEvberaCalibrationsCommonVersion(callResponse.ReturnValue);    		
		}


		// Methods
		private GenericValue GeneralizeEvberaCalibrationsCommonColumnOperatingMode(Evbera.Calibrations.Common.ColumnOperatingMode specificValue)
		{
			// Enumerations travel as their Int32 value, tagged with the full type name and an
			// Int32 underlying kind. For example, a member with underlying value 2 is sent as 2
			// under this name, and the receiver must know the same name to convert it back.
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Common.ColumnOperatingMode";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		/// <summary>
		/// Same scheme as ColumnOperatingMode, under the EftemMode type name.
		/// </summary>
		private GenericValue GeneralizeEvberaCalibrationsCommonEftemMode(Evbera.Calibrations.Common.EftemMode specificValue)
		{
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Common.EftemMode";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		private GenericValue GeneralizeEvberaCalibrationsCommonHolographyMode(Evbera.Calibrations.Common.HolographyMode specificValue)
		{
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Common.HolographyMode";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		private GenericValue GeneralizeEvberaCalibrationsCommonIlluminationMode(Evbera.Calibrations.Common.IlluminationMode specificValue)
		{
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Common.IlluminationMode";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		private GenericValue GeneralizeEvberaCalibrationsCommonMagnificationMode(Evbera.Calibrations.Common.MagnificationMode specificValue)
		{
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Common.MagnificationMode";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		/// <summary>
		/// Packs the settings as members numbered 1 to 13. The Specialize methods in this class
		/// look members up by these numeric ids, so renumbering a member changes what a reader
		/// finds under that id, even if the names stay the same.
		/// </summary>
		private GenericValue GeneralizeEvberaCalibrationsCommonMicroscopeSettings(Evbera.Calibrations.Common.MicroscopeSettings specificStructure)
		{
			// The null check runs before any member of the settings is read.
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			GenericStructureMatter genericStructure = new GenericStructureMatter();
			GenericStructureMember memberHighVoltage = new GenericStructureMember(1, "HighVoltage", GeneralizeDouble(specificStructure.HighVoltage));
			genericStructure.AddMember(memberHighVoltage);
			GenericStructureMember memberColumnOperatingMode = new GenericStructureMember(2, "ColumnOperatingMode", GeneralizeEvberaCalibrationsCommonColumnOperatingMode(specificStructure.ColumnOperatingMode));
			genericStructure.AddMember(memberColumnOperatingMode);
			GenericStructureMember memberObjectiveMode = new GenericStructureMember(3, "ObjectiveMode", GeneralizeEvberaCalibrationsCommonObjectiveMode(specificStructure.ObjectiveMode));
			genericStructure.AddMember(memberObjectiveMode);
			GenericStructureMember memberProjectorMode = new GenericStructureMember(4, "ProjectorMode", GeneralizeEvberaCalibrationsCommonProjectorMode(specificStructure.ProjectorMode));
			genericStructure.AddMember(memberProjectorMode);
			GenericStructureMember memberProbeMode = new GenericStructureMember(5, "ProbeMode", GeneralizeEvberaCalibrationsCommonProbeMode(specificStructure.ProbeMode));
			genericStructure.AddMember(memberProbeMode);
			GenericStructureMember memberEftemMode = new GenericStructureMember(6, "EftemMode", GeneralizeEvberaCalibrationsCommonEftemMode(specificStructure.EftemMode));
			genericStructure.AddMember(memberEftemMode);
			// CameraIdentification is the only string member and goes through GeneralizeString's
			// null check. The doubles and enumerations are value types and need none.
			GenericStructureMember memberCameraIdentification = new GenericStructureMember(7, "CameraIdentification", GeneralizeString(specificStructure.CameraIdentification));
			genericStructure.AddMember(memberCameraIdentification);
			GenericStructureMember memberMagnificationMode = new GenericStructureMember(8, "MagnificationMode", GeneralizeEvberaCalibrationsCommonMagnificationMode(specificStructure.MagnificationMode));
			genericStructure.AddMember(memberMagnificationMode);
			GenericStructureMember memberXlMode = new GenericStructureMember(9, "XlMode", GeneralizeEvberaCalibrationsCommonXlMode(specificStructure.XlMode));
			genericStructure.AddMember(memberXlMode);
			GenericStructureMember memberHolographyMode = new GenericStructureMember(10, "HolographyMode", GeneralizeEvberaCalibrationsCommonHolographyMode(specificStructure.HolographyMode));
			genericStructure.AddMember(memberHolographyMode);
			GenericStructureMember memberIlluminationMode = new GenericStructureMember(11, "IlluminationMode", GeneralizeEvberaCalibrationsCommonIlluminationMode(specificStructure.IlluminationMode));
			genericStructure.AddMember(memberIlluminationMode);
			GenericStructureMember memberNominalMagnification = new GenericStructureMember(12, "NominalMagnification", GeneralizeDouble(specificStructure.NominalMagnification));
			genericStructure.AddMember(memberNominalMagnification);
			GenericStructureMember memberRotation = new GenericStructureMember(13, "Rotation", GeneralizeDouble(specificStructure.Rotation));
			genericStructure.AddMember(memberRotation);
			// The structure is tagged with the full type name only after all thirteen members are
			// added.
			Type genericType = new Type(TypeKind.Structure, "Evbera.Calibrations.Common.MicroscopeSettings");
			GenericValue result = new GenericValue(genericType, genericStructure);
			return result;
		}
		
		private GenericValue GeneralizeEvberaCalibrationsCommonObjectiveMode(Evbera.Calibrations.Common.ObjectiveMode specificValue)
		{
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Common.ObjectiveMode";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		private GenericValue GeneralizeEvberaCalibrationsCommonProbeMode(Evbera.Calibrations.Common.ProbeMode specificValue)
		{
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Common.ProbeMode";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		private GenericValue GeneralizeEvberaCalibrationsCommonProjectorMode(Evbera.Calibrations.Common.ProjectorMode specificValue)
		{
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Common.ProjectorMode";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		/// <summary>
		/// X is member 1 and Y is member 2; SpecializeEvberaCalibrationsCommonVector2D reads the
		/// same ids back.
		/// </summary>
		private GenericValue GeneralizeEvberaCalibrationsCommonVector2D(Evbera.Calibrations.Common.Vector2D specificStructure)
		{
			// The null check comes before X and Y are read.
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			GenericStructureMatter genericStructure = new GenericStructureMatter();
			GenericStructureMember memberX = new GenericStructureMember(1, "X", GeneralizeDouble(specificStructure.X));
			genericStructure.AddMember(memberX);
			GenericStructureMember memberY = new GenericStructureMember(2, "Y", GeneralizeDouble(specificStructure.Y));
			genericStructure.AddMember(memberY);
			Type genericType = new Type(TypeKind.Structure, "Evbera.Calibrations.Common.Vector2D");
			GenericValue result = new GenericValue(genericType, genericStructure);
			return result;
		}
		
		private GenericValue GeneralizeEvberaCalibrationsCommonXlMode(Evbera.Calibrations.Common.XlMode specificValue)
		{
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Common.XlMode";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		/// <summary>
		/// Used for both the from and to arguments of Transform and IsTransformationCalibrated.
		/// </summary>
		private GenericValue GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(Evbera.Calibrations.Transformations.CoordinateSystemType specificValue)
		{
			Type genericType = new Type(TypeKind.Enumeration);
			genericType.Name = "Evbera.Calibrations.Transformations.CoordinateSystemType";
			genericType.EnumerationUnderlyingTypeKind = TypeKind.Int32;
			GenericValue result = new GenericValue(genericType, (Int32) specificValue);
			return result;
		}
		
		/// <summary>
		/// Doubles go as Float64 with no null check, since Double is a value type. SpecializeDouble
		/// expects the same kind on the way back.
		/// </summary>
		private GenericValue GeneralizeDouble(Double specificValue)
		{
			Type genericType = new Type(TypeKind.Float64);
			GenericValue result = new GenericValue(genericType, specificValue);
			return result;
		}
		
		private GenericValue GeneralizeString(String specificValue) 
		{
			// Strings are the only primitive here that can be null, so only they get this check.
			TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
			Type genericType = new Type(TypeKind.String);
			GenericValue result = new GenericValue(genericType, specificValue);
			return result;
		}
		
		/// <summary>
		/// Throws only when the response failed and its ExceptionType equals this exact name;
		/// otherwise it returns so the next check can run. ErrorData is read only once IsFailure is
		/// true, and the remote message is passed into the new exception.
		/// </summary>
		private void SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationNotAvailable(CallResponse callResponse)
		{
			if (callResponse.IsFailure && (callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CalibrationNotAvailable"))
			{
				throw new Evbera.Calibrations.Exceptions.CalibrationNotAvailable(callResponse.ErrorData.Message);
			}
		}
		
		private void SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(CallResponse callResponse)
		{
			if (callResponse.IsFailure && (callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CalibrationsReaderException"))
			{
				throw new Evbera.Calibrations.Exceptions.CalibrationsReaderException(callResponse.ErrorData.Message);
			}
		}
		
		private void SpecializeAndThrowEvberaCalibrationsExceptionsNotImplemented(CallResponse callResponse)
		{
			if (callResponse.IsFailure && (callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.NotImplemented"))
			{
				throw new Evbera.Calibrations.Exceptions.NotImplemented(callResponse.ErrorData.Message);
			}
		}
		
		/// <summary>
		/// The match is on the exact string, so a failure of a subtype or a differently named type
		/// falls through to the catch-all.
		/// </summary>
		private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
		{
			if (callResponse.IsFailure && (callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException"))
			{
				throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
			}
		}
		
		/// <summary>
		/// Catch-all: throws on any failure, whatever its ExceptionType, and does nothing on
		/// success. Every call site places it after its typed checks.
		/// </summary>
		private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
		{
			if (callResponse.IsFailure)
			{
				throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
			}
		}
		
		/// <summary>
		/// The kind and name are checked before Matter is cast to GenericStructureMatter. Members
		/// are fetched by the structure name plus numeric id, so X must be id 1 and Y id 2.
		/// </summary>
		private Evbera.Calibrations.Common.Vector2D SpecializeEvberaCalibrationsCommonVector2D(GenericValue genericStructure)
		{
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.Calibrations.Common.Vector2D");
			GenericStructureMatter typedStructure = (GenericStructureMatter) genericStructure.Matter;
			Evbera.Calibrations.Common.Vector2D result = new Evbera.Calibrations.Common.Vector2D();
			result.X = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Vector2D", typedStructure, 1));
			result.Y = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Vector2D", typedStructure, 2));
			return result;
		}
		
		/// <summary>
		/// Major, Minor, Patch and Build are required members 1 to 4, each checked as Int32 before
		/// it is unboxed.
		/// </summary>
		private Evbera.Calibrations.Common.Version SpecializeEvberaCalibrationsCommonVersion(GenericValue genericStructure)
		{
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.Calibrations.Common.Version");
			GenericStructureMatter typedStructure = (GenericStructureMatter) genericStructure.Matter;
			Evbera.Calibrations.Common.Version result = new Evbera.Calibrations.Common.Version();
			result.Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", typedStructure, 1));
			result.Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", typedStructure, 2));
			result.Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", typedStructure, 3));
			result.Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", typedStructure, 4));
			return result;
		}
		
		/// <summary>
		/// Member 1 is the RequiredCalibrationsAvailable flag and member 2 the list of missing
		/// calibrations, which is unpacked element by element.
		/// </summary>
		private Evbera.Calibrations.Transformations.CalibrationResult SpecializeEvberaCalibrationsTransformationsCalibrationResult(GenericValue genericStructure)
		{
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.Calibrations.Transformations.CalibrationResult");
			GenericStructureMatter typedStructure = (GenericStructureMatter) genericStructure.Matter;
			Evbera.Calibrations.Transformations.CalibrationResult result = new Evbera.Calibrations.Transformations.CalibrationResult();
			result.RequiredCalibrationsAvailable = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Transformations.CalibrationResult", typedStructure, 1));
			result.MissingCalibrations = SpecializeListEvberaCalibrationsTransformationsCalibrations(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Transformations.CalibrationResult", typedStructure, 2));
			return result;
		}
		
		/// <summary>
		/// After the name and Int32 underlying kind are checked, the value is cast straight to the
		/// enum. A C# enum cast does not verify that the number names a defined member.
		/// </summary>
		private Evbera.Calibrations.Transformations.Calibrations SpecializeEvberaCalibrationsTransformationsCalibrations(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.Calibrations", TypeKind.Int32);
			return (Evbera.Calibrations.Transformations.Calibrations) genericValue.Value;
		}
		
		/// <summary>
		/// Each primitive Specialize method checks the generic kind before unboxing, so the
		/// unboxing cast below always sees the kind it expects.
		/// </summary>
		private Boolean SpecializeBool(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Bool);
			return (Boolean) genericValue.Value;
		}
		
		private Double SpecializeDouble(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Float64);
			return (Double) genericValue.Value;
		}
		
		private Int32 SpecializeInt32(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Int32);
			return (Int32) genericValue.Value;
		}
		
		/// <summary>
		/// Converts elements in their received order. An empty list yields an empty List, and each
		/// element must pass the Calibrations enumeration check in
		/// SpecializeEvberaCalibrationsTransformationsCalibrations.
		/// </summary>
		private List<Evbera.Calibrations.Transformations.Calibrations> SpecializeListEvberaCalibrationsTransformationsCalibrations(GenericValue genericList)
		{
			TypeChecker.Check(genericList, TypeKind.List);
			GenericListMatter typedList = (GenericListMatter) genericList.Matter;
			List<Evbera.Calibrations.Transformations.Calibrations> result = new List<Evbera.Calibrations.Transformations.Calibrations>();
			foreach (GenericValue item in typedList.Elements)
			{
				Evbera.Calibrations.Transformations.Calibrations listItem = SpecializeEvberaCalibrationsTransformationsCalibrations(item);
				result.Add(listItem);
			}
			return result;
		}
		
		/// <summary>
		/// Converter registered in the constructor: it checks the name and Int32 kind, then formats
		/// with Enum.ToString. That gives the member name, or the plain number for an undefined
		/// value.
		/// </summary>
		private String EvberaCalibrationsCommonColumnOperatingModeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ColumnOperatingMode", TypeKind.Int32);
			return ((Evbera.Calibrations.Common.ColumnOperatingMode) genericValue.Value).ToString();
		}
		
		private String EvberaCalibrationsCommonEftemModeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.EftemMode", TypeKind.Int32);
			return ((Evbera.Calibrations.Common.EftemMode) genericValue.Value).ToString();
		}
		
		private String EvberaCalibrationsCommonHolographyModeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.HolographyMode", TypeKind.Int32);
			return ((Evbera.Calibrations.Common.HolographyMode) genericValue.Value).ToString();
		}
		
		private String EvberaCalibrationsCommonIlluminationModeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.IlluminationMode", TypeKind.Int32);
			return ((Evbera.Calibrations.Common.IlluminationMode) genericValue.Value).ToString();
		}
		
		private String EvberaCalibrationsCommonMagnificationModeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.MagnificationMode", TypeKind.Int32);
			return ((Evbera.Calibrations.Common.MagnificationMode) genericValue.Value).ToString();
		}
		
		private String EvberaCalibrationsCommonObjectiveModeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ObjectiveMode", TypeKind.Int32);
			return ((Evbera.Calibrations.Common.ObjectiveMode) genericValue.Value).ToString();
		}
		
		private String EvberaCalibrationsCommonProbeModeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ProbeMode", TypeKind.Int32);
			return ((Evbera.Calibrations.Common.ProbeMode) genericValue.Value).ToString();
		}
		
		private String EvberaCalibrationsCommonProjectorModeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ProjectorMode", TypeKind.Int32);
			return ((Evbera.Calibrations.Common.ProjectorMode) genericValue.Value).ToString();
		}
		
		private String EvberaCalibrationsCommonXlModeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.XlMode", TypeKind.Int32);
			return ((Evbera.Calibrations.Common.XlMode) genericValue.Value).ToString();
		}
		
		/// <summary>
		/// Same as the other converters, for the CoordinateSystemType values sent by Transform and
		/// IsTransformationCalibrated.
		/// </summary>
		private String EvberaCalibrationsTransformationsCoordinateSystemTypeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.CoordinateSystemType", TypeKind.Int32);
			return ((Evbera.Calibrations.Transformations.CoordinateSystemType) genericValue.Value).ToString();
		}
		
		/// <summary>
		/// Formats Calibrations values such as those found in CalibrationResult's missing list.
		/// </summary>
		private String EvberaCalibrationsTransformationsCalibrationsToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.Calibrations", TypeKind.Int32);
			return ((Evbera.Calibrations.Transformations.Calibrations) genericValue.Value).ToString();
		}
	}
	#endregion
}
