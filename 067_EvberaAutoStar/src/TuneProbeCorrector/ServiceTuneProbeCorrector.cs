/*
 * Adapts an object implementing ITuneProbeCorrector to a generic RPC service, translating between
 * GenericValue-based calls and the interface's typed methods. Bind registers one handler per
 * interface method, keyed by the interface name and a name-plus-parameter-count signature, along
 * with a ResultQuality-to-string converter. Each handler takes the executing object from the
 * CallRequest, unpacks any parameters into specific types, calls the interface method, and packs
 * the return value back into a GenericValue. Exceptions listed in a handler's catch clauses become
 * ErrorData in the CallResponse; anything else propagates. The class holds no fields, so handlers
 * share no state beyond the executing object each request supplies.
 */
using Evbera.AutoStar.Common.Exceptions;
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.TuneProbeCorrector;
using Evbera.AutoStar.TuneImageCorrector;
using Sky.Rpc;

namespace Evbera.AutoStar.TuneProbeCorrector
{
    /// <summary>
    /// Stateless adapter: each handler works only from its CallRequest, so a single instance can
    /// serve any number of executing objects.
    /// </summary>
    internal class ServiceTuneProbeCorrector : ISpecificService
    {
        /// <summary>
        /// Every registration uses the same interface name string, so the methods differ only by
        /// MethodSignature. The count in each signature is the number of Parameters entries its
        /// handler reads.
        /// </summary>
        public void Bind(IService genericService)
        {
            // Task hands out ITask references, so the ITask service is registered here next to the
            // corrector's own methods.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask",
                new Evbera.AutoStar.Common.Task.ServiceTask());
            
            // SetSettings is the only method registered with one parameter, matching the single
            // Parameters[0] read in its handler; the other five take none.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector",
                new MethodSignature(nameof(Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector.SetSettings), 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector",
                new MethodSignature(nameof(Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector.GetSettings), 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector",
                new MethodSignature(nameof(Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector.GetDefaultSettings), 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector",
                new MethodSignature(nameof(Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector.GetResult), 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector",
                new MethodSignature(nameof(Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector.Task), 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector",
                new MethodSignature(nameof(Evbera.AutoStar.TuneProbeCorrector.ITuneProbeCorrector.GetSoftwareVersion), 0), GetSoftwareVersion);
            
            // Lets the generic layer turn a ResultQuality value, such as the Quality member of a
            // Result, into its member name.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality",
                EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Converts the settings argument, passes it to the executing object and reports success
        /// with a void return. Only TaskNotSupportedException becomes ErrorData; a failed type
        /// check on the argument is not caught and leaves the handler as an exception.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                var @this = SpecializeExecutingEvberaAutoStarTuneProbeCorrectorITuneProbeCorrector(callRequest.ExecutingObject);
                // The argument must be a Settings structure carrying members 1 and 2 as Float64;
                // it is checked before either field is read.
                var settings = SpecializeEvberaAutoStarTuneProbeCorrectorSettings(callRequest.Parameters[0].Value);

                @this.SetSettings(settings);
                
                // A void method still returns a ReturnValue so the caller can tell success apart
                // from an ErrorData response.
                GenericValue returnValue = GenericValue.Void;
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (TaskNotSupportedException specificException)
            {
                var errorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException);
                return new CallResponse { ErrorData = errorData };
            }
        }

        /// <summary>
        /// Same flow as GetDefaultSettings, but TaskSettingsNotSetException is also translated, so
        /// callers can tell that error apart from an unsupported task.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                var @this = SpecializeExecutingEvberaAutoStarTuneProbeCorrectorITuneProbeCorrector(callRequest.ExecutingObject);

                var returnValueSpecific = @this.GetSettings();
                
                // A null Settings fails the null check inside the conversion, and that exception
                // is not among the ones caught here.
                var returnValue = GeneralizeEvberaAutoStarTuneProbeCorrectorSettings(returnValueSpecific);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (TaskNotSupportedException specificException)
            {
                var errorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException);
                return new CallResponse { ErrorData = errorData };
            }
            catch (TaskSettingsNotSetException specificException)
            {
                var errorData = GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(specificException);
                return new CallResponse { ErrorData = errorData };
            }
        }

