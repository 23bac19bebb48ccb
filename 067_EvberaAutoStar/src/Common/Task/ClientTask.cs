/*
 * Client-side proxy that drives a remote task object through the Sky.Rpc client. Each task
 * operation is sent as a CallRequest that names the method and the proxy's local reference. The
 * CallResponse is then checked for failure and turned into a typed exception, and the returned
 * GenericValue is converted back to a CLR value by a private Specialize method. Remote progress,
 * message and state-change notifications reach callers through three SubscriberEvent bridges that
 * share the same client, scope and reference. The remote object is released through
 * IClientObject.Destroy, which the finalizer also calls if it was not already invoked.
 */
namespace Evbera.AutoStar.Common.Task
{
    using global::System;
    using global::Sky.Rpc;
    
    /// <summary>
    /// Implements ITask by remote calls, and IClientObject so the RPC layer can read LocalReference
    /// and destroy the remote object.
    /// </summary>
    internal class ClientTask : IClientObject, ITask
    {
        /// <summary>
        /// Sent as the executing object of every call and every destroy. It takes the object type
        /// and lifetime of the reference passed to the constructor.
        /// </summary>
        private readonly ObjectReference localReference;
        
        /// <summary>
        /// Built from the constructor's channel and scope. Every call, event bridge, formatter
        /// registration and the final destroy go through this one client.
        /// </summary>
        private readonly IClient genericClient;
        
        /// <summary>
        /// Bridge for remote "SubscribeProgress" notifications; each payload is converted with
        /// SpecializeDouble before handlers see it.
        /// </summary>
        private readonly SubscriberEvent<double> subscribeProgressEvent;
        
        /// <summary>
        /// Bridge for remote "SubscribeMessage" notifications; payloads are converted with
        /// SpecializeString.
        /// </summary>
        private readonly SubscriberEvent<string> subscribeMessageEvent;
        
        /// <summary>
        /// Bridge for remote "SubscribeStateChange" notifications; payloads are converted with
        /// SpecializeEvberaAutoStarCommonTaskTaskState.
        /// </summary>
        private readonly SubscriberEvent<TaskState> subscribeStateChangeEvent;
        
        /// <summary>
        /// Fields are built in this order because each SubscriberEvent needs the client and the
        /// local reference created on the two lines before it.
        /// </summary>
        internal ClientTask(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Only ObjectType and ObjectLifetime are read from globalReference, together with a
            // new object instance; globalReference itself is not stored.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);
            subscribeProgressEvent = new SubscriberEvent<double>(scope, genericClient, localReference, "SubscribeProgress", SpecializeDouble);
            subscribeMessageEvent = new SubscriberEvent<string>(scope, genericClient, localReference, "SubscribeMessage", SpecializeString);
            subscribeStateChangeEvent = new SubscriberEvent<TaskState>(scope, genericClient, localReference, "SubscribeStateChange", SpecializeEvberaAutoStarCommonTaskTaskState);
            // Registers TaskState formatting under the same type name that
            // SpecializeEvberaAutoStarCommonTaskTaskState checks for.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Task.TaskState", new EnumerationToStringMethod(EvberaAutoStarCommonTaskTaskStateToString));
        }
        
        /// <summary>
        /// The finalizer releases the remote object once the proxy is collected, unless Destroy was
        /// already invoked explicitly.
        /// </summary>
        ~ClientTask()
        {
            ((IClientObject)this).Destroy();
        }
        
        /// <summary>
        /// Adding and removing handlers is delegated to the matching SubscriberEvent; the proxy
        /// keeps no handler list of its own.
        /// </summary>
        public event EventHandler<double> SubscribeProgress
        {
            add
            {
                subscribeProgressEvent.Add(value);
            }
            
            remove
            {
                subscribeProgressEvent.Remove(value);
            }
        }

        /// <summary>
        /// Same delegation as SubscribeProgress, for string messages.
        /// </summary>
        public event EventHandler<string> SubscribeMessage
        {
            add
            {
                subscribeMessageEvent.Add(value);
            }
            
            remove
            {
                subscribeMessageEvent.Remove(value);
            }
        }
        
        /// <summary>
        /// Same delegation, for TaskState changes decoded through the TaskState converter.
        /// </summary>
        public event EventHandler<TaskState> SubscribeStateChange
        {
            add
            {
                subscribeStateChangeEvent.Add(value);
            }
            
            remove
            {
                subscribeStateChangeEvent.Remove(value);
            }
        }
        
        public ObjectReference LocalReference
        {
            get
            {
                return localReference;
            }
        }
        
