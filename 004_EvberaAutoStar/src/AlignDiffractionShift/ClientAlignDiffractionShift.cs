/*
 * Acts as the client-side proxy for a remote align-diffraction-shift object. Each interface method
 * packs its arguments into a CallRequest, sends it through a generic RPC client, and turns the
 * response back into typed values or exceptions. The Generalize methods convert outgoing
 * structures and enums into generic values, and the Specialize methods rebuild incoming ones by
 * looking members up by fixed numeric ids. Every call checks the response for failure before
 * decoding anything: first it maps a custom exception, then it turns any other failure into an
 * unknown exception. The constructor registers a task factory, a task service and enum-to-string
 * converters in the scope and the client before the first call, and Destroy or the finalizer
 * releases the remote object at the end.
 */
using System;
namespace Evbera.AutoStar.AlignDiffractionShift
{
	/// <summary>
	/// The class and its constructor are internal, so code outside the assembly reaches this proxy
	/// only through IAlignDiffractionShift, as returned by ClientAlignDiffractionShiftFactory.
	/// </summary>
	internal class ClientAlignDiffractionShift : global::Sky.Rpc.IClientObject, global::Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift
	{
		/// <summary>
		/// Identity of this proxy, built once in the constructor. Every request wraps it in a fresh
		/// local reference as its executing object, and Destroy hands it to DestroyObject to
		/// release the remote side.
		/// </summary>
		private readonly global::Sky.Rpc.ObjectReference localReference;
		/// <summary>
		/// Sends every request over the channel given to the constructor, and also holds the three
		/// enum-to-string converters registered there.
		/// </summary>
		private readonly global::Sky.Rpc.IClient genericClient;
		/// <summary>
		/// The three parameters match the ObjectFactoryMethod lambda that
		/// ClientAlignDiffractionShiftFactory registers, which is how the scope constructs this
		/// proxy from the reference it received.
		/// </summary>
		internal ClientAlignDiffractionShift( global::Sky.Rpc.ObjectReference globalReference, global::Sky.Rpc.IChannel channel, global::Sky.Rpc.IScope scope )
		{
			// Only the object type and lifetime are copied from globalReference; the local
			// reference gets a newly allocated object and null for its other arguments.
			this.localReference = global::Sky.Rpc.ObjectReferenceFactory.CreateLocalReference( globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime );
			// Created per proxy instance, so each proxy has its own generic client on the channel
			// and scope it was given.
			this.genericClient = global::Sky.Rpc.ClientFactory.CreateClient( channel, scope );
			// Registers, under the ITask type name, a factory that builds a ClientTask from a
			// reference, channel and scope, so the scope has a client type for task references
			// such as the one Task() returns.
			scope.TryAddObjectFactoryMethod( "Evbera.AutoStar.Common.Task.ITask", new global::Sky.Rpc.ObjectFactoryMethod( (globalReference_, channel_, scope_) => new global::Evbera.AutoStar.Common.Task.ClientTask( globalReference_, channel_, scope_) ) );
			// Registers ServiceTask in the same scope under the same ITask type name, as a
			// specific service alongside the factory above.
			scope.TryAddSpecificService( "Evbera.AutoStar.Common.Task.ITask", new global::Evbera.AutoStar.Common.Task.ServiceTask() );
			// Each of these three registrations hands the generic client one of the ToString
			// methods at the end of the class, keyed by the enum's wire type name, so the client
			// can turn generic values of these enums into text.
			this.genericClient.TryAddEnumerationToStringMethod( "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", this.EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString );
			this.genericClient.TryAddEnumerationToStringMethod( "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", this.EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString );
			this.genericClient.TryAddEnumerationToStringMethod( "Evbera.AutoStar.Common.Types.ResultQuality", this.EvberaAutoStarCommonTypesResultQualityToString );
		}
		
		/// <summary>
		/// The finalizer releases the remote object if the caller never did. It runs on the
		/// finalizer thread, so DestroyObject must cope with being called there. An explicit
		/// Destroy keeps the finalizer from running.
		/// </summary>
		~ClientAlignDiffractionShift()
		{
			( (global::Sky.Rpc.IClientObject)this ).Destroy();
		}
		
