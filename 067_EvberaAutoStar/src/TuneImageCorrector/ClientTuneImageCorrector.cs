/*
 * Turns calls on the ITuneImageCorrector interface into requests sent through a generic RPC
 * client. Each public method of ClientTuneImageCorrector builds a CallRequest aimed at the
 * object's local reference and sends it with PerformCall. It then runs exception-mapping helpers
 * in a set order and converts the returned GenericValue back into a typed value. Paired Generalize
 * and Specialize helpers translate between typed values and generic values, and read structure
 * members by numeric id. ClientTuneImageCorrectorFactory registers how the scope builds this proxy
 * and then asks the scope for the primary object, while ClientTuneImageCorrectorWithCallContext
 * sets a call context around each forwarded call.
 */
using Evbera.AutoStar.Common.Exceptions;
using Sky.Rpc;
using System;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.Exceptions;
using Sky.CallContext;

namespace Evbera.AutoStar.TuneImageCorrector
{
    /// <summary>
    /// The constructor is internal, so code outside the assembly obtains an instance through
    /// ClientTuneImageCorrectorFactory, whose registered lambda is the only constructor call in
    /// this document.
    /// </summary>
    internal class ClientTuneImageCorrector : IClientObject, ITuneImageCorrector
    {
        /// <summary>
        /// Built once in the constructor from the global reference's object type and lifetime, with
        /// a fresh plain object as payload; every request is addressed through it and Destroy
        /// passes it to DestroyObject.
        /// </summary>
        readonly ObjectReference localReference;

        /// <summary>
        /// Channel-bound client shared by every method; each request in this class goes through its
        /// PerformCall, and Destroy goes through its DestroyObject.
        /// </summary>
        readonly IClient genericClient;

        internal ClientTuneImageCorrector(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // The global reference supplies only the type and lifetime; the local reference is
            // what later requests and Destroy use.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new Object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);
            // Registers how the scope builds a ClientTask for an ITask reference, so that the
            // reference returned by Task() can be exposed as an ITask on this channel and scope.
            scope.TryAddObjectFactoryMethod( "Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) =>
            {
                return new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_);
            });
            scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            // Links each enumeration's wire name to the matching to-string method at the end of
            // the class, covering the two enumerations this proxy exchanges.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.TuneImageCorrector.PctfTargetPhaseSignType", EvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignTypeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Runs only if Destroy was never called, so DestroyObject is still sent for localReference
        /// when the proxy is collected.
        /// </summary>
        ~ClientTuneImageCorrector()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference
        {
            get
            {
                return localReference;
            }
        }

        /// <summary>
        /// Explicit interface member, so callers must cast to IClientObject to reach it;
        /// suppressing finalization afterwards keeps the finalizer from sending DestroyObject a
        /// second time.
        /// </summary>
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The settings are generalized before anything is sent. Only TaskNotSupportedException is
        /// mapped specifically; any other failure surfaces as UnknownException, and no return value
        /// is read.
        /// </summary>
        public void SetSettings(Settings settings)
        {
            var callRequest = new CallRequest();
            // Each request gets its own reference created from LocalReference rather than the
            // field instance itself.
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetSettings";
            var generic_settings = new CallParameter("settings", GeneralizeEvberaAutoStarTuneImageCorrectorSettings(settings));
            callRequest.AddParameter(generic_settings);
            var callResponse = genericClient.PerformCall(callRequest);
            // Order matters: the specific helper throws only on an exact type-name match, and the
            // unknown-exception helper throws on any failure, so it must run last or it would hide
            // the specific exception.
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        /// <summary>
        /// Can additionally raise TaskSettingsNotSetException; the return value is decoded only
        /// after every helper has run. Because the final helper throws on any failure, ReturnValue
        /// is decoded only for successful responses.
        /// </summary>
        public Settings GetSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSettings";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarTuneImageCorrectorSettings(callResponse.ReturnValue);
        }

        /// <summary>
        /// Same as GetSettings without the settings-not-set mapping, so a failure of that type
        /// would arrive here as UnknownException.
        /// </summary>
        public Settings GetDefaultSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDefaultSettings";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarTuneImageCorrectorSettings(callResponse.ReturnValue);
        }

