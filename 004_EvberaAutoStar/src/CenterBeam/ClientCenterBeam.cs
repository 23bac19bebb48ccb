/*
 * Client-side proxy that turns each ICenterBeam call into a named remote call over a Sky.Rpc
 * channel and turns the response back into typed values or exceptions. Every public method builds
 * a CallRequest aimed at this object's reference, converts its arguments into generic structure or
 * primitive values ("generalize"), sends it through the shared generic client, and throws if the
 * response is a failure. On success it converts the returned generic value back into the local
 * type ("specialize"). The constructor registers the ITask factory and service and the enumeration
 * formatters, so returned task references and enum values can be resolved. Destroy, or the
 * finalizer, releases the remote object.
 */
using Evbera.AutoStar.Common;
using SR = Sky.Rpc;
using SE = Sky.Exceptions;
namespace Evbera.AutoStar.CenterBeam
{
	/// <summary>
	/// Instances are created by the scope's factory method, which passes in the global reference,
	/// channel and scope.
	/// </summary>
	internal class ClientCenterBeam : SR.IClientObject, ICenterBeam
	{
		/// <summary>
		/// Reference used as the executing object of every call and passed to DestroyObject, so it
		/// must keep the remote object's type and lifetime.
		/// </summary>
		private readonly SR.ObjectReference localReference;
		/// <summary>
		/// One generic client per proxy, built from the channel and scope given to the constructor;
		/// all calls and the destroy request go through it.
		/// </summary>
		private readonly SR.IClient genericClient;
		/// <summary>
		/// Must complete before any call, because the factory and formatter registrations below are
		/// what let Task() and enum-typed results be turned back into local objects.
		/// </summary>
		internal ClientCenterBeam(SR.ObjectReference globalReference, SR.IChannel channel
			, SR.IScope scope)
		{
			// Only the object type and lifetime are copied from the global reference; the other
			// arguments are a new placeholder object and null.
			localReference = SR.ObjectReferenceFactory.CreateLocalReference(
				globalReference.ObjectType, new object(), null
				, globalReference.ObjectLifetime);
			this.genericClient = SR.ClientFactory.CreateClient(channel, scope);
			// Registered on the scope rather than the client, so any proxy sharing this scope can
			// build ClientTask objects for "Evbera.AutoStar.Common.Task.ITask" references that
			// come back from calls.
			scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask",
				(globalReference_, channel_, scope_)
				=> new Common.Task.ClientTask(globalReference_, channel_, scope_));
			scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask",
				new Common.Task.ServiceTask());
			// Each formatter is keyed by the full wire type name and turns an Int32-backed generic
			// enum value into the local enum member's name.
			genericClient.TryAddEnumerationToStringMethod(
				"Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
				EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
			genericClient.TryAddEnumerationToStringMethod(
				"Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
				EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
			genericClient.TryAddEnumerationToStringMethod(
				"Evbera.AutoStar.Common.Types.ResultQuality",
				EvberaAutoStarCommonTypesResultQualityToString);
		}
		/// <summary>
		/// Falls back to destroying the remote object when the proxy is collected without an
		/// explicit Destroy.
		/// </summary>
		~ClientCenterBeam()
		{
			((SR.IClientObject)this).Destroy();
		}
		public SR.ObjectReference LocalReference
		{
			get
			{
				return localReference;
			}
		}
		/// <summary>
		/// Explicit interface implementation, so it is reached only through an SR.IClientObject
		/// reference, as the finalizer does.
		/// </summary>
		void SR.IClientObject.Destroy()
		{
			genericClient.DestroyObject(localReference);
			// Prevents the finalizer from sending a second destroy request after an explicit
			// Destroy has already released the object.
			System.GC.SuppressFinalize(this);
		}
		// > SetSettings
		public void SetSettings(Settings settings)
		{
			// Request pattern shared by every remote method: method name, executing object,
			// optional parameters, then PerformCall and the two exception checks.
			var request = new SR.CallRequest();
			// A fresh local reference is derived from LocalReference for each request rather than
			// reusing the stored field instance.
			request.ExecutingObject = SR.ObjectReferenceFactory.CreateLocalReference(
				LocalReference);
			request.MethodName = "SetSettings";
			// The parameter name "settings" is sent on the wire, so it has to match the name the
			// service side looks up.
			var parameter_
				= new SR.CallParameter("settings",
					GeneralizeEvberaAutoStarCenterBeamSettings(settings));
			request.AddParameter(parameter_);
			SR.CallResponse generalResponse = genericClient.PerformCall(request);
			// The custom check must run first, because the unknown check throws for any failure
			// and would otherwise hide a CustomException as an UnknownException.
			SpecializeAndThrowSkyExceptionsCustomException(generalResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(generalResponse);
		}
		// < SetSettings
		// > GetSettings
		public Settings GetSettings()
		{
			var request = new SR.CallRequest();
			request.ExecutingObject = SR.ObjectReferenceFactory.CreateLocalReference(
				LocalReference);
			request.MethodName = "GetSettings";
			SR.CallResponse generalResponse = genericClient.PerformCall(request);
			SpecializeAndThrowSkyExceptionsCustomException(generalResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(generalResponse);
			// ReturnValue is read only after both checks have passed, so a failed call never
			// reaches the conversion.
			return SpecializeEvberaAutoStarCenterBeamSettings(generalResponse.ReturnValue);
		}
		// < GetSettings
		// > GetDefaultSettings
		public Settings GetDefaultSettings()
		{
			var request = new SR.CallRequest();
			request.ExecutingObject = SR.ObjectReferenceFactory.CreateLocalReference(
				LocalReference);
			request.MethodName = "GetDefaultSettings";
			SR.CallResponse generalResponse = genericClient.PerformCall(request);
			SpecializeAndThrowSkyExceptionsCustomException(generalResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(generalResponse);
			return SpecializeEvberaAutoStarCenterBeamSettings(generalResponse.ReturnValue);
		}
		// < GetDefaultSettings
		// > GetResult
		public Result GetResult()
		{
			var request = new SR.CallRequest();
			request.ExecutingObject = SR.ObjectReferenceFactory.CreateLocalReference(
				LocalReference);
			request.MethodName = "GetResult";
			SR.CallResponse generalResponse = genericClient.PerformCall(request);
			SpecializeAndThrowSkyExceptionsCustomException(generalResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(generalResponse);
			// Throws from the type check if the service returns anything other than an
			// "Evbera.AutoStar.CenterBeam.Result" structure.
			return SpecializeEvberaAutoStarCenterBeamResult(generalResponse.ReturnValue);
		}
		// < GetResult
		// > GetDiagnosticDataSettings
		public Evbera.AutoStar.Common.Types.DiagnosticDataSettings
			GetDiagnosticDataSettings()
		{
			var request = new SR.CallRequest();
			request.ExecutingObject = SR.ObjectReferenceFactory.CreateLocalReference(
				LocalReference);
			request.MethodName = "GetDiagnosticDataSettings";
			SR.CallResponse generalResponse = genericClient.PerformCall(request);
			SpecializeAndThrowSkyExceptionsCustomException(generalResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(generalResponse);
			// The nested enum members are converted by their own specializers, which check the
			// enum name and its Int32 underlying kind.
			return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(
				generalResponse.ReturnValue);
		}
		// < GetDiagnosticDataSettings
		// > SetDiagnosticDataSettings
		public void SetDiagnosticDataSettings(
			Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
		{
			var request = new SR.CallRequest();
			request.ExecutingObject = SR.ObjectReferenceFactory.CreateLocalReference(
				LocalReference);
			request.MethodName = "SetDiagnosticDataSettings";
			var parameter_
				= new SR.CallParameter("diagnosticDataSettings",
					GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(
					diagnosticDataSettings));
			request.AddParameter(parameter_);
			SR.CallResponse generalResponse = genericClient.PerformCall(request);
			SpecializeAndThrowSkyExceptionsCustomException(generalResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(generalResponse);
		}
		// < SetDiagnosticDataSettings
		// > Task
		public Common.Task.ITask Task()
		{
			var request = new SR.CallRequest();
			request.ExecutingObject = SR.ObjectReferenceFactory.CreateLocalReference(
				LocalReference);
			request.MethodName = "Task";
			SR.CallResponse generalResponse = genericClient.PerformCall(request);
			SpecializeAndThrowSkyExceptionsCustomException(generalResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(generalResponse);
			// The returned task is accepted only when the reference carries a transient lifetime.
			return SpecializeTransientEvberaAutoStarCommonTaskITask(generalResponse.ReturnValue);
		}
		// < Task
		// > GetSoftwareVersion
		public Common.Types.Version GetSoftwareVersion()
		{
			var request = new SR.CallRequest();
			request.ExecutingObject = SR.ObjectReferenceFactory.CreateLocalReference(
				LocalReference);
			request.MethodName = "GetSoftwareVersion";
			SR.CallResponse generalResponse = genericClient.PerformCall(request);
			SpecializeAndThrowSkyExceptionsCustomException(generalResponse);
			SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(generalResponse);
			return SpecializeEvberaAutoStarCommonTypesVersion(generalResponse.ReturnValue);
		}
		// < GetSoftwareVersion
		private SR.GenericValue GeneralizeEvberaAutoStarCenterBeamSettings(
			Settings specificStructure)
		{
			// A null Settings is rejected here, before any member is read, instead of failing
			// later with a NullReferenceException.
			SR.TypeChecker.CheckValueIsNotNull(specificStructure, SR.TypeKind.Structure
				, null);
			var structureMatter = new SR.GenericStructureMatter();
			// Member ids 1 to 6 are the wire identity and must stay in step with
			// SpecializeEvberaAutoStarCenterBeamSettings, which reads the same ids back;
			// renumbering one side alone breaks round trips.
			var member_0 = new SR.GenericStructureMember(1, "TargetPosition",
				GeneralizeEvberaAutoStarCommonTypesCoordinate(specificStructure.TargetPosition));
			structureMatter.AddMember(member_0);
			var member_1 = new SR.GenericStructureMember(2, "MaximumNumberOfIterations",
				GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
			structureMatter.AddMember(member_1);
			var member_2 = new SR.GenericStructureMember(3, "MaximumAllowedDistance",
				GeneralizeDouble(specificStructure.MaximumAllowedDistance));
			structureMatter.AddMember(member_2);
			var member_3 = new SR.GenericStructureMember(4, "BeamDiameterChangeAllowed",
				GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
			structureMatter.AddMember(member_3);
			var member_4 = new SR.GenericStructureMember(5, "StageMovementAllowed",
				GeneralizeBool(specificStructure.StageMovementAllowed));
			structureMatter.AddMember(member_4);
			var member_5 = new SR.GenericStructureMember(6, "CheckOnly",
				GeneralizeBool(specificStructure.CheckOnly));
			structureMatter.AddMember(member_5);
			// The type name "Evbera.AutoStar.CenterBeam.Settings" has to equal the one
			// SpecializeEvberaAutoStarCenterBeamSettings checks, or values read back from the
			// service are refused.
			return new SR.GenericValue(
				new SR.Type(SR.TypeKind.Structure, "Evbera.AutoStar.CenterBeam.Settings")
				, structureMatter);
		}
		private SR.GenericValue GeneralizeEvberaAutoStarCommonTypesCoordinate(
			Common.Types.Coordinate specificStructure)
		{
			SR.TypeChecker.CheckValueIsNotNull(specificStructure, SR.TypeKind.Structure
				, null);
			var structureMatter = new SR.GenericStructureMatter();
			// X is member 1 and Y is member 2, matching
			// SpecializeEvberaAutoStarCommonTypesCoordinate; a Coordinate of (1.5, -2) goes out as
			// members {1: 1.5, 2: -2}.
			var member_0 = new SR.GenericStructureMember(1, "X",
				GeneralizeDouble(specificStructure.X));
			structureMatter.AddMember(member_0);
			var member_1 = new SR.GenericStructureMember(2, "Y",
				GeneralizeDouble(specificStructure.Y));
			structureMatter.AddMember(member_1);
			return new SR.GenericValue(
				new SR.Type(SR.TypeKind.Structure, "Evbera.AutoStar.Common.Types.Coordinate")
				, structureMatter);
		}
		private SR.GenericValue
			GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
			Common.Types.DiagnosticDataImageFileFormat specificValue)
		{
			// Enumerations travel as their Int32 value with the enum's full name, so a member
			// whose underlying value is 3 is sent as the integer 3 under that name.
			return new SR.GenericValue(
				new SR.Type(SR.TypeKind.Enumeration)
				{
					Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat"
					, EnumerationUnderlyingTypeKind = SR.TypeKind.Int32
				}
				, (int)specificValue);
		}
		private SR.GenericValue
			GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
			Common.Types.DiagnosticDataSaveStrategy specificValue)
		{
			return new SR.GenericValue(
				new SR.Type(SR.TypeKind.Enumeration)
				{
					Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy"
					, EnumerationUnderlyingTypeKind = SR.TypeKind.Int32
				}
				, (int)specificValue);
		}
		private SR.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(
			Common.Types.DiagnosticDataSettings specificStructure)
		{
			SR.TypeChecker.CheckValueIsNotNull(specificStructure, SR.TypeKind.Structure
				, null);
			var structureMatter = new SR.GenericStructureMatter();
			// Each enum member is generalized separately, so both carry their own enumeration type
			// name inside the structure.
			var member_0 = new SR.GenericStructureMember(1, "ImageFileFormat",
				GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure
				.ImageFileFormat));
			structureMatter.AddMember(member_0);
			var member_1 = new SR.GenericStructureMember(2, "SaveStrategy",
				GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure
				.SaveStrategy));
			structureMatter.AddMember(member_1);
			// A null RootDirectory is rejected by GeneralizeString, so the whole
			// DiagnosticDataSettings conversion fails before the request is sent.
			var member_2 = new SR.GenericStructureMember(3, "RootDirectory",
				GeneralizeString(specificStructure.RootDirectory));
			structureMatter.AddMember(member_2);
			return new SR.GenericValue(
				new SR.Type(SR.TypeKind.Structure
					, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings")
				, structureMatter);
		}
		private SR.GenericValue GeneralizeBool(bool specificValue)
		{
			return new SR.GenericValue(new SR.Type(SR.TypeKind.Boolean), specificValue);
		}
		private SR.GenericValue GeneralizeDouble(double specificValue)
		{
			return new SR.GenericValue(new SR.Type(SR.TypeKind.Float64), specificValue);
		}
		private SR.GenericValue GeneralizeInt32(int specificValue)
		{
			return new SR.GenericValue(new SR.Type(SR.TypeKind.Int32), specificValue);
		}
		private SR.GenericValue GeneralizeString(string specificValue)
		{
			// Strings are the only primitive checked for null; bool, double and int are value
			// types and cannot be null.
			SR.TypeChecker.CheckValueIsNotNull(specificValue, SR.TypeKind.String
				, null);
			return new SR.GenericValue(new SR.Type(SR.TypeKind.String), specificValue);
		}
		private void SpecializeAndThrowSkyExceptionsCustomException(
			SR.CallResponse callResponse)
		{
			// Matches the exception type by exact string, so only "Sky.Exceptions.CustomException"
			// is rebuilt as a typed exception, carrying just the message.
			if(callResponse.IsFailure && (callResponse.ErrorData.ExceptionType
				== "Sky.Exceptions.CustomException"))
			{
				throw new SE.CustomException(callResponse.ErrorData.Message);
			}
		}
		private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
			SR.CallResponse callResponse)
		{
			// Catch-all for failures of any other type: the server's exception type is dropped and
			// only its message is kept.
			if(callResponse.IsFailure)
			{
				throw new SE.Infrastructure.UnknownException(callResponse.ErrorData.Message);
			}
		}
		private Result SpecializeEvberaAutoStarCenterBeamResult(
			SR.GenericValue genericStructure)
		{
			// Rejects a value whose kind or structure name differs before Matter is cast, so a
			// wrong shape fails in the checker rather than in the cast.
			SR.TypeChecker.Check(genericStructure, SR.TypeKind.Structure
				, "Evbera.AutoStar.CenterBeam.Result");
			var structureMatter = (SR.GenericStructureMatter)genericStructure.Matter;
			// Members are fetched by id (1 Quality, 2 MisalignmentDistance, 3 Message), not by
			// position; a required id that is missing fails the conversion.
			return new Result()
			{
				Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.CenterBeam.Result", structureMatter, 1))
				, MisalignmentDistance = SpecializeDouble(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.CenterBeam.Result", structureMatter, 2))
				, Message
					= SpecializeString(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.CenterBeam.Result", structureMatter, 3))
			};
		}
		private Settings SpecializeEvberaAutoStarCenterBeamSettings(
			SR.GenericValue genericStructure)
		{
			SR.TypeChecker.Check(genericStructure, SR.TypeKind.Structure
				, "Evbera.AutoStar.CenterBeam.Settings");
			var structureMatter = (SR.GenericStructureMatter)genericStructure.Matter;
			// Reads the same ids 1 to 6 that GeneralizeEvberaAutoStarCenterBeamSettings writes, so
			// a Settings value sent and read back keeps each field in place.
			return new Settings()
			{
				TargetPosition = SpecializeEvberaAutoStarCommonTypesCoordinate(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.CenterBeam.Settings", structureMatter, 1))
				, MaximumNumberOfIterations = SpecializeInt32(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.CenterBeam.Settings", structureMatter, 2))
				, MaximumAllowedDistance = SpecializeDouble(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.CenterBeam.Settings", structureMatter, 3))
				, BeamDiameterChangeAllowed = SpecializeBool(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.CenterBeam.Settings", structureMatter, 4))
				, StageMovementAllowed = SpecializeBool(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.CenterBeam.Settings", structureMatter, 5))
				, CheckOnly = SpecializeBool(SR.StructureMemberAccessor
					.GetRequiredMemberValue("Evbera.AutoStar.CenterBeam.Settings"
					, structureMatter, 6))
			};
		}
		private Common.Types.Coordinate SpecializeEvberaAutoStarCommonTypesCoordinate(
			SR.GenericValue genericStructure)
		{
			SR.TypeChecker.Check(genericStructure, SR.TypeKind.Structure
				, "Evbera.AutoStar.Common.Types.Coordinate");
			var structureMatter = (SR.GenericStructureMatter)genericStructure.Matter;
			// The nested Coordinate in Settings member 1 goes through this method, so its own
			// structure-name check also applies there.
			return new Common.Types.Coordinate()
			{
				X = SpecializeDouble(SR.StructureMemberAccessor.GetRequiredMemberValue(
					"Evbera.AutoStar.Common.Types.Coordinate", structureMatter, 1))
				, Y = SpecializeDouble(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.Common.Types.Coordinate", structureMatter, 2))
			};
		}
		private Common.Types.DiagnosticDataImageFileFormat
			SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
			SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.Enumeration
				, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat"
				, SR.TypeKind.Int32);
			// Unboxes the stored Int32 straight into the enum, so an integer with no named member
			// still becomes an enum value of that type.
			return (Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
		}
		private Common.Types.DiagnosticDataSaveStrategy
			SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
			SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.Enumeration
				, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy"
				, SR.TypeKind.Int32);
			return (Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
		}
		private Common.Types.DiagnosticDataSettings
			SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(
			SR.GenericValue genericStructure)
		{
			SR.TypeChecker.Check(genericStructure, SR.TypeKind.Structure
				, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
			var structureMatter = (SR.GenericStructureMatter)genericStructure.Matter;
			return new Common.Types.DiagnosticDataSettings()
			{
				ImageFileFormat
					=  SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.Common.Types.DiagnosticDataSettings"
						, structureMatter, 1))
				, SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.Common.Types.DiagnosticDataSettings"
						, structureMatter, 2))
				, RootDirectory = SpecializeString(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.Common.Types.DiagnosticDataSettings"
						, structureMatter, 3))
			};
		}
		private Common.Types.ResultQuality
			SpecializeEvberaAutoStarCommonTypesResultQuality(SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.Enumeration
				, "Evbera.AutoStar.Common.Types.ResultQuality", SR.TypeKind.Int32);
			// ResultQuality is also read as a raw Int32, so unknown quality codes pass through as
			// unnamed enum values.
			return (Common.Types.ResultQuality)genericValue.Value;
		}
		private Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(
			SR.GenericValue genericStructure)
		{
			SR.TypeChecker.Check(genericStructure, SR.TypeKind.Structure
				, "Evbera.AutoStar.Common.Types.Version");
			var structureMatter = (SR.GenericStructureMatter)genericStructure.Matter;
			// All four version parts are required Int32 members with ids 1 to 4, in the order
			// Major, Minor, Patch, Build.
			return new Common.Types.Version()
			{
				Major = SpecializeInt32(
					SR.StructureMemberAccessor.GetRequiredMemberValue(
						"Evbera.AutoStar.Common.Types.Version", structureMatter, 1))
				, Minor = SpecializeInt32(SR.StructureMemberAccessor.GetRequiredMemberValue(
					"Evbera.AutoStar.Common.Types.Version", structureMatter, 2))
				, Patch = SpecializeInt32(SR.StructureMemberAccessor.GetRequiredMemberValue(
					"Evbera.AutoStar.Common.Types.Version", structureMatter, 3))
				, Build = SpecializeInt32(SR.StructureMemberAccessor.GetRequiredMemberValue(
					"Evbera.AutoStar.Common.Types.Version", structureMatter, 4))
			};
		}
		private bool SpecializeBool(SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.Boolean);
			// C# unboxing needs the exact boxed type, so a Value holding anything other than a
			// boxed bool throws InvalidCastException here.
			return (bool)genericValue.Value;
		}
		private double SpecializeDouble(SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.Float64);
			// The same exact-type rule applies: a boxed int or float in Value would not be widened
			// to double and would throw.
			return (double)genericValue.Value;
		}
		private int SpecializeInt32(SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.Int32);
			return (int)genericValue.Value;
		}
		private string SpecializeString(SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.String);
			return (string)genericValue.Value;
		}
		private Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(
			SR.GenericValue genericReference)
		{
			// Only the kind is checked here; which interface the reference really is shows up in
			// the cast below.
			SR.TypeChecker.Check(genericReference, SR.TypeKind.ObjectReference);
			var generalizedReference = (SR.ObjectReference)genericReference.Matter;
			// The accessor is cast before the lifetime check, so a non-ITask accessor throws
			// InvalidCastException even when its lifetime is not transient.
			var reference = (Common.Task.ITask)generalizedReference.ObjectAccessor;
			SR.ObjectReferenceChecker.Check(generalizedReference
				, SR.ObjectLifetime.Transient);
			return reference;
		}
		private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(
			SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.Enumeration
				, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat"
				, SR.TypeKind.Int32);
			// Enum ToString on a value with no named member returns its digits, so an undefined
			// value such as 7 is formatted as "7".
			return ((Common.Types.DiagnosticDataImageFileFormat)genericValue.Value)
				.ToString();
		}
		private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(
			SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.Enumeration
				, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy"
				, SR.TypeKind.Int32);
			return ((Common.Types.DiagnosticDataSaveStrategy)genericValue.Value)
				.ToString();
		}
		private string EvberaAutoStarCommonTypesResultQualityToString(
			SR.GenericValue genericValue)
		{
			SR.TypeChecker.Check(genericValue, SR.TypeKind.Enumeration
				, "Evbera.AutoStar.Common.Types.ResultQuality"
				, SR.TypeKind.Int32);
			return ((Common.Types.ResultQuality)genericValue.Value)
				.ToString();
		}
	} // class ClientCenterBeam
} // namespace Evbera.AutoStar.CenterBeam