		/// <summary>
		/// Exposed for IClientObject; requests never send this reference itself, only a new local
		/// reference created from it.
		/// </summary>
		public global::Sky.Rpc.ObjectReference LocalReference
		{
			get { return this.localReference; }
		}
		
		/// <summary>
		/// Explicit interface implementation, so callers need an IClientObject cast to reach it.
		/// SuppressFinalize runs only after DestroyObject returns; if DestroyObject throws, the
		/// finalizer stays registered and calls Destroy again when the object is collected.
		/// </summary>
		void global::Sky.Rpc.IClientObject.Destroy()
		{
			this.genericClient.DestroyObject( this.localReference );
			GC.SuppressFinalize( this );
		}
		
		/// <summary>
		/// Like every other interface method here, sends one CallRequest named after the remote
		/// method and blocks on PerformCall for the response. The settings are generalized before
		/// the request is sent, so a value the null checks reject stops the call before anything
		/// reaches the channel.
		/// </summary>
		public void SetSettings( global::Evbera.AutoStar.AlignDiffractionShift.Settings settings )
		{
			var request = new global::Sky.Rpc.CallRequest();
			request.ExecutingObject = global::Sky.Rpc.ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
			// This string is what identifies the remote method, so renaming the C# method alone
			// does not change what is called; the text must stay identical to the remote method's
			// name.
			request.MethodName = "SetSettings";
			var param_settings = new global::Sky.Rpc.CallParameter( "settings", this.GeneralizeEvberaAutoStarAlignDiffractionShiftSettings( settings ) );
			request.AddParameter( param_settings );
			var response = this.genericClient.PerformCall( request );
			// These two checks must stay in this order. The second throws UnknownException for any
			// failure, so running it first would hide every CustomException; a failure typed
			// Sky.Exceptions.CustomException is thrown here, and any other failure falls through
			// to the next line.
			this.SpecializeAndThrowSkyExceptionsCustomException( response );
			this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( response );
		}
		
		/// <summary>
		/// Decodes the ReturnValue of the remote GetSettings call into a Settings object, field by
		/// field, using member ids 1 to 6.
		/// </summary>
		public global::Evbera.AutoStar.AlignDiffractionShift.Settings GetSettings()
		{
			var request = new global::Sky.Rpc.CallRequest();
			request.ExecutingObject = global::Sky.Rpc.ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
			request.MethodName = "GetSettings";
			var response = this.genericClient.PerformCall( request );
			this.SpecializeAndThrowSkyExceptionsCustomException( response );
			this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( response );
			// Decoding happens only after both checks have passed, so the ReturnValue of a failed
			// response is never read.
			return this.SpecializeEvberaAutoStarAlignDiffractionShiftSettings( response.ReturnValue );
		}
		
		/// <summary>
		/// Uses the same request and decoding path as GetSettings and differs only in the remote
		/// method name, so any difference between the two results comes from the remote side.
		/// </summary>
		public global::Evbera.AutoStar.AlignDiffractionShift.Settings GetDefaultSettings()
		{
			var request = new global::Sky.Rpc.CallRequest();
			request.ExecutingObject = global::Sky.Rpc.ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
			request.MethodName = "GetDefaultSettings";
			var response = this.genericClient.PerformCall( request );
			this.SpecializeAndThrowSkyExceptionsCustomException( response );
			this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( response );
			return this.SpecializeEvberaAutoStarAlignDiffractionShiftSettings( response.ReturnValue );
		}
		
		/// <summary>
		/// The Result object is created only after all three members have been decoded, so it is
		/// returned complete or not at all.
		/// </summary>
		public global::Evbera.AutoStar.AlignDiffractionShift.Result GetResult()
		{
			var request = new global::Sky.Rpc.CallRequest();
			request.ExecutingObject = global::Sky.Rpc.ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
			request.MethodName = "GetResult";
			var response = this.genericClient.PerformCall( request );
			this.SpecializeAndThrowSkyExceptionsCustomException( response );
			this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( response );
			return this.SpecializeEvberaAutoStarAlignDiffractionShiftResult( response.ReturnValue );
		}
		
