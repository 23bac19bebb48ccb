/*
 * Adapts a server-side IAutoDpc object to a generic RPC service. Bind registers nine handlers on
 * the supplied IService, along with the ITask service and string converters for three
 * enumerations. Each handler takes a CallRequest, casts its executing object to IAutoDpc and turns
 * any argument from a GenericValue into a typed value with a Specialize helper. It then calls the
 * target and wraps the typed return in a GenericValue with a Generalize helper. A CustomException
 * raised on that path becomes ErrorData in the CallResponse instead of a return value. The class
 * has no fields, so handlers share no state beyond the objects passed to them.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.AutoDpc;
using Evbera.AutoStar.Common.Types;
using Sky.Exceptions;
using Sky.Rpc;

namespace Evbera.AutoStar.AutoDpc
{
    /// <summary>
    /// This class is a generated service adapter for server side generic Evbera.AutoStar.AutoDpc service.
    /// </summary>
    internal class ServiceAutoDpc : ISpecificService
    {
        /// <summary>
        /// Must run before any call reaches these handlers, since until then the generic service
        /// has no entry under the IAutoDpc interface name. Each handler is registered under that
        /// name and a MethodSignature holding the method name and an argument count. The count
        /// matches how many Parameters entries the handler reads: 1 for SetSettings and
        /// SetDiagnosticDataSettings, which read Parameters[0], and 0 for the rest.
        /// </summary>
        public void Bind(IService genericService)
        {
            // The task service is registered first, so references returned by Task and Task_2 can
            // be called as Evbera.AutoStar.Common.Task.ITask. TryAdd suggests an existing
            // registration is kept rather than replaced.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", new MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", new MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", new MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
            // Task and Task_2 both take no arguments and both return an ITask; they differ only in
            // which reference helper wraps the result.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", new MethodSignature("Task", 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", new MethodSignature("Task_2", 0), Task_2);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
            // These converters render an enumeration GenericValue as text. Each checks the same
            // full type name that the matching Generalize helper writes, so the strings here and
            // there must stay identical.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }
        /// <summary>
        /// Converts the single argument to Settings and hands it to the target; on success the
        /// response carries GenericValue.Void, because the target returns nothing.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                var specificAutoDpc = SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(callRequest.ExecutingObject);
                // The argument is converted before the target method runs, so if any member fetch
                // or conversion throws, SetSettings on the target is never called. Index 0 matches
                // the argument count of 1 given in Bind.
                var specificSettings = SpecializeEvberaAutoStarAutoDpcSettings(callRequest.Parameters[0].Value);
                specificAutoDpc.SetSettings(specificSettings);
                var returnValue = GenericValue.Void;
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                // Only CustomException and types derived from it are turned into ErrorData. Any
                // other exception, such as an InvalidCastException from a Specialize helper, is
                // not caught here and leaves the handler.
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(customException) };
            }
        }
        
        /// <summary>
        /// Reads the target's current settings and sends them back through
        /// GeneralizeEvberaAutoStarAutoDpcSettings. The caller therefore sees the same ten member
        /// ids that SetSettings reads, so a fetched value can be sent straight back.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                var specificAutoDpc = SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(callRequest.ExecutingObject);
                var specificSettings = specificAutoDpc.GetSettings();
                var returnValue = GeneralizeEvberaAutoStarAutoDpcSettings(specificSettings);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(customException) };
            }
        }
        
        /// <summary>
        /// Same conversion path as GetSettings, differing only in the target method. Both responses
        /// carry the type name Evbera.AutoStar.AutoDpc.Settings, so a caller cannot tell them apart
        /// by type.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                var specificAutoDpc = SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(callRequest.ExecutingObject);
                var specificSettings = specificAutoDpc.GetDefaultSettings();
                var returnValue = GeneralizeEvberaAutoStarAutoDpcSettings(specificSettings);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(customException) };
            }
        }
        
        /// <summary>
        /// Returns the target's Result as a four-member structure. Message goes through
        /// GeneralizeString, so a Result with a null Message meets that helper's check before the
        /// response is built.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                var specificAutoDpc = SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(callRequest.ExecutingObject);
                var specificResult = specificAutoDpc.GetResult();
                var returnValue = GeneralizeEvberaAutoStarAutoDpcResult(specificResult);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(customException) };
            }
        }
        
        /// <summary>
        /// Returns the diagnostic data settings as a three-member structure whose two enumeration
        /// members travel as Int32 values.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var specificAutoDpc = SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(callRequest.ExecutingObject);
                var specificDiagnosticDataSettings = specificAutoDpc.GetDiagnosticDataSettings();
                var returnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(specificDiagnosticDataSettings);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(customException) };
            }
        }
        
        /// <summary>
        /// Mirrors GetDiagnosticDataSettings: the argument is read with the same ids 1 to 3 that
        /// the getter writes, so a value obtained from the getter can be passed back unchanged.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var specificAutoDpc = SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(callRequest.ExecutingObject);
                var specificDiagnosticDataSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                specificAutoDpc.SetDiagnosticDataSettings(specificDiagnosticDataSettings);
                var returnValue = GenericValue.Void;
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(customException) };
            }
        }
        
        /// <summary>
        /// Wraps the returned task through CreateLocalReference without a lifetime argument, unlike
        /// Task_2.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                var specificAutoDpc = SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(callRequest.ExecutingObject);
                var specificReturnValue = specificAutoDpc.Task();
                var returnValue = GeneralizeEvberaAutoStarCommonTaskITask(specificReturnValue);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(customException) };
            }
        }
        
        /// <summary>
        /// The target call and the error handling match Task; only the helper that wraps the
        /// returned reference differs.
        /// </summary>
        public CallResponse Task_2(CallRequest callRequest)
        {
            try
            {
                var specificAutoDpc = SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(callRequest.ExecutingObject);
                var specificReturnValue = specificAutoDpc.Task_2();
                var returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(specificReturnValue);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(customException) };
            }
        }
        
        /// <summary>
        /// Reports the version as four Int32 members. For a version with parts 3, 1, 0 and 42, the
        /// caller receives Major=3, Minor=1, Patch=0 and Build=42 under ids 1 to 4.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                var specificAutoDpc = SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(callRequest.ExecutingObject);
                var specificReturnValue = specificAutoDpc.GetSoftwareVersion();
                var returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(specificReturnValue);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(customException) };
            }
        }
        
        //// GeneralizeStructure

        private GenericValue GeneralizeEvberaAutoStarAutoDpcResult(Result specificStructure)
        {
            // The null check comes before any member access, so a null Result reaches TypeChecker
            // before specificStructure.Quality could dereference it.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            
            //// GeneralizeMember 1
            var quality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            structureMatter.AddMember(quality);
            
            //// GeneralizeMember 2
            var fluscreenMisalignmentDistance = new GenericStructureMember(2, "FluscreenMisalignmentDistance", GeneralizeDouble(specificStructure.FluscreenMisalignmentDistance));
            structureMatter.AddMember(fluscreenMisalignmentDistance);
            
            //// GeneralizeMember 3
            var stemDetectorCenteringError = new GenericStructureMember(3, "StemDetectorCenteringError", GeneralizeDouble(specificStructure.StemDetectorCenteringError));
            structureMatter.AddMember(stemDetectorCenteringError);
            
            //// GeneralizeMember 4
            var message = new GenericStructureMember(4, "Message", GeneralizeString(specificStructure.Message));
            structureMatter.AddMember(message);
            
            // The type name attached here is the one a receiving side checks. For Settings and
            // DiagnosticDataSettings, the same strings appear in the TypeChecker.Check calls of
            // the matching Specialize helpers.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AutoDpc.Result"), structureMatter);
        }
        
        /// <summary>
        /// Writes ten members with ids 1 to 10: six Bool, three Double and one Int32. The id and
        /// kind of each must match SpecializeEvberaAutoStarAutoDpcSettings. For example,
        /// CenterBeamIterations is written as Int32 under id 4 and read back from id 4 through
        /// SpecializeInt32.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarAutoDpcSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            
            //// GeneralizeMember 1
            var checkStemDetectorCenteringErrorIsBelowThreshold = new GenericStructureMember(1, "CheckStemDetectorCenteringErrorIsBelowThreshold", GeneralizeBool(specificStructure.CheckStemDetectorCenteringErrorIsBelowThreshold));
            structureMatter.AddMember(checkStemDetectorCenteringErrorIsBelowThreshold);
            
            //// GeneralizeMember 2
            var stemDetectorCenteringErrorThreshold = new GenericStructureMember(2, "StemDetectorCenteringErrorThreshold", GeneralizeDouble(specificStructure.StemDetectorCenteringErrorThreshold));
            structureMatter.AddMember(stemDetectorCenteringErrorThreshold);
            
            //// GeneralizeMember 3
            var centerBeamThreshold = new GenericStructureMember(3, "CenterBeamThreshold", GeneralizeDouble(specificStructure.CenterBeamThreshold));
            structureMatter.AddMember(centerBeamThreshold);
            
            //// GeneralizeMember 4
            var centerBeamIterations = new GenericStructureMember(4, "CenterBeamIterations", GeneralizeInt32(specificStructure.CenterBeamIterations));
            structureMatter.AddMember(centerBeamIterations);
            
            //// GeneralizeMember 5
            var useCurrentCameraLength = new GenericStructureMember(5, "UseCurrentCameraLength", GeneralizeBool(specificStructure.UseCurrentCameraLength));
            structureMatter.AddMember(useCurrentCameraLength);
            
            //// GeneralizeMember 6
            var nominalCameraLength = new GenericStructureMember(6, "NominalCameraLength", GeneralizeDouble(specificStructure.NominalCameraLength));
            structureMatter.AddMember(nominalCameraLength);
            
            //// GeneralizeMember 7
            var runFindBeam = new GenericStructureMember(7, "RunFindBeam", GeneralizeBool(specificStructure.RunFindBeam));
            structureMatter.AddMember(runFindBeam);
            
            //// GeneralizeMember 8
            var runFocusBeam = new GenericStructureMember(8, "RunFocusBeam", GeneralizeBool(specificStructure.RunFocusBeam));
            structureMatter.AddMember(runFocusBeam);
            
            //// GeneralizeMember 9
            var stageMovementAllowed = new GenericStructureMember(9, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            structureMatter.AddMember(stageMovementAllowed);
            
            //// GeneralizeMember 10
            var checkOnly = new GenericStructureMember(10, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            structureMatter.AddMember(checkOnly);
            
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AutoDpc.Settings"), structureMatter);
        }
        
        /// <summary>
        /// Wraps a task object in a local object reference under the ITask interface name. The
        /// GenericValue carries only that reference, with TypeKind.Reference and no type name of
        /// its own.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Reference, "Evbera.AutoStar.Common.Task.ITask");
            // If the task also implements IClientObject, its LocalReference.LocalObjectId becomes
            // the reference key; otherwise the task object itself does. The cast to object gives
            // both branches of the conditional a common type, which C# requires because the id and
            // the task have different types.
            var reference = specificReference is IClientObject ? (object)(specificReference as IClientObject).LocalReference.LocalObjectId : specificReference;
            // In both cases the original task object is passed as the third argument alongside the
            // key.
            var objectReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", reference, specificReference);
            return new GenericValue(new Type(TypeKind.Reference), objectReference);
        }
        
        /// <summary>
        /// Sends the enumeration as its Int32 underlying value with the full type name attached; a
        /// member whose numeric value is 2 travels as the int 2.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }
        
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }
        
        /// <summary>
        /// Ids 1 to 3 must match SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings, which
        /// reads ImageFileFormat from 1, SaveStrategy from 2 and RootDirectory from 3.
        /// RootDirectory goes through GeneralizeString, so a null directory meets that helper's
        /// null check.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            
            //// GeneralizeMember 1
            var imageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            structureMatter.AddMember(imageFileFormat);
            
            //// GeneralizeMember 2
            var saveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            structureMatter.AddMember(saveStrategy);
            
            //// GeneralizeMember 3
            var rootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            structureMatter.AddMember(rootDirectory);
            
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), structureMatter);
        }
        
        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }
        
        /// <summary>
        /// Like Result, this structure is only sent from this class and never received, so it has
        /// no Specialize counterpart here.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            
            //// GeneralizeMember 1
            var major = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            structureMatter.AddMember(major);
            
            //// GeneralizeMember 2
            var minor = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            structureMatter.AddMember(minor);
            
            //// GeneralizeMember 3
            var patch = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            structureMatter.AddMember(patch);
            
            //// GeneralizeMember 4
            var build = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            structureMatter.AddMember(build);
            
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), structureMatter);
        }

        /// <summary>
        /// The scalar helpers need no null check, since bool, double and int cannot be null; they
        /// only attach the kind.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue)
        {
            return new GenericValue(new Type(TypeKind.Bool), specificValue);
        }

        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }

        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        /// <summary>
        /// Only the message reaches the caller. The type name is a fixed string, so an exception of
        /// a type derived from CustomException is still reported as Sky.Exceptions.CustomException.
        /// No stack trace or inner exception is copied onto ErrorData here.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
        {
            ErrorData errorData = new ErrorData();
            errorData.ExceptionType = "Sky.Exceptions.CustomException";
            errorData.Message = specificException.Message;
            return errorData;
        }

        /// <summary>
        /// Unlike the value-type helpers, a string can be null, so this one checks before wrapping.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Used only by the Task_2 handler; the reference key is chosen by the same IClientObject
        /// conditional as in the non-transient helper.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Reference, "Evbera.AutoStar.Common.Task.ITask");
            var reference = specificReference is IClientObject ? (object)(specificReference as IClientObject).LocalReference.LocalObjectId : specificReference;
            // This is the only difference from GeneralizeEvberaAutoStarCommonTaskITask: the
            // reference is created with ObjectLifetime.Transient.
            var objectReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", reference, specificReference, ObjectLifetime.Transient);
            return new GenericValue(new Type(TypeKind.Reference), objectReference);
        }

        //// SpecializeStructure

        private Settings SpecializeEvberaAutoStarAutoDpcSettings(GenericValue genericStructure)
        {
            // The kind and type name are checked before Matter is cast.
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AutoDpc.Settings");
            // If Matter is of another type, this cast throws InvalidCastException, which the
            // handler's catch does not convert.
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            // Each member is fetched by id alone through GetRequiredMemberValue; the names written
            // when generalizing play no part here. The initializer evaluates ids 1 to 10 in order,
            // so if a fetch or conversion throws, the later ones do not run and no Settings object
            // is returned.
            return new Settings
                   {
                       //// SpecializeMember 1
                       CheckStemDetectorCenteringErrorIsBelowThreshold = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 1)),
                       //// SpecializeMember 2
                       StemDetectorCenteringErrorThreshold = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 2)),
                       //// SpecializeMember 3
                       CenterBeamThreshold = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 3)),
                       //// SpecializeMember 4
                       CenterBeamIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 4)),
                       //// SpecializeMember 5
                       UseCurrentCameraLength = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 5)),
                       //// SpecializeMember 6
                       NominalCameraLength = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 6)),
                       //// SpecializeMember 7
                       RunFindBeam = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 7)),
                       //// SpecializeMember 8
                       RunFocusBeam = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 8)),
                       //// SpecializeMember 9
                       StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 9)),
                       //// SpecializeMember 10
                       CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMatter, 10))
                   };
        }

        /// <summary>
        /// Checks that the value is this enumeration with an Int32 underlying kind before it is
        /// unboxed.
        /// </summary>
        private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            // C# allows a boxed int to be unboxed straight to an enum whose underlying type is
            // int, so an incoming int 2 becomes the enum value 2.
            return (DiagnosticDataImageFileFormat)genericValue.Value;
        }
        
        private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (DiagnosticDataSaveStrategy)genericValue.Value;
        }
        
        /// <summary>
        /// Built from the same three ids the Generalize side writes. Each enumeration member goes
        /// through its own Specialize helper, which checks that enumeration's type name.
        /// </summary>
        private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new DiagnosticDataSettings
                   {
                       //// SpecializeMember 1
                       ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 1)),
                       //// SpecializeMember 2
                       SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 2)),
                       //// SpecializeMember 3
                       RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 3))
                   };
        }


        /// <summary>
        /// Each scalar helper checks the kind before unboxing, because unboxing from object must
        /// name the exact boxed type; a boxed int, for instance, could not be unboxed as double.
        /// </summary>
        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Bool);
            return (bool)genericValue.Value;
        }

        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            return (double)genericValue.Value;
        }

        /// <summary>
        /// No TypeChecker call happens here: the accessor is cast straight to IAutoDpc. An object
        /// that does not implement the interface throws InvalidCastException before the target
        /// method runs.
        /// </summary>
        private IAutoDpc SpecializeExecutingEvberaAutoStarAutoDpcIAutoDpc(ObjectReference genericReference)
        {
            return (IAutoDpc)genericReference.ObjectAccessor;
        }

        private int SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (int)genericValue.Value;
        }

        /// <summary>
        /// Used for RootDirectory when diagnostic data settings are received.
        /// </summary>
        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }

        /// <summary>
        /// Enum.ToString returns the member name for a defined value and the number as text
        /// otherwise, so an int with no matching member renders as digits.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            var value = (DiagnosticDataImageFileFormat)genericValue.Value;
            return value.ToString();
        }
        
        /// <summary>
        /// Same pattern as the image file format converter, for DiagnosticDataSaveStrategy.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            var value = (DiagnosticDataSaveStrategy)genericValue.Value;
            return value.ToString();
        }
        
        /// <summary>
        /// Same pattern for ResultQuality, the enumeration carried in member 1 of Result.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            var value = (ResultQuality)genericValue.Value;
            return value.ToString();
        }
    }
}
