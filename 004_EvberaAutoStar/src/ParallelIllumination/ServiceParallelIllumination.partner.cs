/*
 * Serves IParallelIllumination over Sky.Rpc by turning generic call requests into typed calls and
 * typed results back into generic values. Bind registers one handler per interface method, keyed
 * by interface name and a MethodSignature of name and parameter count. It also registers the ITask
 * service and the enum-to-string converters. Each handler casts the request's executing object to
 * IParallelIllumination, specializes any parameters, calls the method, and generalizes the result
 * into a CallResponse. Structures travel as GenericStructureMatter members numbered by id, so each
 * Generalize/Specialize pair must use the same ids. A CustomException becomes ErrorData; any other
 * exception leaves the handler uncaught.
 */
using System;
using Sky.Exceptions;
using Sky.Rpc;
using Type = Sky.Rpc.Type;

namespace Evbera.AutoStar.ParallelIllumination
{
    /// <summary>
    /// Has no fields, so one instance can serve every bound call; all state comes in through the
    /// CallRequest.
    /// </summary>
    internal class ServiceParallelIllumination : ISpecificService
    {
        /// <summary>
        /// Each MethodSignature count must equal the number of parameters its handler reads.
        /// SetSettings and SetDiagnosticDataSettings read callRequest.Parameters[0]; the six others
        /// read none. If a count here were raised without a matching read, the extra argument would
        /// simply be ignored.
        /// </summary>
        public void Bind(IService genericService)
        {
            // Registers ServiceTask next to this service, to match the ITask objects that the Task
            // handler returns as transient references.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());

            genericService.TryAddSpecificMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", new MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", new MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", new MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", new MethodSignature("Task", 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);

            // One converter is registered for each of the three enums carried inside
            // DiagnosticDataSettings and Result.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// If Parameters[0] fails its type check, or a cast in the specializer fails, the exception
        /// is raised before executingObject.SetSettings runs, so the implementation never sees a
        /// partly built Settings. On success the reply carries GenericValue.Void.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                // Find the object executing this method
                Evbera.AutoStar.ParallelIllumination.IParallelIllumination executingObject = SpecializeExecutingEvberaAutoStarParallelIlluminationIParallelIllumination(callRequest.ExecutingObject);

                // Specialize the input parameters from their generic values
                Evbera.AutoStar.ParallelIllumination.Settings settings = SpecializeEvberaAutoStarParallelIlluminationSettings(callRequest.Parameters[0].Value);

                // Execute the specific method on the executing object, passing the specialized parameters
                executingObject.SetSettings(settings);

                // Prepare the generic return value and ...
                GenericValue returnValue = GenericValue.Void;

                // ... return it to the caller so the method call terminates properly
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException exception)
            {
                // Only the fixed type name and the message of the CustomException are sent back;
                // the handler returns normally with ErrorData set instead of ReturnValue.
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The Settings returned by the implementation is converted by the same generalizer that
        /// GetDefaultSettings uses. That generalizer passes it to CheckValueIsNotNull before
        /// reading any field.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                // Find the object executing this method
                Evbera.AutoStar.ParallelIllumination.IParallelIllumination executingObject = SpecializeExecutingEvberaAutoStarParallelIlluminationIParallelIllumination(callRequest.ExecutingObject);

                // Execute the specific method on the executing object, retrieving a specific return value
                Evbera.AutoStar.ParallelIllumination.Settings returnValueFromExecutingObject = executingObject.GetSettings();

                // Generalize the return value to a generic return value and ...
                GenericValue returnValue = GeneralizeEvberaAutoStarParallelIlluminationSettings(returnValueFromExecutingObject);

                // ... return it to the caller so the method call terminates properly
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Same path as GetSettings, but reads the implementation's default values instead of its
        /// current ones.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                // Find the object executing this method
                Evbera.AutoStar.ParallelIllumination.IParallelIllumination executingObject = SpecializeExecutingEvberaAutoStarParallelIlluminationIParallelIllumination(callRequest.ExecutingObject);

                // Execute the specific method on the executing object, retrieving a specific return value
                Evbera.AutoStar.ParallelIllumination.Settings returnValueFromExecutingObject = executingObject.GetDefaultSettings();

                // Generalize the return value to a generic return value and ...
                GenericValue returnValue = GeneralizeEvberaAutoStarParallelIlluminationSettings(returnValueFromExecutingObject);

                // ... return it to the caller so the method call terminates properly
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// A Result with a null Message fails inside GeneralizeString while the structure is being
        /// built, so no partial Result is returned.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                // Find the object executing this method
                Evbera.AutoStar.ParallelIllumination.IParallelIllumination executingObject = SpecializeExecutingEvberaAutoStarParallelIlluminationIParallelIllumination(callRequest.ExecutingObject);

                // Execute the specific method on the executing object, retrieving a specific return value
                Evbera.AutoStar.ParallelIllumination.Result returnValueFromExecutingObject = executingObject.GetResult();

                // Generalize the return value to a generic return value and ...
                GenericValue returnValue = GeneralizeEvberaAutoStarParallelIlluminationResult(returnValueFromExecutingObject);

                // ... return it to the caller so the method call terminates properly
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The returned DiagnosticDataSettings is encoded with ids 1 to 3, which
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings reads back when the same
        /// structure comes in through SetDiagnosticDataSettings.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                // Find the object executing this method
                Evbera.AutoStar.ParallelIllumination.IParallelIllumination executingObject = SpecializeExecutingEvberaAutoStarParallelIlluminationIParallelIllumination(callRequest.ExecutingObject);

                // Execute the specific method on the executing object, retrieving a specific return value
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings returnValueFromExecutingObject = executingObject.GetDiagnosticDataSettings();

                // Generalize the return value to a generic return value and ...
                GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(returnValueFromExecutingObject);

                // ... return it to the caller so the method call terminates properly
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Mirrors SetSettings: Parameters[0] is specialized as DiagnosticDataSettings, the setter
        /// is called, and the reply is Void.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                // Find the object executing this method
                Evbera.AutoStar.ParallelIllumination.IParallelIllumination executingObject = SpecializeExecutingEvberaAutoStarParallelIlluminationIParallelIllumination(callRequest.ExecutingObject);

                // Specialize the input parameters from their generic values
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);

