/*
 * Exposes an ITuneProbeCorrector object to a generic RPC layer. Bind registers one handler per
 * interface method, keyed by the interface name and a name-plus-arity signature. It also registers
 * a nested ITask service and a converter from ResultQuality values to names. Each handler takes
 * the target object from the CallRequest, turns generic parameters into specific types (Specialize
 * methods), makes the call, and wraps the return value back into a GenericValue (Generalize
 * methods). The exceptions a handler lists come back as ErrorData holding a type name and message,
 * while any other exception leaves the handler uncaught.
 */
using System;
using Sky.Rpc;
using Evbera.AutoStar.TuneProbeCorrector_Unpublished;
using Evbera.AutoStar.Common.Exceptions;
using Evbera.AutoStar.Common.Types;
using Sky.Exceptions;
using Evbera.AutoStar.Common.Task;
using Type = Sky.Rpc.Type;
using Version = Evbera.AutoStar.Common.Types.Version;

namespace Evbera.AutoStar.TuneProbeCorrector_Unpublished
{
	/// <summary>
	/// Declares no fields, so each handler depends only on the CallRequest it is given.
	/// </summary>
	internal class ServiceTuneProbeCorrector : ISpecificService
	{
		/// <summary>
		/// In each MethodSignature, the number matches how many parameters the handler reads.
		/// SetSettings reads Parameters[0], and the other five read none.
		/// </summary>
		public void Bind(IService genericService)
		{
			// Registers ServiceTask under the ITask interface name.
			// GeneralizeTransientEvberaAutoStarCommonTaskITask uses the same name for the
			// reference that the Task handler returns.
			genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());
			
			genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector", new MethodSignature("SetSettings", 1), SetSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector", new MethodSignature("GetSettings", 0), GetSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector", new MethodSignature("GetResult", 0), GetResult);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector", new MethodSignature("Task", 0), Task);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
			