		/// <summary>
		/// Uses the same call path as GetSettings; the two enum members come back as Int32 values
		/// and are cast to their enum types without checking that a named member exists.
		/// </summary>
		public global::Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
		{
			var request = new global::Sky.Rpc.CallRequest();
			request.ExecutingObject = global::Sky.Rpc.ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
			request.MethodName = "GetDiagnosticDataSettings";
			var response = this.genericClient.PerformCall( request );
			this.SpecializeAndThrowSkyExceptionsCustomException( response );
			this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( response );
			return this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings( response.ReturnValue );
		}
		
		/// <summary>
		/// RootDirectory goes through GeneralizeString while the argument is converted, so its null
		/// check runs before PerformCall and before anything is sent.
		/// </summary>
		public void SetDiagnosticDataSettings( global::Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings )
		{
			var request = new global::Sky.Rpc.CallRequest();
			request.ExecutingObject = global::Sky.Rpc.ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
			request.MethodName = "SetDiagnosticDataSettings";
			var param_diagnosticDataSettings = new global::Sky.Rpc.CallParameter( "diagnosticDataSettings", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings( diagnosticDataSettings ) );
			request.AddParameter( param_diagnosticDataSettings );
			var response = this.genericClient.PerformCall( request );
			this.SpecializeAndThrowSkyExceptionsCustomException( response );
			this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( response );
		}
		
		/// <summary>
		/// Returns an object instead of a structure: the response carries an object reference,
		/// whose accessor is handed back as ITask after its lifetime has been checked to be
		/// Transient.
		/// </summary>
		public global::Evbera.AutoStar.Common.Task.ITask Task()
		{
			var request = new global::Sky.Rpc.CallRequest();
			request.ExecutingObject = global::Sky.Rpc.ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
			request.MethodName = "Task";
			var response = this.genericClient.PerformCall( request );
			this.SpecializeAndThrowSkyExceptionsCustomException( response );
			this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( response );
			return this.SpecializeTransientEvberaAutoStarCommonTaskITask( response.ReturnValue );
		}
		
		/// <summary>
		/// Version comes back as a structure of four Int32 members, read by ids 1 to 4 as Major,
		/// Minor, Patch and Build.
		/// </summary>
		public global::Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
		{
			var request = new global::Sky.Rpc.CallRequest();
			request.ExecutingObject = global::Sky.Rpc.ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
			request.MethodName = "GetSoftwareVersion";
			var response = this.genericClient.PerformCall( request );
			this.SpecializeAndThrowSkyExceptionsCustomException( response );
			this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( response );
			return this.SpecializeEvberaAutoStarCommonTypesVersion( response.ReturnValue );
		}
		