        /// <summary>
        /// Maps TaskResultNotAvailableException in addition to TaskNotSupportedException before
        /// decoding the Result structure.
        /// </summary>
        public Result GetResult()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetResult";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarTuneImageCorrectorResult(callResponse.ReturnValue);
        }

        /// <summary>
        /// Unlike the settings and result calls, this maps only CustomException specifically. The
        /// value is a transient reference whose accessor is cast to ITask.
        /// </summary>
        public ITask Task()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Task";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
        }

        /// <summary>
        /// Returns a Version decoded from four Int32 members.
        /// </summary>
        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
        }
        /// <summary>
        /// Sends the enumeration as its Int32 underlying value together with the enumeration's type
        /// name; member names are not sent.
        /// </summary>
        GenericValue GeneralizeEvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignType(PctfTargetPhaseSignType specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.TuneImageCorrector.PctfTargetPhaseSignType", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }
        
        /// <summary>
        /// Packs Settings into a structure value whose members carry ids 1 and 2; the incoming
        /// value goes through TypeChecker before any member is read.
        /// </summary>
        GenericValue GeneralizeEvberaAutoStarTuneImageCorrectorSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            var genericStructure = new GenericStructureMatter();
            // Member ids 1 and 2 are part of the wire contract and must match the ids read back in
            // SpecializeEvberaAutoStarTuneImageCorrectorSettings; the names are carried along
            // but the reader looks members up by id.
            var generic_pctfGMaxInverse = new GenericStructureMember((Int32)1, "PctfGMaxInverse", GeneralizeDouble(specificStructure.PctfGMaxInverse));
            genericStructure.AddMember(generic_pctfGMaxInverse);
            var generic_pctfTargetPhaseSign = new GenericStructureMember((Int32)2, "PctfTargetPhaseSign", GeneralizeEvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignType(specificStructure.PctfTargetPhaseSign));
            genericStructure.AddMember(generic_pctfTargetPhaseSign);
            // The type name given here is the one
            // SpecializeEvberaAutoStarTuneImageCorrectorSettings checks when settings come back.
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector.Settings"), genericStructure);
        }
        
        GenericValue GeneralizeDouble(Double specificValue)
        {
            // Doubles travel as Float64, the kind SpecializeDouble checks for on the way back.
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Float64), specificValue);
        }
        
        /// <summary>
        /// Throws only when the response failed and the exception type name matches exactly.
        /// Otherwise it returns, leaving later helpers to handle the failure; only the message is
        /// carried into the new exception.
        /// </summary>
        void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(CallResponse callResponse)
        {
        
            if (callResponse.IsFailure)
            {
                if (callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException")
                {
                    throw new Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException(callResponse.ErrorData.Message);
                }
            }
        }
    
        /// <summary>
        /// Same pattern as the other specific helpers, matched on the result-not-available type
        /// name; used by GetResult.
        /// </summary>
        void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(CallResponse callResponse)
        {
        
            if (callResponse.IsFailure)
            {
                if (callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException")
                {
                    throw new Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException(callResponse.ErrorData.Message);
                }
            }
        }
    
        /// <summary>
        /// Same pattern, matched on the settings-not-set type name; only GetSettings calls it.
        /// </summary>
        void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(CallResponse callResponse)
        {
        
            if (callResponse.IsFailure)
            {
                if (callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException")
                {
                    throw new Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException(callResponse.ErrorData.Message);
                }
            }
        }
    
        /// <summary>
        /// Same pattern for the Sky CustomException type name; used by Task and GetSoftwareVersion.
        /// </summary>
        void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
        
            if (callResponse.IsFailure)
            {
                if (callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
                {
                    throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
                }
            }
        }
    
        /// <summary>
        /// Catch-all that ignores the exception type. Any failure still pending becomes
        /// UnknownException with the original message, so, for example, a
        /// TaskSettingsNotSetException reported to GetDefaultSettings arrives as UnknownException.
        /// </summary>
        void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
        
            if (callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }
        
        /// <summary>
        /// Checks for an enumeration with the expected name and an Int32 underlying kind, then
        /// casts the boxed value to ResultQuality.
        /// </summary>
        Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
        }
        
        /// <summary>
        /// Reads members by id: 1 to Major, 2 to Minor, 3 to Patch, 4 to Build, each through
        /// SpecializeInt32, after checking the structure's type name.
        /// </summary>
        Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            var matter = (GenericStructureMatter)genericStructure.Matter;
            var specificStructure = new Evbera.AutoStar.Common.Types.Version();
            specificStructure.Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", matter, 1));
            specificStructure.Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", matter, 2));
            specificStructure.Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", matter, 3));
            specificStructure.Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", matter, 4));
            return specificStructure;
        }
        
        /// <summary>
        /// Mirror of the enumeration generalizer: the name and Int32 underlying kind are checked
        /// before the cast.
        /// </summary>
        PctfTargetPhaseSignType SpecializeEvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignType(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.TuneImageCorrector.PctfTargetPhaseSignType", TypeKind.Int32);
            return (PctfTargetPhaseSignType)genericValue.Value;
        }
        
        /// <summary>
        /// Reads members by id: 1 to Quality, 2 to Message, 3 to ErrorCode; the ids must match what
        /// the other side writes for this type name.
        /// </summary>
        Result SpecializeEvberaAutoStarTuneImageCorrectorResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector.Result");
            var matter = (GenericStructureMatter)genericStructure.Matter;
            var specificStructure = new Result();
            specificStructure.Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector.Result", matter, 1));
            specificStructure.Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector.Result", matter, 2));
            specificStructure.ErrorCode = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector.Result", matter, 3));
            return specificStructure;
        }
        
        /// <summary>
        /// Reads id 1 as PctfGMaxInverse and id 2 as PctfTargetPhaseSign, the same ids the
        /// generalizer writes.
        /// </summary>
        Settings SpecializeEvberaAutoStarTuneImageCorrectorSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector.Settings");
            var matter = (GenericStructureMatter)genericStructure.Matter;
            var specificStructure = new Settings();
            specificStructure.PctfGMaxInverse = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector.Settings", matter, 1));
            specificStructure.PctfTargetPhaseSign = SpecializeEvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignType(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector.Settings", matter, 2));
            return specificStructure;
        }
        
        /// <summary>
        /// The kind check comes first because the unboxing cast needs the boxed type to match
        /// exactly; a boxed Int32, for example, would not unbox as Double.
        /// </summary>
        Double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Float64);
            return (Double)genericValue.Value;
        }
        
        /// <summary>
        /// Same check-then-unbox pattern for Int32; used by the Version and Result decoders.
        /// </summary>
        Int32 SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (Int32)genericValue.Value;
        }
        
        /// <summary>
        /// Same pattern for strings; used for the Result message.
        /// </summary>
        String SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (String)genericValue.Value;
        }
        
        /// <summary>
        /// The matter is an ObjectReference whose ObjectAccessor is cast to ITask before its
        /// lifetime is checked against Secondary. A wrong accessor type therefore fails on the cast
        /// before the lifetime check runs.
        /// </summary>
        Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
            var reference = (ObjectReference)genericReference.Matter;
            var specificReference = (Evbera.AutoStar.Common.Task.ITask)reference.ObjectAccessor;
            ObjectReferenceChecker.Check(reference, ObjectLifetime.Secondary);
            return specificReference;
        }
        
        /// <summary>
        /// Uses Enum.ToString, which gives the member name, or the number as text when the value
        /// matches no named member.
        /// </summary>
        string EvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignTypeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.TuneImageCorrector.PctfTargetPhaseSignType", TypeKind.Int32);
            return ((PctfTargetPhaseSignType)genericValue.Value).ToString();
        }
    
        /// <summary>
        /// Same conversion for ResultQuality, registered in the constructor alongside the other
        /// to-string method.
        /// </summary>
        string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    
    }

    public class ClientTuneImageCorrectorFactory
    {
        /// <summary>
        /// Uses ScopeFactory.DefaultScope, so proxies made through this overload share that scope
        /// and its registrations.
        /// </summary>
        public static ITuneImageCorrector CreateTuneImageCorrector(IChannel channel)
        {
            return CreateTuneImageCorrector(channel, ScopeFactory.DefaultScope);
        }

        /// <summary>
        /// The registration must come before CreatePrimaryObject, because the scope builds the
        /// proxy through the lambda registered under the interface name. The object it returns is
        /// cast from the reference's ObjectAccessor.
        /// </summary>
        public static ITuneImageCorrector CreateTuneImageCorrector(IChannel channel, IScope scope)
        {
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.TuneImageCorrector.ITuneImageCorrector",
                (globalReference_, channel_, scope_) =>
                {
                    return new ClientTuneImageCorrector(globalReference_, channel_, scope_);
                } );
            var localReference = scope.CreatePrimaryObject("Evbera.AutoStar.TuneImageCorrector.ITuneImageCorrector", channel);
            return (ITuneImageCorrector)localReference.ObjectAccessor;
        }
    }

    /// <summary>
    /// Forwards each call to the wrapped client inside a CallContextSetting built from the given
    /// context. The using block disposes the setting when the call returns or throws.
    /// </summary>
    public class ClientTuneImageCorrectorWithCallContext
    {
        /// <summary>
        /// Stored as given with no null check; a null client fails only when a method is first
        /// called.
        /// </summary>
        private ITuneImageCorrector client;

        public ClientTuneImageCorrectorWithCallContext(ITuneImageCorrector client)
        {
            this.client = client;
        }

        public void SetSettings(Settings settings, PublicCallContextData context)
        {
            using ( new Sky.CallContext.Clients.CallContextSetting(context) )
            {
                client.SetSettings(settings);
            }
        }

        public Settings GetSettings(PublicCallContextData context)
        {
            using ( new Sky.CallContext.Clients.CallContextSetting(context) )
            {
                // The return happens inside the using block, so the setting is disposed after
                // GetSettings has produced its value.
                return client.GetSettings();
            }
        }

        public Settings GetDefaultSettings(PublicCallContextData context)
        {
            using ( new Sky.CallContext.Clients.CallContextSetting(context) )
            {
                return client.GetDefaultSettings();
            }
        }

        public Result GetResult(PublicCallContextData context)
        {
            using ( new Sky.CallContext.Clients.CallContextSetting(context) )
            {
                return client.GetResult();
            }
        }

        public Evbera.AutoStar.Common.Task.ITask Task(PublicCallContextData context)
        {
            using ( new Sky.CallContext.Clients.CallContextSetting(context) )
            {
                // The context applies only to the Task() call itself; later calls on the returned
                // ITask run outside this block.
                return client.Task();
            }
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(PublicCallContextData context)
        {
            using ( new Sky.CallContext.Clients.CallContextSetting(context) )
            {
                // Same wrapping as the other methods; the Version is returned after the context
                // setting is disposed.
                return client.GetSoftwareVersion();
            }
        }
    }


} // Evbera.AutoStar.TuneImageCorrector
