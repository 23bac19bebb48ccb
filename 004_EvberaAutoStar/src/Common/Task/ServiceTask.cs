/*
 * Exposes ITask objects to the Sky RPC layer. Bind registers a handler for each ITask method,
 * three per-object event hooks and a TaskState-to-text converter, all under the interface or enum
 * name string. Each method handler takes the target object from the request, casts it to ITask and
 * makes the call. It wraps the result as a GenericValue, or turns the exceptions that handler
 * lists into ErrorData instead. Each event hook attaches a lambda that rebuilds every raised
 * argument as a generic EventInvocationRequest, and returns a closure that detaches that same
 * lambda. The class holds no fields, so all state lives in the task objects and in the closures
 * the hooks capture.
 */
using System;
using Sky.CallContext;
using Sky.Exceptions;
using Sky.Rpc;
using Evbera.AutoStar.Common.Exceptions;
using Type = Sky.Rpc.Type;

namespace Evbera.AutoStar.Common.Task
{
    /// <summary>
    /// Keeps no state of its own: every member works only on the request or registration passed in,
    /// so one instance can serve calls for many different task objects.
    /// </summary>
    internal class ServiceTask : ISpecificService
    {
        /// <summary>
        /// All sixteen registrations repeat the name strings by hand, and the generalize helpers
        /// below repeat them again. A mismatch leaves that member registered or tagged under a
        /// different name, so these strings must change together with the ITask and TaskState type
        /// names.
        /// </summary>
        public void Bind(IService genericService)
        {
            // The name inside MethodSignature is the name a caller must send, and the delegate
            // passed with it is the handler of the same name in this class.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("GetName", 0), GetName);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("Execute", 0), Execute);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("Pause", 0), Pause);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("Resume", 0), Resume);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("Abort", 0), Abort);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("WaitInactive", 0), WaitInactive);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("WaitHasStarted", 0), WaitHasStarted);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("CanPause", 0), CanPause);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("CanAbort", 0), CanAbort);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("GetState", 0), GetState);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("IsSupported", 0), IsSupported);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.Common.Task.ITask", new MethodSignature("GetNotSupportedReason", 0), GetNotSupportedReason);

            // The three event hooks return an unregistration closure instead of a CallResponse;
            // RegisterSubscribeProgressEvent shows how the hook and its closure pair up.
            genericService.TryAddSpecificEvent("Evbera.AutoStar.Common.Task.ITask", "SubscribeProgress", EventMode.PerObject, RegisterSubscribeProgressEvent);
            genericService.TryAddSpecificEvent("Evbera.AutoStar.Common.Task.ITask", "SubscribeMessage", EventMode.PerObject, RegisterSubscribeMessageEvent);
            genericService.TryAddSpecificEvent("Evbera.AutoStar.Common.Task.ITask", "SubscribeStateChange", EventMode.PerObject, RegisterSubscribeStateChangeEvent);
            
            // Lets the RPC layer turn a TaskState GenericValue into text through
            // EvberaAutoStarCommonTaskTaskStateToString, which accepts only values tagged the way
            // GeneralizeEvberaAutoStarCommonTaskTaskState tags them.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Task.TaskState", EvberaAutoStarCommonTaskTaskStateToString);
        }

        /// <summary>
        /// Only CustomException becomes ErrorData here. Any other exception leaves the method
        /// uncaught, including the InvalidCastException from the ITask cast when the executing
        /// object is not an ITask.
        /// </summary>
        public CallResponse GetName(CallRequest callRequest)
        {
            try
            {
                string specificReturnValue = SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).GetName();
                // The name goes through GeneralizeString's null check before it is wrapped, so a
                // null name is not sent as an ordinary String value.
                GenericValue genericReturnValue = GeneralizeString(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (CustomException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception),
                };
            }
        }