		/// <summary>
		/// The member ids 1 to 6 and the type name form the wire contract. They must match the ids
		/// that SpecializeEvberaAutoStarAlignDiffractionShiftSettings reads and that the remote
		/// side expects. Renumbering one side alone breaks decoding.
		/// </summary>
		private global::Sky.Rpc.GenericValue GeneralizeEvberaAutoStarAlignDiffractionShiftSettings( global::Evbera.AutoStar.AlignDiffractionShift.Settings specificStructure )
		{
			global::Sky.Rpc.TypeChecker.CheckValueIsNotNull( specificStructure, global::Sky.Rpc.TypeKind.Structure );
			var genericStructure = new global::Sky.Rpc.GenericStructureMatter();
			var specificMemberValue_TargetPosition = specificStructure.TargetPosition;
			// TargetPosition is a nested structure. Its own generalizer null-checks it and encodes
			// X and Y as members 1 and 2 of a Coordinate value, which becomes member 1 here.
			var genericMember_TargetPosition = new global::Sky.Rpc.GenericStructureMember( 1, "TargetPosition", this.GeneralizeEvberaAutoStarCommonTypesCoordinate( specificMemberValue_TargetPosition ) );
			genericStructure.AddMember( genericMember_TargetPosition );
			var specificMemberValue_MaximumNumberOfIterations = specificStructure.MaximumNumberOfIterations;
			// The integer, double and bool members are value types and go through generalizers
			// that do no null check.
			var genericMember_MaximumNumberOfIterations = new global::Sky.Rpc.GenericStructureMember( 2, "MaximumNumberOfIterations", this.GeneralizeInt32( specificMemberValue_MaximumNumberOfIterations ) );
			genericStructure.AddMember( genericMember_MaximumNumberOfIterations );
			var specificMemberValue_MaximumAllowedAngularDistance = specificStructure.MaximumAllowedAngularDistance;
			var genericMember_MaximumAllowedAngularDistance = new global::Sky.Rpc.GenericStructureMember( 3, "MaximumAllowedAngularDistance", this.GeneralizeDouble( specificMemberValue_MaximumAllowedAngularDistance ) );
			genericStructure.AddMember( genericMember_MaximumAllowedAngularDistance );
			var specificMemberValue_BeamDiameterChangeAllowed = specificStructure.BeamDiameterChangeAllowed;
			var genericMember_BeamDiameterChangeAllowed = new global::Sky.Rpc.GenericStructureMember( 4, "BeamDiameterChangeAllowed", this.GeneralizeBool( specificMemberValue_BeamDiameterChangeAllowed ) );
			genericStructure.AddMember( genericMember_BeamDiameterChangeAllowed );
			var specificMemberValue_MagnificationChangeAllowed = specificStructure.MagnificationChangeAllowed;
			var genericMember_MagnificationChangeAllowed = new global::Sky.Rpc.GenericStructureMember( 5, "MagnificationChangeAllowed", this.GeneralizeBool( specificMemberValue_MagnificationChangeAllowed ) );
			genericStructure.AddMember( genericMember_MagnificationChangeAllowed );
			var specificMemberValue_CheckOnly = specificStructure.CheckOnly;
			var genericMember_CheckOnly = new global::Sky.Rpc.GenericStructureMember( 6, "CheckOnly", this.GeneralizeBool( specificMemberValue_CheckOnly ) );
			genericStructure.AddMember( genericMember_CheckOnly );
			// The structure type name set here is the same name that
			// SpecializeEvberaAutoStarAlignDiffractionShiftSettings passes to TypeChecker.Check,
			// so the two strings must stay identical.
			return new global::Sky.Rpc.GenericValue( new global::Sky.Rpc.Type( global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.AlignDiffractionShift.Settings" ), genericStructure );
		}
		
		/// <summary>
		/// Encodes X as member 1 and Y as member 2, both as Float64.
		/// SpecializeEvberaAutoStarCommonTypesCoordinate reads the same ids, so the two methods
		/// must be changed together.
		/// </summary>
		private global::Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesCoordinate( global::Evbera.AutoStar.Common.Types.Coordinate specificStructure )
		{
			global::Sky.Rpc.TypeChecker.CheckValueIsNotNull( specificStructure, global::Sky.Rpc.TypeKind.Structure );
			var genericStructure = new global::Sky.Rpc.GenericStructureMatter();
			var specificMemberValue_X = specificStructure.X;
			var genericMember_X = new global::Sky.Rpc.GenericStructureMember( 1, "X", this.GeneralizeDouble( specificMemberValue_X ) );
			genericStructure.AddMember( genericMember_X );
			var specificMemberValue_Y = specificStructure.Y;
			var genericMember_Y = new global::Sky.Rpc.GenericStructureMember( 2, "Y", this.GeneralizeDouble( specificMemberValue_Y ) );
			genericStructure.AddMember( genericMember_Y );
			return new global::Sky.Rpc.GenericValue( new global::Sky.Rpc.Type( global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.Coordinate" ), genericStructure );
		}
		
		/// <summary>
		/// An enum travels as its Int32 value tagged with the enum's type name, and member names
		/// are not sent. For example, a member whose underlying value is 2 goes out as the integer
		/// 2, and the decoder rebuilds it by casting 2 back to the enum.
		/// </summary>
		private global::Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat( global::Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue )
		{
			return new global::Sky.Rpc.GenericValue( new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Enumeration){ Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = global::Sky.Rpc.TypeKind.Int32 }, (int)specificValue );
		}
		
		private global::Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy( global::Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue )
		{
			return new global::Sky.Rpc.GenericValue( new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Enumeration){ Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = global::Sky.Rpc.TypeKind.Int32 }, (int)specificValue );
		}
		
		/// <summary>
		/// Ids 1 to 3 here must match the ids read in
		/// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings.
		/// </summary>
		private global::Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings( global::Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure )
		{
			global::Sky.Rpc.TypeChecker.CheckValueIsNotNull( specificStructure, global::Sky.Rpc.TypeKind.Structure );
			var genericStructure = new global::Sky.Rpc.GenericStructureMatter();
			var specificMemberValue_ImageFileFormat = specificStructure.ImageFileFormat;
			var genericMember_ImageFileFormat = new global::Sky.Rpc.GenericStructureMember( 1, "ImageFileFormat", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat( specificMemberValue_ImageFileFormat ) );
			genericStructure.AddMember( genericMember_ImageFileFormat );
			var specificMemberValue_SaveStrategy = specificStructure.SaveStrategy;
			var genericMember_SaveStrategy = new global::Sky.Rpc.GenericStructureMember( 2, "SaveStrategy", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy( specificMemberValue_SaveStrategy ) );
			genericStructure.AddMember( genericMember_SaveStrategy );
			var specificMemberValue_RootDirectory = specificStructure.RootDirectory;
			// RootDirectory goes through GeneralizeString, whose null check rejects a null
			// directory and with it the whole settings value.
			var genericMember_RootDirectory = new global::Sky.Rpc.GenericStructureMember( 3, "RootDirectory", this.GeneralizeString( specificMemberValue_RootDirectory ) );
			genericStructure.AddMember( genericMember_RootDirectory );
			return new global::Sky.Rpc.GenericValue( new global::Sky.Rpc.Type( global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings" ), genericStructure );
		}
		
		/// <summary>
		/// bool, double and int are value types, so these three generalizers have nothing to
		/// null-check; a double is sent with kind Float64.
		/// </summary>
		private global::Sky.Rpc.GenericValue GeneralizeBool( bool specificValue )
		{
			return new global::Sky.Rpc.GenericValue( new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Bool), specificValue );
		}
		
		private global::Sky.Rpc.GenericValue GeneralizeDouble( double specificValue )
		{
			return new global::Sky.Rpc.GenericValue( new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Float64), specificValue );
		}
		
		private global::Sky.Rpc.GenericValue GeneralizeInt32( int specificValue )
		{
			return new global::Sky.Rpc.GenericValue( new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Int32), specificValue );
		}
		
		/// <summary>
		/// This is the only primitive generalizer with a null check, because string is the only
		/// reference type among them.
		/// </summary>
		private global::Sky.Rpc.GenericValue GeneralizeString( string specificValue )
		{
			global::Sky.Rpc.TypeChecker.CheckValueIsNotNull( specificValue, global::Sky.Rpc.TypeKind.String );
			return new global::Sky.Rpc.GenericValue( new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.String), specificValue );
		}
		
