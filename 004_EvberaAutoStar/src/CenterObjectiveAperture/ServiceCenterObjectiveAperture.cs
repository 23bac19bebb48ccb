/*
 * Adapts an ICenterObjectiveAperture implementation to a generic call layer. Bind registers one
 * handler per interface method, keyed by interface name, method name and parameter count, along
 * with enum-to-string converters and a ServiceTask for ITask. Each handler casts the request's
 * executing object to ICenterObjectiveAperture, turns any argument from a GenericValue into a
 * typed value with a Specialize helper, calls the method, and turns the result back with a
 * Generalize helper. Structures travel as GenericStructureMatter members that carry a numeric id
 * and a name, lists travel as GenericListMatter, and enums travel as their int value tagged with
 * the enum's full name. A CustomException thrown inside a handler becomes ErrorData instead of a
 * return value, and the class holds no fields, so each call depends only on its request.
 */
using System.Collections.Generic;
using Sky.Rpc;
using Sky.Exceptions;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.CenterObjectiveAperture {

    /// <summary>
    /// ServiceCenterObjectiveAperture
    /// </summary>
    internal class ServiceCenterObjectiveAperture : ISpecificService {

        /// <summary>
        /// Wires the handlers below into genericService. Each method entry pairs the full interface
        /// name with a MethodSignature whose second argument is the parameter count. That count
        /// matches how many entries of callRequest.Parameters the handler reads: 1 for SetSettings
        /// and SetDiagnosticDataSettings, and 0 for the other six.
        /// </summary>
        public void Bind(IService genericService) {
            // The ITask service is registered under the same interface name that
            // GeneralizeTransientEvberaAutoStarCommonTaskITask puts on the references returned by
            // the Task handler.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());


            genericService.TryAddSpecificMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", new MethodSignature("SetSettings", 1), new CallHandler(SetSettings));


            genericService.TryAddSpecificMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", new MethodSignature("GetSettings", 0), new CallHandler(GetSettings));


            genericService.TryAddSpecificMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", new MethodSignature("GetDefaultSettings", 0), new CallHandler(GetDefaultSettings));


            genericService.TryAddSpecificMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", new MethodSignature("GetResult", 0), new CallHandler(GetResult));


            genericService.TryAddSpecificMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", new MethodSignature("GetDiagnosticDataSettings", 0), new CallHandler(GetDiagnosticDataSettings));


            genericService.TryAddSpecificMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", new MethodSignature("SetDiagnosticDataSettings", 1), new CallHandler(SetDiagnosticDataSettings));


            genericService.TryAddSpecificMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", new MethodSignature("Task", 0), new CallHandler(Task));


            genericService.TryAddSpecificMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", new MethodSignature("GetSoftwareVersion", 0), new CallHandler(GetSoftwareVersion));


            // Each enum name here is the same Name that the matching Generalize helper sets on its
            // enumeration Type, and each converter checks that name again before casting.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", new EnumerationToStringMethod(EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString));

            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", new EnumerationToStringMethod(EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString));

            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", new EnumerationToStringMethod(EvberaAutoStarCommonTypesResultQualityToString));
        }

        /// <summary>
        /// Handles a one-argument SetSettings call. The first parameter is unpacked into a Settings
        /// by member ids 1 to 6 before typedObject.SetSettings runs, so the object is called only
        /// after every member has gone through its TypeChecker.Check. Because the interface method
        /// returns nothing, a completed call answers with GenericValue.Void.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest) {
            try {
                ICenterObjectiveAperture typedObject = SpecializeExecutingEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(callRequest.ExecutingObject);
                Settings settings = SpecializeEvberaAutoStarCenterObjectiveApertureSettings(callRequest.Parameters[0].Value);


                typedObject.SetSettings(settings);
                GenericValue returnedValue = GenericValue.Void;


                return new CallResponse { ReturnValue = returnedValue };
            } catch (CustomException exception) {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Returns the object's current Settings as a structure GenericValue. A null Settings from
        /// the object goes to the not-null check at the top of
        /// GeneralizeEvberaAutoStarCenterObjectiveApertureSettings.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest) {
            try {
                ICenterObjectiveAperture typedObject = SpecializeExecutingEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(callRequest.ExecutingObject);


                Settings returnedValue1 = typedObject.GetSettings();
                GenericValue returnedValue = GeneralizeEvberaAutoStarCenterObjectiveApertureSettings(returnedValue1);


                return new CallResponse { ReturnValue = returnedValue };
            } catch (CustomException exception) {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Uses the same conversion as GetSettings, so both answers carry the same six members
        /// under the same ids.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest) {
            try {
                ICenterObjectiveAperture typedObject = SpecializeExecutingEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(callRequest.ExecutingObject);


                Settings returnedValue1 = typedObject.GetDefaultSettings();
                GenericValue returnedValue = GeneralizeEvberaAutoStarCenterObjectiveApertureSettings(returnedValue1);


                return new CallResponse { ReturnValue = returnedValue };
            } catch (CustomException exception) {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The Result is generalized together with its nested ApertureResult list. The response
        /// therefore nests three levels: the Result structure, then a list, then one structure per
        /// list element.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest) {
            try {
                ICenterObjectiveAperture typedObject = SpecializeExecutingEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(callRequest.ExecutingObject);


                Result returnedValue1 = typedObject.GetResult();
                GenericValue returnedValue = GeneralizeEvberaAutoStarCenterObjectiveApertureResult(returnedValue1);


                return new CallResponse { ReturnValue = returnedValue };
            } catch (CustomException exception) {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Pairs with SetDiagnosticDataSettings: both sides use member ids 1, 2 and 3 for
        /// ImageFileFormat, SaveStrategy and RootDirectory.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest) {
            try {
                ICenterObjectiveAperture typedObject = SpecializeExecutingEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(callRequest.ExecutingObject);


                DiagnosticDataSettings returnedValue1 = typedObject.GetDiagnosticDataSettings();
                GenericValue returnedValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(returnedValue1);


                return new CallResponse { ReturnValue = returnedValue };
            } catch (CustomException exception) {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest) {
            try {
                ICenterObjectiveAperture typedObject = SpecializeExecutingEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(callRequest.ExecutingObject);
                // Bind registers this method with a parameter count of 1, and index 0 is the only
                // parameter read here.
                DiagnosticDataSettings diagnosticDataSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);


                typedObject.SetDiagnosticDataSettings(diagnosticDataSettings);
                GenericValue returnedValue = GenericValue.Void;


                return new CallResponse { ReturnValue = returnedValue };
            } catch (CustomException exception) {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Returns the task as a reference, not as a structure: the ITask object itself is handed
        /// to ObjectReferenceFactory.CreateLocalReference by the Generalize helper.
        /// </summary>
        public CallResponse Task(CallRequest callRequest) {
            try {
                ICenterObjectiveAperture typedObject = SpecializeExecutingEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(callRequest.ExecutingObject);


                Evbera.AutoStar.Common.Task.ITask returnedValue1 = typedObject.Task();
                GenericValue returnedValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(returnedValue1);


                return new CallResponse { ReturnValue = returnedValue };
            } catch (CustomException exception) {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The Version structure is sent as four INT32 members with ids 1 to 4, in the order Major,
        /// Minor, Patch, Build.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest) {
            try {
                ICenterObjectiveAperture typedObject = SpecializeExecutingEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(callRequest.ExecutingObject);


                Evbera.AutoStar.Common.Types.Version returnedValue1 = typedObject.GetSoftwareVersion();
                GenericValue returnedValue = GeneralizeEvberaAutoStarCommonTypesVersion(returnedValue1);


                return new CallResponse { ReturnValue = returnedValue };
            } catch (CustomException exception) {
                return new CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }


        /// <summary>
        /// Builds a two-member structure, with Name as id 1 and OffCenterDistance as id 2.
        /// GeneralizeString runs its own not-null check, so Name is checked as well, even when the
        /// structure itself is not null.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCenterObjectiveApertureApertureResult(ApertureResult specificStructure) {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.STRUCTURE);
            GenericStructureMatter generic = new GenericStructureMatter();
            GenericStructureMember member1 = new GenericStructureMember(1, "Name", GeneralizeString(specificStructure.Name));
            generic.AddMember(member1);
            GenericStructureMember member2 = new GenericStructureMember(2, "OffCenterDistance", GeneralizeDouble(specificStructure.OffCenterDistance));
            generic.AddMember(member2);
            return new GenericValue(new Type(TypeKind.STRUCTURE, "Evbera.AutoStar.CenterObjectiveAperture.ApertureResult"), generic);
        }

        /// <summary>
        /// Member 2 holds the whole ApertureOffCenterDistances list, whose elements are converted
        /// one at a time. A null element, or an element with a null Name, therefore reaches a
        /// not-null check deep inside the list conversion rather than at the top level.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCenterObjectiveApertureResult(Result specificStructure) {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.STRUCTURE);
            GenericStructureMatter generic = new GenericStructureMatter();
            GenericStructureMember member1 = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            generic.AddMember(member1);
            GenericStructureMember member2 = new GenericStructureMember(2, "ApertureOffCenterDistances", GeneralizeListEvberaAutoStarCenterObjectiveApertureApertureResult(specificStructure.ApertureOffCenterDistances));
            generic.AddMember(member2);
            GenericStructureMember member3 = new GenericStructureMember(3, "Message", GeneralizeString(specificStructure.Message));
            generic.AddMember(member3);
            return new GenericValue(new Type(TypeKind.STRUCTURE, "Evbera.AutoStar.CenterObjectiveAperture.Result"), generic);
        }

        /// <summary>
        /// Maps Settings to six members. The three flags go through GeneralizeBool, and
        /// ApertureNames goes through GeneralizeListString, which checks each name for null.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCenterObjectiveApertureSettings(Settings specificStructure) {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.STRUCTURE);
            GenericStructureMatter generic = new GenericStructureMatter();
            // Ids 1 to 6 here pair with SpecializeEvberaAutoStarCenterObjectiveApertureSettings;
            // reordering the fields or renumbering them would swap values on the other side.
            GenericStructureMember member1 = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            generic.AddMember(member1);
            GenericStructureMember member2 = new GenericStructureMember(2, "MaximumAllowedDistance", GeneralizeDouble(specificStructure.MaximumAllowedDistance));
            generic.AddMember(member2);
            GenericStructureMember member3 = new GenericStructureMember(3, "ApertureNames", GeneralizeListString(specificStructure.ApertureNames));
            generic.AddMember(member3);
            GenericStructureMember member4 = new GenericStructureMember(4, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            generic.AddMember(member4);
            GenericStructureMember member5 = new GenericStructureMember(5, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            generic.AddMember(member5);
            GenericStructureMember member6 = new GenericStructureMember(6, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            generic.AddMember(member6);
            return new GenericValue(new Type(TypeKind.STRUCTURE, "Evbera.AutoStar.CenterObjectiveAperture.Settings"), generic);
        }

        /// <summary>
        /// Sends the enum as its int value, so a member declared with value 2 travels as 2. The
        /// Type carries the enum's full name and INT32 as the underlying kind, which is the same
        /// pair the Specialize helper and the ToString converter check for.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue) {
            return new GenericValue(new Type(TypeKind.ENUMERATION) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.INT32 }, (int)specificValue);
        }

        /// <summary>
        /// Same int encoding as the image file format, under the DiagnosticDataSaveStrategy name.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue) {
            return new GenericValue(new Type(TypeKind.ENUMERATION) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.INT32 }, (int)specificValue);
        }

        /// <summary>
        /// The two enum members are nested enumeration values, not plain ints, so each keeps its
        /// own type name on the wire. RootDirectory is checked for null by GeneralizeString.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure) {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.STRUCTURE);
            GenericStructureMatter generic = new GenericStructureMatter();
            GenericStructureMember member1 = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            generic.AddMember(member1);
            GenericStructureMember member2 = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            generic.AddMember(member2);
            GenericStructureMember member3 = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            generic.AddMember(member3);
            return new GenericValue(new Type(TypeKind.STRUCTURE, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), generic);
        }

        /// <summary>
        /// Used for the Quality member of Result, with the same int encoding as the other enums.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue) {
            return new GenericValue(new Type(TypeKind.ENUMERATION) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.INT32 }, (int)specificValue);
        }

        /// <summary>
        /// All four members are ints, so only the structure reference itself needs a null check.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure) {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.STRUCTURE);
            GenericStructureMatter generic = new GenericStructureMatter();
            GenericStructureMember member1 = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            generic.AddMember(member1);
            GenericStructureMember member2 = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            generic.AddMember(member2);
            GenericStructureMember member3 = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            generic.AddMember(member3);
            GenericStructureMember member4 = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            generic.AddMember(member4);
            return new GenericValue(new Type(TypeKind.STRUCTURE, "Evbera.AutoStar.Common.Types.Version"), generic);
        }

        /// <summary>
        /// The primitive wrappers only tag the value with its TypeKind. Value types cannot be null,
        /// so these wrappers make no null check.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue) {
            return new GenericValue(new Type(TypeKind.BOOL), specificValue);
        }

        private GenericValue GeneralizeDouble(double specificValue) {
            return new GenericValue(new Type(TypeKind.DOUBLE), specificValue);
        }

        private GenericValue GeneralizeInt32(int specificValue) {
            return new GenericValue(new Type(TypeKind.INT32), specificValue);
        }

        /// <summary>
        /// Converts elements in list order, and an empty list yields an empty GenericListMatter.
        /// The list Type carries no element type, so an element's kind is known only from that
        /// element's own GenericValue.
        /// </summary>
        private GenericValue GeneralizeListEvberaAutoStarCenterObjectiveApertureApertureResult(List<ApertureResult> specificList) {
            TypeChecker.CheckValueIsNotNull(specificList, TypeKind.LIST);
            GenericListMatter generic = new GenericListMatter();
            foreach (ApertureResult element in specificList) {
                GenericValue genericElement = GeneralizeEvberaAutoStarCenterObjectiveApertureApertureResult(element);
                generic.AddElement(genericElement);
            }
            return new GenericValue(new Type(TypeKind.LIST), generic);
        }

        /// <summary>
        /// Follows the same pattern as the ApertureResult list, with each string checked for null
        /// by GeneralizeString.
        /// </summary>
        private GenericValue GeneralizeListString(List<string> specificList) {
            TypeChecker.CheckValueIsNotNull(specificList, TypeKind.LIST);
            GenericListMatter generic = new GenericListMatter();
            foreach (string element in specificList) {
                GenericValue genericElement = GeneralizeString(element);
                generic.AddElement(genericElement);
            }
            return new GenericValue(new Type(TypeKind.LIST), generic);
        }

        /// <summary>
        /// Sets only ExceptionType and Message. ExceptionType is fixed to
        /// Sky.Exceptions.CustomException, even when the caught object is a subclass of it.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException) {
            return new ErrorData { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message };
        }

        private GenericValue GeneralizeString(string specificValue) {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.STRING);
            return new GenericValue(new Type(TypeKind.STRING), specificValue);
        }

        /// <summary>
        /// The object id depends on the task object. An ITask that is also an IClientObject reuses
        /// the LocalObjectId from its LocalReference, while any other task object is used as its
        /// own id. In both cases the reference is created with ObjectLifetime.TRANSIENT under the
        /// ITask interface name.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference) {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.REFERENCE, "Evbera.AutoStar.Common.Task.ITask");
            object localObjectId = specificReference as IClientObject == null ? specificReference : ((IClientObject)specificReference).LocalReference.LocalObjectId;
            ObjectReference reference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.TRANSIENT);
            return new GenericValue(new Type(TypeKind.REFERENCE), reference);
        }


        /// <summary>
        /// Checks that the value is a structure named Settings, then reads members 1 to 6 by id
        /// through GetRequiredMemberValue. Member names are never read on this side, so only the
        /// ids have to line up with GeneralizeEvberaAutoStarCenterObjectiveApertureSettings.
        /// </summary>
        private Settings SpecializeEvberaAutoStarCenterObjectiveApertureSettings(GenericValue genericStructure) {
            TypeChecker.Check(genericStructure, TypeKind.STRUCTURE, "Evbera.AutoStar.CenterObjectiveAperture.Settings");
            GenericStructureMatter generic = (GenericStructureMatter)genericStructure.Matter;
            return new Settings {MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", generic, 1)) , MaximumAllowedDistance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", generic, 2)) , ApertureNames = SpecializeListString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", generic, 3)) , BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", generic, 4)) , StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", generic, 5)) , CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", generic, 6)) };
        }

        /// <summary>
        /// After the check, the stored value is cast straight to the enum with no test against its
        /// declared members, so an int that matches no named member still becomes an enum value.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.ENUMERATION, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.INT32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }

        /// <summary>
        /// Same unchecked cast as the image file format, for the save strategy enum.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.ENUMERATION, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.INT32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }

        /// <summary>
        /// Reads ids 1 to 3 in the same order that
        /// GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings writes them.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure) {
            TypeChecker.Check(genericStructure, TypeKind.STRUCTURE, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            GenericStructureMatter generic = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings {ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", generic, 1)) , SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", generic, 2)) , RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", generic, 3)) };
        }

        /// <summary>
        /// The cast unboxes, so the stored object must be a boxed bool.
        /// </summary>
        private bool SpecializeBool(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.BOOL);
            return (bool) genericValue.Value;
        }

        /// <summary>
        /// Unboxing needs the exact boxed type. A boxed int inside a DOUBLE-tagged value would make
        /// this cast throw InvalidCastException rather than convert the number.
        /// </summary>
        private double SpecializeDouble(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.DOUBLE);
            return (double) genericValue.Value;
        }

        /// <summary>
        /// Takes the implementation from the reference's ObjectAccessor with a plain cast and makes
        /// no TypeChecker call. An accessor of any other type therefore fails here, before the
        /// handler calls any interface method.
        /// </summary>
        private ICenterObjectiveAperture SpecializeExecutingEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(ObjectReference genericReference) {
            return (ICenterObjectiveAperture)genericReference.ObjectAccessor;
        }

        /// <summary>
        /// Unboxes a boxed int after the INT32 kind check.
        /// </summary>
        private int SpecializeInt32(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.INT32);
            return (int) genericValue.Value;
        }

        /// <summary>
        /// Builds a new List&lt;string&gt; in element order. An empty generic list gives an empty
        /// list, not null, and each element passes SpecializeString's STRING check.
        /// </summary>
        private List<string> SpecializeListString(GenericValue genericList) {
            TypeChecker.Check(genericList, TypeKind.LIST);
            GenericListMatter generic = (GenericListMatter)genericList.Matter;
            List<string> list = new List<string>();
            foreach(GenericValue genericElement in generic.Elements) {
                string element = SpecializeString(genericElement);
                list.Add(element);
            }
            return list;
        }

        /// <summary>
        /// Only the kind is checked here. Unlike GeneralizeString, this method calls no not-null
        /// check of its own.
        /// </summary>
        private string SpecializeString(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.STRING);
            return (string) genericValue.Value;
        }


        /// <summary>
        /// Casts the int back to the enum and formats it with Enum.ToString. That gives the member
        /// name, or just the digits when no member has that value, so 7 with no matching member
        /// comes out as "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.ENUMERATION, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.INT32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        /// <summary>
        /// Same check-then-format steps, for the save strategy enum.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.ENUMERATION, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.INT32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        /// <summary>
        /// Same check-then-format steps, for the result quality enum.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.ENUMERATION, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.INT32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }


    }

}