        /// <summary>
        /// Asks the remote side to destroy the object, then suppresses finalization so the
        /// finalizer cannot send a second destroy. SuppressFinalize runs only after DestroyObject
        /// returns. If that call throws, the finalizer stays registered and will call Destroy
        /// again.
        /// </summary>
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Every remote method below follows this pattern: build the request, perform the call, let
        /// the failure checks throw, then convert ReturnValue. GetName maps CustomException rather
        /// than the task exceptions.
        /// </summary>
        public string GetName()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetName";
            var callResponse = genericClient.PerformCall(callRequest);
            // The specific check must come first. The unknown-exception check throws on any
            // failure, so swapping them would report a CustomException as UnknownException.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeString(callResponse.ReturnValue);
        }
        
        /// <summary>
        /// Execute is the only call that also maps TaskFailedException and TaskAbortedException. A
        /// failure carrying any other exception type name ends as UnknownException.
        /// </summary>
        public void Execute()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Execute";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskInvalidStateException(callResponse);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskFailedException(callResponse);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskAbortedException(callResponse);
            // Void call: once no check throws, the response's return value is ignored.
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }
        
        /// <summary>
        /// Pause, Resume and Abort share the same two task-specific checks, NotSupported and
        /// InvalidState.
        /// </summary>
        public void Pause()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Pause";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskInvalidStateException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }
        
        public void Resume()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Resume";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskInvalidStateException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }
        
        public void Abort()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Abort";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskInvalidStateException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }
        
        /// <summary>
        /// Returns the TaskState reported by the remote side when the call completes. Only
        /// TaskNotSupportedException is mapped to its own type here.
        /// </summary>
        public TaskState WaitInactive()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "WaitInactive";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarCommonTaskTaskState(callResponse.ReturnValue);
        }
        
        /// <summary>
        /// Returns nothing; the call only blocks until the remote side answers or fails.
        /// </summary>
        public void WaitHasStarted()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "WaitHasStarted";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }
        
        /// <summary>
        /// Remote query decoded with SpecializeBool, which rejects any value not of Boolean kind.
        /// </summary>
        public bool CanPause()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "CanPause";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeBool(callResponse.ReturnValue);
        }
        
        public bool CanAbort()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "CanAbort";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeBool(callResponse.ReturnValue);
        }
        
        /// <summary>
        /// Reads the current state with the same decoding that WaitInactive and the state-change
        /// event use.
        /// </summary>
        public TaskState GetState()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetState";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarCommonTaskTaskState(callResponse.ReturnValue);
        }
        
        /// <summary>
        /// Like GetName, IsSupported and GetNotSupportedReason map CustomException instead of
        /// TaskNotSupportedException.
        /// </summary>
        public bool IsSupported()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "IsSupported";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeBool(callResponse.ReturnValue);
        }
        
        public string GetNotSupportedReason()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetNotSupportedReason";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeString(callResponse.ReturnValue);
        }
        
        /// <summary>
        /// Each SpecializeAndThrow helper throws only when the response failed and ExceptionType
        /// equals its exact full type name. Otherwise it returns without effect, so several can be
        /// chained. Only the remote message is carried into the new exception.
        /// </summary>
        private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskAbortedException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskAbortedException")
            {
                throw new global::Evbera.AutoStar.Common.Exceptions.TaskAbortedException(callResponse.ErrorData.Message);
            }
        }
        
        private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskFailedException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskFailedException")
            {
                throw new global::Evbera.AutoStar.Common.Exceptions.TaskFailedException(callResponse.ErrorData.Message);
            }
        }
        
        private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskInvalidStateException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskInvalidStateException")
            {
                throw new global::Evbera.AutoStar.Common.Exceptions.TaskInvalidStateException(callResponse.ErrorData.Message);
            }
        }
        
        private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException")
            {
                throw new global::Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException(callResponse.ErrorData.Message);
            }
        }
        
        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new global::Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
            }
        }
        
        /// <summary>
        /// Catch-all: throws for any failed response whatever its ExceptionType, so it must stay
        /// the last check in each method.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new global::Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }
        
        /// <summary>
        /// Requires an enumeration named for TaskState with Int32 underlying kind before casting;
        /// any other wire type fails in TypeChecker.Check.
        /// </summary>
        private TaskState SpecializeEvberaAutoStarCommonTaskTaskState(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Task.TaskState", TypeKind.Int32);
            return (TaskState)genericValue.Value;
        }
        
        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (bool)genericValue.Value;
        }
        
        /// <summary>
        /// The wire kind Float is read as double. This converter is also handed to
        /// subscribeProgressEvent.
        /// </summary>
        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Float);
            return (double)genericValue.Value;
        }
        
        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }
        
        /// <summary>
        /// Formatter registered in the constructor. It applies the same type check as the TaskState
        /// converter, then returns the enum's ToString text.
        /// </summary>
        private string EvberaAutoStarCommonTaskTaskStateToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Task.TaskState", TypeKind.Int32);
            return ((TaskState)genericValue.Value).ToString();
        }
    }
}
