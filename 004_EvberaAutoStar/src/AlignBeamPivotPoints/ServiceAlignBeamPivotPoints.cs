/*
 * Adapts an IAlignBeamPivotPoints object to the Sky.Rpc generic call model. Bind gives the generic
 * service one handler per interface method, keyed by interface name and by a MethodSignature of
 * method name and parameter count, and adds to-string converters for three enumerations. Each
 * handler takes its target from the request's ExecutingObject and turns any parameter from a
 * GenericValue into its typed form with a Specialize method. It then calls the target and turns
 * the return value back into a GenericValue with a Generalize method. Structures travel as
 * GenericStructureMatter whose members carry numbered ids, so each Generalize and Specialize pair
 * must agree on ids and member kinds. The class has no fields, so a handler reads nothing but its
 * own request.
 */
using Evbera.AutoStar.AlignBeamPivotPoints;
using Evbera.AutoStar.Common;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.Exceptions;
using Sky.Rpc;

namespace Evbera.AutoStar.AlignBeamPivotPoints
{
    internal class ServiceAlignBeamPivotPoints : ISpecificService
    {
        /// <summary>
        /// The interface name strings here must match the type names the Generalize methods put on
        /// outgoing values. Each MethodSignature count must equal the number of Parameters entries
        /// its handler reads: SetSettings and SetDiagnosticDataSettings read one, the rest none.
        /// </summary>
        public void Bind(IService genericService)
        {
            // A fresh Common.Task.ServiceTask is offered under the ITask interface name, the same
            // name the Task handler writes on the references it returns.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Common.Task.ServiceTask());
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", new MethodSignature("SetSettings", 1), this.SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", new MethodSignature("GetSettings", 0), this.GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", new MethodSignature("GetDefaultSettings", 0), this.GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", new MethodSignature("GetResult", 0), this.GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", new MethodSignature("GetDiagnosticDataSettings", 0), this.GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", new MethodSignature("SetDiagnosticDataSettings", 1), this.SetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", new MethodSignature("Task", 0), this.Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", new MethodSignature("GetSoftwareVersion", 0), this.GetSoftwareVersion);
            // These three enumerations are the ones this service's structures carry:
            // ImageFileFormat and SaveStrategy inside DiagnosticDataSettings, and Quality inside
            // Result.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", this.EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", this.EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", this.EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Reads the single parameter, Parameters[0], as a Settings structure and passes it to the
        /// target. On success the reply sets only ReturnValue; on a CustomException it sets only
        /// ErrorData.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            // Only CustomException becomes ErrorData. Any other exception leaves this method
            // uncaught, such as the InvalidCastException from an ExecutingObject whose accessor is
            // not an IAlignBeamPivotPoints.
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(callRequest.ExecutingObject);
                // Parameters[0] must exist, so an empty Parameters list fails here before the
                // target is touched.
                var parameterValueSettings = this.SpecializeEvberaAutoStarAlignBeamPivotPointsSettings(callRequest.Parameters[0].Value);
                executingObject.SetSettings(parameterValueSettings);
                // A void method still sets ReturnValue, here to GenericValue.Void, and leaves
                // ErrorData unset.
                var returnValueVoid = GenericValue.Void;
                return new CallResponse {ReturnValue = returnValueVoid};
            }
            catch (CustomException caughtExceptionSkyExceptionsCustomException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(caughtExceptionSkyExceptionsCustomException);
                return new CallResponse {ErrorData = errorData};
            }
        }

        /// <summary>
        /// Same shape as SetSettings but with no parameter. The returned Settings go through the
        /// Generalize method whose ids 1 to 6 SetSettings reads back, so a value fetched here can
        /// be sent unchanged to SetSettings.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(callRequest.ExecutingObject);
                var returnValue = executingObject.GetSettings();
                var returnValueEvberaAutoStarAlignBeamPivotPointsSettings = this.GeneralizeEvberaAutoStarAlignBeamPivotPointsSettings(returnValue);
                return new CallResponse {ReturnValue = returnValueEvberaAutoStarAlignBeamPivotPointsSettings};
            }
            catch (CustomException caughtExceptionSkyExceptionsCustomException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(caughtExceptionSkyExceptionsCustomException);
                return new CallResponse {ErrorData = errorData};
            }
        }

        /// <summary>
        /// Uses the same conversion as GetSettings, so the default Settings returned here are also
        /// accepted by SetSettings.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(callRequest.ExecutingObject);
                var returnValue = executingObject.GetDefaultSettings();
                var returnValueEvberaAutoStarAlignBeamPivotPointsSettings = this.GeneralizeEvberaAutoStarAlignBeamPivotPointsSettings(returnValue);
                return new CallResponse {ReturnValue = returnValueEvberaAutoStarAlignBeamPivotPointsSettings};
            }
            catch (CustomException caughtExceptionSkyExceptionsCustomException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(caughtExceptionSkyExceptionsCustomException);
                return new CallResponse {ErrorData = errorData};
            }
        }

        /// <summary>
        /// Converts the target's Result together with its two nested PivotPointMisalignment
        /// structures. The Result, each nested structure and the Message string are each passed to
        /// a TypeChecker not-null check before the reply is built.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(callRequest.ExecutingObject);
                var returnValue = executingObject.GetResult();
                var returnValueEvberaAutoStarAlignBeamPivotPointsResult = this.GeneralizeEvberaAutoStarAlignBeamPivotPointsResult(returnValue);
                return new CallResponse {ReturnValue = returnValueEvberaAutoStarAlignBeamPivotPointsResult};
            }
            catch (CustomException caughtExceptionSkyExceptionsCustomException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(caughtExceptionSkyExceptionsCustomException);
                return new CallResponse {ErrorData = errorData};
            }
        }

        /// <summary>
        /// Counterpart of SetDiagnosticDataSettings: the member ids 1 to 3 in the returned
        /// structure are the ones the setter reads.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(callRequest.ExecutingObject);
                var returnValue = executingObject.GetDiagnosticDataSettings();
                var returnValueEvberaAutoStarCommonTypesDiagnosticDataSettings = this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(returnValue);
                return new CallResponse {ReturnValue = returnValueEvberaAutoStarCommonTypesDiagnosticDataSettings};
            }
            catch (CustomException caughtExceptionSkyExceptionsCustomException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(caughtExceptionSkyExceptionsCustomException);
                return new CallResponse {ErrorData = errorData};
            }
        }

        /// <summary>
        /// Reads Parameters[0] as a DiagnosticDataSettings made of two enumerations and a root
        /// directory string, passes it to the target and replies the same way SetSettings does.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(callRequest.ExecutingObject);
                var parameterValueEvberaAutoStarCommonTypesDiagnosticDataSettings = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                executingObject.SetDiagnosticDataSettings(parameterValueEvberaAutoStarCommonTypesDiagnosticDataSettings);
                var returnValueVoid = GenericValue.Void;
                return new CallResponse {ReturnValue = returnValueVoid};
            }
            catch (CustomException caughtExceptionSkyExceptionsCustomException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(caughtExceptionSkyExceptionsCustomException);
                return new CallResponse {ErrorData = errorData};
            }
        }

        /// <summary>
        /// Returns a transient object reference to the ITask the target produces, not a copied
        /// structure. The reference is built by GeneralizeTransientEvberaAutoStarCommonTaskITask.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(callRequest.ExecutingObject);
                var returnValue = executingObject.Task();
                var returnValueEvberaAutoStarCommonTaskITask = this.GeneralizeTransientEvberaAutoStarCommonTaskITask(returnValue);
                return new CallResponse {ReturnValue = returnValueEvberaAutoStarCommonTaskITask};
            }
            catch (CustomException caughtExceptionSkyExceptionsCustomException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(caughtExceptionSkyExceptionsCustomException);
                return new CallResponse {ErrorData = errorData};
            }
        }

        /// <summary>
        /// The version is sent as a structure of four Int32 members, Major, Minor, Patch and Build,
        /// with ids 1 to 4.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(callRequest.ExecutingObject);
                var returnValue = executingObject.GetSoftwareVersion();
                var returnValueEvberaAutoStarCommonTypesVersion = this.GeneralizeEvberaAutoStarCommonTypesVersion(returnValue);
                return new CallResponse {ReturnValue = returnValueEvberaAutoStarCommonTypesVersion};
            }
            catch (CustomException caughtExceptionSkyExceptionsCustomException)
            {
                var errorData = GeneralizeSkyExceptionsCustomException(caughtExceptionSkyExceptionsCustomException);
                return new CallResponse {ErrorData = errorData};
            }
        }

        /// <summary>
        /// Two Double members with ids 1 and 2. The Result conversion calls this once for the X
        /// misalignment and once for the Y misalignment.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarAlignBeamPivotPointsPivotPointMisalignment(PivotPointMisalignment specificStructure)
        {
            // The check runs before any member is read, because the lines below read the
            // properties directly.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var matter = new GenericStructureMatter();
            var memberPivotPointDistanceInZ = new GenericStructureMember(1, "PivotPointDistanceInZ", this.GeneralizeDouble(specificStructure.PivotPointDistanceInZ));
            matter.AddMember(memberPivotPointDistanceInZ);
            var memberPerpendicularCorrectionDistanceInZ = new GenericStructureMember(2, "PerpendicularCorrectionDistanceInZ", this.GeneralizeDouble(specificStructure.PerpendicularCorrectionDistanceInZ));
            matter.AddMember(memberPerpendicularCorrectionDistanceInZ);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AlignBeamPivotPoints.PivotPointMisalignment"), matter);
        }

        /// <summary>
        /// Builds the Result structure with an enumeration at id 1, two nested structures at ids 2
        /// and 3 and a string at id 4.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarAlignBeamPivotPointsResult(Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var matter = new GenericStructureMatter();
            var memberQuality = new GenericStructureMember(1, "Quality", this.GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            matter.AddMember(memberQuality);
            // Each nested misalignment becomes a GenericValue of its own, carrying the
            // PivotPointMisalignment type name, and is stored as the value of this member.
            var memberPivotPointMisalignmentX = new GenericStructureMember(2, "PivotPointMisalignmentX", this.GeneralizeEvberaAutoStarAlignBeamPivotPointsPivotPointMisalignment(specificStructure.PivotPointMisalignmentX));
            matter.AddMember(memberPivotPointMisalignmentX);
            var memberPivotPointMisalignmentY = new GenericStructureMember(3, "PivotPointMisalignmentY", this.GeneralizeEvberaAutoStarAlignBeamPivotPointsPivotPointMisalignment(specificStructure.PivotPointMisalignmentY));
            matter.AddMember(memberPivotPointMisalignmentY);
            // Message goes through GeneralizeString, which first passes it to the not-null check
            // for TypeKind.String.
            var memberMessage = new GenericStructureMember(4, "Message", this.GeneralizeString(specificStructure.Message));
            matter.AddMember(memberMessage);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AlignBeamPivotPoints.Result"), matter);
        }

        /// <summary>
        /// Ids 1 to 6 must line up with SpecializeEvberaAutoStarAlignBeamPivotPointsSettings,
        /// which reads the same ids back.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarAlignBeamPivotPointsSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var matter = new GenericStructureMatter();
            // Member kinds by id: 1 is Int32, 2 is Double, and 3 to 6 are Bool. The reader checks
            // the same kinds through SpecializeInt32, SpecializeDouble and SpecializeBool.
            var memberMaximumNumberOfIterations = new GenericStructureMember(1, "MaximumNumberOfIterations", this.GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            matter.AddMember(memberMaximumNumberOfIterations);
            var memberMaximumAllowedMisalignmentDistanceInZ = new GenericStructureMember(2, "MaximumAllowedMisalignmentDistanceInZ", this.GeneralizeDouble(specificStructure.MaximumAllowedMisalignmentDistanceInZ));
            matter.AddMember(memberMaximumAllowedMisalignmentDistanceInZ);
            var memberPerpendicularCorrection = new GenericStructureMember(3, "PerpendicularCorrection", this.GeneralizeBool(specificStructure.PerpendicularCorrection));
            matter.AddMember(memberPerpendicularCorrection);
            var memberBeamDiameterChangeAllowed = new GenericStructureMember(4, "BeamDiameterChangeAllowed", this.GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            matter.AddMember(memberBeamDiameterChangeAllowed);
            var memberStageMovementAllowed = new GenericStructureMember(5, "StageMovementAllowed", this.GeneralizeBool(specificStructure.StageMovementAllowed));
            matter.AddMember(memberStageMovementAllowed);
            var memberCheckOnly = new GenericStructureMember(6, "CheckOnly", this.GeneralizeBool(specificStructure.CheckOnly));
            matter.AddMember(memberCheckOnly);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AlignBeamPivotPoints.Settings"), matter);
        }

        /// <summary>
        /// An enumeration is sent as its Int32 value under the enumeration's full type name. The
        /// cast keeps any number as it is, including one with no named member.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int) specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int) specificValue);
        }

        /// <summary>
        /// Ids 1 and 2 hold the enumerations converted by the two methods above, and id 3 holds the
        /// root directory string.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var matter = new GenericStructureMatter();
            var memberImageFileFormat = new GenericStructureMember(1, "ImageFileFormat", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            matter.AddMember(memberImageFileFormat);
            var memberSaveStrategy = new GenericStructureMember(2, "SaveStrategy", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            matter.AddMember(memberSaveStrategy);
            var memberRootDirectory = new GenericStructureMember(3, "RootDirectory", this.GeneralizeString(specificStructure.RootDirectory));
            matter.AddMember(memberRootDirectory);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), matter);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int) specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Common.Types.Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var matter = new GenericStructureMatter();
            var memberMajor = new GenericStructureMember(1, "Major", this.GeneralizeInt32(specificStructure.Major));
            matter.AddMember(memberMajor);
            var memberMinor = new GenericStructureMember(2, "Minor", this.GeneralizeInt32(specificStructure.Minor));
            matter.AddMember(memberMinor);
            var memberPatch = new GenericStructureMember(3, "Patch", this.GeneralizeInt32(specificStructure.Patch));
            matter.AddMember(memberPatch);
            var memberBuild = new GenericStructureMember(4, "Build", this.GeneralizeInt32(specificStructure.Build));
            matter.AddMember(memberBuild);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), matter);
        }

        /// <summary>
        /// Wraps a primitive with its TypeKind. GeneralizeDouble and GeneralizeInt32 below follow
        /// the same pattern with no check, since a bool, double or int cannot be null.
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
        /// Only the message text and a fixed type name are carried. The inner exception and stack
        /// trace of the CustomException are not copied into ErrorData.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Sky.Exceptions.CustomException",
                Message = specificException.Message,
            };
        }

        private GenericValue GeneralizeString(string specificValue)
        {
            // Unlike the value-type wrappers, a string is passed to the not-null check before it
            // is wrapped.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Produces a reference rather than a copy: the caller gets a transient object reference
        /// under the ITask interface name.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.TransientObjectReference, "Evbera.AutoStar.Common.Task.ITask");
            // An ITask that also implements IClientObject is identified by its
            // LocalReference.LocalObjectId. Any other ITask uses the object itself as its id.
            var clientObject = specificReference as IClientObject;
            object objectId = clientObject != null
                ? (object) clientObject.LocalReference.LocalObjectId
                : specificReference;
            // The ITask object is passed along with the id and ObjectLifetime.Transient, so the
            // reference carries the live object.
            var reference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", objectId, specificReference, ObjectLifetime.Transient);
            return new GenericValue(new Type(TypeKind.TransientObjectReference), reference);
        }

        /// <summary>
        /// Looks up each member by id through StructureMemberAccessor.GetRequiredMemberValue,
        /// giving the Settings type name with every lookup. For example, id 2 must hold a Double,
        /// which SpecializeDouble checks before unboxing it into
        /// MaximumAllowedMisalignmentDistanceInZ.
        /// </summary>
        private Settings SpecializeEvberaAutoStarAlignBeamPivotPointsSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AlignBeamPivotPoints.Settings");
            // This cast follows the structure check. A Matter of any other type throws
            // InvalidCastException here.
            var structureMatter = (GenericStructureMatter) genericStructure.Matter;
            return new Settings
            {
                MaximumNumberOfIterations = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", structureMatter, 1)),
                MaximumAllowedMisalignmentDistanceInZ = this.SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", structureMatter, 2)),
                PerpendicularCorrection = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", structureMatter, 3)),
                BeamDiameterChangeAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", structureMatter, 4)),
                StageMovementAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", structureMatter, 5)),
                CheckOnly = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignBeamPivotPoints.Settings", structureMatter, 6)),
            };
        }

        /// <summary>
        /// Unboxes the Int32 value straight into the enum, which the runtime accepts when the
        /// enum's underlying type is int. No check is made that the number names a defined member.
        /// </summary>
        private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return (DiagnosticDataImageFileFormat) genericValue.Value;
        }

        private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (DiagnosticDataSaveStrategy) genericValue.Value;
        }

        /// <summary>
        /// Member ids 1 to 3 mirror GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings.
        /// </summary>
        private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            var structureMatter = (GenericStructureMatter) genericStructure.Matter;
            return new DiagnosticDataSettings
            {
                ImageFileFormat = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 1)),
                SaveStrategy = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 2)),
                RootDirectory = this.SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 3)),
            };
        }

        /// <summary>
        /// Each primitive Specialize method checks the TypeKind and then unboxes. Value must hold
        /// exactly that boxed type; for example, unboxing a boxed int as double throws
        /// InvalidCastException.
        /// </summary>
        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Bool);
            return (bool) genericValue.Value;
        }

        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            return (double) genericValue.Value;
        }

        /// <summary>
        /// Unlike the other Specialize methods, this one runs no TypeChecker call. The accessor is
        /// cast directly, so one that does not implement IAlignBeamPivotPoints throws
        /// InvalidCastException, which the handlers' catch blocks do not catch.
        /// </summary>
        private IAlignBeamPivotPoints SpecializeExecutingEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(ObjectReference genericReference)
        {
            return (IAlignBeamPivotPoints) genericReference.ObjectAccessor;
        }

        private int SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (int) genericValue.Value;
        }

        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string) genericValue.Value;
        }

        /// <summary>
        /// Checks the enumeration type name, unboxes the value to the enum and returns its name.
        /// For an int with no named member, Enum.ToString returns the number in digits instead, for
        /// example "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            var specificValue = (DiagnosticDataImageFileFormat) genericValue.Value;
            return specificValue.ToString();
        }

        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            var specificValue = (DiagnosticDataSaveStrategy) genericValue.Value;
            return specificValue.ToString();
        }

        /// <summary>
        /// Follows the same steps as the two converters above, for the enumeration stored at id 1
        /// of Result.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            var specificValue = (ResultQuality) genericValue.Value;
            return specificValue.ToString();
        }
    }
}
