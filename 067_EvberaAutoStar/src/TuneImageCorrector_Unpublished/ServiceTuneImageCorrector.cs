/*
 * Server-side adapter that exposes an ITuneImageCorrector implementation through a Sky.Rpc
 * service. Bind registers one CallHandler per remote method name and parameter count, plus two
 * enum formatters and a handler service for returned tasks. Each handler casts the request's
 * executing object to ITuneImageCorrector, decodes parameters, calls the implementation and
 * encodes the result. Exceptions a method declares are returned as ErrorData holding the full
 * exception type name and message, so a receiver can match them by string. Generalize methods
 * build wire values and Specialize methods read them, so structure member ids, type names and enum
 * shapes must agree on both ends.
 */
namespace Evbera.AutoStar.TuneImageCorrector_Unpublished
{
    using global::Sky.Rpc;
    using SpecificCommonTask = global::Evbera.AutoStar.Common.Task;
    
    /// <summary>
    /// Implements ISpecificService so a generic service can call Bind and install these handlers.
    /// </summary>
    internal class ServiceTuneImageCorrector : ISpecificService
    {
        /// <summary>
        /// Must run before calls arrive: a method not registered here has no handler in this
        /// adapter.
        /// </summary>
        public void Bind(IService genericService)
        {
            // Registers a ServiceTask under the ITask type name. That is the same name
            // GeneralizeTransientEvberaAutoStarCommonTaskITask gives to the task references that
            // Task returns.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new global::Evbera.AutoStar.Common.Task.ServiceTask());
            // The second MethodSignature argument is the parameter count. SetSettings is the only
            // one registered with 1, matching the single Parameters[0] its handler reads.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", new MethodSignature("SetSettings", 1), new CallHandler(SetSettings));
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", new MethodSignature("GetSettings", 0), new CallHandler(GetSettings));
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", new MethodSignature("GetDefaultSettings", 0), new CallHandler(GetDefaultSettings));
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", new MethodSignature("GetResult", 0), new CallHandler(GetResult));
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", new MethodSignature("Task", 0), new CallHandler(Task));
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", new MethodSignature("GetSoftwareVersion", 0), new CallHandler(GetSoftwareVersion));
            // Formatters for the two enumerations this adapter sends. They use the same type names
            // as the enum Generalize and Specialize methods.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", new EnumerationToStringMethod(EvberaAutoStarCommonTypesResultQualityToString));
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.TuneImageCorrector_Unpublished.PctfTargetPhaseSignType", new EnumerationToStringMethod(EvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignTypeToString));
        }
        
        /// <summary>
        /// Decodes one Settings structure, passes it to the implementation and answers with a void
        /// value.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                // Resolving the object and decoding the settings both run inside try, but only
                // TaskNotSupportedException becomes ErrorData. Any other exception, including a
                // failed type check, propagates out of the handler.
                var executingObject = SpecializeExecutingEvberaAutoStarTuneImageCorrector_UnpublishedITuneImageCorrector(callRequest.ExecutingObject);
                var settings = SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(callRequest.Parameters[0].Value);
                executingObject.SetSettings(settings);
                // A void method still sets ReturnValue, using GenericValue.Void.
                GenericValue returnValue_ = GenericValue.Void;
                return new CallResponse
                {
                    ReturnValue = returnValue_
                };
            }
            catch(global::Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                // Failure responses set only ErrorData. This ExceptionType string equals the one
                // ClientTask compares when rethrowing TaskNotSupportedException.
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
        }
        
