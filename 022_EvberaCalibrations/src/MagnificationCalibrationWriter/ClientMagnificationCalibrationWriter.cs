/*
 * Client-side proxy for a remote magnification calibration writer. SetCalibrations turns
 * microscope settings and a list of calibrations into generic structure and list values and sends
 * both in one CallRequest. GetSoftwareVersion sends a request with no arguments and rebuilds a
 * Version from the returned structure. The generalizers break the specific types down into
 * doubles, ints, strings and Int32-backed enumerations, and the specializers run the reverse path.
 * The constructor registers enum-to-string callbacks with the generic client, and Destroy or the
 * finalizer releases the object behind the local reference.
 */
using Evbera.Calibrations.Common;
using Evbera.Calibrations.Exceptions;
using Evbera.Calibrations.MagnificationCalibrationWriter;
using Evbera.Calibrations.Magnifications;
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using System.Collections.Generic;

namespace Evbera.Calibrations.MagnificationCalibrationWriter
{
    internal class ClientMagnificationCalibrationWriter : IClientObject, IMagnificationCalibrationWriter
    {
        /// <summary>
        /// Takes its type and lifetime from the global reference plus a fresh object; it is the
        /// executing object of every call and is passed to DestroyObject.
        /// </summary>
        private readonly ObjectReference localReference;
        private readonly IClient genericClient;

        internal ClientMagnificationCalibrationWriter(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            // The enumeration registrations below are made on this client, so it has to be created
            // before them.
            genericClient = ClientFactory.CreateClient(channel, scope);
            // Each of the nine enumerations used by MicroscopeSettings gets a callback, keyed by
            // its full type name, that turns a generic enum value into its member name through the
            // matching private ToString method below.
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
        /// Finalizer fallback: if Destroy was never called, the object behind the local reference
        /// is destroyed when the proxy is collected.
        /// </summary>
        ~ClientMagnificationCalibrationWriter()
        {
            ((IClientObject)this).Destroy();
        }

        // IClientObject

        public ObjectReference LocalReference
        {
            get { return localReference; }
        }

        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            // Stops the finalizer after an explicit Destroy, so DestroyObject is not sent twice
            // for the same reference.
            System.GC.SuppressFinalize(this);
        }

        // IMagnificationCalibrationWriter

        public void SetCalibrations(MicroscopeSettings settings, List<MagnificationCalibration> calibrations)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetCalibrations";
            CallParameter callParameter;
            // Settings become a thirteen-member structure and calibrations a list of four-member
            // structures. A null settings, list, list element or camera string reaches
            // TypeChecker.CheckValueIsNotNull during this conversion, before PerformCall is
            // reached.
            callParameter = new CallParameter("settings", GeneralizeEvberaCalibrationsCommonMicroscopeSettings(settings));
            callRequest.AddParameter(callParameter);
            callParameter = new CallParameter("calibrations", GeneralizeListEvberaCalibrationsMagnificationCalibrationWriterMagnificationCalibration(calibrations));
            callRequest.AddParameter(callParameter);
            CallResponse callResponse = genericClient.PerformCall(callRequest);
            // Order matters: InvalidArgumentException and CalibrationAccessException are matched
            // by exact type name before the UnknownException check, which throws for any failure
            // still left.
            SpecializeAndThrowSkyExceptionsInvalidArgumentException(callResponse);
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationAccessException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        public Version GetSoftwareVersion()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";
            CallResponse callResponse = genericClient.PerformCall(callRequest);
            // Only a Sky CustomException is mapped by name here; any other failure becomes
            // UnknownException.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Reached only on success, since both checks above throw on any failure; the
            // specializer then requires the return value to be a Version structure.
            return SpecializeEvberaCalibrationsCommonVersion(callResponse.ReturnValue);
        }

        // Generalizers

