/*
 * Adapts an IAlignGunShift implementation to a generic RPC service. Bind registers a handler for
 * each interface method on the generic service, keyed by method name and parameter count, plus
 * string converters for three enumerations. Each handler casts the call's executing object to
 * IAlignGunShift, turns any parameter from a GenericValue into its specific type, calls the
 * implementation, and wraps the return value back into a GenericValue inside a CallResponse.
 * Generalize methods build typed values and numbered structure members, and Specialize methods
 * check a value's type before reading it back. Member numbers on both sides must therefore agree.
 */
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.Common.Task;
using Sky.CallContext;
using Sky.Exceptions;
using Sky.Rpc;

#pragma warning disable SA1005  // Single line comments should begin with single space.
#pragma warning disable SA1027  // Use tabs correctly.
#pragma warning disable SA1200  // Using directives should be placed correctly.
#pragma warning disable SA1500  // Braces for multi-line statements should not share line.
#pragma warning disable SA1508  // Closing braces should not be preceded by blank line.
#pragma warning disable SA1636  // Version information is missing from the file header.

#pragma warning disable CS1591  // Missing XML comment for publicly visible type or member

namespace Evbera.AutoStar.AlignGunShift
{
	/// <summary>
	/// Holds no fields, so every handler works only from the CallRequest it receives and from the
	/// object that request points at.
	/// </summary>
	internal class ServiceAlignGunShift : ISpecificService
	{
		/// <summary>
		/// Each MethodSignature pairs a method name with the number of parameters its handler
		/// reads. For example, SetSettings is registered with 1 because its handler reads
		/// Parameters[0], while GetSettings reads none and is registered with 0.
		/// </summary>
		public void Bind(IService genericService)
		{
			// A ServiceTask is registered for the ITask interface on the same generic service, so
			// the ITask references handed out by the Task handler have a service bound for their
			// interface.
			genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
			genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", new MethodSignature("SetSettings", 1), SetSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", new MethodSignature("GetSettings", 0), GetSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", new MethodSignature("GetResult", 0), GetResult);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", new MethodSignature("Task", 0), Task);
			genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
			// These converters let the generic service render values of the three enumerations
			// carried inside Result and DiagnosticDataSettings as text; each checks the value's
			// type before converting it.
			genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
			genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
			genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
		}

		/// <summary>
		/// The single argument is converted to Settings before the implementation is touched, so a
		/// wrongly typed or incomplete structure fails during conversion and SetSettings is never
		/// called with partial data.
		/// </summary>
		public CallResponse SetSettings(CallRequest callRequest)
		{
			try
			{
				IAlignGunShift implementationObject = SpecializeExecutingEvberaAutoStarAlignGunShiftIAlignGunShift(callRequest.ExecutingObject);

				Settings settings = SpecializeEvberaAutoStarAlignGunShiftSettings(callRequest.Parameters[0].Value);

				implementationObject.SetSettings(settings);

				// SetSettings returns nothing, but the caller still gets a CallResponse, with Void
				// as its return value instead of an empty response.
				GenericValue returnValue = GenericValue.Void;

				return new CallResponse
				{
					ReturnValue = returnValue,
				};
			}
			catch (CustomException ex)
			{
				// Only a CustomException is turned into ErrorData here; any other exception type
				// leaves the handler unchanged. The same pattern holds in every handler below.
				return new CallResponse
				{
					ErrorData = GeneralizeSkyExceptionsCustomException(ex),
				};
			}
		}

		/// <summary>
		/// Fetches the current Settings from the implementation and encodes them with the same
		/// member numbers that SetSettings decodes, so a fetched value can be sent back unchanged.
		/// </summary>
		public CallResponse GetSettings(CallRequest callRequest)
		{
			try
			{
				Settings specificReturnValue = SpecializeExecutingEvberaAutoStarAlignGunShiftIAlignGunShift(callRequest.ExecutingObject).GetSettings();

				// The null check inside the encoder means a null Settings from the implementation
				// fails here instead of producing an empty structure.
				GenericValue returnValue = GeneralizeEvberaAutoStarAlignGunShiftSettings(specificReturnValue);

				return new CallResponse
				{
					ReturnValue = returnValue,
				};
			}
			catch (CustomException ex)
			{
				return new CallResponse
				{
					ErrorData = GeneralizeSkyExceptionsCustomException(ex),
				};
			}
		}

