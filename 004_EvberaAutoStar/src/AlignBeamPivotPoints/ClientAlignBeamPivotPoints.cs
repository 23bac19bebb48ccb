/*
 * Acts as a client-side proxy for IAlignBeamPivotPoints: each public method turns its arguments
 * into generic RPC values, sends one named call through a shared generic client, and turns the
 * reply back into the specific types. The constructor has to run before any call, because it
 * creates the local reference and the generic client that every method uses, and it registers the
 * Task factory, the Task service and the enumeration formatters in the scope. Every reply is
 * checked for failure before its return value is read, so a failed call always throws and never
 * returns. Destroy, whether called directly or from the finalizer, releases the remote object
 * through the same client.
 */
using System;
using System.Threading.Tasks;

using Sky.Exceptions;
using Sky.Rpc;

namespace Evbera.AutoStar.AlignBeamPivotPoints
{
	/// <summary>
	/// Default client accessor for services implemented via the Alignment Controller using Smart Alignments.
	/// 
	/// The interface objects are destroyed when the execution leaves the scope of the Client.
	/// 
	/// The Client manages the communication with the real implementation which is usally situated on an HTTP or TCP server.
	/// To create an instance of it, use the Factory.
	/// .
	/// </summary>
	/// <seealso cref="Sky.Rpc.IClientObject" />
	/// <seealso cref="Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints" />
	/// 
	internal class ClientAlignBeamPivotPoints : Sky.Rpc.IClientObject, IAlignBeamPivotPoints
	{
		/// <summary>
		/// Copies the remote object's type and lifetime from the global reference. Each call wraps
		/// it again through CreateLocalReference as the executing object, and Destroy passes it to
		/// DestroyObject.
		/// </summary>
		private readonly Sky.Rpc.ObjectReference localReference;
		/// <summary>
		/// Created once per instance from the constructor's channel and scope. All calls and the
		/// final destroy go through it, so this proxy is bound to that channel for its whole life.
		/// </summary>
		private readonly Sky.Rpc.IClient genericClient;
	
		/// <summary>
		/// Initializes a new instance of the <see cref="ClientAlignBeamPivotPoints" /> class.
		/// 
		/// Never create it manually, use the <see cref="ClientAlignBeamPivotPointsFactory" /> instead.
		/// </summary>
		/// <param name="globalReference">The global reference.</param>
		/// <param name="channel">The channel.</param>
		/// <param name="scope">The scope.</param>
		internal ClientAlignBeamPivotPoints(Sky.Rpc.ObjectReference globalReference, Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
		{
			// Only the type and lifetime are taken from globalReference. The other two arguments
			// are a fresh object and null.
			localReference = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
			// Binds the client to the same channel and scope that the factory passed in.
			genericClient = Sky.Rpc.ClientFactory.CreateClient(channel, scope);
		
			// Lets the scope build a ClientTask accessor when a reply holds a reference to an
			// ITask. Specialize_Transient_Evbera_AutoStar_Common_Task_ITask reads that accessor
			// from the reference, so Task() depends on this registration.
			scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) => new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));
			// Registers a ServiceTask in the same scope under the same ITask type name as the
			// factory above.
			scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
		
