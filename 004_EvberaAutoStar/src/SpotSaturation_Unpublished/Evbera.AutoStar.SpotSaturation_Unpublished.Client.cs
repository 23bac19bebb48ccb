/*
 * Exposes ISpotSaturation over a Sky.Rpc channel as a local proxy object. Each interface method
 * builds a CallRequest that names the remote method and the proxy's reference, and converts
 * arguments into GenericValue form with the Generalize helpers. It sends the request through the
 * shared generic client, turns a failed response into an exception, and rebuilds the typed return
 * value with the Specialize helpers. The constructor registers ITask support and enum-to-string
 * converters in the scope and client. The factory class registers how to build this proxy, then
 * asks the scope to create it.
 */
using System;

using Sky.Rpc;

using Type = Sky.Rpc.Type;

namespace Evbera.AutoStar.SpotSaturation_Unpublished
{
    /// <summary>
    /// The member numbers that the Generalize and Specialize helpers use for each structure must
    /// stay in step, because values are read back by number and not by name.
    /// </summary>
    internal class ClientSpotSaturation : IClientObject, ISpotSaturation
    {
        internal ClientSpotSaturation( ObjectReference globalReference, IChannel channel, IScope scope )
        {
            // The local reference keeps the global reference's object type and lifetime around a
            // fresh object. Every call and the final DestroyObject identify this proxy by it.
            this.localReference =
                ObjectReferenceFactory.CreateLocalReference
                (
                    globalReference.ObjectType,
                    new object(),
                    null,
                    globalReference.ObjectLifetime
                );

            // The single generic client built from the same channel and scope carries every call
            // this proxy makes.
            this.genericClient = ClientFactory.CreateClient( channel, scope );

            // Registers, under the ITask interface name, how the scope builds a ClientTask. ITask
            // is the type that Task() hands back.
            scope.TryAddObjectFactoryMethod
            (
                "Evbera.AutoStar.Common.Task.ITask",
                ( ObjectReference globalReference_, IChannel channel_, IScope scope_ ) => { return new Common.Task.ClientTask( globalReference_, channel_, scope_ ); }
            );

            scope.TryAddSpecificService( "Evbera.AutoStar.Common.Task.ITask", new Common.Task.ServiceTask() );

            // Each converter registered here checks the enumeration name and Int32 underlying kind
            // before it casts, so it only formats values of its own enum.
            this.genericClient.TryAddEnumerationToStringMethod
            (
                "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString
            );

            this.genericClient.TryAddEnumerationToStringMethod
            (
                "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString
            );

            this.genericClient.TryAddEnumerationToStringMethod
            (
                "Evbera.AutoStar.Common.Types.ResultQuality",
                EvberaAutoStarCommonTypesResultQualityToString
            );
        }

        /// <summary>
        /// Releases the remote object when the proxy is collected without an explicit Destroy.
        /// </summary>
        ~ClientSpotSaturation()
        {
            ( this as IClientObject ).Destroy();
        }

        public ObjectReference LocalReference
        {
            get { return this.localReference; }
        }

        /// <summary>
        /// GC.SuppressFinalize runs after DestroyObject, so the finalizer does not destroy the
        /// object a second time. If DestroyObject throws, finalization is not suppressed.
        /// </summary>
        void IClientObject.Destroy()
        {
            this.genericClient.DestroyObject( this.localReference );
            GC.SuppressFinalize( this );
        }

        public void SetSettings( Settings settings )
        {
            var callRequest = new CallRequest();
            // Each call builds its executing-object reference from LocalReference rather than
            // passing the stored field itself.
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
            callRequest.MethodName      = "SetSettings";
            // The settings structure is null-checked by TypeChecker and flattened to one numbered
            // member before sending.
            callRequest.AddParameter( new CallParameter( "settings", this.GeneralizeEvberaAutoStarSpotSaturation_UnpublishedSettings( settings ) ) );
            var callResponse = this.genericClient.PerformCall( callRequest );
            // The custom-exception check must come first, because the unknown-exception check
            // throws on any failure. In the reverse order, a failure of type
            // "Sky.Exceptions.CustomException" would surface as UnknownException.
            this.SpecializeAndThrowSkyExceptionsCustomException( callResponse );
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( callResponse );


        }