		/// <summary>
		/// Uses the same encoder as GetSettings, so default and current settings have an identical
		/// shape on the wire.
		/// </summary>
		public CallResponse GetDefaultSettings(CallRequest callRequest)
		{
			try
			{
				Settings specificReturnValue = SpecializeExecutingEvberaAutoStarAlignGunShiftIAlignGunShift(callRequest.ExecutingObject).GetDefaultSettings();

				GenericValue returnValue = GeneralizeEvberaAutoStarAlignGunShiftSettings(specificReturnValue);

				return new CallResponse
				{
					ReturnValue = returnValue,
				};
			}
			catch (CustomException ex)
			{
				return new CallResponse
				{
					ErrorData = GeneralizeSkyExceptionsCustomException(ex),
				};
			}
		}

		/// <summary>
		/// Result is encoded as a three-member structure. Its Message must not be null, because
		/// GeneralizeString rejects null even though an empty string passes.
		/// </summary>
		public CallResponse GetResult(CallRequest callRequest)
		{
			try
			{
				Result specificReturnValue = SpecializeExecutingEvberaAutoStarAlignGunShiftIAlignGunShift(callRequest.ExecutingObject).GetResult();

				GenericValue returnValue = GeneralizeEvberaAutoStarAlignGunShiftResult(specificReturnValue);

				return new CallResponse
				{
					ReturnValue = returnValue,
				};
			}
			catch (CustomException ex)
			{
				return new CallResponse
				{
					ErrorData = GeneralizeSkyExceptionsCustomException(ex),
				};
			}
		}

		/// <summary>
		/// Returns the diagnostic settings as a structure whose three member numbers match those
		/// read back by SetDiagnosticDataSettings.
		/// </summary>
		public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
		{
			try
			{
				Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificReturnValue = SpecializeExecutingEvberaAutoStarAlignGunShiftIAlignGunShift(callRequest.ExecutingObject).GetDiagnosticDataSettings();

				GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(specificReturnValue);

				return new CallResponse
				{
					ReturnValue = returnValue,
				};
			}
			catch (CustomException ex)
			{
				return new CallResponse
				{
					ErrorData = GeneralizeSkyExceptionsCustomException(ex),
				};
			}
		}

