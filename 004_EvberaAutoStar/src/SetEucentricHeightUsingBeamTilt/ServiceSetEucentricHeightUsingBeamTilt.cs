/*
 * Adapts any object implementing ISetEucentricHeightUsingBeamTilt to the Sky.Rpc generic call
 * layer. Bind registers one handler per remote method, plus string converters for three
 * enumerations. Each handler takes a CallRequest and recovers the target object from its
 * ExecutingObject. It turns any parameter from a GenericValue into the concrete type through a
 * Specialize method, calls the object, and turns the return value back into a GenericValue tree
 * through a Generalize method. Structures travel as GenericStructureMatter whose members are keyed
 * by small ordinals, so both directions must use the same ordinal for the same field. Only
 * Sky.Exceptions.CustomException is turned into ErrorData; any other exception leaves the handler.
 */
using System;
using Sky;
using Sky.Rpc;
namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
	/// <summary>
	/// Holds no state of its own: every handler works only on the CallRequest it is given, so one
	/// instance can serve any number of target objects.
	/// </summary>
	internal class ServiceSetEucentricHeightUsingBeamTilt : ISpecificService
	{
		/// <summary>
		/// Each MethodSignature pairs the remote method name with its parameter count, so
		/// SetSettings and SetDiagnosticDataSettings are registered with one parameter and every
		/// other method with none; a count here that disagrees with the handler's use of Parameters
		/// breaks that call.
		/// </summary>
		public void Bind(IService genericService)
		{
			// The Task handler below returns ITask references, so the ITask contract is registered
			// here alongside this interface.
			genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
			genericService.TryAddSpecificMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", new MethodSignature("SetSettings", 1), SetSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", new MethodSignature("GetSettings", 0), GetSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", new MethodSignature("GetResult", 0), GetResult);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", new MethodSignature("Task", 0), Task);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
			// The three enumerations that appear inside the structures get string converters; each
			// converter runs the type check on the enumeration's full name before it casts.
			genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
			genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
			genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
		}
		/// <summary>
		/// Takes the single parameter at index 0, rebuilds a Settings from it and forwards it; the
		/// reply carries GenericValue.Void because the interface method returns nothing. An empty
		/// Parameters list, a target of the wrong type or whatever the type checks throw reaches
		/// the caller as ErrorData only if it is a CustomException.
		/// </summary>
		public CallResponse SetSettings(CallRequest callRequest)
		{
			try
			{
				// The object the call is aimed at comes from the request's ExecutingObject, not
				// from this service, so the same handler serves every target instance.
				var executingObject = (ISetEucentricHeightUsingBeamTilt)SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(callRequest.ExecutingObject);
				var settings = SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(callRequest.Parameters[0].Value);
				executingObject.SetSettings(settings);
				var generalizedReturnValue = GenericValue.Void;
				return new CallResponse{ ReturnValue = generalizedReturnValue };
			}
			catch(Sky.Exceptions.CustomException exception)
			{
				// Only the exception's message crosses back; the type name in ErrorData is fixed,
				// see GeneralizeSkyExceptionsCustomException.
				return new CallResponse{ ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
			}
		}
		/// <summary>
		/// Returns the current Settings as a nested structure; a null return from the object is
		/// passed to the not-null check in the Settings converter before any member is read.
		/// </summary>
		public CallResponse GetSettings(CallRequest callRequest)
		{
			try
			{
				var executingObject = (ISetEucentricHeightUsingBeamTilt)SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(callRequest.ExecutingObject);
				var result = executingObject.GetSettings();
				var generalizedReturnValue = GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(result);
				return new CallResponse{ ReturnValue = generalizedReturnValue };
			}
			catch(Sky.Exceptions.CustomException exception)
			{
				return new CallResponse{ ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
			}
		}
		/// <summary>
		/// Same conversion path as GetSettings, with only the object's method differing, so both
		/// replies share one wire layout and a client can compare them member by member.
		/// </summary>
		public CallResponse GetDefaultSettings(CallRequest callRequest)
		{
			try
			{
				var executingObject = (ISetEucentricHeightUsingBeamTilt)SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(callRequest.ExecutingObject);
				var result = executingObject.GetDefaultSettings();
				var generalizedReturnValue = GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(result);
				return new CallResponse{ ReturnValue = generalizedReturnValue };
			}
			catch(Sky.Exceptions.CustomException exception)
			{
				return new CallResponse{ ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
			}
		}
		/// <summary>
		/// A Result fans out into four members: the overall quality, a nested DefocusResult, a
		/// nested TiltResult and a message string. Each nested part and the message go through
		/// their own not-null check before they are read.
		/// </summary>
		public CallResponse GetResult(CallRequest callRequest)
		{
			try
			{
				var executingObject = (ISetEucentricHeightUsingBeamTilt)SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(callRequest.ExecutingObject);
				var result = executingObject.GetResult();
				var generalizedReturnValue = GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltResult(result);
				return new CallResponse{ ReturnValue = generalizedReturnValue };
			}
			catch(Sky.Exceptions.CustomException exception)
			{
				return new CallResponse{ ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
			}
		}
		/// <summary>
		/// Converts the object's diagnostic settings into a three-member structure: two
		/// Int32-backed enumerations and the root directory string.
		/// </summary>
		public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
		{
			try
			{
				var executingObject = (ISetEucentricHeightUsingBeamTilt)SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(callRequest.ExecutingObject);
				var result = executingObject.GetDiagnosticDataSettings();
				var generalizedReturnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(result);
				return new CallResponse{ ReturnValue = generalizedReturnValue };
			}
			catch(Sky.Exceptions.CustomException exception)
			{
				return new CallResponse{ ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
			}
		}
		/// <summary>
		/// Mirror of GetDiagnosticDataSettings: the incoming structure must carry members 1 to 3,
		/// read by ordinal, before the object receives the rebuilt settings.
		/// </summary>
		public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
		{
			try
			{
				var executingObject = (ISetEucentricHeightUsingBeamTilt)SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(callRequest.ExecutingObject);
				var diagnosticDataSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
				executingObject.SetDiagnosticDataSettings(diagnosticDataSettings);
				var generalizedReturnValue = GenericValue.Void;
				return new CallResponse{ ReturnValue = generalizedReturnValue };
			}
			catch(Sky.Exceptions.CustomException exception)
			{
				return new CallResponse{ ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
			}
		}
		/// <summary>
		/// Hands back the object's ITask as a transient object reference rather than as a
		/// structure, so the client receives something it can call, not a copy of data.
		/// </summary>
		public CallResponse Task(CallRequest callRequest)
		{
			try
			{
				var executingObject = (ISetEucentricHeightUsingBeamTilt)SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(callRequest.ExecutingObject);
				var result = executingObject.Task();
				var generalizedReturnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(result);
				return new CallResponse{ ReturnValue = generalizedReturnValue };
			}
			catch(Sky.Exceptions.CustomException exception)
			{
				return new CallResponse{ ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
			}
		}
		/// <summary>
		/// The version travels as four Int32 members, Major, Minor, Patch and Build, numbered 1 to
		/// 4 in that order.
		/// </summary>
		public CallResponse GetSoftwareVersion(CallRequest callRequest)
		{
			try
			{
				var executingObject = (ISetEucentricHeightUsingBeamTilt)SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(callRequest.ExecutingObject);
				var result = executingObject.GetSoftwareVersion();
				var generalizedReturnValue = GeneralizeEvberaAutoStarCommonTypesVersion(result);
				return new CallResponse{ ReturnValue = generalizedReturnValue };
			}
			catch(Sky.Exceptions.CustomException exception)
			{
				return new CallResponse{ ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
			}
		}
		/// <summary>
		/// Enumerations are sent as their Int32 value tagged with the enumeration's full name; the
		/// cast keeps whatever number the field holds, whether or not the enumeration defines it.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
		}
		private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
		}
		/// <summary>
		/// Members are numbered 1, 2 and 3 here, and
		/// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings reads them back by the same
		/// numbers, so reordering fields means changing both sides and the peer that reads this
		/// structure.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
		{
			// The not-null check comes first because the following lines read properties of the
			// structure.
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			var matter = new GenericStructureMatter();
			var imageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
			matter.AddMember(imageFileFormat);
			var saveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
			matter.AddMember(saveStrategy);
			// RootDirectory passes through GeneralizeString, which has its own not-null check, so
			// the directory string is checked apart from the structure that holds it.
			var rootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
			matter.AddMember(rootDirectory);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), matter);
		}
		private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(Evbera.AutoStar.Common.Types.ResultQuality specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
		}
		/// <summary>
		/// The four version fields are value types and need no null check; only the containing
		/// structure is checked.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			var matter = new GenericStructureMatter();
			var major = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
			matter.AddMember(major);
			var minor = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
			matter.AddMember(minor);
			var patch = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
			matter.AddMember(patch);
			var build = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
			matter.AddMember(build);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), matter);
		}
		/// <summary>
		/// Nested inside Result as member 2; carries the defocus quality as an enumeration and the
		/// Z offset as Float64.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusResult(Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusResult specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			var matter = new GenericStructureMatter();
			var quality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
			matter.AddMember(quality);
			var eucentricOffsetInZ = new GenericStructureMember(2, "EucentricOffsetInZ", GeneralizeDouble(specificStructure.EucentricOffsetInZ));
			matter.AddMember(eucentricOffsetInZ);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusResult"), matter);
		}
		/// <summary>
		/// Nested in Settings as member 1: the iteration limit goes as Int32, the Z offset limit as
		/// Float64 and the magnification flag as Bool, at ordinals 1 to 3, matching the
		/// DefocusSettings specializer.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusSettings(Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			var matter = new GenericStructureMatter();
			var maximumNumberOfIterations = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
			matter.AddMember(maximumNumberOfIterations);
			var maximumAllowedEucentricOffsetInZ = new GenericStructureMember(2, "MaximumAllowedEucentricOffsetInZ", GeneralizeDouble(specificStructure.MaximumAllowedEucentricOffsetInZ));
			matter.AddMember(maximumAllowedEucentricOffsetInZ);
			var magnificationChangeAllowed = new GenericStructureMember(3, "MagnificationChangeAllowed", GeneralizeBool(specificStructure.MagnificationChangeAllowed));
			matter.AddMember(magnificationChangeAllowed);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings"), matter);
		}
		/// <summary>
		/// Quality appears at two levels, as member 1 here and again inside each nested result. The
		/// nested converters are called in turn, so one Result becomes a tree three levels deep,
		/// for example Result, then DefocusResult, then its Quality enumeration value.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltResult(Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Result specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			var matter = new GenericStructureMatter();
			var quality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
			matter.AddMember(quality);
			var defocusResult = new GenericStructureMember(2, "DefocusResult", GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusResult(specificStructure.DefocusResult));
			matter.AddMember(defocusResult);
			var tiltResult = new GenericStructureMember(3, "TiltResult", GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltResult(specificStructure.TiltResult));
			matter.AddMember(tiltResult);
			var message = new GenericStructureMember(4, "Message", GeneralizeString(specificStructure.Message));
			matter.AddMember(message);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Result"), matter);
		}
		/// <summary>
		/// The outer Settings holds the two nested settings structures as members 1 and 2 and three
		/// flags as members 3 to 5; the Settings specializer uses the same numbering on the way in.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			var matter = new GenericStructureMatter();
			var defocusSettings = new GenericStructureMember(1, "DefocusSettings", GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusSettings(specificStructure.DefocusSettings));
			matter.AddMember(defocusSettings);
			var tiltSettings = new GenericStructureMember(2, "TiltSettings", GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltSettings(specificStructure.TiltSettings));
			matter.AddMember(tiltSettings);
			var beamDiameterChangeAllowed = new GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
			matter.AddMember(beamDiameterChangeAllowed);
			var stageMovementAllowed = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
			matter.AddMember(stageMovementAllowed);
			var checkOnly = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
			matter.AddMember(checkOnly);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings"), matter);
		}
		/// <summary>
		/// Nested inside Result as member 3; holds the tilt quality and an angle as Float64.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltResult(Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltResult specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			var matter = new GenericStructureMatter();
			var quality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
			matter.AddMember(quality);
			var beamToObjectivePoleAxisAngle = new GenericStructureMember(2, "BeamToObjectivePoleAxisAngle", GeneralizeDouble(specificStructure.BeamToObjectivePoleAxisAngle));
			matter.AddMember(beamToObjectivePoleAxisAngle);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltResult"), matter);
		}
		/// <summary>
		/// Nested in Settings as member 2; it uses the same iteration-limit ordinal 1 as
		/// DefocusSettings, but member 2 is an angle limit rather than a Z offset limit.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltSettings(Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
			var matter = new GenericStructureMatter();
			var maximumNumberOfIterations = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
			matter.AddMember(maximumNumberOfIterations);
			var maximumAllowedBeamToObjectivePoleAxisAngle = new GenericStructureMember(2, "MaximumAllowedBeamToObjectivePoleAxisAngle", GeneralizeDouble(specificStructure.MaximumAllowedBeamToObjectivePoleAxisAngle));
			matter.AddMember(maximumAllowedBeamToObjectivePoleAxisAngle);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings"), matter);
		}
		/// <summary>
		/// The primitive converters pair a value with its wire kind: Boolean goes to Bool, Double
		/// to Float64 and Int32 to Int32. Value types cannot be null, so none of them runs a null
		/// check.
		/// </summary>
		private GenericValue GeneralizeBool(Boolean specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Bool), (Boolean)specificValue);
		}
		private GenericValue GeneralizeDouble(Double specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Float64), (Double)specificValue);
		}
		private GenericValue GeneralizeInt32(Int32 specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Int32), (Int32)specificValue);
		}
		/// <summary>
		/// Only the message is copied into ErrorData. The exception type is written as a fixed
		/// name, so a subclass of CustomException reaches the caller under the base name, and
		/// neither the stack trace nor any inner exception is copied.
		/// </summary>
		private Sky.Rpc.ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
		{
			return new ErrorData
			{
				ExceptionType = "Sky.Exceptions.CustomException",
				Message = specificException.Message,
			};
		}
		/// <summary>
		/// String is the only reference-typed primitive converted here, hence the not-null check
		/// before wrapping.
		/// </summary>
		private GenericValue GeneralizeString(String specificValue)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.String), (String)specificValue);
		}
		/// <summary>
		/// Builds a local, transient reference for the returned task, tagged with the ITask
		/// interface name, and passes the task itself as the third argument to
		/// CreateLocalReference.
		/// </summary>
		private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.TransientObjectReference, "Evbera.AutoStar.Common.Task.ITask");
			var local = specificReference as Sky.Rpc.IClientObject;
			object specificId;
			// For a task that is an IClientObject, the id is its existing
			// LocalReference.LocalObjectId. For any other task, the task instance itself serves as
			// the id, so two calls returning the same instance give the same id.
			specificId = local != null ? local.LocalReference.LocalObjectId : specificReference;
			var objectReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", specificId, specificReference, ObjectLifetime.Transient);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.TransientObjectReference), objectReference);
		}
		/// <summary>
		/// Checks that the value is an Int32-backed enumeration with this exact name before
		/// casting; the cast unboxes the Int32 straight into the enum, so numbers outside the
		/// defined members are accepted as they are.
		/// </summary>
		private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
		{
			Sky.Rpc.TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
			return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
		}
		private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
		{
			Sky.Rpc.TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
			return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
		}
		/// <summary>
		/// Members are fetched by ordinal through GetRequiredMemberValue, which receives the
		/// structure name but no member name, so a member renamed on one side still matches as long
		/// as its number is kept.
		/// </summary>
		private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
		{
			Sky.Rpc.TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
			// Matter is only read after the Structure kind check above, which is what the cast to
			// GenericStructureMatter relies on.
			var matter = (GenericStructureMatter)genericStructure.Matter;
			return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
			{
				ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", matter, 1)),
				SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", matter, 2)),
				RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", matter, 3)),
			};
		}
		/// <summary>
		/// Three required members, ordinals 1 to 3, each run through the matching primitive check.
		/// </summary>
		private Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusSettings(GenericValue genericStructure)
		{
			Sky.Rpc.TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings");
			var matter = (GenericStructureMatter)genericStructure.Matter;
			return new Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings
			{
				MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings", matter, 1)),
				MaximumAllowedEucentricOffsetInZ = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings", matter, 2)),
				MagnificationChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings", matter, 3)),
			};
		}
		/// <summary>
		/// Descends into the two nested settings before reading the three flags. An object
		/// initializer evaluates its assignments in the order written, so a problem in
		/// DefocusSettings, member 1, surfaces before TiltSettings is looked at.
		/// </summary>
		private Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(GenericValue genericStructure)
		{
			Sky.Rpc.TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings");
			var matter = (GenericStructureMatter)genericStructure.Matter;
			return new Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings
			{
				DefocusSettings = SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusSettings(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", matter, 1)),
				TiltSettings = SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltSettings(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", matter, 2)),
				BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", matter, 3)),
				StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", matter, 4)),
				CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", matter, 5)),
			};
		}
		/// <summary>
		/// Reads only members 1 and 2; any other member in the incoming structure is not read here.
		/// </summary>
		private Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltSettings(GenericValue genericStructure)
		{
			Sky.Rpc.TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings");
			var matter = (GenericStructureMatter)genericStructure.Matter;
			return new Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings
			{
				MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings", matter, 1)),
				MaximumAllowedBeamToObjectivePoleAxisAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings", matter, 2)),
			};
		}
		/// <summary>
		/// Each primitive specializer runs the kind check before the unboxing cast, so a Float64
		/// sent where Int32 is expected goes to the checker first.
		/// </summary>
		private bool SpecializeBool(GenericValue genericValue)
		{
			Sky.Rpc.TypeChecker.Check(genericValue, TypeKind.Bool);
			return (bool)genericValue.Value;
		}
		private double SpecializeDouble(GenericValue genericValue)
		{
			Sky.Rpc.TypeChecker.Check(genericValue, TypeKind.Float64);
			return (double)genericValue.Value;
		}
		/// <summary>
		/// Takes the target from the reference's ObjectAccessor by a plain cast. A target that does
		/// not implement the interface throws InvalidCastException, which the handlers do not
		/// catch. A null accessor passes the cast and fails with NullReferenceException once the
		/// handler calls it.
		/// </summary>
		private Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(ObjectReference genericReference)
		{
			return (Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt)genericReference.ObjectAccessor;
		}
		private int SpecializeInt32(GenericValue genericValue)
		{
			Sky.Rpc.TypeChecker.Check(genericValue, TypeKind.Int32);
			return (int)genericValue.Value;
		}
		/// <summary>
		/// Only the kind check runs here, and the value is then cast as it is.
		/// </summary>
		private string SpecializeString(GenericValue genericValue)
		{
			Sky.Rpc.TypeChecker.Check(genericValue, TypeKind.String);
			return (string)genericValue.Value;
		}
		/// <summary>
		/// Converts an enumeration value to its member name; a number with no matching member comes
		/// back as its digits, so an undefined 7 gives "7".
		/// </summary>
		private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
		{
			Sky.Rpc.TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
			return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
		}
		private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
		{
			Sky.Rpc.TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
			return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
		}
		private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
		{
			Sky.Rpc.TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
			return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
		}
	}
}