        /// <summary>
        /// Returns the executing object's default Settings, packed the same way as GetSettings.
        /// Only TaskNotSupportedException is translated here.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                var @this = SpecializeExecutingEvberaAutoStarTuneProbeCorrectorITuneProbeCorrector(callRequest.ExecutingObject);

                var returnValueSpecific = @this.GetDefaultSettings();
                
                var returnValue = GeneralizeEvberaAutoStarTuneProbeCorrectorSettings(returnValueSpecific);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (TaskNotSupportedException specificException)
            {
                var errorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException);
                return new CallResponse { ErrorData = errorData };
            }
        }

        /// <summary>
        /// Packs the Result structure, member by member, into a generic structure.
        /// TaskResultNotAvailableException is translated in addition to TaskNotSupportedException.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                var @this = SpecializeExecutingEvberaAutoStarTuneProbeCorrectorITuneProbeCorrector(callRequest.ExecutingObject);

                var returnValueSpecific = @this.GetResult();
                
                var returnValue = GeneralizeEvberaAutoStarTuneProbeCorrectorResult(returnValueSpecific);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (TaskNotSupportedException specificException)
            {
                var errorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException);
                return new CallResponse { ErrorData = errorData };
            }
            catch (TaskResultNotAvailableException specificException)
            {
                var errorData = GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(specificException);
                return new CallResponse { ErrorData = errorData };
            }
        }

        /// <summary>
        /// Unlike the settings and result handlers, this one and GetSoftwareVersion catch
        /// Sky.Exceptions.CustomException rather than the task-specific exceptions.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                var @this = SpecializeExecutingEvberaAutoStarTuneProbeCorrectorITuneProbeCorrector(callRequest.ExecutingObject);

                var returnValueSpecific = @this.Task();
                
                // The returned ITask is passed as a reference with external lifetime, not copied
                // into a structure.
                var returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(returnValueSpecific);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (Sky.Exceptions.CustomException specificException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = errorData };
            }
        }

        /// <summary>
        /// Returns the executing object's version as a four-member structure.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                var @this = SpecializeExecutingEvberaAutoStarTuneProbeCorrectorITuneProbeCorrector(callRequest.ExecutingObject);

                var returnValueSpecific = @this.GetSoftwareVersion();
                
                var returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(returnValueSpecific);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (Sky.Exceptions.CustomException specificException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = errorData };
            }
        }

        /// <summary>
        /// Each exception is reduced to its full type name and message; no other exception data
        /// reaches the ErrorData.
        /// </summary>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(TaskNotSupportedException specificException)
        {
            return new ErrorData { ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException", Message = specificException.Message };
        }

        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(TaskResultNotAvailableException specificException)
        {
            return new ErrorData { ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException", Message = specificException.Message };
        }

        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(TaskSettingsNotSetException specificException)
        {
            return new ErrorData { ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException", Message = specificException.Message };
        }

        /// <summary>
        /// Sent as an enumeration with an Int32 underlying kind, so a member whose value is 2
        /// travels as the integer 2 under the ResultQuality type name.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
        {
            return new GenericValue(
                new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32 },
                (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            var genericMatter = new GenericStructureMatter();
            var memberMajor = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            genericMatter.AddMember(memberMajor);
            var memberMinor = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            genericMatter.AddMember(memberMinor);
            var memberPatch = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            genericMatter.AddMember(memberPatch);
            var memberBuild = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            genericMatter.AddMember(memberBuild);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericMatter);
        }

        /// <summary>
        /// Quality goes through the enumeration conversion, the two D50 values as Float64 and
        /// ErrorCode as Int32. A null Message makes GeneralizeString throw, so the whole conversion
        /// fails.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneProbeCorrectorResult(Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            var genericMatter = new GenericStructureMatter();
            var memberQuality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericMatter.AddMember(memberQuality);
            var memberProbeOptimumD50 = new GenericStructureMember(2, "ProbeOptimumD50", GeneralizeDouble(specificStructure.ProbeOptimumD50));
            genericMatter.AddMember(memberProbeOptimumD50);
            var memberProbeTotalD50 = new GenericStructureMember(3, "ProbeTotalD50", GeneralizeDouble(specificStructure.ProbeTotalD50));
            genericMatter.AddMember(memberProbeTotalD50);
            var memberMessage = new GenericStructureMember(4, "Message", GeneralizeString(specificStructure.Message));
            genericMatter.AddMember(memberMessage);
            var memberErrorCode = new GenericStructureMember(5, "ErrorCode", GeneralizeInt32(specificStructure.ErrorCode));
            genericMatter.AddMember(memberErrorCode);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneProbeCorrector.Result"), genericMatter);
        }

        /// <summary>
        /// Packs the two Settings doubles under ids 1 and 2, the same layout SetSettings unpacks.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneProbeCorrectorSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            var genericMatter = new GenericStructureMatter();
            // Ids 1 and 2 must match the ids read back in
            // SpecializeEvberaAutoStarTuneProbeCorrectorSettings.
            var memberProbeSemiApertureAngle = new GenericStructureMember(1, "ProbeSemiApertureAngle", GeneralizeDouble(specificStructure.ProbeSemiApertureAngle));
            genericMatter.AddMember(memberProbeSemiApertureAngle);
            var memberProbeCurrent = new GenericStructureMember(2, "ProbeCurrent", GeneralizeDouble(specificStructure.ProbeCurrent));
            genericMatter.AddMember(memberProbeCurrent);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneProbeCorrector.Settings"), genericMatter);
        }

        /// <summary>
        /// Every double crosses the boundary as Float64; SpecializeDouble checks for that same kind
        /// on the way back.
        /// </summary>
        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Float64), specificValue);
        }
        
        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
        {
            return new ErrorData { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message };
        }

        /// <summary>
        /// Null strings are rejected by the check rather than sent as an empty value.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Wraps an ITask as a local object reference so the receiving side addresses it through
        /// the registered ITask service.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Reference, "Evbera.AutoStar.Common.Task.ITask");

            var specificReferenceClientObject = specificReference as IClientObject;
            // If the task is itself a client object, its existing LocalObjectId is reused as the
            // id; otherwise the task instance serves as its own id.
            var specificLocalObjectId = specificReferenceClientObject != null ? specificReferenceClientObject.LocalReference.LocalObjectId : (object)specificReference;
            var genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask",
                specificLocalObjectId, specificReference, ObjectLifetime.External);
            return new GenericValue(new Type(TypeKind.Reference), genericReference);
        }
        
        /// <summary>
        /// Rebuilds a Settings from a generic structure whose type name must be Settings. Members
        /// are looked up by id, not name: id 1 feeds ProbeSemiApertureAngle and id 2 feeds
        /// ProbeCurrent, as required members. For example, members (1, 0.5) and (2, 2.0) yield
        /// ProbeSemiApertureAngle 0.5 and ProbeCurrent 2.0.
        /// </summary>
        private Settings SpecializeEvberaAutoStarTuneProbeCorrectorSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneProbeCorrector.Settings");
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            
            return new Settings { 
                ProbeSemiApertureAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector.Settings", genericMatter, 1)),
                ProbeCurrent = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector.Settings", genericMatter, 2))
            };
        }

        /// <summary>
        /// Only Float64 passes the check; an Int32 value is rejected, not widened to double.
        /// </summary>
        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Float64);
            return (double)genericValue.Value;
        }

        /// <summary>
        /// A direct cast with no type check: an accessor that does not implement
        /// ITuneProbeCorrector throws InvalidCastException, which none of the handlers catch.
        /// </summary>
        private ITuneProbeCorrector SpecializeExecutingEvberaAutoStarTuneProbeCorrectorITuneProbeCorrector(ObjectReference genericReference)
        {
            return (ITuneProbeCorrector)genericReference.ObjectAccessor;
        }

        /// <summary>
        /// Checks both the enumeration name and its Int32 underlying kind, then casts the value to
        /// ResultQuality. ToString yields the member name, or the plain number for a value that
        /// matches no member.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((ResultQuality)genericValue.Value).ToString();
        }
    }
}