			// Registers formatters for the three enumeration types that can appear in replies.
			// Each one points to a private method below that checks the type name and the Int32
			// underlying kind, then casts the value.
			genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
			genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
		}
	
		/// <summary>
		/// Finalizes an instance of the <see cref="ClientAlignBeamPivotPoints"/> class.
		/// </summary>
		~ClientAlignBeamPivotPoints()
		{
			((Sky.Rpc.IClientObject)this).Destroy();
		}
	
		/// <summary>
		/// Gets the local reference.
		/// </summary>
		/// <value>
		/// The local reference.
		/// </value>
		public Sky.Rpc.ObjectReference LocalReference => localReference;
	
		/// <summary>
		/// Destroys this instance and the referenced infrastructure object.
		/// 
		/// When the last remote reference to a specific object becomes invalid the corresponding object is destroyed.
		/// Therefore it may be required to invoke this method manually.
		/// </summary>
		void Sky.Rpc.IClientObject.Destroy()
		{
			// Asks the remote side, through the generic client, to destroy the object behind
			// localReference.
			genericClient.DestroyObject(localReference);
			// Keeps the finalizer from calling Destroy a second time after an explicit Destroy. If
			// DestroyObject throws, this line is not reached and the finalizer still runs later.
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Sets Smart Alignment specific settings which should be known to its controller
		/// </summary>
		/// <param name="settings">
		/// The settings
		/// </param>
		/// <exception cref="Sky.Exceptions.CustomException">
		/// AUTOMATIONERROR_ALIGNMENT_IS_RUNNING: Happens when the underlying object is already running.
		/// 
		/// </exception>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">
		/// RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsSetSettings
		/// 
		/// </exception>
		public void SetSettings(Settings settings)
		{
			// Every remote method follows the same steps: build a request, name the method, add
			// the generalized parameters, perform the call, check for failure, then specialize the
			// return value.
			var genericRequest = new CallRequest();
			// A new local reference is made from LocalReference for each request, so no request
			// object is reused.
			genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
			// This string has to match the server's method name exactly. The parameter name
			// "settings" on the next line is also sent by name.
			genericRequest.MethodName = "SetSettings";
			// A null settings argument fails in the TypeChecker null check inside the generalizer,
			// before anything is sent.
			var parameter0 = new CallParameter("settings", Generalize_Evbera_AutoStar_AlignBeamPivotPoints_Settings(settings));
			genericRequest.AddParameter(parameter0);
			// The call runs synchronously and returns a response object, whether the call
			// succeeded or failed.
			var genericResponse = genericClient.PerformCall(genericRequest);
			// The custom check must come first. The unknown check throws on any failure, so
			// swapping the two would turn every CustomException into an UnknownException.
			Specialize_And_Throw_Sky_Exceptions_CustomException(genericResponse);
			// Any failure the custom check did not match, whatever its exception type, is raised
			// here with the server's message.
			Specialize_And_Throw_Sky_Exceptions_Infrastructure_UnknownException(genericResponse);
		}
	
		/// <summary>
		/// Returns the Smart Alignment specific settings
		/// 
		/// </summary>
		/// <returns>
		/// The settings
		/// </returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">
		/// RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetSettings
		/// 
		/// </exception>
		public Settings GetSettings()
		{
			var genericRequest = new CallRequest();
			genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
			genericRequest.MethodName = "GetSettings";
			// Sends no parameters, only the executing object and the method name.
			var genericResponse = genericClient.PerformCall(genericRequest);
			Specialize_And_Throw_Sky_Exceptions_CustomException(genericResponse);
			Specialize_And_Throw_Sky_Exceptions_Infrastructure_UnknownException(genericResponse);
			// Reached only when the response is not a failure. The return value must be a
			// structure named Evbera.AutoStar.AlignBeamPivotPoints.Settings with members 1 to 6.
			return Specialize_Evbera_AutoStar_AlignBeamPivotPoints_Settings(genericResponse.ReturnValue);
		}
	
		/// <summary>
		/// Returns the default Smart Alignment specific settings
		/// 
		/// </summary>
		/// <returns>
		/// The default settings
		/// </returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">
		/// RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetDefaultSettings
		/// 
		/// </exception>
		public Settings GetDefaultSettings()
		{
			var genericRequest = new CallRequest();
			genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
			// Differs from GetSettings only in this method name. The reply is decoded by the same
			// Settings specializer.
			genericRequest.MethodName = "GetDefaultSettings";
			var genericResponse = genericClient.PerformCall(genericRequest);
			Specialize_And_Throw_Sky_Exceptions_CustomException(genericResponse);
			Specialize_And_Throw_Sky_Exceptions_Infrastructure_UnknownException(genericResponse);
			return Specialize_Evbera_AutoStar_AlignBeamPivotPoints_Settings(genericResponse.ReturnValue);
		}
	
		/// <summary>
		/// Returns the result
		/// 
		/// </summary>
		/// <returns>
		/// The result
		/// </returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">
		/// RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetResult
		/// 
		/// </exception>
		public Result GetResult()
		{
			var genericRequest = new CallRequest();
			genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
			genericRequest.MethodName = "GetResult";
			var genericResponse = genericClient.PerformCall(genericRequest);
			Specialize_And_Throw_Sky_Exceptions_CustomException(genericResponse);
			Specialize_And_Throw_Sky_Exceptions_Infrastructure_UnknownException(genericResponse);
			// The reply is decoded as a Result of four required members. Members 2 and 3 are
			// nested PivotPointMisalignment structures, each holding two doubles.
			return Specialize_Evbera_AutoStar_AlignBeamPivotPoints_Result(genericResponse.ReturnValue);
		}
	
		/// <summary>
		/// Gets the diagnostic data settings.
		/// 
		/// </summary>
		/// <returns>
		/// The diagnostic data settings.
		/// </returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">
		/// RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetDiagnosticDataSettings
		/// 
		/// </exception>
		public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
		{
			var genericRequest = new CallRequest();
			genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
			// Sends no parameters. The reply is decoded by the DiagnosticDataSettings specializer
			// with required members 1 to 3.
			genericRequest.MethodName = "GetDiagnosticDataSettings";
			var genericResponse = genericClient.PerformCall(genericRequest);
			Specialize_And_Throw_Sky_Exceptions_CustomException(genericResponse);
			Specialize_And_Throw_Sky_Exceptions_Infrastructure_UnknownException(genericResponse);
			return Specialize_Evbera_AutoStar_Common_Types_DiagnosticDataSettings(genericResponse.ReturnValue);
		}
	
		/// <summary>
		/// Sets the diagnostic data settings.
		/// 
		/// </summary>
		/// <param name="diagnosticDataSettings">
		/// The diagnostic data settings.
		/// </param>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">
		/// RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsSetDiagnosticDataSettings
		/// 
		/// </exception>
		public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
		{
			var genericRequest = new CallRequest();
			genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
			genericRequest.MethodName = "SetDiagnosticDataSettings";
			// Both enumeration fields are sent as plain Int32 values. RootDirectory must not be
			// null, because Generalize_String checks it before the call is made.
			var parameter0 = new CallParameter("diagnosticDataSettings", Generalize_Evbera_AutoStar_Common_Types_DiagnosticDataSettings(diagnosticDataSettings));
			genericRequest.AddParameter(parameter0);
			// As with SetSettings, nothing is returned. Only the failure checks below follow the
			// call.
			var genericResponse = genericClient.PerformCall(genericRequest);
			Specialize_And_Throw_Sky_Exceptions_CustomException(genericResponse);
			Specialize_And_Throw_Sky_Exceptions_Infrastructure_UnknownException(genericResponse);
		}
	
		/// <summary>
		/// Returns a task object containing the Task by which this underlying object will be executed
		/// 
		/// </summary>
		/// <returns>
		/// Returns a task object containing the Task by which this underlying object will be executed
		/// </returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">
		/// RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsTask
		/// 
		/// </exception>
		public Evbera.AutoStar.Common.Task.ITask Task()
		{
			var genericRequest = new CallRequest();
			genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
			// The reply to this call holds an object reference, not a structure.
			genericRequest.MethodName = "Task";
			var genericResponse = genericClient.PerformCall(genericRequest);
			Specialize_And_Throw_Sky_Exceptions_CustomException(genericResponse);
			Specialize_And_Throw_Sky_Exceptions_Infrastructure_UnknownException(genericResponse);
			// Returns the accessor object that the scope attached to the reference, which is built
			// by the factory registered in the constructor. The reference must have a transient
			// lifetime.
			return Specialize_Transient_Evbera_AutoStar_Common_Task_ITask(genericResponse.ReturnValue);
		}
	
		/// <summary>
		/// Gets overall software version include major, minor patch, build number
		/// </summary>
		/// <returns>
		/// Major, minor, patch and build numbers
		/// </returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">
		/// RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetSoftwareVersion
		/// 
		/// </exception>
		public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
		{
			var genericRequest = new CallRequest();
			genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
			// The reply is a structure of four Int32 members: Major, Minor, Patch and Build, with
			// ids 1 to 4.
			genericRequest.MethodName = "GetSoftwareVersion";
			var genericResponse = genericClient.PerformCall(genericRequest);
			Specialize_And_Throw_Sky_Exceptions_CustomException(genericResponse);
			Specialize_And_Throw_Sky_Exceptions_Infrastructure_UnknownException(genericResponse);
			return Specialize_Evbera_AutoStar_Common_Types_Version(genericResponse.ReturnValue);
		}
	
		/// <summary>
		/// Member ids 1 to 6 and their names must match the ids read back in
		/// Specialize_Evbera_AutoStar_AlignBeamPivotPoints_Settings. Renumbering one side only
		/// would swap fields or break the required-member lookup.
		/// </summary>
		private GenericValue Generalize_Evbera_AutoStar_AlignBeamPivotPoints_Settings(Settings specificStructure)
		{
			// Rejects a null Settings before any member is read, so a null argument never reaches
			// the property accesses below.
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
			// Members are added under explicit ids as well as names. The specializers look them up
			// by id.
			var genericMatter = new GenericStructureMatter();
		
			// The int is sent with kind Int32 and the double below with kind Float64.
			// Specialize_Int32 and Specialize_Double check for exactly those kinds on the way
			// back.
			var member0 = new GenericStructureMember(1, "MaximumNumberOfIterations", Generalize_Int32(specificStructure.MaximumNumberOfIterations));
			genericMatter.AddMember(member0);
			var member1 = new GenericStructureMember(2, "MaximumAllowedMisalignmentDistanceInZ", Generalize_Double(specificStructure.MaximumAllowedMisalignmentDistanceInZ));
			genericMatter.AddMember(member1);
			var member2 = new GenericStructureMember(3, "PerpendicularCorrection", Generalize_Bool(specificStructure.PerpendicularCorrection));
			genericMatter.AddMember(member2);
			var member3 = new GenericStructureMember(4, "BeamDiameterChangeAllowed", Generalize_Bool(specificStructure.BeamDiameterChangeAllowed));
			genericMatter.AddMember(member3);
			var member4 = new GenericStructureMember(5, "StageMovementAllowed", Generalize_Bool(specificStructure.StageMovementAllowed));
			genericMatter.AddMember(member4);
			var member5 = new GenericStructureMember(6, "CheckOnly", Generalize_Bool(specificStructure.CheckOnly));
			genericMatter.AddMember(member5);
			// The structure name here has to match the name checked in
			// Specialize_Evbera_AutoStar_AlignBeamPivotPoints_Settings, or a value that is echoed
			// back fails the type check.
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.AlignBeamPivotPoints.Settings"), genericMatter);
		}
	
		/// <summary>
		/// Sends the enum as its Int32 value with the enumeration's full name. The cast is not
		/// range-checked, so an undefined value such as (DiagnosticDataImageFileFormat)99 is sent
		/// as 99.
		/// </summary>
		private GenericValue Generalize_Evbera_AutoStar_Common_Types_DiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name= "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
		}
	
		/// <summary>
		/// Same conversion as the image file format: the full type name plus the Int32 value of the
		/// enum.
		/// </summary>
		private GenericValue Generalize_Evbera_AutoStar_Common_Types_DiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name= "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
		}
	
		/// <summary>
		/// Member ids 1 to 3 and the structure name must match
		/// Specialize_Evbera_AutoStar_Common_Types_DiagnosticDataSettings, which reads
		/// ImageFileFormat, SaveStrategy and RootDirectory back by the same ids.
		/// </summary>
		private GenericValue Generalize_Evbera_AutoStar_Common_Types_DiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
			var genericMatter = new GenericStructureMatter();
		
			// Nested enumeration values are generalized with their own type names, so the receiver
			// can check each one separately.
			var member0 = new GenericStructureMember(1, "ImageFileFormat", Generalize_Evbera_AutoStar_Common_Types_DiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
			genericMatter.AddMember(member0);
			var member1 = new GenericStructureMember(2, "SaveStrategy", Generalize_Evbera_AutoStar_Common_Types_DiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
			genericMatter.AddMember(member1);
			// A null RootDirectory makes the whole call fail inside Generalize_String, before the
			// request is sent.
			var member2 = new GenericStructureMember(3, "RootDirectory", Generalize_String(specificStructure.RootDirectory));
			genericMatter.AddMember(member2);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericMatter);
		}
	
		/// <summary>
		/// A bool is wrapped with kind Boolean. No check is needed, because a value type cannot be
		/// null.
		/// </summary>
		private GenericValue Generalize_Bool(bool specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Boolean), specificValue);
		}
	
		/// <summary>
		/// A double is sent as kind Float64, which Specialize_Double expects on the way back.
		/// </summary>
		private GenericValue Generalize_Double(double specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Float64), specificValue);
		}
	
		private GenericValue Generalize_Int32(int specificValue)
		{
			return new GenericValue(new Sky.Rpc.Type(TypeKind.Int32), specificValue);
		}
	
		private GenericValue Generalize_String(string specificValue)
		{
			// Strings are the only primitive here that can be null, so this is the only primitive
			// wrapper that checks.
			TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
			return new GenericValue(new Sky.Rpc.Type(TypeKind.String), specificValue);
		}
	
		/// <summary>
		/// Throws only when the call failed and the exception type name matches this string
		/// exactly. On success, or on any other failure type, it returns without effect.
		/// </summary>
		private void Specialize_And_Throw_Sky_Exceptions_CustomException(CallResponse callResponse)
		{
			if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
			{
				// Only the message is carried over. The rest of ErrorData is not passed into the
				// exception.
				throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
			}
		}
	
		/// <summary>
		/// Acts as the catch-all for failures. Because it runs second, it only sees failures whose
		/// type did not match the custom check.
		/// </summary>
		private void Specialize_And_Throw_Sky_Exceptions_Infrastructure_UnknownException(CallResponse callResponse)
		{
			if (callResponse.IsFailure)
			{
				throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
			}
		}
	
		private Evbera.AutoStar.AlignBeamPivotPoints.PivotPointMisalignment Specialize_Evbera_AutoStar_AlignBeamPivotPoints_PivotPointMisalignment(GenericValue genericStructure)
		{
			// Checks both the structure kind and the type name before the Matter is cast on the
			// next line.
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AlignBeamPivotPoints.PivotPointMisalignment");
			var genericMatter = (GenericStructureMatter) genericStructure.Matter;
			// Both members are required doubles with ids 1 and 2. A missing member fails in
			// GetRequiredMemberValue.
			return new PivotPointMisalignment()
			{
				PivotPointDistanceInZ = Specialize_Double(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.PivotPointMisalignment", genericMatter, 1)), 
				PerpendicularCorrectionDistanceInZ = Specialize_Double(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.PivotPointMisalignment", genericMatter, 2)), 
			};
		}
	
		private Evbera.AutoStar.AlignBeamPivotPoints.Result Specialize_Evbera_AutoStar_AlignBeamPivotPoints_Result(GenericValue genericStructure)
		{
			// Nested values are specialized one by one, so a wrong type in any member, for example
			// in PivotPointMisalignmentY, fails the whole Result.
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AlignBeamPivotPoints.Result");
			var genericMatter = (GenericStructureMatter) genericStructure.Matter;
			// Member 1 is the ResultQuality enumeration and member 4 is the Message string. Both
			// are required like the others.
			return new Result()
			{
				Quality = Specialize_Evbera_AutoStar_Common_Types_ResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Result", genericMatter, 1)), 
				PivotPointMisalignmentX = Specialize_Evbera_AutoStar_AlignBeamPivotPoints_PivotPointMisalignment(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Result", genericMatter, 2)), 
				PivotPointMisalignmentY = Specialize_Evbera_AutoStar_AlignBeamPivotPoints_PivotPointMisalignment(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Result", genericMatter, 3)), 
				Message = Specialize_String(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Result", genericMatter, 4)), 
			};
		}
	
		/// <summary>
		/// Member ids here mirror those written in
		/// Generalize_Evbera_AutoStar_AlignBeamPivotPoints_Settings; for example id 6 is
		/// CheckOnly on both sides.
		/// </summary>
		private Evbera.AutoStar.AlignBeamPivotPoints.Settings Specialize_Evbera_AutoStar_AlignBeamPivotPoints_Settings(GenericValue genericStructure)
		{
			// Rejects a reply that is not a Settings structure before its members are read by id.
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AlignBeamPivotPoints.Settings");
			var genericMatter = (GenericStructureMatter) genericStructure.Matter;
			return new Settings()
			{
				MaximumNumberOfIterations = Specialize_Int32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", genericMatter, 1)), 
				MaximumAllowedMisalignmentDistanceInZ = Specialize_Double(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", genericMatter, 2)), 
				PerpendicularCorrection = Specialize_Bool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", genericMatter, 3)), 
				BeamDiameterChangeAllowed = Specialize_Bool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", genericMatter, 4)), 
				StageMovementAllowed = Specialize_Bool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", genericMatter, 5)), 
				CheckOnly = Specialize_Bool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", genericMatter, 6)), 
			};
		}
	
		private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat Specialize_Evbera_AutoStar_Common_Types_DiagnosticDataImageFileFormat(GenericValue genericValue)
		{
			// Checks the enumeration name and that its underlying kind is Int32, which is the form
			// the generalizers send.
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
			// Casting an int to an enum does not check that the value is defined, so an unknown
			// value from the server still passes, for example as (DiagnosticDataImageFileFormat)7.
			return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)(int) genericValue.Value;
		}
	
		private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy Specialize_Evbera_AutoStar_Common_Types_DiagnosticDataSaveStrategy(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
			// Same as the image format specializer: check the name and the Int32 kind, then cast
			// the int without a range check.
			return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)(int) genericValue.Value;
		}
	
		private Evbera.AutoStar.Common.Types.DiagnosticDataSettings Specialize_Evbera_AutoStar_Common_Types_DiagnosticDataSettings(GenericValue genericStructure)
		{
			// The member ids read here mirror the ids written in
			// Generalize_Evbera_AutoStar_Common_Types_DiagnosticDataSettings.
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
			var genericMatter = (GenericStructureMatter) genericStructure.Matter;
			return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings()
			{
				ImageFileFormat = Specialize_Evbera_AutoStar_Common_Types_DiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 1)), 
				SaveStrategy = Specialize_Evbera_AutoStar_Common_Types_DiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 2)), 
				RootDirectory = Specialize_String(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 3)), 
			};
		}
	
		private Evbera.AutoStar.Common.Types.ResultQuality Specialize_Evbera_AutoStar_Common_Types_ResultQuality(GenericValue genericValue)
		{
			// Used for member 1 of Result and by the ResultQuality formatter. The cast does not
			// check that the value is defined.
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
			return (Evbera.AutoStar.Common.Types.ResultQuality)(int) genericValue.Value;
		}
	
		private Evbera.AutoStar.Common.Types.Version Specialize_Evbera_AutoStar_Common_Types_Version(GenericValue genericStructure)
		{
			// Checks the Version type name before reading four required Int32 members.
			TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
			var genericMatter = (GenericStructureMatter) genericStructure.Matter;
			return new Evbera.AutoStar.Common.Types.Version()
			{
				Major = Specialize_Int32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericMatter, 1)), 
				Minor = Specialize_Int32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericMatter, 2)), 
				Patch = Specialize_Int32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericMatter, 3)), 
				Build = Specialize_Int32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericMatter, 4)), 
			};
		}
	
		private bool Specialize_Bool(GenericValue genericValue)
		{
			// The kind check runs before the unbox below. Unboxing needs the exact boxed type, so
			// (bool) on any other boxed type would throw.
			TypeChecker.Check(genericValue, TypeKind.Boolean);
			return (bool) genericValue.Value;
		}
	
		private double Specialize_Double(GenericValue genericValue)
		{
			// Unboxing to double needs a boxed double. A boxed float or int would throw even
			// though it is a number, so Float64 is checked first.
			TypeChecker.Check(genericValue, TypeKind.Float64);
			return (double) genericValue.Value;
		}
	
		private int Specialize_Int32(GenericValue genericValue)
		{
			// Same rule as for double: the value must be a boxed Int32 for this unbox to work.
			TypeChecker.Check(genericValue, TypeKind.Int32);
			return (int) genericValue.Value;
		}
	
		private string Specialize_String(GenericValue genericValue)
		{
			// Checks the String kind, then casts the value to string.
			TypeChecker.Check(genericValue, TypeKind.String);
			return (string) genericValue.Value;
		}
	
		private Evbera.AutoStar.Common.Task.ITask Specialize_Transient_Evbera_AutoStar_Common_Task_ITask(GenericValue genericReference)
		{
			// Only the Reference kind is checked here. The lifetime is checked separately below.
			TypeChecker.Check(genericReference, TypeKind.Reference);
			var globalReference = (ObjectReference) genericReference.Matter;
			// Casts the accessor that the scope attached to the reference to ITask. This cast runs
			// before the lifetime check on the next line.
			var specificAccessor = (Evbera.AutoStar.Common.Task.ITask) globalReference.ObjectAccessor;
			// Requires a transient lifetime. A reference with any other lifetime fails here after
			// the cast.
			ObjectReferenceChecker.Check(globalReference, ObjectLifetime.Transient);
			return specificAccessor;
		}
	
		private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
			// Enum.ToString gives the member name, or the plain number as text when the value is
			// not defined, for example "7".
			return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)(int) genericValue.Value).ToString();
		}
	
		private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
			// Same formatting as the image file format, for the save strategy enumeration.
			return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)(int) genericValue.Value).ToString();
		}
	
		private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
			// Formatter for ResultQuality values, registered in the constructor. An undefined
			// value is formatted as its number.
			return ((Evbera.AutoStar.Common.Types.ResultQuality)(int) genericValue.Value).ToString();
		}
	}
}
