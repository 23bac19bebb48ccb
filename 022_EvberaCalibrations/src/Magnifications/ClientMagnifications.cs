/*
 * Implements IMagnifications as a remote client: each interface method packs its arguments into
 * generic RPC values, sends a named CallRequest through one IClient, turns a failed CallResponse
 * into an exception and unpacks the return value into local types. ClientMagnificationsFactory
 * registers a constructor for the interface name in an IScope and then asks that scope to build
 * the primary object. Outgoing data passes through the Generalize methods and incoming data
 * through the Specialize methods. The ToString methods registered in the constructor let the
 * generic client render the nine enumeration types by name.
 */
using System;
using System.Collections.Generic;
using Sky.Rpc;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;

namespace Evbera.Calibrations.Magnifications
{
    public class ClientMagnificationsFactory
    {
        /// <summary>
        /// Same as the two-argument overload, with ScopeFactory.DefaultScope as the scope.
        /// </summary>
        public static IMagnifications CreateMagnifications(IChannel channel)
        {
            return CreateMagnifications(channel, ScopeFactory.DefaultScope);
        }

        /// <summary>
        /// Registration must come before CreatePrimaryObject, because the scope creates the object
        /// by the same type-name string. Both strings must stay identical, or the scope has no
        /// factory method under the name it is asked for.
        /// </summary>
        public static IMagnifications CreateMagnifications(IChannel channel, IScope scope)
        {
            // The scope supplies the global reference, channel and scope when it builds the
            // object, and the lambda hands all three to the internal constructor.
            scope.TryAddObjectFactoryMethod("Evbera.Calibrations.Magnifications.IMagnifications", (ObjectReference globalReference_, IChannel channel_, IScope scope_) => {
                return new ClientMagnifications(globalReference_, channel_, scope_);
            });
            return (IMagnifications)scope.CreatePrimaryObject("Evbera.Calibrations.Magnifications.IMagnifications", channel).ObjectAccessor;
        }
    }

    class ClientMagnifications : IClientObject, IMagnifications
    {
        /// <summary>
        /// Identity of this instance. Each request derives a new local reference from it as
        /// ExecutingObject, and Destroy passes it to DestroyObject.
        /// </summary>
        readonly ObjectReference localReference;
        /// <summary>
        /// One IClient per instance, built from the channel and scope. It carries every call, the
        /// enum renderers and the final DestroyObject.
        /// </summary>
        readonly IClient genericClient;
        internal ClientMagnifications(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Takes the type and lifetime from the global reference and passes in a new Object,
            // one per instance.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new Object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);
            // Covers each enumeration that MicroscopeSettings carries. Each name string must match
            // the Name used in the matching Generalize method and the name checked in the matching
            // ToString method.
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.ColumnOperatingMode", EvberaCalibrationsCommonColumnOperatingModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.EftemMode", EvberaCalibrationsCommonEftemModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.HolographyMode", EvberaCalibrationsCommonHolographyModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.IlluminationMode", EvberaCalibrationsCommonIlluminationModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.MagnificationMode", EvberaCalibrationsCommonMagnificationModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.ObjectiveMode", EvberaCalibrationsCommonObjectiveModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.ProbeMode", EvberaCalibrationsCommonProbeModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.ProjectorMode", EvberaCalibrationsCommonProjectorModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Common.XlMode", EvberaCalibrationsCommonXlModeToString);
        }

        /// <summary>
        /// Runs only if Destroy has not already suppressed finalization, and releases
        /// localReference through the same path as an explicit Destroy.
        /// </summary>
        ~ClientMagnifications()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference
        {
            get { return localReference; }
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IClientObject reference.
        /// GC.SuppressFinalize comes after DestroyObject, so if DestroyObject throws, finalization
        /// is not suppressed and the finalizer calls Destroy again later.
        /// </summary>
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            GC.SuppressFinalize(this);
        }

        public Evbera.Calibrations.Common.Version GetSoftwareVersion()
        {
            // Every remote method follows the same steps: build a request naming the method,
            // derive a fresh ExecutingObject reference, add any parameters, run PerformCall, raise
            // exceptions, and only then decode ReturnValue. This one sends no parameters.
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetSoftwareVersion";
            CallResponse response = genericClient.PerformCall(request);
            // The CustomException check must come first. The second check throws UnknownException
            // on any failure, so swapping them would turn every custom error into
            // UnknownException. ReturnValue is read only once both checks have passed.
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaCalibrationsCommonVersion(response.ReturnValue);
        }

