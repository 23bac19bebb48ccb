/*
 * Adapts an ITuneSecondOrderAberrations implementation to a generic RPC dispatcher. Bind registers
 * one handler per interface method, keyed by interface name and MethodSignature, plus string
 * converters for three enumerations. Each handler takes the executing object from the CallRequest
 * and "specializes" any generic parameters into typed values. It then calls the object and
 * "generalizes" the typed result back into a GenericValue inside a CallResponse. Exceptions named
 * in a handler's catch clauses become ErrorData; any other exception leaves the handler.
 * Structures travel as GenericStructureMatter whose members are keyed by numeric id, so the ids
 * written by a Generalize method must match those read by its Specialize counterpart.
 */
namespace Evbera.AutoStar.TuneSecondOrderAberrations
{
    using System;
    using Sky.Exceptions;
    using Sky.CallContext;
    using Sky.Rpc;
    using Evbera.AutoStar.Common.Exceptions;
    using Evbera.AutoStar.Common.Types;
    using Type = Sky.Rpc.Type;

    /// <summary>
    /// Has no fields, so every handler gets all its state from the CallRequest it is given and from
    /// the executing object inside it.
    /// </summary>
    internal class ServiceTuneSecondOrderAberrations : ISpecificService
    {
        /// <summary>
        /// The number in each MethodSignature equals how many entries of callRequest.Parameters the
        /// handler reads. SetSettings and SetDiagnosticDataSettings read only Parameters[0], and
        /// the other seven read none, so changing a method's parameters means changing both the
        /// signature and the handler.
        /// </summary>
        public void Bind(IService genericService)
        {
            // Adds the handler set for the ITask interface, which the Task method below hands out
            // as a transient reference.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new MethodSignature("IsCalibratedAndTrained", 0), IsCalibratedAndTrained);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new MethodSignature("Task", 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
            // Each converter checks the enumeration name and Int32 underlying kind, then uses the
            // .NET enum ToString. An integer with no named member therefore comes back as its
            // number in text, for example "7".
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Casts the executing object before converting the parameter. A cast failure therefore
        /// happens first, and a parameter that fails its type check stops the call before the
        /// object's SetSettings runs. Only TaskNotSupportedException is turned into ErrorData.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                ITuneSecondOrderAberrations specificObject = SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callRequest.ExecutingObject);
                Settings specificSettings = SpecializeEvberaAutoStarTuneSecondOrderAberrationsSettings(callRequest.Parameters[0].Value);
                specificObject.SetSettings(specificSettings);
                // The interface method returns nothing, so the response carries GenericValue.Void
                // rather than an empty ReturnValue.
                GenericValue genericResult = GenericValue.Void;
                return new CallResponse { ReturnValue = genericResult };
            }
            catch (TaskNotSupportedException e)
            {
                return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(e) };
            }
        }

        /// <summary>
        /// Unlike GetDefaultSettings, this handler also maps TaskSettingsNotSetException, which the
        /// object can raise when no settings have been stored. A null Settings returned by the
        /// object reaches TypeChecker.CheckValueIsNotNull inside the generalizer.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                Settings specificStructure = SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callRequest.ExecutingObject).GetSettings();
                GenericValue genericResult = GeneralizeEvberaAutoStarTuneSecondOrderAberrationsSettings(specificStructure);
                return new CallResponse { ReturnValue = genericResult };
            }
            catch (TaskNotSupportedException e)
            {
                return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(e) };
            }
            catch (TaskSettingsNotSetException e)
            {
                return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(e) };
            }
        }

        /// <summary>
        /// Returns defaults through the same Settings generalizer as GetSettings, so both responses
        /// have the same structure name and member id.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                Settings specificStructure = SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callRequest.ExecutingObject).GetDefaultSettings();
                GenericValue genericResult = GeneralizeEvberaAutoStarTuneSecondOrderAberrationsSettings(specificStructure);
                return new CallResponse { ReturnValue = genericResult };
            }
            catch (TaskNotSupportedException e)
            {
                return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(e) };
            }
        }

        /// <summary>
        /// Maps TaskResultNotAvailableException as well as TaskNotSupportedException. The Result's
        /// Message must be non-null, because it goes through GeneralizeString.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                Result specificStructure = SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callRequest.ExecutingObject).GetResult();
                GenericValue genericResult = GeneralizeEvberaAutoStarTuneSecondOrderAberrationsResult(specificStructure);
                return new CallResponse { ReturnValue = genericResult };
            }
            catch (TaskNotSupportedException e)
            {
                return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(e) };
            }
            catch (TaskResultNotAvailableException e)
            {
                return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(e) };
            }
        }

        /// <summary>
        /// RootDirectory inside the returned settings is checked for null by GeneralizeString, just
        /// as the structure itself is checked.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure = SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callRequest.ExecutingObject).GetDiagnosticDataSettings();
                GenericValue genericResult = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(specificStructure);
                return new CallResponse { ReturnValue = genericResult };
            }
            catch (TaskNotSupportedException e)
            {
                return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(e) };
            }
        }

        /// <summary>
        /// Catches Sky.Exceptions.CustomException rather than the task exceptions, so ErrorData
        /// reports the type name "Sky.Exceptions.CustomException" whatever the message says.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                ITuneSecondOrderAberrations specificObject = SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                specificObject.SetDiagnosticDataSettings(specificSettings);
                GenericValue genericResult = GenericValue.Void;
                return new CallResponse { ReturnValue = genericResult };
            }
            catch (CustomException e)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(e) };
            }
        }

        /// <summary>
        /// The boolean is wrapped with TypeKind.Boolean and returned as is; no exceptions besides
        /// TaskNotSupportedException are mapped.
        /// </summary>
        public CallResponse IsCalibratedAndTrained(CallRequest callRequest)
        {
            try
            {
                bool specificResult = SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callRequest.ExecutingObject).IsCalibratedAndTrained();
                GenericValue genericResult = GeneralizeBool(specificResult);
                return new CallResponse { ReturnValue = genericResult };
            }
            catch (TaskNotSupportedException e)
            {
                return new CallResponse { ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(e) };
            }
        }

        /// <summary>
        /// The returned ITask is not serialized. It is registered as a transitory local object
        /// reference, so the caller receives a handle to call through the ITask service added in
        /// Bind.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.Common.Task.ITask specificReference = SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callRequest.ExecutingObject).Task();
                GenericValue genericResult = GeneralizeTransientEvberaAutoStarCommonTaskITask(specificReference);
                return new CallResponse { ReturnValue = genericResult };
            }
            catch (CustomException e)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(e) };
            }
        }

        /// <summary>
        /// The four Version numbers are sent as separate Int32 members with ids 1 to 4.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.Common.Types.Version specificStructure = SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callRequest.ExecutingObject).GetSoftwareVersion();
                GenericValue genericResult = GeneralizeEvberaAutoStarCommonTypesVersion(specificStructure);
                return new CallResponse { ReturnValue = genericResult };
            }
            catch (CustomException e)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(e) };
            }
        }

        /// <summary>
        /// Every error mapper in this class keeps only the fully qualified exception type name as a
        /// string and the Message. Stack trace and inner exceptions are not carried into ErrorData.
        /// </summary>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(TaskNotSupportedException specificException)
        {
            ErrorData errorData = new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException",
                Message = specificException.Message
            };
            return errorData;
        }

        /// <summary>
        /// Same shape as the other mappers; the type name string is what the receiving side sees in
        /// place of the exception type.
        /// </summary>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(TaskResultNotAvailableException specificException)
        {
            ErrorData errorData = new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException",
                Message = specificException.Message
            };
            return errorData;
        }

        /// <summary>
        /// Produced only by GetSettings, the one handler that catches TaskSettingsNotSetException.
        /// </summary>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(TaskSettingsNotSetException specificException)
        {
            ErrorData errorData = new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException",
                Message = specificException.Message
            };
            return errorData;
        }

        /// <summary>
        /// Sends the enum as its Int32 value under the enumeration's full name. A member whose
        /// integer is 2 becomes GenericValue(enum type, 2), and the name is never sent.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            Type genericType = new Type(TypeKind.Enumeration)
            {
                Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            };
            int genericValue = (int)specificValue;
            GenericValue genericResult = new GenericValue(genericType, genericValue);
            return genericResult;
        }

        /// <summary>
        /// Same Int32 encoding as the image file format. The name string must match the one checked
        /// in the Specialize and ToString methods for this enum.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            Type genericType = new Type(TypeKind.Enumeration)
            {
                Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            };
            int genericValue = (int)specificValue;
            GenericValue genericResult = new GenericValue(genericType, genericValue);
            return genericResult;
        }

        /// <summary>
        /// Member ids 1, 2 and 3 here are the ids
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings reads back. The member names
        /// are written for the receiver but are not used when reading in this class.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            // Checks the structure first, so a null settings object is handled by TypeChecker
            // before any member is read.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter genericMatter = new GenericStructureMatter();
            GenericStructureMember imageFileFormatMember = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericMatter.AddMember(imageFileFormatMember);
            GenericStructureMember saveStrategyMember = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericMatter.AddMember(saveStrategyMember);
            GenericStructureMember rootDirectoryMember = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericMatter.AddMember(rootDirectoryMember);
            GenericValue genericResult = new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericMatter);
            return genericResult;
        }

        /// <summary>
        /// Quality goes out as its Int32 value under the name
        /// "Evbera.AutoStar.Common.Types.ResultQuality", the same name the registered string
        /// converter checks.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
        {
            Type genericType = new Type(TypeKind.Enumeration)
            {
                Name = "Evbera.AutoStar.Common.Types.ResultQuality",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            };
            int genericValue = (int)specificValue;
            GenericValue genericResult = new GenericValue(genericType, genericValue);
            return genericResult;
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter genericMatter = new GenericStructureMatter();
            GenericStructureMember majorMember = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            genericMatter.AddMember(majorMember);
            GenericStructureMember minorMember = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            genericMatter.AddMember(minorMember);
            GenericStructureMember patchMember = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            genericMatter.AddMember(patchMember);
            GenericStructureMember buildMember = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            genericMatter.AddMember(buildMember);
            GenericValue genericResult = new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericMatter);
            return genericResult;
        }

        /// <summary>
        /// Quality is id 1, Message id 2 and ErrorCode id 3. The structure is named after this
        /// namespace's Result, not a shared common type.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneSecondOrderAberrationsResult(Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter genericMatter = new GenericStructureMatter();
            GenericStructureMember qualityMember = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericMatter.AddMember(qualityMember);
            GenericStructureMember messageMember = new GenericStructureMember(2, "Message", GeneralizeString(specificStructure.Message));
            genericMatter.AddMember(messageMember);
            GenericStructureMember errorCodeMember = new GenericStructureMember(3, "ErrorCode", GeneralizeInt32(specificStructure.ErrorCode));
            genericMatter.AddMember(errorCodeMember);
            GenericValue genericResult = new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneSecondOrderAberrations.Result"), genericMatter);
            return genericResult;
        }

        /// <summary>
        /// Any double held in DwellTime is sent unchanged, since GeneralizeDouble only attaches
        /// TypeKind.Double.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarTuneSecondOrderAberrationsSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter genericMatter = new GenericStructureMatter();
            // DwellTime is the only member and uses id 1; it must match the id read in
            // SpecializeEvberaAutoStarTuneSecondOrderAberrationsSettings.
            GenericStructureMember dwellTimeMember = new GenericStructureMember(1, "DwellTime", GeneralizeDouble(specificStructure.DwellTime));
            genericMatter.AddMember(dwellTimeMember);
            GenericValue genericResult = new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneSecondOrderAberrations.Settings"), genericMatter);
            return genericResult;
        }

        /// <summary>
        /// Primitive wrappers attach just a TypeKind with no name; only enumerations and structures
        /// carry a type name.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue)
        {
            Type genericType = new Type(TypeKind.Boolean);
            GenericValue genericResult = new GenericValue(genericType, specificValue);
            return genericResult;
        }

        private GenericValue GeneralizeDouble(double specificValue)
        {
            Type genericType = new Type(TypeKind.Double);
            GenericValue genericResult = new GenericValue(genericType, specificValue);
            return genericResult;
        }

        private GenericValue GeneralizeInt32(int specificValue)
        {
            Type genericType = new Type(TypeKind.Int32);
            GenericValue genericResult = new GenericValue(genericType, specificValue);
            return genericResult;
        }

        /// <summary>
        /// Used by the handlers that catch the broader Sky CustomException rather than a
        /// task-specific exception.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
        {
            ErrorData errorData = new ErrorData
            {
                ExceptionType = "Sky.Exceptions.CustomException",
                Message = specificException.Message
            };
            return errorData;
        }

        /// <summary>
        /// Unlike the other primitive wrappers, this one passes the value to
        /// TypeChecker.CheckValueIsNotNull first, because a string may be null.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            Type genericType = new Type(TypeKind.String);
            GenericValue genericResult = new GenericValue(genericType, specificValue);
            return genericResult;
        }

        /// <summary>
        /// Each call creates a new local reference with ObjectLifetime.Transitory around the given
        /// ITask.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.TransientReference, "Evbera.AutoStar.Common.Task.ITask");
            // A client-side proxy reuses the LocalObjectId of its own LocalReference, so a proxy
            // and the object it stands for share an id. Any other ITask serves as its own id.
            object localObjectId = specificReference is IClientObject clientObject ? clientObject.LocalReference.LocalObjectId : (object)specificReference;
            ObjectReference genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Transitory);
            GenericValue genericResult = new GenericValue(new Type(TypeKind.TransientReference), genericReference);
            return genericResult;
        }

        /// <summary>
        /// After the type check, Value is unboxed as the enum. C# enum conversion does not check
        /// definedness, so an integer with no named member passes through as an unnamed enum value.
        /// </summary>
        private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            DiagnosticDataImageFileFormat specificValue = (DiagnosticDataImageFileFormat)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// Same rule as the image file format: the name and Int32 kind are checked, but not whether
        /// the integer is a defined member.
        /// </summary>
        private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            DiagnosticDataSaveStrategy specificValue = (DiagnosticDataSaveStrategy)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// Reads members by structure name and numeric id through GetRequiredMemberValue. Each of
        /// ids 1 to 3 must be present, and names in the incoming matter play no part.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            // This cast relies on the preceding TypeKind.Structure check for Matter to be a
            // GenericStructureMatter.
            GenericStructureMatter genericMatter = (GenericStructureMatter)genericStructure.Matter;
            Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure = new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 2)),
                RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 3))
            };
            return specificStructure;
        }

        /// <summary>
        /// Reads only id 1. SpecializeDouble receives no range, so a negative, zero or NaN
        /// DwellTime reaches the object's SetSettings unchanged.
        /// </summary>
        private Settings SpecializeEvberaAutoStarTuneSecondOrderAberrationsSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneSecondOrderAberrations.Settings");
            GenericStructureMatter genericMatter = (GenericStructureMatter)genericStructure.Matter;
            Settings specificStructure = new Settings
            {
                DwellTime = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneSecondOrderAberrations.Settings", genericMatter, 1))
            };
            return specificStructure;
        }

        /// <summary>
        /// The unboxing cast needs Value to be a boxed double exactly; a boxed int or float here
        /// would throw InvalidCastException.
        /// </summary>
        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            double specificValue = (double)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// The executing object is cast without a type check. An object that does not implement the
        /// interface throws InvalidCastException, which none of the handlers' catch clauses take,
        /// so it leaves the handler.
        /// </summary>
        private ITuneSecondOrderAberrations SpecializeExecutingEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(ObjectReference genericReference)
        {
            ITuneSecondOrderAberrations specificObject = (ITuneSecondOrderAberrations)genericReference.ObjectAccessor;
            return specificObject;
        }

        /// <summary>
        /// Checks only TypeKind.String before the cast; this method itself adds no null check.
        /// </summary>
        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            string specificValue = (string)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// Registered in Bind for DiagnosticDataImageFileFormat; it uses the same name and Int32
        /// check as the Specialize method for this enum.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericEnumeration)
        {
            TypeChecker.Check(genericEnumeration, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            DiagnosticDataImageFileFormat specificEnumeration = (DiagnosticDataImageFileFormat)genericEnumeration.Value;
            string specificString = specificEnumeration.ToString();
            return specificString;
        }

        /// <summary>
        /// Registered in Bind; an undefined integer comes back as digits, because this uses the
        /// enum ToString.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericEnumeration)
        {
            TypeChecker.Check(genericEnumeration, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            DiagnosticDataSaveStrategy specificEnumeration = (DiagnosticDataSaveStrategy)genericEnumeration.Value;
            string specificString = specificEnumeration.ToString();
            return specificString;
        }

        /// <summary>
        /// Converts ResultQuality values, such as the Quality member inside a Result, to their enum
        /// member name.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericEnumeration)
        {
            TypeChecker.Check(genericEnumeration, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            ResultQuality specificEnumeration = (ResultQuality)genericEnumeration.Value;
            string specificString = specificEnumeration.ToString();
            return specificString;
        }
    }
}