			// Lets the generic layer turn ResultQuality wire values into names; the name string
			// must match the one used in GeneralizeEvberaAutoStarCommonTypesResultQuality.
			genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
		}

		public CallResponse SetSettings(CallRequest callRequest)
		{
			try
			{
				// A direct cast with no check: a target that is not an ITuneProbeCorrector throws
				// InvalidCastException, which none of the catch blocks here handle.
				ITuneProbeCorrector @object = SpecializeExecutingEvberaAutoStarTuneProbeCorrector_UnpublishedITuneProbeCorrector(callRequest.ExecutingObject);
				// The settings argument is decoded and type-checked before SetSettings runs. A
				// malformed value therefore fails before the object is called.
				Settings property_settings = SpecializeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(callRequest.Parameters[0].Value);
				@object.SetSettings(property_settings);
				
				// SetSettings returns nothing, so the response carries GenericValue.Void rather
				// than an empty structure.
				GenericValue returnValue = GenericValue.Void;
				return new CallResponse { ReturnValue = returnValue };
			}
			catch (TaskNotSupportedException specificException)
			{
				// Only TaskNotSupportedException becomes ErrorData here; any other exception from
				// SetSettings or the decoding escapes this handler.
				return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException) };
			}
		}

		public CallResponse GetSettings(CallRequest callRequest)
		{
			try
			{
				ITuneProbeCorrector @object = SpecializeExecutingEvberaAutoStarTuneProbeCorrector_UnpublishedITuneProbeCorrector(callRequest.ExecutingObject);
				
				// The returned Settings goes through the same encoder as GetDefaultSettings, so
				// both replies use the same member ids.
				Settings specificResult = @object.GetSettings();
				GenericValue returnValue = GeneralizeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(specificResult);
				return new CallResponse { ReturnValue = returnValue };
			}
			catch (TaskNotSupportedException specificException)
			{
				return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException) };
			}
			catch (TaskSettingsNotSetException specificException)
			{
				// Of all the handlers, only GetSettings maps TaskSettingsNotSetException;
				// elsewhere that exception is not caught.
				return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(specificException) };
			}
		}

		public CallResponse GetDefaultSettings(CallRequest callRequest)
		{
			try
			{
				ITuneProbeCorrector @object = SpecializeExecutingEvberaAutoStarTuneProbeCorrector_UnpublishedITuneProbeCorrector(callRequest.ExecutingObject);
				
				Settings specificResult = @object.GetDefaultSettings();
				GenericValue returnValue = GeneralizeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(specificResult);
				return new CallResponse { ReturnValue = returnValue };
			}
			catch (TaskNotSupportedException specificException)
			{
				return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException) };
			}
		}

		public CallResponse GetResult(CallRequest callRequest)
		{
			try
			{
				ITuneProbeCorrector @object = SpecializeExecutingEvberaAutoStarTuneProbeCorrector_UnpublishedITuneProbeCorrector(callRequest.ExecutingObject);
				
				// If the Result or its Message is null, the encoder on the next line rejects it.
				// That failure is not one of the caught types.
				Result specificResult = @object.GetResult();
				GenericValue returnValue = GeneralizeEvberaAutoStarTuneProbeCorrector_UnpublishedResult(specificResult);
				return new CallResponse { ReturnValue = returnValue };
			}
			catch (TaskNotSupportedException specificException)
			{
				return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException) };
			}
			catch (TaskResultNotAvailableException specificException)
			{
				// Only GetResult maps TaskResultNotAvailableException into ErrorData.
				return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(specificException) };
			}
		}

		public CallResponse Task(CallRequest callRequest)
		{
			try
			{
				ITuneProbeCorrector @object = SpecializeExecutingEvberaAutoStarTuneProbeCorrector_UnpublishedITuneProbeCorrector(callRequest.ExecutingObject);
				
				ITask specificResult = @object.Task();
				// The task goes back as a transient reference, not as a copied value, so the
				// caller works through the ITask service registered in Bind.
				GenericValue returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(specificResult);
				return new CallResponse { ReturnValue = returnValue };
			}
			catch (CustomException specificException)
			{
				// Task and GetSoftwareVersion catch only CustomException and report it under the
				// name Sky.Exceptions.CustomException.
				return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(specificException) };
			}
		}

		public CallResponse GetSoftwareVersion(CallRequest callRequest)
		{
			try
			{
				ITuneProbeCorrector @object = SpecializeExecutingEvberaAutoStarTuneProbeCorrector_UnpublishedITuneProbeCorrector(callRequest.ExecutingObject);
				
				Version specificResult = @object.GetSoftwareVersion();
				GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(specificResult);
				return new CallResponse { ReturnValue = returnValue };
			}
			catch (CustomException specificException)
			{
				return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(specificException) };
			}
		}

		#region Specific to generic methods
		#region Exceptions
		/// <summary>
		/// The error is reduced to a fully qualified type name and the Message text. No other
		/// exception data is copied.
		/// </summary>
		ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(TaskNotSupportedException specificException)
		{
			return new ErrorData
			{
				ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException",
				Message = specificException.Message,
			};
		}
		
		ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(TaskResultNotAvailableException specificException)
		{
			return new ErrorData
			{
				ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException",
				Message = specificException.Message,
			};
		}
		
		ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(TaskSettingsNotSetException specificException)
		{
			return new ErrorData
			{
				ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException",
				Message = specificException.Message,
			};
		}
		
		/// <summary>
		/// The reported type name is always Sky.Exceptions.CustomException, whatever the runtime
		/// type of the caught exception.
		/// </summary>
		ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
		{
			return new ErrorData
			{
				ExceptionType = "Sky.Exceptions.CustomException",
				Message = specificException.Message,
			};
		}
		
		#endregion
		#region Structures
		/// <summary>
		/// The enum is sent as its Int32 value with Int32 as the underlying kind. For example, a
		/// member whose value is 2 is sent as 2, and EvberaAutoStarCommonTypesResultQualityToString
		/// later checks for that same kind.
		/// </summary>
		GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
		{
			var type = new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32 };
			return new GenericValue(type, (Int32)specificValue);
		}
		
		/// <summary>
		/// Writes Major, Minor, Patch and Build as Int32 members with ids 1 to 4. TypeChecker
		/// rejects a null Version before any member is read.
		/// </summary>
		GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Version specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
			
			var variable_genericStructureVersion = new GenericStructureMatter();
			var variable_member0001Major = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
			variable_genericStructureVersion.AddMember(variable_member0001Major);
			var variable_member0002Minor = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
			variable_genericStructureVersion.AddMember(variable_member0002Minor);
			var variable_member0003Patch = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
			variable_genericStructureVersion.AddMember(variable_member0003Patch);
			var variable_member0004Build = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
			variable_genericStructureVersion.AddMember(variable_member0004Build);
			
			var type = new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
			return new GenericValue(type, variable_genericStructureVersion);
		}
		
		/// <summary>
		/// Writes members 1 to 5 in this order: Quality as an enumeration, the two D50 values as
		/// Double, Message as String and ErrorCode as Int32. A null Message is rejected by
		/// GeneralizeString.
		/// </summary>
		GenericValue GeneralizeEvberaAutoStarTuneProbeCorrector_UnpublishedResult(Result specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
			
			var variable_genericStructureResult = new GenericStructureMatter();
			var variable_member0001Quality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
			variable_genericStructureResult.AddMember(variable_member0001Quality);
			var variable_member0002ProbeOptimumD50 = new GenericStructureMember(2, "ProbeOptimumD50", GeneralizeDouble(specificStructure.ProbeOptimumD50));
			variable_genericStructureResult.AddMember(variable_member0002ProbeOptimumD50);
			var variable_member0003ProbeTotalD50 = new GenericStructureMember(3, "ProbeTotalD50", GeneralizeDouble(specificStructure.ProbeTotalD50));
			variable_genericStructureResult.AddMember(variable_member0003ProbeTotalD50);
			var variable_member0004Message = new GenericStructureMember(4, "Message", GeneralizeString(specificStructure.Message));
			variable_genericStructureResult.AddMember(variable_member0004Message);
			var variable_member0005ErrorCode = new GenericStructureMember(5, "ErrorCode", GeneralizeInt32(specificStructure.ErrorCode));
			variable_genericStructureResult.AddMember(variable_member0005ErrorCode);
			
			var type = new Type(TypeKind.Structure, "Evbera.AutoStar.TuneProbeCorrector_Unpublished.Result");
			return new GenericValue(type, variable_genericStructureResult);
		}
		
		GenericValue GeneralizeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(Settings specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
			
			// Member ids here must stay in step with
			// SpecializeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings, which reads by
			// these ids.
			var variable_genericStructureSettings = new GenericStructureMatter();
			// For example, with ProbeSemiApertureAngle 0.01 and ProbeCurrent 2.5, member 1 holds
			// Double 0.01 and member 2 holds Double 2.5. Decoding returns them to the same
			// properties.
			var variable_member0001ProbeSemiApertureAngle = new GenericStructureMember(1, "ProbeSemiApertureAngle", GeneralizeDouble(specificStructure.ProbeSemiApertureAngle));
			variable_genericStructureSettings.AddMember(variable_member0001ProbeSemiApertureAngle);
			var variable_member0002ProbeCurrent = new GenericStructureMember(2, "ProbeCurrent", GeneralizeDouble(specificStructure.ProbeCurrent));
			variable_genericStructureSettings.AddMember(variable_member0002ProbeCurrent);
			
			var type = new Type(TypeKind.Structure, "Evbera.AutoStar.TuneProbeCorrector_Unpublished.Settings");
			return new GenericValue(type, variable_genericStructureSettings);
		}
		
		#endregion
		#region Built-in types
		/// <summary>
		/// Wraps the value with no check: NaN and infinities pass through unchanged.
		/// </summary>
		GenericValue GeneralizeDouble(Double specificValue)
		{
			return new GenericValue(new Type(TypeKind.Double), specificValue);
		}
		
		GenericValue GeneralizeInt32(Int32 specificValue)
		{
			return new GenericValue(new Type(TypeKind.Int32), specificValue);
		}
		
		/// <summary>
		/// Unlike the Double and Int32 wrappers, this one checks for null first, because a string
		/// can be null.
		/// </summary>
		GenericValue GeneralizeString(String specificValue)
		{
			TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
			return new GenericValue(new Type(TypeKind.String), specificValue);
		}
		
		#endregion
		#region Transients
		/// <summary>
		/// Rejects a null task before building the reference, so Task never returns an empty
		/// reference.
		/// </summary>
		GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(ITask specificReference)
		{
			TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.TransientReference, "Evbera.AutoStar.Common.Task.ITask");
			
			// When the task is itself a proxy implementing IClientObject, its existing local
			// object id is reused. Otherwise the task object itself serves as the id.
			var serverReference = specificReference as IClientObject;
			object referencedObjectId = (serverReference != null) ? serverReference.LocalReference.LocalObjectId : specificReference;
			
			// Registers the reference with Transient lifetime under the ITask interface name, and
			// passes the task object alongside the id.
			ObjectReference genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", referencedObjectId, specificReference, ObjectLifetime.Transient);
			return new GenericValue(new Type(TypeKind.TransientReference), genericReference);
		}
		
		#endregion
		#endregion
		#region Generic to specific methods
		#region Structures
		/// <summary>
		/// Checks that the value is a structure named Settings before the cast on the next line, so
		/// a value of another kind fails in TypeChecker, not as an invalid cast.
		/// </summary>
		Settings SpecializeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(GenericValue genericStructure)
		{
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneProbeCorrector_Unpublished.Settings");
			var genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
			
			// Members are looked up by id, not name: 1 is ProbeSemiApertureAngle and 2 is
			// ProbeCurrent, the same ids written in
			// GeneralizeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings. Changing one side
			// alone swaps or loses values. A missing member is rejected by GetRequiredMemberValue.
			return new Settings
			{
				ProbeSemiApertureAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector_Unpublished.Settings", genericStructureMatter, 1)),
				ProbeCurrent = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector_Unpublished.Settings", genericStructureMatter, 2)),
			};
		}
		
		#endregion
		#region Built-in types
		/// <summary>
		/// The check for Double comes before the unboxing cast. Without it, a boxed Int32 would
		/// throw InvalidCastException here.
		/// </summary>
		Double SpecializeDouble(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Double);
			return (Double)genericValue.Value;
		}
		
		#endregion
		#region Transients
		/// <summary>
		/// Returns the accessor held by the reference without checking it. Every handler relies on
		/// this method for its target object.
		/// </summary>
		ITuneProbeCorrector SpecializeExecutingEvberaAutoStarTuneProbeCorrector_UnpublishedITuneProbeCorrector(ObjectReference genericReference)
		{
			return (ITuneProbeCorrector)genericReference.ObjectAccessor;
		}
		
		#endregion
		#region Enumerations
		/// <summary>
		/// Used by the generic layer only to turn ResultQuality values into names, as registered in
		/// Bind.
		/// </summary>
		String EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
		{
			// The check requires an Int32 underlying kind, the same kind
			// GeneralizeEvberaAutoStarCommonTypesResultQuality writes, so the cast back to
			// ResultQuality matches the stored integer.
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
			// For a value with no named member, enum ToString gives its digits, so an unknown
			// value 7 comes back as "7".
			return ((ResultQuality)genericValue.Value).ToString();
		}
		
		#endregion
		#endregion
	}
}