                // Execute the specific method on the executing object, passing the specialized parameters
                executingObject.SetDiagnosticDataSettings(diagnosticDataSettings);

                // Prepare the generic return value and ...
                GenericValue returnValue = GenericValue.Void;

                // ... return it to the caller so the method call terminates properly
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The ITask returned is not copied into a structure. It is wrapped as a transient local
        /// object reference, so the caller gets a handle that points back at this object.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                // Find the object executing this method
                Evbera.AutoStar.ParallelIllumination.IParallelIllumination executingObject = SpecializeExecutingEvberaAutoStarParallelIlluminationIParallelIllumination(callRequest.ExecutingObject);

                // Execute the specific method on the executing object, retrieving a specific return value
                Evbera.AutoStar.Common.Task.ITask returnValueFromExecutingObject = executingObject.Task();

                // Generalize the return value to a generic return value and ...
                GenericValue returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(returnValueFromExecutingObject);

                // ... return it to the caller so the method call terminates properly
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException exception)
            {
                // Exceptions such as InvalidCastException are not CustomException, so they pass
                // this catch and leave the handler.
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Version is only ever sent outward here; this class has no specializer for it.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                // Find the object executing this method
                Evbera.AutoStar.ParallelIllumination.IParallelIllumination executingObject = SpecializeExecutingEvberaAutoStarParallelIlluminationIParallelIllumination(callRequest.ExecutingObject);

                // Execute the specific method on the executing object, retrieving a specific return value
                Evbera.AutoStar.Common.Types.Version returnValueFromExecutingObject = executingObject.GetSoftwareVersion();

                // Generalize the return value to a generic return value and ...
                GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(returnValueFromExecutingObject);

                // ... return it to the caller so the method call terminates properly
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The enum is sent as its Int32 value together with the enum's type name, so an enum
        /// member whose underlying value is 2 travels as the number 2, not as its name.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(new Type(TypeKind.ValueType) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Type(TypeKind.ValueType) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        /// <summary>
        /// RootDirectory goes through GeneralizeString, which passes it to CheckValueIsNotNull. A
        /// null RootDirectory therefore stops the whole structure from being built.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.StructuredType);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            // Member ids 1 to 3 must stay the same as the ids read back in
            // SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings. Members are matched by
            // id, not by name.
            GenericStructureMember imageFileFormatMember = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructureMatter.AddMember(imageFileFormatMember);
            GenericStructureMember saveStrategyMember = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructureMatter.AddMember(saveStrategyMember);
            GenericStructureMember rootDirectoryMember = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericStructureMatter.AddMember(rootDirectoryMember);
            return new GenericValue(new Type(TypeKind.StructuredType, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureMatter);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(Evbera.AutoStar.Common.Types.ResultQuality specificValue)
        {
            return new GenericValue(new Type(TypeKind.ValueType) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.StructuredType);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            GenericStructureMember majorMember = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            genericStructureMatter.AddMember(majorMember);
            GenericStructureMember minorMember = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            genericStructureMatter.AddMember(minorMember);
            GenericStructureMember patchMember = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            genericStructureMatter.AddMember(patchMember);
            GenericStructureMember buildMember = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            genericStructureMatter.AddMember(buildMember);
            return new GenericValue(new Type(TypeKind.StructuredType, "Evbera.AutoStar.Common.Types.Version"), genericStructureMatter);
        }

        /// <summary>
        /// Carries Quality as an enum value, the two angles as doubles and Message as a string
        /// checked for null, in ids 1 to 4.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarParallelIlluminationResult(Evbera.AutoStar.ParallelIllumination.Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.StructuredType);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            GenericStructureMember qualityMember = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericStructureMatter.AddMember(qualityMember);
            GenericStructureMember convergenceAngleMember = new GenericStructureMember(2, "ConvergenceAngle", GeneralizeDouble(specificStructure.ConvergenceAngle));
            genericStructureMatter.AddMember(convergenceAngleMember);
            GenericStructureMember convergenceAngleDeviationMember = new GenericStructureMember(3, "ConvergenceAngleDeviation", GeneralizeDouble(specificStructure.ConvergenceAngleDeviation));
            genericStructureMatter.AddMember(convergenceAngleDeviationMember);
            GenericStructureMember messageMember = new GenericStructureMember(4, "Message", GeneralizeString(specificStructure.Message));
            genericStructureMatter.AddMember(messageMember);
            return new GenericValue(new Type(TypeKind.StructuredType, "Evbera.AutoStar.ParallelIllumination.Result"), genericStructureMatter);
        }

        /// <summary>
        /// All five Settings fields are sent. For example, ConvergenceAngle 0.5 and
        /// MaximumNumberOfIterations 10 go out as member 1 holding a Double 0.5 and member 2
        /// holding an Int32 10.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarParallelIlluminationSettings(Evbera.AutoStar.ParallelIllumination.Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.StructuredType);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            // Ids 1 to 5 must stay in step with
            // SpecializeEvberaAutoStarParallelIlluminationSettings. Reordering or renumbering on
            // only one side swaps fields such as ConvergenceAngle and ConvergenceAngleTolerance.
            GenericStructureMember convergenceAngleMember = new GenericStructureMember(1, "ConvergenceAngle", GeneralizeDouble(specificStructure.ConvergenceAngle));
            genericStructureMatter.AddMember(convergenceAngleMember);
            GenericStructureMember maximumNumberOfIterationsMember = new GenericStructureMember(2, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructureMatter.AddMember(maximumNumberOfIterationsMember);
            GenericStructureMember convergenceAngleToleranceMember = new GenericStructureMember(3, "ConvergenceAngleTolerance", GeneralizeDouble(specificStructure.ConvergenceAngleTolerance));
            genericStructureMatter.AddMember(convergenceAngleToleranceMember);
            GenericStructureMember stageMovementAllowedMember = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructureMatter.AddMember(stageMovementAllowedMember);
            GenericStructureMember checkOnlyMember = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericStructureMatter.AddMember(checkOnlyMember);
            return new GenericValue(new Type(TypeKind.StructuredType, "Evbera.AutoStar.ParallelIllumination.Settings"), genericStructureMatter);
        }

        /// <summary>
        /// Value types cannot be null, so GeneralizeBool, GeneralizeDouble and GeneralizeInt32 skip
        /// the null check that GeneralizeString makes.
        /// </summary>
        private GenericValue GeneralizeBool(Boolean specificValue)
        {
            return new GenericValue(new Type(TypeKind.Boolean), specificValue);
        }

        private GenericValue GeneralizeDouble(Double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }

        private GenericValue GeneralizeInt32(Int32 specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        /// <summary>
        /// Only Message is copied; the stack trace, inner exceptions and any data on the exception
        /// are not sent.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
        {
            return new ErrorData { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message };
        }

        /// <summary>
        /// The only primitive generalizer with a null check, because String is the only reference
        /// type among them.
        /// </summary>
        private GenericValue GeneralizeString(String specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// If the task is itself an IClientObject, its existing LocalObjectId is reused as the
        /// reference id; otherwise the task object itself serves as the id. In both cases the task
        /// is passed as the target and given a Transient lifetime.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.TransientReferenceType, "Evbera.AutoStar.Common.Task.ITask");
            IClientObject clientObject = specificReference as IClientObject;
            object localObjectId = clientObject != null ? (object)clientObject.LocalReference.LocalObjectId : specificReference;
            ObjectReference genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Transient);
            return new GenericValue(new Type(TypeKind.TransientReferenceType), genericReference);
        }

        /// <summary>
        /// The boxed Int32 is unboxed straight to the enum, which C# allows because the enum's
        /// underlying type is int. A number with no named member passes through unchanged.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.ValueType, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }

        /// <summary>
        /// Same as the image file format specializer: the type check is keyed on the enum name with
        /// an Int32 underlying kind, then the boxed value is unboxed straight to the enum.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.ValueType, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }

        /// <summary>
        /// Members are fetched by id 1 to 3 through GetRequiredMemberValue; the member names sent
        /// on the wire are not read here.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.StructuredType, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2)),
                RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3))
            };
        }

        /// <summary>
        /// Reads ids 1 to 5 in the same order that
        /// GeneralizeEvberaAutoStarParallelIlluminationSettings writes them. For example, member 3
        /// always becomes ConvergenceAngleTolerance, whatever name it carries.
        /// </summary>
        private Evbera.AutoStar.ParallelIllumination.Settings SpecializeEvberaAutoStarParallelIlluminationSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.StructuredType, "Evbera.AutoStar.ParallelIllumination.Settings");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.ParallelIllumination.Settings
            {
                ConvergenceAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", genericStructureMatter, 1)),
                MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", genericStructureMatter, 2)),
                ConvergenceAngleTolerance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", genericStructureMatter, 3)),
                StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", genericStructureMatter, 4)),
                CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", genericStructureMatter, 5))
            };
        }

        /// <summary>
        /// After the kind check, the value is unboxed to Boolean. In C#, unboxing to a different
        /// type from the boxed one throws InvalidCastException rather than converting.
        /// </summary>
        private Boolean SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (Boolean)genericValue.Value;
        }

        /// <summary>
        /// Unboxes to Double, so a boxed value of another numeric type throws InvalidCastException
        /// rather than being widened.
        /// </summary>
        private Double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            return (Double)genericValue.Value;
        }

        /// <summary>
        /// No TypeChecker call is made here; if ObjectAccessor does not implement
        /// IParallelIllumination, the cast throws InvalidCastException, which the handlers'
        /// CustomException catch does not handle.
        /// </summary>
        private Evbera.AutoStar.ParallelIllumination.IParallelIllumination SpecializeExecutingEvberaAutoStarParallelIlluminationIParallelIllumination(ObjectReference genericReference)
        {
            return (Evbera.AutoStar.ParallelIllumination.IParallelIllumination)genericReference.ObjectAccessor;
        }

        /// <summary>
        /// Unboxes to Int32 after the kind check; a boxed value of another integer type is not
        /// converted.
        /// </summary>
        private Int32 SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (Int32)genericValue.Value;
        }

        /// <summary>
        /// The kind is checked, then the value is cast to String.
        /// </summary>
        private String SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (String)genericValue.Value;
        }

        /// <summary>
        /// Enum ToString gives the member name, or the plain number as text when the value has no
        /// named member.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.ValueType, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        /// <summary>
        /// Same check and ToString path as the image file format converter, for the save strategy
        /// enum.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.ValueType, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        /// <summary>
        /// Converts ResultQuality values for display; a value with no named member comes out as its
        /// number as text.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.ValueType, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    }
}