        private GenericValue GeneralizeEvberaCalibrationsCommonColumnOperatingMode(ColumnOperatingMode specificValue)
        {
            // An enumeration travels as its Int32 value tagged with the enum's full name and an
            // Int32 underlying kind. For example, a value whose number is 2 is sent as 2 with Name
            // set to Evbera.Calibrations.Common.ColumnOperatingMode; the other enum generalizers
            // follow the same pattern.
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.ColumnOperatingMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsCommonEftemMode(EftemMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.EftemMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsCommonHolographyMode(HolographyMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.HolographyMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsCommonIlluminationMode(IlluminationMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.IlluminationMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsCommonMagnificationMode(MagnificationMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.MagnificationMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsCommonMicroscopeSettings(MicroscopeSettings specificStructure)
        {
            // The structure is checked before any of its members are read.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericMatter = new GenericStructureMatter();
            // Each member carries an ordinal from 1 to 13, a name and its generic value. The
            // Version specializer below reads members back by ordinal in the same way, so
            // renumbering changes the layout of what is sent.
            GenericStructureMember genericHighVoltageMember = new GenericStructureMember(1, "HighVoltage", GeneralizeDouble(specificStructure.HighVoltage));
            genericMatter.AddMember(genericHighVoltageMember);
            GenericStructureMember genericColumnOperatingModeMember = new GenericStructureMember(2, "ColumnOperatingMode", GeneralizeEvberaCalibrationsCommonColumnOperatingMode(specificStructure.ColumnOperatingMode));
            genericMatter.AddMember(genericColumnOperatingModeMember);
            GenericStructureMember genericObjectiveModeMember = new GenericStructureMember(3, "ObjectiveMode", GeneralizeEvberaCalibrationsCommonObjectiveMode(specificStructure.ObjectiveMode));
            genericMatter.AddMember(genericObjectiveModeMember);
            GenericStructureMember genericProjectorModeMember = new GenericStructureMember(4, "ProjectorMode", GeneralizeEvberaCalibrationsCommonProjectorMode(specificStructure.ProjectorMode));
            genericMatter.AddMember(genericProjectorModeMember);
            GenericStructureMember genericProbeModeMember = new GenericStructureMember(5, "ProbeMode", GeneralizeEvberaCalibrationsCommonProbeMode(specificStructure.ProbeMode));
            genericMatter.AddMember(genericProbeModeMember);
            GenericStructureMember genericEftemModeMember = new GenericStructureMember(6, "EftemMode", GeneralizeEvberaCalibrationsCommonEftemMode(specificStructure.EftemMode));
            genericMatter.AddMember(genericEftemModeMember);
            // CameraIdentification is the only string member, so it is the only settings member
            // that gets its own null check, inside GeneralizeString.
            GenericStructureMember genericCameraIdentificationMember = new GenericStructureMember(7, "CameraIdentification", GeneralizeString(specificStructure.CameraIdentification));
            genericMatter.AddMember(genericCameraIdentificationMember);
            GenericStructureMember genericMagnificationModeMember = new GenericStructureMember(8, "MagnificationMode", GeneralizeEvberaCalibrationsCommonMagnificationMode(specificStructure.MagnificationMode));
            genericMatter.AddMember(genericMagnificationModeMember);
            GenericStructureMember genericXlModeMember = new GenericStructureMember(9, "XlMode", GeneralizeEvberaCalibrationsCommonXlMode(specificStructure.XlMode));
            genericMatter.AddMember(genericXlModeMember);
            GenericStructureMember genericHolographyModeMember = new GenericStructureMember(10, "HolographyMode", GeneralizeEvberaCalibrationsCommonHolographyMode(specificStructure.HolographyMode));
            genericMatter.AddMember(genericHolographyModeMember);
            GenericStructureMember genericIlluminationModeMember = new GenericStructureMember(11, "IlluminationMode", GeneralizeEvberaCalibrationsCommonIlluminationMode(specificStructure.IlluminationMode));
            genericMatter.AddMember(genericIlluminationModeMember);
            GenericStructureMember genericNominalMagnificationMember = new GenericStructureMember(12, "NominalMagnification", GeneralizeDouble(specificStructure.NominalMagnification));
            genericMatter.AddMember(genericNominalMagnificationMember);
            GenericStructureMember genericRotationMember = new GenericStructureMember(13, "Rotation", GeneralizeDouble(specificStructure.Rotation));
            genericMatter.AddMember(genericRotationMember);
            // The structure is tagged with the Common MicroscopeSettings type name.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.Calibrations.Common.MicroscopeSettings"), genericMatter);
        }

        private GenericValue GeneralizeEvberaCalibrationsCommonObjectiveMode(ObjectiveMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.ObjectiveMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsCommonProbeMode(ProbeMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.ProbeMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsCommonProjectorMode(ProjectorMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.ProjectorMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsCommonXlMode(XlMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.XlMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsMagnificationCalibrationWriterMagnificationCalibration(MagnificationCalibration specificStructure)
        {
            // Each calibration element gets its own null check, so a list holding a null entry
            // reaches TypeChecker here rather than being skipped.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericMatter = new GenericStructureMatter();
            GenericStructureMember genericNominalMagnificationMember = new GenericStructureMember(1, "NominalMagnification", GeneralizeDouble(specificStructure.NominalMagnification));
            genericMatter.AddMember(genericNominalMagnificationMember);
            GenericStructureMember genericCalibratedMagnificationMember = new GenericStructureMember(2, "CalibratedMagnification", GeneralizeDouble(specificStructure.CalibratedMagnification));
            genericMatter.AddMember(genericCalibratedMagnificationMember);
            GenericStructureMember genericCalibratedRotationMember = new GenericStructureMember(3, "CalibratedRotation", GeneralizeDouble(specificStructure.CalibratedRotation));
            genericMatter.AddMember(genericCalibratedRotationMember);
            // CalibrationSource is sent as a plain Int32, not as an enumeration.
            GenericStructureMember genericCalibrationSourceMember = new GenericStructureMember(4, "CalibrationSource", GeneralizeInt32(specificStructure.CalibrationSource));
            genericMatter.AddMember(genericCalibrationSourceMember);
            // This type name uses the MagnificationCalibrationWriter namespace, while
            // MicroscopeSettings is named under Common.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.Calibrations.MagnificationCalibrationWriter.MagnificationCalibration"), genericMatter);
        }

        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }

        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        private GenericValue GeneralizeListEvberaCalibrationsMagnificationCalibrationWriterMagnificationCalibration(List<MagnificationCalibration> specificList)
        {
            // An empty list passes this check and yields a list value with no elements.
            TypeChecker.CheckValueIsNotNull(specificList, TypeKind.List, null);
            GenericListMatter genericMatter = new GenericListMatter();
            // Elements keep the list's order, and each one becomes a four-member structure.
            foreach (MagnificationCalibration specificElement in specificList)
            {
                GenericValue genericElement = GeneralizeEvberaCalibrationsMagnificationCalibrationWriterMagnificationCalibration(specificElement);
                genericMatter.AddElement(genericElement);
            }
            // The list type carries only TypeKind.List and no element type; each element carries
            // its own structure type name.
            return new GenericValue(new Type(TypeKind.List), genericMatter);
        }

        private GenericValue GeneralizeString(string specificValue)
        {
            // Strings are null-checked as TypeKind.String before they are wrapped.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        // Specializers

        private void SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationAccessException(CallResponse callResponse)
        {
            // Matches the full type name; only the Message is carried into the local
            // CalibrationAccessException.
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CalibrationAccessException")
            {
                throw new CalibrationAccessException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // Catch-all with no type test: any failed response reaching this point becomes
            // UnknownException, so every method calls it after its typed checks.
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsInvalidArgumentException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.InvalidArgumentException")
            {
                // Builds the Sky InvalidArgumentException from the remote message alone.
                throw new Sky.Exceptions.InvalidArgumentException(callResponse.ErrorData.Message);
            }
        }

        private Version SpecializeEvberaCalibrationsCommonVersion(GenericValue genericStructure)
        {
            // Confirms a structure named Evbera.Calibrations.Common.Version before the Matter cast
            // on the next line.
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.Calibrations.Common.Version");
            GenericStructureMatter genericMatter = (GenericStructureMatter)genericStructure.Matter;
            Version specificStructure = new Version
            {
                Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", genericMatter, 1)),
                Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", genericMatter, 2)),
                Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", genericMatter, 3)),
                Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", genericMatter, 4))
            };
            return specificStructure;
        }

        private int SpecializeInt32(GenericValue genericValue)
        {
            // Confirms the Int32 kind before Value is unboxed to int.
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (int)genericValue.Value;
        }

        // Private methods

        private string EvberaCalibrationsCommonColumnOperatingModeToString(GenericValue genericValue)
        {
            // Called through the registration made in the constructor. The check confirms the
            // Enumeration kind, the enum's full name and the Int32 underlying kind before Value is
            // cast to the enum; the other ToString methods below follow the same pattern for their
            // own enum.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ColumnOperatingMode", TypeKind.Int32);
            // The result is the .NET Enum.ToString text for the cast value.
            return ((ColumnOperatingMode)genericValue.Value).ToString();
        }

        private string EvberaCalibrationsCommonEftemModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.EftemMode", TypeKind.Int32);
            return ((EftemMode)genericValue.Value).ToString();
        }

        private string EvberaCalibrationsCommonHolographyModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.HolographyMode", TypeKind.Int32);
            return ((HolographyMode)genericValue.Value).ToString();
        }

        private string EvberaCalibrationsCommonIlluminationModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.IlluminationMode", TypeKind.Int32);
            return ((IlluminationMode)genericValue.Value).ToString();
        }

        private string EvberaCalibrationsCommonMagnificationModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.MagnificationMode", TypeKind.Int32);
            return ((MagnificationMode)genericValue.Value).ToString();
        }

        private string EvberaCalibrationsCommonObjectiveModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ObjectiveMode", TypeKind.Int32);
            return ((ObjectiveMode)genericValue.Value).ToString();
        }

        private string EvberaCalibrationsCommonProbeModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ProbeMode", TypeKind.Int32);
            return ((ProbeMode)genericValue.Value).ToString();
        }

        private string EvberaCalibrationsCommonProjectorModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ProjectorMode", TypeKind.Int32);
            return ((ProjectorMode)genericValue.Value).ToString();
        }

        private string EvberaCalibrationsCommonXlModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.XlMode", TypeKind.Int32);
            return ((XlMode)genericValue.Value).ToString();
        }
    }
}