        public Magnification GetMagnification(Evbera.Calibrations.Common.MicroscopeSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetMagnification";
            // Settings are packed before PerformCall, so a null settings value reaches
            // TypeChecker.CheckValueIsNotNull before anything is sent.
            CallParameter parameterSettings = new CallParameter("settings", GeneralizeEvberaCalibrationsCommonMicroscopeSettings(settings));
            request.AddParameter(parameterSettings);
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaCalibrationsMagnificationsMagnification(response.ReturnValue);
        }

        public List<Magnification> GetMagnifications(Evbera.Calibrations.Common.MicroscopeSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            // The request matches GetMagnification's except for the method name. The reply is
            // decoded as a list with one Magnification per element.
            request.MethodName = "GetMagnifications";
            CallParameter parameterSettings = new CallParameter("settings", GeneralizeEvberaCalibrationsCommonMicroscopeSettings(settings));
            request.AddParameter(parameterSettings);
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeListEvberaCalibrationsMagnificationsMagnification(response.ReturnValue);
        }

        GenericValue GeneralizeDouble(Double specificValue)
        {
            // Float64 is the wire kind for every Double member packed here: HighVoltage,
            // NominalMagnification and Rotation.
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Float64), specificValue);
        }

        GenericValue GeneralizeString(String specificValue)
        {
            // Unlike the value-type packers, strings go through a null check. CameraIdentification
            // is the only string member sent.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Sky.Rpc.Type(TypeKind.String), specificValue);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonColumnOperatingMode(Evbera.Calibrations.Common.ColumnOperatingMode specificValue)
        {
            // Enumerations travel as their Int32 value, tagged with the full enum type name and
            // Int32 as the underlying kind. For example, a member whose value is 2 is sent as
            // Int32 2. The cast does no range check, so a value with no named member is sent
            // unchanged. The same shape repeats for each enumeration below.
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enum) {
                Name = "Evbera.Calibrations.Common.ColumnOperatingMode",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (Int32)specificValue);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonEftemMode(Evbera.Calibrations.Common.EftemMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enum) {
                Name = "Evbera.Calibrations.Common.EftemMode",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (Int32)specificValue);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonHolographyMode(Evbera.Calibrations.Common.HolographyMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enum) {
                Name = "Evbera.Calibrations.Common.HolographyMode",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (Int32)specificValue);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonIlluminationMode(Evbera.Calibrations.Common.IlluminationMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enum) {
                Name = "Evbera.Calibrations.Common.IlluminationMode",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (Int32)specificValue);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonMagnificationMode(Evbera.Calibrations.Common.MagnificationMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enum) {
                Name = "Evbera.Calibrations.Common.MagnificationMode",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (Int32)specificValue);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonMicroscopeSettings(Evbera.Calibrations.Common.MicroscopeSettings specificStructure)
        {
            // The structure itself goes through the null check before any property is read.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Struct);
            GenericStructureMatter matter = new GenericStructureMatter();
            // Member ids 1 to 13 identify the fields within the structure and are added in id
            // order, each with its name. Changing an id, or the packer used for a field, changes
            // what the receiving side reads for that field.
            GenericStructureMember memberHighVoltage = new GenericStructureMember(1, "HighVoltage", GeneralizeDouble(specificStructure.HighVoltage));
            matter.AddMember(memberHighVoltage);
            GenericStructureMember memberColumnOperatingMode = new GenericStructureMember(2, "ColumnOperatingMode", GeneralizeEvberaCalibrationsCommonColumnOperatingMode(specificStructure.ColumnOperatingMode));
            matter.AddMember(memberColumnOperatingMode);
            GenericStructureMember memberObjectiveMode = new GenericStructureMember(3, "ObjectiveMode", GeneralizeEvberaCalibrationsCommonObjectiveMode(specificStructure.ObjectiveMode));
            matter.AddMember(memberObjectiveMode);
            GenericStructureMember memberProjectorMode = new GenericStructureMember(4, "ProjectorMode", GeneralizeEvberaCalibrationsCommonProjectorMode(specificStructure.ProjectorMode));
            matter.AddMember(memberProjectorMode);
            GenericStructureMember memberProbeMode = new GenericStructureMember(5, "ProbeMode", GeneralizeEvberaCalibrationsCommonProbeMode(specificStructure.ProbeMode));
            matter.AddMember(memberProbeMode);
            GenericStructureMember memberEftemMode = new GenericStructureMember(6, "EftemMode", GeneralizeEvberaCalibrationsCommonEftemMode(specificStructure.EftemMode));
            matter.AddMember(memberEftemMode);
            // A null CameraIdentification reaches the null check in GeneralizeString after the
            // first six members are built but before anything is sent.
            GenericStructureMember memberCameraIdentification = new GenericStructureMember(7, "CameraIdentification", GeneralizeString(specificStructure.CameraIdentification));
            matter.AddMember(memberCameraIdentification);
            GenericStructureMember memberMagnificationMode = new GenericStructureMember(8, "MagnificationMode", GeneralizeEvberaCalibrationsCommonMagnificationMode(specificStructure.MagnificationMode));
            matter.AddMember(memberMagnificationMode);
            GenericStructureMember memberXlMode = new GenericStructureMember(9, "XlMode", GeneralizeEvberaCalibrationsCommonXlMode(specificStructure.XlMode));
            matter.AddMember(memberXlMode);
            GenericStructureMember memberHolographyMode = new GenericStructureMember(10, "HolographyMode", GeneralizeEvberaCalibrationsCommonHolographyMode(specificStructure.HolographyMode));
            matter.AddMember(memberHolographyMode);
            GenericStructureMember memberIlluminationMode = new GenericStructureMember(11, "IlluminationMode", GeneralizeEvberaCalibrationsCommonIlluminationMode(specificStructure.IlluminationMode));
            matter.AddMember(memberIlluminationMode);
            GenericStructureMember memberNominalMagnification = new GenericStructureMember(12, "NominalMagnification", GeneralizeDouble(specificStructure.NominalMagnification));
            matter.AddMember(memberNominalMagnification);
            GenericStructureMember memberRotation = new GenericStructureMember(13, "Rotation", GeneralizeDouble(specificStructure.Rotation));
            matter.AddMember(memberRotation);
            // The result is tagged as a Struct with the full type name, the same form the
            // Specialize methods check on incoming structures.
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Struct, "Evbera.Calibrations.Common.MicroscopeSettings"), matter);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonObjectiveMode(Evbera.Calibrations.Common.ObjectiveMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enum) {
                Name = "Evbera.Calibrations.Common.ObjectiveMode",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (Int32)specificValue);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonProbeMode(Evbera.Calibrations.Common.ProbeMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enum) {
                Name = "Evbera.Calibrations.Common.ProbeMode",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (Int32)specificValue);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonProjectorMode(Evbera.Calibrations.Common.ProjectorMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enum) {
                Name = "Evbera.Calibrations.Common.ProjectorMode",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (Int32)specificValue);
        }

        GenericValue GeneralizeEvberaCalibrationsCommonXlMode(Evbera.Calibrations.Common.XlMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enum) {
                Name = "Evbera.Calibrations.Common.XlMode",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (Int32)specificValue);
        }

        void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            // Matches the exception type by exact string. Only the message is passed on, so the
            // local CustomException carries the remote message and none of the other error data.
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new CustomException(callResponse.ErrorData.Message);
            }
        }

        void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // Catch-all: any failure not already thrown as CustomException ends here, so no failed
            // response reaches return-value decoding.
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }

        Evbera.Calibrations.Common.Version SpecializeEvberaCalibrationsCommonVersion(GenericValue genericStructure)
        {
            // Checks that the value is a Struct named Version before casting Matter. All four
            // members are required and are read by ids 1 to 4, each as Int32.
            TypeChecker.Check(genericStructure, TypeKind.Struct, "Evbera.Calibrations.Common.Version");
            GenericStructureMatter matter = (GenericStructureMatter)genericStructure.Matter;
            Evbera.Calibrations.Common.Version result = new Evbera.Calibrations.Common.Version {
                Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", matter, 1)), 
                Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", matter, 2)), 
                Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", matter, 3)), 
                Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", matter, 4))
            };
            return result;
        }

        Calibration SpecializeEvberaCalibrationsMagnificationsCalibration(GenericValue genericStructure)
        {
            // Magnification and Rotation are Doubles, Date is read as Int64 and Source as Int32.
            // The Int64/Int32 split matters, because each primitive Specialize method checks the
            // kind and unboxes to exactly that type.
            TypeChecker.Check(genericStructure, TypeKind.Struct, "Evbera.Calibrations.Magnifications.Calibration");
            GenericStructureMatter matter = (GenericStructureMatter)genericStructure.Matter;
            Calibration result = new Calibration {
                Magnification = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Magnifications.Calibration", matter, 1)), 
                Rotation = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Magnifications.Calibration", matter, 2)), 
                Date = SpecializeInt64(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Magnifications.Calibration", matter, 3)), 
                Source = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Magnifications.Calibration", matter, 4))
            };
            return result;
        }

        Magnification SpecializeEvberaCalibrationsMagnificationsMagnification(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Struct, "Evbera.Calibrations.Magnifications.Magnification");
            GenericStructureMatter matter = (GenericStructureMatter)genericStructure.Matter;
            // Assigned only by TryGetOptionalMemberValue in the initializer below.
            GenericValue memberCalibration;
            // Nominal (id 1) and Display (id 2) are required. Calibration (id 3) is optional and
            // ends up null in two cases: when the member is absent, and when it is present but
            // null, which SpecializeOptionalEvberaCalibrationsMagnificationsCalibration maps to
            // null.
            Magnification result = new Magnification {
                Nominal = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Magnifications.Magnification", matter, 1)), 
                Display = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Magnifications.Magnification", matter, 2)), 
                Calibration = StructureMemberAccessor.TryGetOptionalMemberValue(matter, 3, out memberCalibration) ? SpecializeOptionalEvberaCalibrationsMagnificationsCalibration(memberCalibration) : null
            };
            return result;
        }

        Double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Float64);
            // Unboxing needs Value to hold exactly a boxed Double. A boxed Single or Int32, for
            // example, would throw InvalidCastException.
            return (Double)genericValue.Value;
        }

        Int32 SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (Int32)genericValue.Value;
        }

        Int64 SpecializeInt64(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int64);
            return (Int64)genericValue.Value;
        }

        List<Magnification> SpecializeListEvberaCalibrationsMagnificationsMagnification(GenericValue genericList)
        {
            // An empty list gives an empty result, not null. Each element must decode as a full
            // Magnification, so one bad element fails the whole list.
            TypeChecker.Check(genericList, TypeKind.List);
            GenericListMatter listMatter = (GenericListMatter)genericList.Matter;
            List<Magnification> result = new List<Magnification>();
            foreach (GenericValue items in listMatter.Elements)
            {
                Magnification itemsConverted = SpecializeEvberaCalibrationsMagnificationsMagnification(items);
                result.Add(itemsConverted);
            }
            return result;
        }

        Calibration SpecializeOptionalEvberaCalibrationsMagnificationsCalibration(GenericValue genericValue)
        {
            // Called with true, unlike the other struct checks. The next line then maps a null
            // value to null instead of decoding its members.
            TypeChecker.Check(genericValue, TypeKind.Struct, "Evbera.Calibrations.Magnifications.Calibration", true);
            return genericValue.IsNull ? null : SpecializeEvberaCalibrationsMagnificationsCalibration(genericValue);
        }

        string EvberaCalibrationsCommonColumnOperatingModeToString(GenericValue genericValue)
        {
            // Reached through the registration in the constructor. After checking the enum name
            // and the Int32 underlying kind, it casts the value to the enum. Enum.ToString gives
            // the member name, or the number as text when no member has that value, so 99 becomes
            // "99".
            TypeChecker.Check(genericValue, TypeKind.Enum, "Evbera.Calibrations.Common.ColumnOperatingMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.ColumnOperatingMode)genericValue.Value).ToString();
        }

        string EvberaCalibrationsCommonEftemModeToString(GenericValue genericValue)
        {
            // Same check-and-cast pattern as the ColumnOperatingMode renderer, here for EftemMode.
            TypeChecker.Check(genericValue, TypeKind.Enum, "Evbera.Calibrations.Common.EftemMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.EftemMode)genericValue.Value).ToString();
        }

        string EvberaCalibrationsCommonHolographyModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enum, "Evbera.Calibrations.Common.HolographyMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.HolographyMode)genericValue.Value).ToString();
        }

        string EvberaCalibrationsCommonIlluminationModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enum, "Evbera.Calibrations.Common.IlluminationMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.IlluminationMode)genericValue.Value).ToString();
        }

        string EvberaCalibrationsCommonMagnificationModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enum, "Evbera.Calibrations.Common.MagnificationMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.MagnificationMode)genericValue.Value).ToString();
        }

        string EvberaCalibrationsCommonObjectiveModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enum, "Evbera.Calibrations.Common.ObjectiveMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.ObjectiveMode)genericValue.Value).ToString();
        }

        string EvberaCalibrationsCommonProbeModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enum, "Evbera.Calibrations.Common.ProbeMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.ProbeMode)genericValue.Value).ToString();
        }

        string EvberaCalibrationsCommonProjectorModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enum, "Evbera.Calibrations.Common.ProjectorMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.ProjectorMode)genericValue.Value).ToString();
        }

        string EvberaCalibrationsCommonXlModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enum, "Evbera.Calibrations.Common.XlMode", TypeKind.Int32);
            // Last of the nine renderers. Its type name must match the string registered for
            // XlMode in the constructor.
            return ((Evbera.Calibrations.Common.XlMode)genericValue.Value).ToString();
        }
    }
}