        public Settings GetSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
            callRequest.MethodName      = "GetSettings";
            var callResponse = this.genericClient.PerformCall( callRequest );
            this.SpecializeAndThrowSkyExceptionsCustomException( callResponse );
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( callResponse );
            // The reply must be a structure named Settings with member 1 present, or the
            // Specialize step rejects it.
            return this.SpecializeEvberaAutoStarSpotSaturation_UnpublishedSettings( callResponse.ReturnValue );

        }

        public Settings GetDefaultSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
            callRequest.MethodName      = "GetDefaultSettings";
            var callResponse = this.genericClient.PerformCall( callRequest );
            this.SpecializeAndThrowSkyExceptionsCustomException( callResponse );
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( callResponse );
            // Same request shape as GetSettings; only the remote method name differs.
            return this.SpecializeEvberaAutoStarSpotSaturation_UnpublishedSettings( callResponse.ReturnValue );

        }

        public Result GetResult()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
            callRequest.MethodName      = "GetResult";
            var callResponse = this.genericClient.PerformCall( callRequest );
            this.SpecializeAndThrowSkyExceptionsCustomException( callResponse );
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( callResponse );
            // The reply is rebuilt from member 1 (Quality) and member 2 (Message).
            return this.SpecializeEvberaAutoStarSpotSaturation_UnpublishedResult( callResponse.ReturnValue );

        }

        public Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
            callRequest.MethodName      = "GetDiagnosticDataSettings";
            var callResponse = this.genericClient.PerformCall( callRequest );
            this.SpecializeAndThrowSkyExceptionsCustomException( callResponse );
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( callResponse );
            // The reply must carry all three DiagnosticDataSettings members, numbered 1 to 3.
            return this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings( callResponse.ReturnValue );

        }

        public void SetDiagnosticDataSettings( Common.Types.DiagnosticDataSettings diagnosticDataSettings )
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
            callRequest.MethodName      = "SetDiagnosticDataSettings";
            // Generalizing checks that both the structure and its RootDirectory are not null
            // before anything is sent.
            callRequest.AddParameter( new CallParameter( "diagnosticDataSettings", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings( diagnosticDataSettings ) ) );
            var callResponse = this.genericClient.PerformCall( callRequest );
            this.SpecializeAndThrowSkyExceptionsCustomException( callResponse );
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( callResponse );


        }

        public Common.Task.ITask Task()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
            callRequest.MethodName      = "Task";
            var callResponse = this.genericClient.PerformCall( callRequest );
            this.SpecializeAndThrowSkyExceptionsCustomException( callResponse );
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( callResponse );
            // The returned reference must have Transient lifetime, or the Specialize step rejects
            // it.
            return this.SpecializeTransientEvberaAutoStarCommonTaskITask( callResponse.ReturnValue );

        }

        public Common.Types.Version GetSoftwareVersion()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference( this.LocalReference );
            callRequest.MethodName      = "GetSoftwareVersion";
            var callResponse = this.genericClient.PerformCall( callRequest );
            this.SpecializeAndThrowSkyExceptionsCustomException( callResponse );
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( callResponse );
            // The Version reply is read as four Int32 members.
            return this.SpecializeEvberaAutoStarCommonTypesVersion( callResponse.ReturnValue );

        }

        /// <summary>
        /// The enum goes over the wire as its Int32 value inside an Enumeration type that carries
        /// the full enum name. An enum whose underlying value is 2 is sent as Int32 2.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat( Common.Types.DiagnosticDataImageFileFormat specificValue )
        {
            return new GenericValue( new Type( TypeKind.Enumeration ) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, ( Int32 )specificValue );
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy( Common.Types.DiagnosticDataSaveStrategy specificValue )
        {
            return new GenericValue( new Type( TypeKind.Enumeration ) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, ( Int32 )specificValue );
        }

        /// <summary>
        /// Members are numbered 1 ImageFileFormat, 2 SaveStrategy, 3 RootDirectory.
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings reads them back by these same
        /// numbers.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings( Common.Types.DiagnosticDataSettings specificStructure )
        {
            TypeChecker.CheckValueIsNotNull( specificStructure, TypeKind.Structure );
            var structureMatter = new GenericStructureMatter();
            var member1         = new GenericStructureMember( 1, "ImageFileFormat", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat( specificStructure.ImageFileFormat ) );
            structureMatter.AddMember( member1 );
            var member2 = new GenericStructureMember( 2, "SaveStrategy", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy( specificStructure.SaveStrategy ) );
            structureMatter.AddMember( member2 );
            // RootDirectory passes through GeneralizeString, which null-checks it as well.
            var member3 = new GenericStructureMember( 3, "RootDirectory", this.GeneralizeString( specificStructure.RootDirectory ) );
            structureMatter.AddMember( member3 );
            return new GenericValue( new Type( TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings" ), structureMatter );
        }

        private GenericValue GeneralizeEvberaAutoStarSpotSaturation_UnpublishedSettings( Settings specificStructure )
        {
            TypeChecker.CheckValueIsNotNull( specificStructure, TypeKind.Structure );
            var structureMatter = new GenericStructureMatter();
            var member1         = new GenericStructureMember( 1, "CheckOnly", this.GeneralizeBool( specificStructure.CheckOnly ) );
            structureMatter.AddMember( member1 );
            return new GenericValue( new Type( TypeKind.Structure, "Evbera.AutoStar.SpotSaturation_Unpublished.Settings" ), structureMatter );
        }

        private GenericValue GeneralizeBool( Boolean specificValue )
        {
            return new GenericValue( new Type( TypeKind.Boolean ), specificValue );
        }

        /// <summary>
        /// Strings are null-checked, unlike the Boolean and enum values, which cannot be null.
        /// </summary>
        private GenericValue GeneralizeString( String specificValue )
        {
            TypeChecker.CheckValueIsNotNull( specificValue, TypeKind.String );
            return new GenericValue( new Type( TypeKind.String ), specificValue );
        }

        /// <summary>
        /// Throws only when the call failed and the reported exception type matches this exact
        /// name. A successful response passes through untouched.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException( CallResponse callResponse )
        {
            if( callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException" )
            {
                throw new Sky.Exceptions.CustomException( callResponse.ErrorData.Message );
            }
        }

        /// <summary>
        /// Catches every failure that the custom-exception check let through, and reports it with
        /// the server's message.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException( CallResponse callResponse )
        {
            if( callResponse.IsFailure )
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException( callResponse.ErrorData.Message );
            }
        }

        /// <summary>
        /// Kind, enum name and Int32 underlying kind are checked before the cast. The cast itself
        /// does not reject a number the enum has no member for.
        /// </summary>
        private Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat( GenericValue genericValue )
        {
            TypeChecker.Check( genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32 );
            return ( Common.Types.DiagnosticDataImageFileFormat )genericValue.Value;
        }

        private Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy( GenericValue genericValue )
        {
            TypeChecker.Check( genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32 );
            return ( Common.Types.DiagnosticDataSaveStrategy )genericValue.Value;
        }

        /// <summary>
        /// Reads members 1 to 3 by number, each required, mirroring the numbering used when the
        /// structure is sent.
        /// </summary>
        private Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings( GenericValue genericStructure )
        {
            TypeChecker.Check( genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings" );
            var structureMatter = ( GenericStructureMatter )genericStructure.Matter;
            return new Common.Types.DiagnosticDataSettings()
            {
                ImageFileFormat = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 1 ) ),
                SaveStrategy    = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 2 ) ),
                RootDirectory   = this.SpecializeString( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 3 ) ),
            };
            
        }

        private Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality( GenericValue genericValue )
        {
            TypeChecker.Check( genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32 );
            return ( Common.Types.ResultQuality )genericValue.Value;
        }

        /// <summary>
        /// Major, Minor, Patch and Build are members 1 to 4, and each must be an Int32.
        /// </summary>
        private Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion( GenericValue genericStructure )
        {
            TypeChecker.Check( genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version" );
            var structureMatter = ( GenericStructureMatter )genericStructure.Matter;
            return new Common.Types.Version()
            {
                Major = this.SpecializeInt32( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Version", structureMatter, 1 ) ),
                Minor = this.SpecializeInt32( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Version", structureMatter, 2 ) ),
                Patch = this.SpecializeInt32( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Version", structureMatter, 3 ) ),
                Build = this.SpecializeInt32( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.Common.Types.Version", structureMatter, 4 ) ),
            };
            
        }

        /// <summary>
        /// Quality is member 1 and Message member 2. Both are required, and Message must be a
        /// string.
        /// </summary>
        private Result SpecializeEvberaAutoStarSpotSaturation_UnpublishedResult( GenericValue genericStructure )
        {
            TypeChecker.Check( genericStructure, TypeKind.Structure, "Evbera.AutoStar.SpotSaturation_Unpublished.Result" );
            var structureMatter = ( GenericStructureMatter )genericStructure.Matter;
            return new Result()
            {
                Quality = this.SpecializeEvberaAutoStarCommonTypesResultQuality( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.SpotSaturation_Unpublished.Result", structureMatter, 1 ) ),
                Message = this.SpecializeString( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.SpotSaturation_Unpublished.Result", structureMatter, 2 ) ),
            };
            
        }

        /// <summary>
        /// The only member is 1, CheckOnly, which must be Boolean.
        /// </summary>
        private Settings SpecializeEvberaAutoStarSpotSaturation_UnpublishedSettings( GenericValue genericStructure )
        {
            TypeChecker.Check( genericStructure, TypeKind.Structure, "Evbera.AutoStar.SpotSaturation_Unpublished.Settings" );
            var structureMatter = ( GenericStructureMatter )genericStructure.Matter;
            return new Settings()
            {
                CheckOnly = this.SpecializeBool( StructureMemberAccessor.GetRequiredMemberValue( "Evbera.AutoStar.SpotSaturation_Unpublished.Settings", structureMatter, 1 ) ),
            };
            
        }

        private Boolean SpecializeBool( GenericValue genericValue )
        {
            TypeChecker.Check( genericValue, TypeKind.Boolean );
            return ( Boolean )genericValue.Value;
        }

        private Int32 SpecializeInt32( GenericValue genericValue )
        {
            TypeChecker.Check( genericValue, TypeKind.Int32 );
            return ( Int32 )genericValue.Value;
        }

        private String SpecializeString( GenericValue genericValue )
        {
            TypeChecker.Check( genericValue, TypeKind.String );
            return ( String )genericValue.Value;
        }

        /// <summary>
        /// The reference is taken from the value's Matter and its ObjectAccessor is cast to ITask
        /// before the lifetime is checked. An accessor of another type therefore fails at the cast,
        /// before the Transient check runs.
        /// </summary>
        private Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask( GenericValue genericReference )
        {
            TypeChecker.Check( genericReference, TypeKind.Interface );
            var reference = ( ObjectReference )genericReference.Matter;
            Common.Task.ITask specificObject = ( Common.Task.ITask )reference.ObjectAccessor;
            ObjectReferenceChecker.Check( reference, ObjectLifetime.Transient );
            return specificObject;
        }

        /// <summary>
        /// Enum ToString yields the member name, or the plain number when the value matches no
        /// member.
        /// </summary>
        private String EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString( GenericValue genericValue )
        {
            TypeChecker.Check( genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32 );
            return ( ( Common.Types.DiagnosticDataImageFileFormat )genericValue.Value ).ToString();
        }

        private String EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString( GenericValue genericValue )
        {
            TypeChecker.Check( genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32 );
            return ( ( Common.Types.DiagnosticDataSaveStrategy )genericValue.Value ).ToString();
        }

        private String EvberaAutoStarCommonTypesResultQualityToString( GenericValue genericValue )
        {
            TypeChecker.Check( genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32 );
            return ( ( Common.Types.ResultQuality )genericValue.Value ).ToString();
        }

        /// <summary>
        /// Both fields are set once in the constructor. The reference identifies this proxy, and
        /// the client performs every call and the destroy.
        /// </summary>
        private readonly ObjectReference localReference;
        private readonly IClient         genericClient;
    }
    
    public class ClientSpotSaturationFactory
    {
        /// <summary>
        /// Uses the process-wide default scope from ScopeFactory.
        /// </summary>
        public static ISpotSaturation CreateSpotSaturation( IChannel channel )
        {
            return CreateSpotSaturation( channel, ScopeFactory.DefaultScope );
        }
    
        /// <summary>
        /// The factory method must be registered before CreatePrimaryObject, because the scope
        /// builds the ClientSpotSaturation from it under the same interface name. The result is the
        /// created reference's ObjectAccessor, cast to ISpotSaturation.
        /// </summary>
        public static ISpotSaturation CreateSpotSaturation( IChannel channel, IScope scope )
        {
            scope.TryAddObjectFactoryMethod
            (
                "Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation",
                ( ObjectReference globalReference_, IChannel channel_, IScope scope_ ) => { return new ClientSpotSaturation( globalReference_, channel_, scope_ ); }
            );
        
            return ( ISpotSaturation )scope.CreatePrimaryObject( "Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", channel )
                .ObjectAccessor;
        }
    }
}