        /// <summary>
        /// Execute is the only handler that maps four task exception types. Not-supported,
        /// invalid-state, failed and aborted each become ErrorData carrying that type's full name,
        /// so a caller can tell them apart by ExceptionType.
        /// </summary>
        public CallResponse Execute(CallRequest callRequest)
        {
            try
            {
                SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).Execute();
                // A void call still sets ReturnValue to GenericValue.Void, so a successful
                // response from this handler carries a ReturnValue and no ErrorData.
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (TaskNotSupportedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(exception),
                };
            }
            catch (TaskInvalidStateException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskInvalidStateException(exception),
                };
            }
            catch (TaskFailedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskFailedException(exception),
                };
            }
            catch (TaskAbortedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskAbortedException(exception),
                };
            }
        }

        /// <summary>
        /// Pause, Resume and Abort map only TaskNotSupportedException and
        /// TaskInvalidStateException; a TaskFailedException or TaskAbortedException thrown by these
        /// calls is not caught here.
        /// </summary>
        public CallResponse Pause(CallRequest callRequest)
        {
            try
            {
                SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).Pause();
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (TaskNotSupportedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(exception),
                };
            }
            catch (TaskInvalidStateException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskInvalidStateException(exception),
                };
            }
        }

        /// <summary>
        /// Same two mapped exceptions as Pause, and the same Void return on success.
        /// </summary>
        public CallResponse Resume(CallRequest callRequest)
        {
            try
            {
                SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).Resume();
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (TaskNotSupportedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(exception),
                };
            }
            catch (TaskInvalidStateException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskInvalidStateException(exception),
                };
            }
        }

        /// <summary>
        /// The response is built only after ITask.Abort returns, so whatever Abort waits for inside
        /// the task also delays this reply.
        /// </summary>
        public CallResponse Abort(CallRequest callRequest)
        {
            try
            {
                SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).Abort();
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (TaskNotSupportedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(exception),
                };
            }
            catch (TaskInvalidStateException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskInvalidStateException(exception),
                };
            }
        }

        /// <summary>
        /// The response is built only after ITask.WaitInactive returns, so the thread running this
        /// handler is held for as long as that call takes. The returned TaskState is sent as an
        /// Int-backed enumeration value.
        /// </summary>
        public CallResponse WaitInactive(CallRequest callRequest)
        {
            try
            {
                TaskState specificReturnValue = SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).WaitInactive();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarCommonTaskTaskState(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (TaskNotSupportedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(exception),
                };
            }
        }

        /// <summary>
        /// Like WaitInactive, this holds the handler until the task call returns, but it sends back
        /// GenericValue.Void instead of a state.
        /// </summary>
        public CallResponse WaitHasStarted(CallRequest callRequest)
        {
            try
            {
                SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).WaitHasStarted();
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (TaskNotSupportedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(exception),
                };
            }
        }

        /// <summary>
        /// CanPause, CanAbort and GetState map only TaskNotSupportedException. The bool answer is
        /// wrapped by GeneralizeBool with no further check, since a bool cannot be null.
        /// </summary>
        public CallResponse CanPause(CallRequest callRequest)
        {
            try
            {
                bool specificReturnValue = SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).CanPause();
                GenericValue genericReturnValue = GeneralizeBool(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (TaskNotSupportedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(exception),
                };
            }
        }

        /// <summary>
        /// Same shape as CanPause; any exception other than TaskNotSupportedException propagates
        /// out of the handler.
        /// </summary>
        public CallResponse CanAbort(CallRequest callRequest)
        {
            try
            {
                bool specificReturnValue = SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).CanAbort();
                GenericValue genericReturnValue = GeneralizeBool(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (TaskNotSupportedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(exception),
                };
            }
        }

        /// <summary>
        /// Uses the same enumeration encoding as WaitInactive, so both results can be rendered
        /// through the TaskState converter registered in Bind.
        /// </summary>
        public CallResponse GetState(CallRequest callRequest)
        {
            try
            {
                TaskState specificReturnValue = SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).GetState();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarCommonTaskTaskState(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (TaskNotSupportedException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(exception),
                };
            }
        }

        /// <summary>
        /// IsSupported and GetNotSupportedReason catch the generic CustomException, not the task
        /// exception types. ErrorData therefore names "Sky.Exceptions.CustomException" even when a
        /// subclass of it was thrown.
        /// </summary>
        public CallResponse IsSupported(CallRequest callRequest)
        {
            try
            {
                bool specificReturnValue = SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).IsSupported();
                GenericValue genericReturnValue = GeneralizeBool(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (CustomException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception),
                };
            }
        }

        /// <summary>
        /// The reason string goes through the same null check as GetName; what it holds for a
        /// supported task is up to the ITask implementation.
        /// </summary>
        public CallResponse GetNotSupportedReason(CallRequest callRequest)
        {
            try
            {
                string specificReturnValue = SpecializeExecutingEvberaAutoStarCommonTaskITask(callRequest.ExecutingObject).GetNotSupportedReason();
                GenericValue genericReturnValue = GeneralizeString(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue,
                };
            }
            catch (CustomException exception)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception),
                };
            }
        }

        /// <summary>
        /// The lambda is kept in a local so that the unregistration closure removes the exact same
        /// delegate instance. Removing a newly written lambda would not match it, and the handler
        /// would stay attached. The sender s is dropped, so only the double progress value is
        /// forwarded.
        /// </summary>
        public SpecificEventUnregistrationMethod RegisterSubscribeProgressEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
        {
            ITask specificObject = SpecializeExecutingEvberaAutoStarCommonTaskITask(eventRegistrationRequest.ExecutingObject);
            
            // The lambda captures genericEventInvocationHandler, so the task keeps that handler
            // reachable until the unregistration closure runs.
            EventHandler<double> specificEventHandler = (s, a) => InvokeSubscribeProgressEvent(a, genericEventInvocationHandler);
            specificObject.SubscribeProgress += specificEventHandler;

            // The closure also captures specificObject, so unregistering detaches from the same
            // task that was resolved at registration time, even if the request object changes
            // later.
            return new SpecificEventUnregistrationMethod(() => specificObject.SubscribeProgress -= specificEventHandler);
        }

        /// <summary>
        /// Same pattern as progress, with a string argument. A null message reaches
        /// GeneralizeString's null check during the task's own event raise, so anything that check
        /// throws surfaces in the code that raised the event.
        /// </summary>
        public SpecificEventUnregistrationMethod RegisterSubscribeMessageEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
        {
            ITask specificObject = SpecializeExecutingEvberaAutoStarCommonTaskITask(eventRegistrationRequest.ExecutingObject);
            
            EventHandler<string> specificEventHandler = (s, a) => InvokeSubscribeMessageEvent(a, genericEventInvocationHandler);
            specificObject.SubscribeMessage += specificEventHandler;

            return new SpecificEventUnregistrationMethod(() => specificObject.SubscribeMessage -= specificEventHandler);
        }

        /// <summary>
        /// Same pattern with a TaskState argument, forwarded with the Int-backed enumeration
        /// encoding that GetState and WaitInactive also use.
        /// </summary>
        public SpecificEventUnregistrationMethod RegisterSubscribeStateChangeEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
        {
            ITask specificObject = SpecializeExecutingEvberaAutoStarCommonTaskITask(eventRegistrationRequest.ExecutingObject);
            
            EventHandler<TaskState> specificEventHandler = (s, a) => InvokeSubscribeStateChangeEvent(a, genericEventInvocationHandler);
            specificObject.SubscribeStateChange += specificEventHandler;

            return new SpecificEventUnregistrationMethod(() => specificObject.SubscribeStateChange -= specificEventHandler);
        }

        /// <summary>
        /// Builds a new EventInvocationRequest for each raise, holding exactly one argument. It
        /// then calls the generic handler directly on the thread that raised the task event, so a
        /// slow handler slows the task's raise.
        /// </summary>
        void InvokeSubscribeProgressEvent(double specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
        {
            EventInvocationRequest genericEventInvocationRequest = new EventInvocationRequest();
            EventArgument genericEventArgument = new EventArgument(GeneralizeDouble(specificEventArgument));
            genericEventInvocationRequest.AddArgument(genericEventArgument);
            genericEventInvocationHandler(genericEventInvocationRequest);
        }

        /// <summary>
        /// Same one-argument request as the progress event, but the string is null-checked by
        /// GeneralizeString before it is wrapped.
        /// </summary>
        void InvokeSubscribeMessageEvent(string specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
        {
            EventInvocationRequest genericEventInvocationRequest = new EventInvocationRequest();
            EventArgument genericEventArgument = new EventArgument(GeneralizeString(specificEventArgument));
            genericEventInvocationRequest.AddArgument(genericEventArgument);
            genericEventInvocationHandler(genericEventInvocationRequest);
        }

        /// <summary>
        /// Same one-argument request, with the state converted through
        /// GeneralizeEvberaAutoStarCommonTaskTaskState.
        /// </summary>
        void InvokeSubscribeStateChangeEvent(TaskState specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
        {
            EventInvocationRequest genericEventInvocationRequest = new EventInvocationRequest();
            EventArgument genericEventArgument = new EventArgument(GeneralizeEvberaAutoStarCommonTaskTaskState(specificEventArgument));
            genericEventInvocationRequest.AddArgument(genericEventArgument);
            genericEventInvocationHandler(genericEventInvocationRequest);
        }

        /// <summary>
        /// Each exception mapper keeps only a fixed, fully qualified type name and the Message. The
        /// stack trace and any inner exception are not carried into ErrorData.
        /// </summary>
        ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskAbortedException(TaskAbortedException specificException) => new ErrorData{ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskAbortedException", Message = specificException.Message};
        ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskFailedException(TaskFailedException specificException) => new ErrorData{ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskFailedException", Message = specificException.Message};
        ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskInvalidStateException(TaskInvalidStateException specificException) => new ErrorData{ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskInvalidStateException", Message = specificException.Message};
        ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(TaskNotSupportedException specificException) => new ErrorData{ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException", Message = specificException.Message};
        /// <summary>
        /// Sends the enum as its int value, tagged with the type name and the Int underlying kind.
        /// For example, a TaskState whose numeric value is 2 travels as the int 2 tagged
        /// "Evbera.AutoStar.Common.Task.TaskState". The converter at the end of the class checks
        /// exactly these tags.
        /// </summary>
        GenericValue GeneralizeEvberaAutoStarCommonTaskTaskState(TaskState specificValue) => new GenericValue(new Type(TypeKind.Enumeration){Name="Evbera.AutoStar.Common.Task.TaskState", EnumerationUnderlyingTypeKind = TypeKind.Int}, (int)specificValue);
        GenericValue GeneralizeBool(bool specificValue) => new GenericValue(new Type(TypeKind.Bool), specificValue);
        GenericValue GeneralizeDouble(double specificValue) => new GenericValue(new Type(TypeKind.Double), specificValue);
        ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException) => new ErrorData{ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message};
        /// <summary>
        /// This is the only generalizer with a null check: bool, double and TaskState are value
        /// types and cannot be null, but a string can.
        /// </summary>
        GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// A direct cast: if ObjectAccessor is not an ITask, this throws InvalidCastException. None
        /// of the catch blocks in this class handle that exception.
        /// </summary>
        ITask SpecializeExecutingEvberaAutoStarCommonTaskITask(ObjectReference genericReference) => (ITask)genericReference.ObjectAccessor;

        /// <summary>
        /// Accepts only a GenericValue tagged Enumeration, with this enum name and the Int
        /// underlying kind, then unboxes Value to TaskState. A boxed int 2 becomes the member with
        /// value 2 and prints that member's name; a number with no named member prints as its
        /// digits, as Enum.ToString does.
        /// </summary>
        string EvberaAutoStarCommonTaskTaskStateToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Task.TaskState", TypeKind.Int);
            return ((TaskState)genericValue.Value).ToString();
        }
    }
}