		/// <summary>
		/// Mirrors SetSettings: the argument is fully decoded, including both enumeration members
		/// and the root directory string, before the implementation is called.
		/// </summary>
		public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
		{
			try
			{
				IAlignGunShift implementationObject = SpecializeExecutingEvberaAutoStarAlignGunShiftIAlignGunShift(callRequest.ExecutingObject);

				Evbera.AutoStar.Common.Types.DiagnosticDataSettings settings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);

				implementationObject.SetDiagnosticDataSettings(settings);

				GenericValue returnValue = GenericValue.Void;

				return new CallResponse
				{
					ReturnValue = returnValue,
				};
			}
			catch (CustomException ex)
			{
				return new CallResponse
				{
					ErrorData = GeneralizeSkyExceptionsCustomException(ex),
				};
			}
		}

		/// <summary>
		/// The ITask returned by the implementation is not copied. It is wrapped as a transient
		/// local object reference, so the caller receives a handle to that object.
		/// </summary>
		public CallResponse Task(CallRequest callRequest)
		{
			try
			{
				Evbera.AutoStar.Common.Task.ITask specificReturnValue = SpecializeExecutingEvberaAutoStarAlignGunShiftIAlignGunShift(callRequest.ExecutingObject).Task();

				GenericValue returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(specificReturnValue);

				return new CallResponse
				{
					ReturnValue = returnValue,
				};
			}
			catch (CustomException ex)
			{
				return new CallResponse
				{
					ErrorData = GeneralizeSkyExceptionsCustomException(ex),
				};
			}
		}

		/// <summary>
		/// The version is returned as a four-member Int32 structure built by
		/// GeneralizeEvberaAutoStarCommonTypesVersion.
		/// </summary>
		public CallResponse GetSoftwareVersion(CallRequest callRequest)
		{
			try
			{
				Evbera.AutoStar.Common.Types.Version specificReturnValue = SpecializeExecutingEvberaAutoStarAlignGunShiftIAlignGunShift(callRequest.ExecutingObject).GetSoftwareVersion();

				GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(specificReturnValue);

				return new CallResponse
				{
					ReturnValue = returnValue,
				};
			}
			catch (CustomException ex)
			{
				return new CallResponse
				{
					ErrorData = GeneralizeSkyExceptionsCustomException(ex),
				};
			}
		}

		/// <summary>
		/// Encodes Quality, MisalignmentDistance and Message as members 1, 2 and 3 in that order.
		/// The type name given to the returned GenericValue is the name a Specialize step on the
		/// receiving side would check.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarAlignGunShiftResult(Result specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

			var genericStructureMatter = new GenericStructureMatter();

			// Quality is an enumeration and travels as its Int32 value, with the enumeration name
			// attached to its type.
			var structureMemberQuality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
			genericStructureMatter.AddMember(structureMemberQuality);

			var structureMemberMisalignmentDistance = new GenericStructureMember(2, "MisalignmentDistance", GeneralizeDouble(specificStructure.MisalignmentDistance));
			genericStructureMatter.AddMember(structureMemberMisalignmentDistance);

			var structureMemberMessage = new GenericStructureMember(3, "Message", GeneralizeString(specificStructure.Message));
			genericStructureMatter.AddMember(structureMemberMessage);

			// The structure's Type carries the full type name, so a value encoded here cannot pass
			// a check that expects Settings or another structure.
			return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AlignGunShift.Result"), genericStructureMatter);
		}

		/// <summary>
		/// Encodes the five Settings fields as numbered members: one Int32, one Float64 and three
		/// Bool values.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarAlignGunShiftSettings(Settings specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

			var genericStructureMatter = new GenericStructureMatter();

			// Member numbers 1 to 5 must stay in step with
			// SpecializeEvberaAutoStarAlignGunShiftSettings, which reads the same numbers.
			var structureMemberMaximumNumberOfIterations = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
			genericStructureMatter.AddMember(structureMemberMaximumNumberOfIterations);

			var structureMemberMaximumAllowedDistance = new GenericStructureMember(2, "MaximumAllowedDistance", GeneralizeDouble(specificStructure.MaximumAllowedDistance));
			genericStructureMatter.AddMember(structureMemberMaximumAllowedDistance);

			var structureMemberBeamDiameterChangeAllowed = new GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
			genericStructureMatter.AddMember(structureMemberBeamDiameterChangeAllowed);

			var structureMemberStageMovementAllowed = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
			genericStructureMatter.AddMember(structureMemberStageMovementAllowed);

			var structureMemberCheckOnly = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
			genericStructureMatter.AddMember(structureMemberCheckOnly);

			return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AlignGunShift.Settings"), genericStructureMatter);
		}

		/// <summary>
		/// The enumeration is cast to int, so any numeric value passes through, including one that
		/// matches no named member. The Type records Int32 as the underlying kind that the matching
		/// Specialize method checks.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
		{
			return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
		}

		private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
		{
			return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
		}

		/// <summary>
		/// Builds members 1 and 2 from the two enumerations and member 3 from RootDirectory. A null
		/// RootDirectory fails in GeneralizeString.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

			var genericStructureMatter = new GenericStructureMatter();

			var structureMemberImageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
			genericStructureMatter.AddMember(structureMemberImageFileFormat);

			var structureMemberSaveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
			genericStructureMatter.AddMember(structureMemberSaveStrategy);

			var structureMemberRootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
			genericStructureMatter.AddMember(structureMemberRootDirectory);

			return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureMatter);
		}

		/// <summary>
		/// Encodes the enumeration in the same way as the other two, so
		/// EvberaAutoStarCommonTypesResultQualityToString can check the same name and Int32 kind.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(Evbera.AutoStar.Common.Types.ResultQuality specificValue)
		{
			return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
		}

		/// <summary>
		/// Encodes each version part as its own Int32 member. For example, Major 2, Minor 1, Patch
		/// 0 and Build 57 become members 1=2, 2=1, 3=0 and 4=57.
		/// </summary>
		private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

			var genericStructureMatter = new GenericStructureMatter();

			var structureMemberMajor = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
			genericStructureMatter.AddMember(structureMemberMajor);

			var structureMemberMinor = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
			genericStructureMatter.AddMember(structureMemberMinor);

			var structureMemberPatch = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
			genericStructureMatter.AddMember(structureMemberPatch);

			var structureMemberBuild = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
			genericStructureMatter.AddMember(structureMemberBuild);

			return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericStructureMatter);
		}

		/// <summary>
		/// Value types need no null check; these three wrappers only attach the matching TypeKind.
		/// </summary>
		private GenericValue GeneralizeBool(bool specificValue)
		{
			return new GenericValue(new Type(TypeKind.Bool), specificValue);
		}

		private GenericValue GeneralizeDouble(double specificValue)
		{
			// A C# double is tagged as Float64, the kind that SpecializeDouble checks on the way
			// back.
			return new GenericValue(new Type(TypeKind.Float64), specificValue);
		}

		private GenericValue GeneralizeInt32(int specificValue)
		{
			return new GenericValue(new Type(TypeKind.Int32), specificValue);
		}

		/// <summary>
		/// The exception type is written as a fixed string and only the message is kept, so inner
		/// exceptions and stack traces are not carried in ErrorData.
		/// </summary>
		private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
		{
			return new ErrorData
			{
				ExceptionType = "Sky.Exceptions.CustomException",
				Message = specificException.Message,
			};
		}

		/// <summary>
		/// Unlike the other primitive wrappers, this one checks for null, because string is a
		/// reference type; an empty string is accepted.
		/// </summary>
		private GenericValue GeneralizeString(string specificValue)
		{
			TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);

			return new GenericValue(new Type(TypeKind.String), specificValue);
		}

		/// <summary>
		/// Wraps the task as a local reference with transient lifetime, tagged with the ITask
		/// interface name under which ServiceTask was registered in Bind.
		/// </summary>
		private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
		{
			TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Interface, "Evbera.AutoStar.Common.Task.ITask");

			// If the task implements IClientObject, its existing local object id becomes the key;
			// otherwise the task instance itself serves as the id.
			object localObjectId = specificReference is IClientObject clientObject ? (object)clientObject.LocalReference.LocalObjectId : specificReference;
			ObjectReference genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Transient);

			return new GenericValue(new Type(TypeKind.Interface), genericReference);
		}

		/// <summary>
		/// TypeChecker.Check verifies the kind and the full type name first, which is what makes
		/// the cast of Matter to GenericStructureMatter on the next step valid.
		/// </summary>
		private Settings SpecializeEvberaAutoStarAlignGunShiftSettings(GenericValue genericStructure)
		{
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AlignGunShift.Settings");

			GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

			// Members are read by number, not by name. Numbers 1 to 5 must match the numbers used
			// in GeneralizeEvberaAutoStarAlignGunShiftSettings, and a missing number makes
			// GetRequiredMemberValue fail rather than fall back to a default.
			return new Settings
			{
				MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", genericStructureMatter, 1)),
				MaximumAllowedDistance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", genericStructureMatter, 2)),
				BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", genericStructureMatter, 3)),
				StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", genericStructureMatter, 4)),
				CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", genericStructureMatter, 5)),
			};
		}

		/// <summary>
		/// The check covers the enumeration name and its Int32 underlying kind before the boxed
		/// value is cast to the enumeration. A number without a named member is passed through as
		/// that number.
		/// </summary>
		private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);

			return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
		}

		private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);

			return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
		}

		/// <summary>
		/// Each member is fetched by number and then checked by its own Specialize method, so a
		/// member of the wrong kind fails even when its number is present.
		/// </summary>
		private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
		{
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");

			GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

			// Member numbers 1 to 3 here must stay in step with
			// GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings.
			return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
			{
				ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1)),
				SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2)),
				RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3)),
			};
		}

		/// <summary>
		/// Each primitive reader checks the TypeKind before unboxing, so a value tagged with a
		/// different kind fails at the check instead of at the cast.
		/// </summary>
		private bool SpecializeBool(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Bool);

			return (bool)genericValue.Value;
		}

		/// <summary>
		/// Expects Float64, so an Int32-tagged number is rejected rather than widened to double.
		/// </summary>
		private double SpecializeDouble(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Float64);

			return (double)genericValue.Value;
		}

		/// <summary>
		/// The executing object is cast without a TypeChecker call; an object that does not
		/// implement IAlignGunShift raises InvalidCastException, which is not a CustomException and
		/// is not caught by the handlers.
		/// </summary>
		private IAlignGunShift SpecializeExecutingEvberaAutoStarAlignGunShiftIAlignGunShift(ObjectReference genericReference)
		{
			return (IAlignGunShift)genericReference.ObjectAccessor;
		}

		/// <summary>
		/// Expects exactly Int32; used for MaximumNumberOfIterations when decoding Settings.
		/// </summary>
		private int SpecializeInt32(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Int32);

			return (int)genericValue.Value;
		}

		/// <summary>
		/// Only the kind is checked here, so a null string value is not rejected at this step.
		/// </summary>
		private string SpecializeString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.String);

			return (string)genericValue.Value;
		}

		/// <summary>
		/// After the check, the value is converted to the enumeration's name by the standard enum
		/// ToString, which yields the number as text when no member matches.
		/// </summary>
		private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);

			return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
		}

		/// <summary>
		/// Uses the same check-then-ToString pattern, for the save strategy enumeration.
		/// </summary>
		private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);

			return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
		}

		/// <summary>
		/// Converts a ResultQuality value, such as the Quality member of Result, to its name in the
		/// same way.
		/// </summary>
		private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);

			return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
		}
	}
}