		/// <summary>
		/// Matches on the exact exception type name and carries only the message into the new
		/// exception. A failure of any other type is left for
		/// SpecializeAndThrowSkyExceptionsInfrastructureUnknownException.
		/// </summary>
		private void SpecializeAndThrowSkyExceptionsCustomException( global::Sky.Rpc.CallResponse callResponse )
		{
			if( callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException" )
				throw new global::Sky.Exceptions.CustomException( callResponse.ErrorData.Message );
		}
		
		/// <summary>
		/// Throws for any failure, whatever its type, so it acts as the catch-all and must be
		/// called after the specific check.
		/// </summary>
		private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( global::Sky.Rpc.CallResponse callResponse )
		{
			if( callResponse.IsFailure )
				throw new global::Sky.Exceptions.Infrastructure.UnknownException( callResponse.ErrorData.Message );
		}
		
		/// <summary>
		/// Members are looked up by id alone: 1 is Quality, 2 is MisalignmentAngularDistance and 3
		/// is Message. The member names sent by the other side play no part in decoding here.
		/// </summary>
		private global::Evbera.AutoStar.AlignDiffractionShift.Result SpecializeEvberaAutoStarAlignDiffractionShiftResult( global::Sky.Rpc.GenericValue genericStructure )
		{
			global::Sky.Rpc.TypeChecker.Check( genericStructure, global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.AlignDiffractionShift.Result" );
			// The cast to GenericStructureMatter comes after TypeChecker.Check has been given the
			// Structure kind and the expected type name.
			var genericMatter = (global::Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
			global::Evbera.AutoStar.Common.Types.ResultQuality specificMemberValue_Quality = this.SpecializeEvberaAutoStarCommonTypesResultQuality( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.AlignDiffractionShift.Result", genericMatter, 1 ) );
			double specificMemberValue_MisalignmentAngularDistance = this.SpecializeDouble( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.AlignDiffractionShift.Result", genericMatter, 2 ) );
			string specificMemberValue_Message = this.SpecializeString( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.AlignDiffractionShift.Result", genericMatter, 3 ) );
			return new global::Evbera.AutoStar.AlignDiffractionShift.Result(){ Quality = specificMemberValue_Quality, MisalignmentAngularDistance = specificMemberValue_MisalignmentAngularDistance, Message = specificMemberValue_Message };
		}
		
		/// <summary>
		/// Reads ids 1 to 6 with the same meaning that
		/// GeneralizeEvberaAutoStarAlignDiffractionShiftSettings writes them, so settings that are
		/// sent and then read back map member for member.
		/// </summary>
		private global::Evbera.AutoStar.AlignDiffractionShift.Settings SpecializeEvberaAutoStarAlignDiffractionShiftSettings( global::Sky.Rpc.GenericValue genericStructure )
		{
			global::Sky.Rpc.TypeChecker.Check( genericStructure, global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.AlignDiffractionShift.Settings" );
			var genericMatter = (global::Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
			// TargetPosition is decoded by the Coordinate specializer, which runs its own type
			// check and member lookups on the nested value.
			global::Evbera.AutoStar.Common.Types.Coordinate specificMemberValue_TargetPosition = this.SpecializeEvberaAutoStarCommonTypesCoordinate( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.AlignDiffractionShift.Settings", genericMatter, 1 ) );
			int specificMemberValue_MaximumNumberOfIterations = this.SpecializeInt32( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.AlignDiffractionShift.Settings", genericMatter, 2 ) );
			double specificMemberValue_MaximumAllowedAngularDistance = this.SpecializeDouble( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.AlignDiffractionShift.Settings", genericMatter, 3 ) );
			bool specificMemberValue_BeamDiameterChangeAllowed = this.SpecializeBool( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.AlignDiffractionShift.Settings", genericMatter, 4 ) );
			bool specificMemberValue_MagnificationChangeAllowed = this.SpecializeBool( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.AlignDiffractionShift.Settings", genericMatter, 5 ) );
			bool specificMemberValue_CheckOnly = this.SpecializeBool( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.AlignDiffractionShift.Settings", genericMatter, 6 ) );
			return new global::Evbera.AutoStar.AlignDiffractionShift.Settings(){ TargetPosition = specificMemberValue_TargetPosition, MaximumNumberOfIterations = specificMemberValue_MaximumNumberOfIterations, MaximumAllowedAngularDistance = specificMemberValue_MaximumAllowedAngularDistance, BeamDiameterChangeAllowed = specificMemberValue_BeamDiameterChangeAllowed, MagnificationChangeAllowed = specificMemberValue_MagnificationChangeAllowed, CheckOnly = specificMemberValue_CheckOnly };
		}
		
		private global::Evbera.AutoStar.Common.Types.Coordinate SpecializeEvberaAutoStarCommonTypesCoordinate( global::Sky.Rpc.GenericValue genericStructure )
		{
			global::Sky.Rpc.TypeChecker.Check( genericStructure, global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.Coordinate" );
			var genericMatter = (global::Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
			double specificMemberValue_X = this.SpecializeDouble( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Coordinate", genericMatter, 1 ) );
			double specificMemberValue_Y = this.SpecializeDouble( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Coordinate", genericMatter, 2 ) );
			return new global::Evbera.AutoStar.Common.Types.Coordinate(){ X = specificMemberValue_X, Y = specificMemberValue_Y };
		}
		
		/// <summary>
		/// The kind, name and Int32 underlying type are checked first, then the value is cast
		/// straight to the enum. An integer with no named member still converts and comes out as an
		/// unnamed enum value.
		/// </summary>
		private global::Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", global::Sky.Rpc.TypeKind.Int32 );
			return (global::Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
		}
		
		private global::Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", global::Sky.Rpc.TypeKind.Int32 );
			return (global::Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
		}
		
		private global::Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings( global::Sky.Rpc.GenericValue genericStructure )
		{
			global::Sky.Rpc.TypeChecker.Check( genericStructure, global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings" );
			var genericMatter = (global::Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
			global::Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificMemberValue_ImageFileFormat = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 1 ) );
			global::Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificMemberValue_SaveStrategy = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 2 ) );
			string specificMemberValue_RootDirectory = this.SpecializeString( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 3 ) );
			return new global::Evbera.AutoStar.Common.Types.DiagnosticDataSettings(){ ImageFileFormat = specificMemberValue_ImageFileFormat, SaveStrategy = specificMemberValue_SaveStrategy, RootDirectory = specificMemberValue_RootDirectory };
		}
		
		private global::Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", global::Sky.Rpc.TypeKind.Int32 );
			return (global::Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
		}
		
		/// <summary>
		/// Reads four Int32 members at ids 1 to 4; if any of these reads throws, no Version object
		/// is created.
		/// </summary>
		private global::Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion( global::Sky.Rpc.GenericValue genericStructure )
		{
			global::Sky.Rpc.TypeChecker.Check( genericStructure, global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version" );
			var genericMatter = (global::Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
			int specificMemberValue_Major = this.SpecializeInt32( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Version", genericMatter, 1 ) );
			int specificMemberValue_Minor = this.SpecializeInt32( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Version", genericMatter, 2 ) );
			int specificMemberValue_Patch = this.SpecializeInt32( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Version", genericMatter, 3 ) );
			int specificMemberValue_Build = this.SpecializeInt32( global::Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Version", genericMatter, 4 ) );
			return new global::Evbera.AutoStar.Common.Types.Version(){ Major = specificMemberValue_Major, Minor = specificMemberValue_Minor, Patch = specificMemberValue_Patch, Build = specificMemberValue_Build };
		}
		
		/// <summary>
		/// Each primitive specializer checks the generic type kind before casting. For bool, double
		/// and int the cast is an unboxing conversion, which needs the boxed value to be exactly
		/// that type.
		/// </summary>
		private bool SpecializeBool( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.Bool );
			return (bool)genericValue.Value;
		}
		
		private double SpecializeDouble( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.Float64 );
			return (double)genericValue.Value;
		}
		
		private int SpecializeInt32( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.Int32 );
			return (int)genericValue.Value;
		}
		
		/// <summary>
		/// Casting a null object to string yields null instead of throwing, so whether a null
		/// string gets through here depends only on TypeChecker.Check.
		/// </summary>
		private string SpecializeString( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.String );
			return (string)genericValue.Value;
		}
		
		/// <summary>
		/// Unlike the structure decoders, this builds nothing: it takes the ObjectReference out of
		/// the generic value and hands back the object its ObjectAccessor holds.
		/// </summary>
		private global::Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask( global::Sky.Rpc.GenericValue genericReference )
		{
			global::Sky.Rpc.TypeChecker.Check( genericReference, global::Sky.Rpc.TypeKind.ObjectReference );
			var specificReference = (global::Sky.Rpc.ObjectReference)genericReference.Matter;
			// This cast runs before the lifetime check, so an accessor that is not an ITask throws
			// InvalidCastException before the Transient check is reached.
			var specificObject = (global::Evbera.AutoStar.Common.Task.ITask)specificReference.ObjectAccessor;
			global::Sky.Rpc.ObjectReferenceChecker.Check( specificReference, global::Sky.Rpc.ObjectLifetime.Transient );
			return specificObject;
		}
		
		/// <summary>
		/// Registered in the constructor as the text converter for this enum. Enum.ToString gives
		/// the member name, or the number as text for a value with no named member; an undefined 7,
		/// for example, becomes "7".
		/// </summary>
		private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", global::Sky.Rpc.TypeKind.Int32 );
			return ((global::Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
		}
		
		private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", global::Sky.Rpc.TypeKind.Int32 );
			return ((global::Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
		}
		
		/// <summary>
		/// Same conversion for ResultQuality, whose values reach callers through Result.Quality.
		/// </summary>
		private string EvberaAutoStarCommonTypesResultQualityToString( global::Sky.Rpc.GenericValue genericValue )
		{
			global::Sky.Rpc.TypeChecker.Check( genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", global::Sky.Rpc.TypeKind.Int32 );
			return ((global::Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
		}
	}
}
