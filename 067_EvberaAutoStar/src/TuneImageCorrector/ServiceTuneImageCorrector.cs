/*
 * Exposes an ITuneImageCorrector object to a generic RPC dispatcher. Bind registers one handler
 * per interface method, keyed by the interface's full name and a MethodSignature, plus to-string
 * handlers for two enumerations and a ServiceTask for ITask. Each handler casts the call's
 * executing object to ITuneImageCorrector, converts generic parameters to typed values
 * ("Specialize…"), calls the method, and converts the typed result back into a GenericValue
 * ("Generalize…"). Exceptions a handler lists become ErrorData holding the exception's full type
 * name and message, and all others propagate out of the handler. The class has no fields, so
 * handlers share no state between calls.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.TuneImageCorrector;
using Sky.Exceptions;
using Sky.Rpc;

namespace Evbera.AutoStar.TuneImageCorrector
{
    internal class ServiceTuneImageCorrector : ISpecificService
    {
        /// <summary>
        /// The interface and method name strings are the dispatch keys, so they must match what
        /// callers send. The integer in each MethodSignature equals the number of parameters that
        /// handler reads: 1 for SetSettings and 0 for the rest.
        /// </summary>
        public void Bind(IService genericService)
        {
            // A ServiceTask is registered under the ITask interface name, which is the same type
            // name Task puts on the references it returns.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector.ITuneImageCorrector", new MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector.ITuneImageCorrector", new MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector.ITuneImageCorrector", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector.ITuneImageCorrector", new MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector.ITuneImageCorrector", new MethodSignature("Task", 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneImageCorrector.ITuneImageCorrector", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
            // ResultQuality and PctfTargetPhaseSignType are the enumerations carried inside Result
            // and Settings, so each gets a handler that turns its generic value into text.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.TuneImageCorrector.PctfTargetPhaseSignType", EvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignTypeToString);
        }

        /// <summary>
        /// Reads the single parameter at index 0, which is the count of 1 registered in Bind. The
        /// underlying method returns nothing, so the response carries GenericValue.Void. Only
        /// TaskNotSupportedException becomes ErrorData, and any other exception, including one
        /// raised while converting the parameter, escapes the handler.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                ITuneImageCorrector specificReference = this.SpecializeExecutingEvberaAutoStarTuneImageCorrectorITuneImageCorrector(callRequest.ExecutingObject);
                Settings specificParameter1 = this.SpecializeEvberaAutoStarTuneImageCorrectorSettings(callRequest.Parameters[0].Value);
                specificReference.SetSettings(specificParameter1);
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse
                {
                    ReturnValue = genericReturnValue
                };
            }

            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = this.GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
        }

        /// <summary>
        /// Follows the same path as GetDefaultSettings but also maps TaskSettingsNotSetException to
        /// ErrorData, so a caller that asks before settings exist gets an error response rather
        /// than an exception.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                ITuneImageCorrector specificReference = this.SpecializeExecutingEvberaAutoStarTuneImageCorrectorITuneImageCorrector(callRequest.ExecutingObject);
                Settings specificReturnValue = specificReference.GetSettings();
                // A null Settings returned here reaches the null check at the start of
                // GeneralizeEvberaAutoStarTuneImageCorrectorSettings before any member is read.
                GenericValue genericReturnValue = this.GeneralizeEvberaAutoStarTuneImageCorrectorSettings(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue
                };
            }

            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = this.GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }

            catch (Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException specificException)
            {
                return new CallResponse
                {
                    ErrorData = this.GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(specificException)
                };
            }
        }

        /// <summary>
        /// Converts the returned Settings the same way GetSettings does, so a caller can send the
        /// result straight back through SetSettings.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                ITuneImageCorrector specificReference = this.SpecializeExecutingEvberaAutoStarTuneImageCorrectorITuneImageCorrector(callRequest.ExecutingObject);
                Settings specificReturnValue = specificReference.GetDefaultSettings();
                GenericValue genericReturnValue = this.GeneralizeEvberaAutoStarTuneImageCorrectorSettings(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue
                };
            }

            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = this.GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
        }

        /// <summary>
        /// The Result is encoded with Quality, Message and ErrorCode.
        /// TaskResultNotAvailableException is mapped to ErrorData, so a result that is not yet
        /// available reaches the caller as an error response.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                ITuneImageCorrector specificReference = this.SpecializeExecutingEvberaAutoStarTuneImageCorrectorITuneImageCorrector(callRequest.ExecutingObject);
                Result specificReturnValue = specificReference.GetResult();
                GenericValue genericReturnValue = this.GeneralizeEvberaAutoStarTuneImageCorrectorResult(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue
                };
            }

            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = this.GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }

            catch (Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException specificException)
            {
                return new CallResponse
                {
                    ErrorData = this.GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(specificException)
                };
            }
        }

        /// <summary>
        /// Unlike the settings and result handlers, this one catches the general CustomException
        /// rather than the task-specific exceptions. The ITask it returns is wrapped as an object
        /// reference instead of being copied as a value.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.Common.Task.ITask specificReturnValue = this.SpecializeExecutingEvberaAutoStarTuneImageCorrectorITuneImageCorrector(callRequest.ExecutingObject).Task();
                GenericValue genericReturnValue = this.GeneralizeTransientEvberaAutoStarCommonTaskITask(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue
                };
            }

            catch (CustomException specificException)
            {
                return new CallResponse
                {
                    ErrorData = this.GeneralizeSkyExceptionsCustomException(specificException)
                };
            }
        }

        /// <summary>
        /// The Version returned is encoded field by field. Only CustomException is mapped to
        /// ErrorData.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.Common.Types.Version specificReturnValue = this.SpecializeExecutingEvberaAutoStarTuneImageCorrectorITuneImageCorrector(callRequest.ExecutingObject).GetSoftwareVersion();
                GenericValue genericReturnValue = this.GeneralizeEvberaAutoStarCommonTypesVersion(specificReturnValue);
                return new CallResponse
                {
                    ReturnValue = genericReturnValue
                };
            }

            catch (CustomException specificException)
            {
                return new CallResponse
                {
                    ErrorData = this.GeneralizeSkyExceptionsCustomException(specificException)
                };
            }
        }

        /// <summary>
        /// Only the exception's message and its type name, written as a string literal, are carried
        /// over. The stack trace and inner exceptions are dropped, and renaming the exception class
        /// would not change the name sent.
        /// </summary>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException",
                Message = specificException.Message
            };
        }

        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException",
                Message = specificException.Message
            };
        }

        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException",
                Message = specificException.Message
            };
        }

        /// <summary>
        /// An enumeration is sent as its Int32 value tagged with the enum's full name. For example,
        /// a member whose value is 2 travels as Int32 2, and the receiving side casts it back.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(Evbera.AutoStar.Common.Types.ResultQuality specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration)
            {
                Name = "Evbera.AutoStar.Common.Types.ResultQuality",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericMatter = new GenericStructureMatter();
            GenericStructureMember genericMatterMember1 = new GenericStructureMember(1, "Major", this.GeneralizeInt32(specificStructure.Major));
            genericMatter.AddMember(genericMatterMember1);
            GenericStructureMember genericMatterMember2 = new GenericStructureMember(2, "Minor", this.GeneralizeInt32(specificStructure.Minor));
            genericMatter.AddMember(genericMatterMember2);
            GenericStructureMember genericMatterMember3 = new GenericStructureMember(3, "Patch", this.GeneralizeInt32(specificStructure.Patch));
            genericMatter.AddMember(genericMatterMember3);
            GenericStructureMember genericMatterMember4 = new GenericStructureMember(4, "Build", this.GeneralizeInt32(specificStructure.Build));
            genericMatter.AddMember(genericMatterMember4);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericMatter);
        }

        /// <summary>
        /// Uses the same name and Int32 underlying kind that
        /// SpecializeEvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignType checks, so the value
        /// survives a round trip.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignType(PctfTargetPhaseSignType specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration)
            {
                Name = "Evbera.AutoStar.TuneImageCorrector.PctfTargetPhaseSignType",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (int)specificValue);
        }

        /// <summary>
        /// Message goes through GeneralizeString, so a Result with a null Message reaches a second
        /// null check in addition to the one for the structure itself.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneImageCorrectorResult(Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericMatter = new GenericStructureMatter();
            GenericStructureMember genericMatterMember1 = new GenericStructureMember(1, "Quality", this.GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericMatter.AddMember(genericMatterMember1);
            GenericStructureMember genericMatterMember2 = new GenericStructureMember(2, "Message", this.GeneralizeString(specificStructure.Message));
            genericMatter.AddMember(genericMatterMember2);
            GenericStructureMember genericMatterMember3 = new GenericStructureMember(3, "ErrorCode", this.GeneralizeInt32(specificStructure.ErrorCode));
            genericMatter.AddMember(genericMatterMember3);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector.Result"), genericMatter);
        }

        /// <summary>
        /// These member ids must match the ones
        /// SpecializeEvberaAutoStarTuneImageCorrectorSettings reads, 1 for PctfGMaxInverse and 2
        /// for PctfTargetPhaseSign, or settings will not round-trip.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneImageCorrectorSettings(Settings specificStructure)
        {
            // The check runs before specificStructure.PctfGMaxInverse is read, so a null Settings
            // is handled by TypeChecker instead of failing on member access.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericMatter = new GenericStructureMatter();
            GenericStructureMember genericMatterMember1 = new GenericStructureMember(1, "PctfGMaxInverse", this.GeneralizeDouble(specificStructure.PctfGMaxInverse));
            genericMatter.AddMember(genericMatterMember1);
            GenericStructureMember genericMatterMember2 = new GenericStructureMember(2, "PctfTargetPhaseSign", this.GeneralizeEvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignType(specificStructure.PctfTargetPhaseSign));
            genericMatter.AddMember(genericMatterMember2);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector.Settings"), genericMatter);
        }

        /// <summary>
        /// Double and Int32 are value types and cannot be null, so these wrappers only pair the
        /// value with its TypeKind and skip the null check that GeneralizeString makes.
        /// </summary>
        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }

        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Sky.Exceptions.CustomException",
                Message = specificException.Message
            };
        }

        private GenericValue GeneralizeString(string specificValue)
        {
            // A string is a reference type, so unlike the numeric wrappers this one checks for
            // null first.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// The returned ITask becomes a local object reference with Transient lifetime, tagged with
        /// the ITask type name that Bind registered.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.ObjectReference, "Evbera.AutoStar.Common.Task.ITask");
            var objectId = specificReference as IClientObject;
            // If the task is itself an IClientObject, its existing LocalObjectId is reused as the
            // id. Otherwise the task object itself serves as the id.
            object localObjectId = (objectId != null) ? objectId.LocalReference.LocalObjectId : specificReference;
            ObjectReference genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Transient);
            return new GenericValue(new Type(TypeKind.ObjectReference), genericReference);
        }

        private PctfTargetPhaseSignType SpecializeEvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignType(GenericValue genericValue)
        {
            // The check names Int32 as the underlying kind because the cast below unboxes Value
            // directly, and the runtime allows a boxed int to unbox only to an enum whose
            // underlying type is int.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.TuneImageCorrector.PctfTargetPhaseSignType", TypeKind.Int32);
            return (PctfTargetPhaseSignType)genericValue.Value;
        }

        private Settings SpecializeEvberaAutoStarTuneImageCorrectorSettings(GenericValue genericStructure)
        {
            // The matter is cast to GenericStructureMatter only after the structure check has run.
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector.Settings");
            var matter = (GenericStructureMatter)genericStructure.Matter;
            return new Settings
            {
                PctfGMaxInverse = this.SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector.Settings", matter, 1)),
                PctfTargetPhaseSign = this.SpecializeEvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignType(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector.Settings", matter, 2))
            };
        }

        /// <summary>
        /// Unboxing requires Value to be a boxed double. For example, a boxed int 5 would throw
        /// InvalidCastException here rather than becoming 5.0.
        /// </summary>
        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            return (double)genericValue.Value;
        }

        /// <summary>
        /// There is no null or type check here. If ObjectAccessor does not implement
        /// ITuneImageCorrector, the cast throws InvalidCastException, and no handler catches it.
        /// </summary>
        private ITuneImageCorrector SpecializeExecutingEvberaAutoStarTuneImageCorrectorITuneImageCorrector(ObjectReference genericReference)
        {
            return (ITuneImageCorrector)genericReference.ObjectAccessor;
        }

        /// <summary>
        /// Enum ToString yields the member name for a defined value. For an undefined value it
        /// yields the number as text, for example 7 becomes "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }

        /// <summary>
        /// Follows the same check-then-ToString pattern as the ResultQuality handler, so an
        /// undefined value is also returned as its number.
        /// </summary>
        private string EvberaAutoStarTuneImageCorrectorPctfTargetPhaseSignTypeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.TuneImageCorrector.PctfTargetPhaseSignType", TypeKind.Int32);
            return ((PctfTargetPhaseSignType)genericValue.Value).ToString();
        }
    }
}