        /// <summary>
        /// Encodes the current settings with the same ids that SetSettings decodes. It also reports
        /// TaskSettingsNotSetException as ErrorData.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarTuneImageCorrector_UnpublishedITuneImageCorrector(callRequest.ExecutingObject);
                var specificReturnValue_ = executingObject.GetSettings();
                var returnValue_ = GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(specificReturnValue_);
                return new CallResponse
                {
                    ReturnValue = returnValue_
                };
            }
            catch(global::Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
            catch(global::Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(specificException)
                };
            }
        }
        
        /// <summary>
        /// Uses the same Settings encoding as GetSettings but declares only
        /// TaskNotSupportedException.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarTuneImageCorrector_UnpublishedITuneImageCorrector(callRequest.ExecutingObject);
                var specificReturnValue_ = executingObject.GetDefaultSettings();
                var returnValue_ = GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(specificReturnValue_);
                return new CallResponse
                {
                    ReturnValue = returnValue_
                };
            }
            catch(global::Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
        }
        
        /// <summary>
        /// Encodes Result as a three-member structure. Besides TaskNotSupportedException, it maps
        /// TaskResultNotAvailableException.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarTuneImageCorrector_UnpublishedITuneImageCorrector(callRequest.ExecutingObject);
                var specificReturnValue_ = executingObject.GetResult();
                var returnValue_ = GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedResult(specificReturnValue_);
                return new CallResponse
                {
                    ReturnValue = returnValue_
                };
            }
            catch(global::Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
            catch(global::Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(specificException)
                };
            }
        }
        
        /// <summary>
        /// Declares only CustomException. The returned ITask is sent as a transient object
        /// reference rather than as a structure, so the receiver can call it through the
        /// ServiceTask registered in Bind.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarTuneImageCorrector_UnpublishedITuneImageCorrector(callRequest.ExecutingObject);
                var specificReturnValue_ = executingObject.Task();
                var returnValue_ = GeneralizeTransientEvberaAutoStarCommonTaskITask(specificReturnValue_);
                return new CallResponse
                {
                    ReturnValue = returnValue_
                };
            }
            catch(global::Sky.Exceptions.CustomException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(specificException)
                };
            }
        }
        
        /// <summary>
        /// Version is returned as a four-member Int32 structure; failures other than
        /// CustomException propagate.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarTuneImageCorrector_UnpublishedITuneImageCorrector(callRequest.ExecutingObject);
                var specificReturnValue_ = executingObject.GetSoftwareVersion();
                var returnValue_ = GeneralizeEvberaAutoStarCommonTypesVersion(specificReturnValue_);
                return new CallResponse
                {
                    ReturnValue = returnValue_
                };
            }
            catch(global::Sky.Exceptions.CustomException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(specificException)
                };
            }
        }
        
        /// <summary>
        /// Each exception is flattened to a fixed type-name string plus its Message. Nothing else
        /// from the exception, such as inner exceptions or the stack trace, is copied.
        /// </summary>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(global::Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException",
                Message = specificException.Message
            };
        }
        
        /// <summary>
        /// Same flattening, under the TaskResultNotAvailableException name that GetResult declares.
        /// </summary>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(global::Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException",
                Message = specificException.Message
            };
        }
        
        /// <summary>
        /// Same flattening, under the TaskSettingsNotSetException name that GetSettings declares.
        /// </summary>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(global::Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException",
                Message = specificException.Message
            };
        }
        
        /// <summary>
        /// Enum values go out as their int value, tagged with the enum's full name and Int32
        /// underlying kind. This is the shape TypeChecker.Check expects when decoding. For example,
        /// a ResultQuality whose int value is 2 is sent as Enumeration
        /// "Evbera.AutoStar.Common.Types.ResultQuality" carrying 2.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(global::Evbera.AutoStar.Common.Types.ResultQuality specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration)
            {
                Name = "Evbera.AutoStar.Common.Types.ResultQuality",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (int)specificValue);
        }
        
        /// <summary>
        /// Members are numbered 1 to 4 in the order Major, Minor, Patch, Build, each as Int32. A
        /// decoder that reads by id needs the same numbering.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(global::Evbera.AutoStar.Common.Types.Version specificStructure)
        {
            // The not-null check runs before any member is read.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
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
        /// Same enum encoding as ResultQuality: the int value is tagged with the
        /// PctfTargetPhaseSignType name and Int32 kind.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignType(PctfTargetPhaseSignType specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration)
            {
                Name = "Evbera.AutoStar.TuneImageCorrector_Unpublished.PctfTargetPhaseSignType",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (int)specificValue);
        }
        
        /// <summary>
        /// Members are Quality (id 1, enum), Message (id 2, string) and ErrorCode (id 3, Int32).
        /// Message goes through GeneralizeString, so it faces a second not-null check.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedResult(Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            var genericStructureMatter = new GenericStructureMatter();
            var structureMemberQuality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericStructureMatter.AddMember(structureMemberQuality);
            var structureMemberMessage = new GenericStructureMember(2, "Message", GeneralizeString(specificStructure.Message));
            genericStructureMatter.AddMember(structureMemberMessage);
            var structureMemberErrorCode = new GenericStructureMember(3, "ErrorCode", GeneralizeInt32(specificStructure.ErrorCode));
            genericStructureMatter.AddMember(structureMemberErrorCode);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector_Unpublished.Result"), genericStructureMatter);
        }
        
        /// <summary>
        /// The ids here must match the ids that
        /// SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedSettings reads: 1 for
        /// PctfGMaxInverse and 2 for PctfTargetPhaseSign.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            var genericStructureMatter = new GenericStructureMatter();
            // PctfGMaxInverse goes out with Float kind through GeneralizeDouble, the kind
            // SpecializeDouble later requires for id 1.
            var structureMemberPctfGMaxInverse = new GenericStructureMember(1, "PctfGMaxInverse", GeneralizeDouble(specificStructure.PctfGMaxInverse));
            genericStructureMatter.AddMember(structureMemberPctfGMaxInverse);
            var structureMemberPctfTargetPhaseSign = new GenericStructureMember(2, "PctfTargetPhaseSign", GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignType(specificStructure.PctfTargetPhaseSign));
            genericStructureMatter.AddMember(structureMemberPctfTargetPhaseSign);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector_Unpublished.Settings"), genericStructureMatter);
        }
        
        /// <summary>
        /// Doubles are tagged TypeKind.Float. SpecializeDouble reads that same kind back as double.
        /// </summary>
        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Float), specificValue);
        }
        
        /// <summary>
        /// Used for every Int32 member of Version and for Result.ErrorCode.
        /// </summary>
        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }
        
        private ErrorData GeneralizeSkyExceptionsCustomException(global::Sky.Exceptions.CustomException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Sky.Exceptions.CustomException",
                Message = specificException.Message
            };
        }
        
        /// <summary>
        /// Unlike the numeric helpers, strings go through CheckValueIsNotNull before they are
        /// wrapped.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }
        
        /// <summary>
        /// Sends a task as a transient object reference typed ITask, after checking that it is not
        /// null.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(SpecificCommonTask.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Object, "Evbera.AutoStar.Common.Task.ITask");
            var proxy = specificReference as IClientObject;
            // If the task is itself a proxy implementing IClientObject, its
            // LocalReference.LocalObjectId is passed in place of the task object; otherwise the
            // task object is passed. The task object is the third argument in both cases.
            var genericLocalReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", proxy != null ? (object)proxy.LocalReference.LocalObjectId : specificReference, specificReference, ObjectLifetime.Transient);
            return new GenericValue(new Type(TypeKind.Object), genericLocalReference);
        }
        
        /// <summary>
        /// Reverse of the PctfTargetPhaseSignType encoding: it checks the name and Int32 kind, then
        /// casts the value.
        /// </summary>
        private PctfTargetPhaseSignType SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignType(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.TuneImageCorrector_Unpublished.PctfTargetPhaseSignType", TypeKind.Int32);
            return (PctfTargetPhaseSignType)genericValue.Value;
        }
        
        /// <summary>
        /// Reads members by id, not by name. Id 1 is read as a Float double for PctfGMaxInverse,
        /// and id 2 as the PctfTargetPhaseSignType enum. Both are fetched with
        /// GetRequiredMemberValue, which also receives the structure's full name.
        /// </summary>
        private Settings SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector_Unpublished.Settings");
            // This cast of Matter relies on the preceding check that the value is a Structure with
            // the Settings name.
            var genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Settings
            {
                PctfGMaxInverse = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector_Unpublished.Settings", genericStructureMatter, 1)),
                PctfTargetPhaseSign = SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignType(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector_Unpublished.Settings", genericStructureMatter, 2))
            };
        }
        
        /// <summary>
        /// Duplicate of GeneralizeDouble's counterpart: it requires Float kind and unboxes the
        /// value as double.
        /// </summary>
        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Float);
            return (double)genericValue.Value;
        }
        
        /// <summary>
        /// A plain cast of ObjectAccessor with no TypeChecker call. An accessor of another type
        /// raises InvalidCastException, which none of the handlers' catch clauses catches.
        /// </summary>
        private ITuneImageCorrector SpecializeExecutingEvberaAutoStarTuneImageCorrector_UnpublishedITuneImageCorrector(ObjectReference genericReference)
        {
            return (ITuneImageCorrector)genericReference.ObjectAccessor;
        }
        
        /// <summary>
        /// Formatter registered in Bind. It checks the ResultQuality enumeration shape, then
        /// returns the enum's ToString text.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((global::Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
        
        /// <summary>
        /// Same as the ResultQuality formatter, for PctfTargetPhaseSignType.
        /// </summary>
        private string EvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignTypeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.TuneImageCorrector_Unpublished.PctfTargetPhaseSignType", TypeKind.Int32);
            return ((PctfTargetPhaseSignType)genericValue.Value).ToString();
        }
    }
}
