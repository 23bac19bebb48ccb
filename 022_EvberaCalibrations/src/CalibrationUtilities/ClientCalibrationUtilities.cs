/*
 * Marshals calls to the remote calibration utilities between the shared Evbera.Calibrations.Common
 * types and the RPC layer's GenericValue form. The constructor creates the local reference that
 * names this proxy and a generic client bound to the given channel and scope, and registers
 * enum-to-text converters with that client; both fields stay fixed afterwards. Outgoing arguments
 * pass through the Generalize helpers, which tag each value with a wire type name and kind.
 * Results come back through the Specialize helpers, which check that tag before casting. Destroy,
 * called directly or from the finalizer, releases the remote object through the same client.
 */
using System;
using Sky.Rpc;

namespace Evbera.Calibrations.CalibrationUtilities
{
    /// <summary>
    /// Client-side proxy for the remote ICalibrationUtilities object. Each public method builds a
    /// CallRequest, sends it through the generic client, turns a failed response into a local
    /// exception, and converts the returned generic value into the shared
    /// Evbera.Calibrations.Common types.
    /// </summary>
    internal class ClientCalibrationUtilities : IClientObject, Evbera.Calibrations.CalibrationUtilities.ICalibrationUtilities
    {
        /// <summary>
        /// Builds this proxy's own reference from the global reference's object type and lifetime,
        /// with a newly allocated Object as target, and creates a generic client bound to the given
        /// channel and scope; both go into readonly fields, so every later call and Destroy use the
        /// same pair.
        /// </summary>
        internal ClientCalibrationUtilities(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            this.localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new Object(), null, globalReference.ObjectLifetime);
            this.genericClient = ClientFactory.CreateClient(channel, scope);
            // Registers a text converter for each of the nine enumerations carried in
            // MicroscopeSettings; each key string must match the name the Generalize and
            // Specialize helpers use for that enum, for example Evbera.Calibrations.Common.XlMode
            // in all three places.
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
        /// Runs only when Destroy was never called or threw before reaching SuppressFinalize, so
        /// the remote object is still released through the same path.
        /// </summary>
        ~ClientCalibrationUtilities()
        {
            ((IClientObject)this).Destroy();
        }

        /// <summary>
        /// Every request's ExecutingObject is derived from this reference, and Destroy hands it to
        /// the client, so it stays fixed for the proxy's whole life.
        /// </summary>
        public ObjectReference LocalReference
        {
            get
            {
                return this.localReference;
            }
        }

        void IClientObject.Destroy()
        {
            this.genericClient.DestroyObject(this.localReference);
            // Suppression comes after DestroyObject, so if that call throws, the finalizer stays
            // registered and will attempt the release again.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Takes no arguments; the reply's structure members 1 to 13 are decoded by id into a new
        /// MicroscopeSettings.
        /// </summary>
        public Evbera.Calibrations.Common.MicroscopeSettings GetCurrentMicroscopeSettings()
        {
            CallRequest callRequest = new CallRequest();
            // A fresh ExecutingObject is derived from LocalReference for each request instead of
            // handing over the stored reference.
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetCurrentMicroscopeSettings";
            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            // Order matters: this specific check must come before the catch-all on the next line,
            // which throws UnknownException for any failure and would otherwise mask
            // CustomException.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Reached only on success, because the line above throws for every failed response.
            return SpecializeEvberaCalibrationsCommonMicroscopeSettings(callResponse.ReturnValue);
        }

        /// <summary>
        /// Maps CalibrationNotAvailable rather than CustomException, so a CustomException reported
        /// by the service reaches this caller as UnknownException.
        /// </summary>
        public Evbera.Calibrations.Common.Vector2D GetPhysicalPixelSize(Evbera.Calibrations.Common.MicroscopeSettings settings)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetPhysicalPixelSize";
            // Encoding runs before PerformCall, so a null settings or a null CameraIdentification
            // meets TypeChecker's null checks here on the client, and if those checks throw,
            // nothing is sent.
            CallParameter callParameter = new CallParameter("settings", GeneralizeEvberaCalibrationsCommonMicroscopeSettings(settings));
            callRequest.AddParameter(callParameter);
            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            // Placed before the catch-all for the same reason as in GetCurrentMicroscopeSettings.
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationNotAvailable(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Reply members 1 and 2 become X and Y.
            return SpecializeEvberaCalibrationsCommonVector2D(callResponse.ReturnValue);
        }

        /// <summary>
        /// Same error mapping as GetCurrentMicroscopeSettings; reply members 1 to 4 become Major,
        /// Minor, Patch and Build as Int32 values.
        /// </summary>
        public Evbera.Calibrations.Common.Version GetSoftwareVersion()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";
            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaCalibrationsCommonVersion(callResponse.ReturnValue);
        }

        /// <summary>
        /// Sends only the enum's Int32 number plus its type name. For example, a value numbered 2
        /// goes out as Int32 2 tagged ColumnOperatingMode, so both sides must agree on each
        /// member's number, not its name. Used for MicroscopeSettings member 2.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonColumnOperatingMode(Evbera.Calibrations.Common.ColumnOperatingMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.ColumnOperatingMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Same encoding as the ColumnOperatingMode helper; used for MicroscopeSettings member 6.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonEftemMode(Evbera.Calibrations.Common.EftemMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.EftemMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Same number-plus-name encoding; fills MicroscopeSettings member 10.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonHolographyMode(Evbera.Calibrations.Common.HolographyMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.HolographyMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Same number-plus-name encoding; fills MicroscopeSettings member 11.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonIlluminationMode(Evbera.Calibrations.Common.IlluminationMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.IlluminationMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Same number-plus-name encoding; fills MicroscopeSettings member 8.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonMagnificationMode(Evbera.Calibrations.Common.MagnificationMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.MagnificationMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// The member ids 1 to 13 are the wire contract and must match
        /// SpecializeEvberaCalibrationsCommonMicroscopeSettings and the service. The names are
        /// carried alongside them, but decoding looks members up by id alone.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonMicroscopeSettings(Evbera.Calibrations.Common.MicroscopeSettings specificStructure)
        {
            // Checked before any member is built, because every line below dereferences
            // specificStructure.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter genericMatter = new GenericStructureMatter();
            // Members are added in ascending id order; the doubles need no null check since Double
            // is a value type.
            GenericStructureMember genericMember_1 = new GenericStructureMember(1, "HighVoltage", GeneralizeDouble(specificStructure.HighVoltage));
            genericMatter.AddMember(genericMember_1);
            GenericStructureMember genericMember_2 = new GenericStructureMember(2, "ColumnOperatingMode", GeneralizeEvberaCalibrationsCommonColumnOperatingMode(specificStructure.ColumnOperatingMode));
            genericMatter.AddMember(genericMember_2);
            GenericStructureMember genericMember_3 = new GenericStructureMember(3, "ObjectiveMode", GeneralizeEvberaCalibrationsCommonObjectiveMode(specificStructure.ObjectiveMode));
            genericMatter.AddMember(genericMember_3);
            GenericStructureMember genericMember_4 = new GenericStructureMember(4, "ProjectorMode", GeneralizeEvberaCalibrationsCommonProjectorMode(specificStructure.ProjectorMode));
            genericMatter.AddMember(genericMember_4);
            GenericStructureMember genericMember_5 = new GenericStructureMember(5, "ProbeMode", GeneralizeEvberaCalibrationsCommonProbeMode(specificStructure.ProbeMode));
            genericMatter.AddMember(genericMember_5);
            GenericStructureMember genericMember_6 = new GenericStructureMember(6, "EftemMode", GeneralizeEvberaCalibrationsCommonEftemMode(specificStructure.EftemMode));
            genericMatter.AddMember(genericMember_6);
            // CameraIdentification is the one reference-typed member, so GeneralizeString's null
            // check applies only to it.
            GenericStructureMember genericMember_7 = new GenericStructureMember(7, "CameraIdentification", GeneralizeString(specificStructure.CameraIdentification));
            genericMatter.AddMember(genericMember_7);
            GenericStructureMember genericMember_8 = new GenericStructureMember(8, "MagnificationMode", GeneralizeEvberaCalibrationsCommonMagnificationMode(specificStructure.MagnificationMode));
            genericMatter.AddMember(genericMember_8);
            GenericStructureMember genericMember_9 = new GenericStructureMember(9, "XlMode", GeneralizeEvberaCalibrationsCommonXlMode(specificStructure.XlMode));
            genericMatter.AddMember(genericMember_9);
            GenericStructureMember genericMember_10 = new GenericStructureMember(10, "HolographyMode", GeneralizeEvberaCalibrationsCommonHolographyMode(specificStructure.HolographyMode));
            genericMatter.AddMember(genericMember_10);
            GenericStructureMember genericMember_11 = new GenericStructureMember(11, "IlluminationMode", GeneralizeEvberaCalibrationsCommonIlluminationMode(specificStructure.IlluminationMode));
            genericMatter.AddMember(genericMember_11);
            GenericStructureMember genericMember_12 = new GenericStructureMember(12, "NominalMagnification", GeneralizeDouble(specificStructure.NominalMagnification));
            genericMatter.AddMember(genericMember_12);
            GenericStructureMember genericMember_13 = new GenericStructureMember(13, "Rotation", GeneralizeDouble(specificStructure.Rotation));
            genericMatter.AddMember(genericMember_13);
            // The type name tagged here is the one the Specialize helper checks when the same
            // structure comes back in a reply.
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.Calibrations.Common.MicroscopeSettings"), genericMatter);
        }

        /// <summary>
        /// Same number-plus-name encoding; fills MicroscopeSettings member 3.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonObjectiveMode(Evbera.Calibrations.Common.ObjectiveMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.ObjectiveMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Same number-plus-name encoding; fills MicroscopeSettings member 5.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonProbeMode(Evbera.Calibrations.Common.ProbeMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.ProbeMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Same number-plus-name encoding; fills MicroscopeSettings member 4.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonProjectorMode(Evbera.Calibrations.Common.ProjectorMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.ProjectorMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Same number-plus-name encoding; fills MicroscopeSettings member 9.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsCommonXlMode(Evbera.Calibrations.Common.XlMode specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Common.XlMode", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Passes the value through unchanged, NaN and infinities included; no range check happens
        /// on the client.
        /// </summary>
        private GenericValue GeneralizeDouble(Double specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Double), specificValue);
        }

        private GenericValue GeneralizeString(String specificValue)
        {
            // Only null is checked here; the string's content is not inspected.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Sky.Rpc.Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Throws only when the response failed and its exception type name matches exactly;
        /// otherwise it returns so the caller's later checks can run.
        /// </summary>
        private void SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationNotAvailable(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CalibrationNotAvailable")
            {
                // Only ErrorData.Message is passed on to the local exception.
                throw new Evbera.Calibrations.Exceptions.CalibrationNotAvailable(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            // Same exact-name test as the CalibrationNotAvailable helper, for the Sky custom
            // exception type.
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Catch-all that ignores ExceptionType, so each caller runs it after its specific checks;
        /// on success it returns and the caller goes on to read ReturnValue.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Checks kind, name and Int32 underlying kind before unboxing. The cast does not test that
        /// the number is a declared member, so an unknown number from the service still yields a
        /// ColumnOperatingMode value.
        /// </summary>
        private Evbera.Calibrations.Common.ColumnOperatingMode SpecializeEvberaCalibrationsCommonColumnOperatingMode(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ColumnOperatingMode", TypeKind.Int32);
            return (Evbera.Calibrations.Common.ColumnOperatingMode)genericValue.Value;
        }

        /// <summary>
        /// Same check-then-cast pattern; decodes MicroscopeSettings member 6.
        /// </summary>
        private Evbera.Calibrations.Common.EftemMode SpecializeEvberaCalibrationsCommonEftemMode(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.EftemMode", TypeKind.Int32);
            return (Evbera.Calibrations.Common.EftemMode)genericValue.Value;
        }

        /// <summary>
        /// Same check-then-cast pattern; decodes MicroscopeSettings member 10.
        /// </summary>
        private Evbera.Calibrations.Common.HolographyMode SpecializeEvberaCalibrationsCommonHolographyMode(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.HolographyMode", TypeKind.Int32);
            return (Evbera.Calibrations.Common.HolographyMode)genericValue.Value;
        }

        /// <summary>
        /// Same check-then-cast pattern; decodes MicroscopeSettings member 11.
        /// </summary>
        private Evbera.Calibrations.Common.IlluminationMode SpecializeEvberaCalibrationsCommonIlluminationMode(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.IlluminationMode", TypeKind.Int32);
            return (Evbera.Calibrations.Common.IlluminationMode)genericValue.Value;
        }

        /// <summary>
        /// Same check-then-cast pattern; decodes MicroscopeSettings member 8.
        /// </summary>
        private Evbera.Calibrations.Common.MagnificationMode SpecializeEvberaCalibrationsCommonMagnificationMode(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.MagnificationMode", TypeKind.Int32);
            return (Evbera.Calibrations.Common.MagnificationMode)genericValue.Value;
        }

        /// <summary>
        /// Members are read by id in the initializer's left-to-right order, 1 to 13, so if a lookup
        /// or check throws, no later member is read and no object is returned.
        /// </summary>
        private Evbera.Calibrations.Common.MicroscopeSettings SpecializeEvberaCalibrationsCommonMicroscopeSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.Calibrations.Common.MicroscopeSettings");
            // The explicit cast throws InvalidCastException if Matter is not a
            // GenericStructureMatter, even after the tag check above has passed.
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.Calibrations.Common.MicroscopeSettings()
            {
                HighVoltage = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 1)),
                ColumnOperatingMode = SpecializeEvberaCalibrationsCommonColumnOperatingMode(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 2)),
                ObjectiveMode = SpecializeEvberaCalibrationsCommonObjectiveMode(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 3)),
                ProjectorMode = SpecializeEvberaCalibrationsCommonProjectorMode(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 4)),
                ProbeMode = SpecializeEvberaCalibrationsCommonProbeMode(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 5)),
                EftemMode = SpecializeEvberaCalibrationsCommonEftemMode(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 6)),
                CameraIdentification = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 7)),
                MagnificationMode = SpecializeEvberaCalibrationsCommonMagnificationMode(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 8)),
                XlMode = SpecializeEvberaCalibrationsCommonXlMode(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 9)),
                HolographyMode = SpecializeEvberaCalibrationsCommonHolographyMode(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 10)),
                IlluminationMode = SpecializeEvberaCalibrationsCommonIlluminationMode(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 11)),
                NominalMagnification = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 12)),
                Rotation = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.MicroscopeSettings", genericStructureMatter, 13))
            };
        }

        /// <summary>
        /// Same check-then-cast pattern; decodes MicroscopeSettings member 3.
        /// </summary>
        private Evbera.Calibrations.Common.ObjectiveMode SpecializeEvberaCalibrationsCommonObjectiveMode(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ObjectiveMode", TypeKind.Int32);
            return (Evbera.Calibrations.Common.ObjectiveMode)genericValue.Value;
        }

        /// <summary>
        /// Same check-then-cast pattern; decodes MicroscopeSettings member 5.
        /// </summary>
        private Evbera.Calibrations.Common.ProbeMode SpecializeEvberaCalibrationsCommonProbeMode(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ProbeMode", TypeKind.Int32);
            return (Evbera.Calibrations.Common.ProbeMode)genericValue.Value;
        }

        /// <summary>
        /// Same check-then-cast pattern; decodes MicroscopeSettings member 4.
        /// </summary>
        private Evbera.Calibrations.Common.ProjectorMode SpecializeEvberaCalibrationsCommonProjectorMode(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ProjectorMode", TypeKind.Int32);
            return (Evbera.Calibrations.Common.ProjectorMode)genericValue.Value;
        }

        /// <summary>
        /// Decodes the GetPhysicalPixelSize reply: X from id 1 and Y from id 2, both as doubles.
        /// </summary>
        private Evbera.Calibrations.Common.Vector2D SpecializeEvberaCalibrationsCommonVector2D(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.Calibrations.Common.Vector2D");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.Calibrations.Common.Vector2D()
            {
                X = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Vector2D", genericStructureMatter, 1)),
                Y = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Vector2D", genericStructureMatter, 2))
            };
        }

        /// <summary>
        /// Decodes the GetSoftwareVersion reply from four Int32 members, ids 1 to 4, read in that
        /// order.
        /// </summary>
        private Evbera.Calibrations.Common.Version SpecializeEvberaCalibrationsCommonVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.Calibrations.Common.Version");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.Calibrations.Common.Version()
            {
                Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", genericStructureMatter, 1)),
                Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", genericStructureMatter, 2)),
                Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", genericStructureMatter, 3)),
                Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Common.Version", genericStructureMatter, 4))
            };
        }

        /// <summary>
        /// Same check-then-cast pattern; decodes MicroscopeSettings member 9.
        /// </summary>
        private Evbera.Calibrations.Common.XlMode SpecializeEvberaCalibrationsCommonXlMode(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.XlMode", TypeKind.Int32);
            return (Evbera.Calibrations.Common.XlMode)genericValue.Value;
        }

        /// <summary>
        /// The kind check runs first because unboxing to Double succeeds only when the boxed value
        /// is exactly a Double.
        /// </summary>
        private Double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            return (Double)genericValue.Value;
        }

        /// <summary>
        /// Same pattern for Int32; a boxed value of any other numeric type would fail the unboxing.
        /// </summary>
        private Int32 SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (Int32)genericValue.Value;
        }

        /// <summary>
        /// Used for CameraIdentification, member 7 of MicroscopeSettings.
        /// </summary>
        private String SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (String)genericValue.Value;
        }

        /// <summary>
        /// Registered with the client in the constructor. It runs the same tag check as the
        /// Specialize helpers, then returns Enum.ToString of the cast value; a number matching no
        /// declared member is not rejected here.
        /// </summary>
        private String EvberaCalibrationsCommonColumnOperatingModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ColumnOperatingMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.ColumnOperatingMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// EftemMode converter, registered in the constructor under the same type name.
        /// </summary>
        private String EvberaCalibrationsCommonEftemModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.EftemMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.EftemMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// HolographyMode converter, registered in the constructor under the same type name.
        /// </summary>
        private String EvberaCalibrationsCommonHolographyModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.HolographyMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.HolographyMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// IlluminationMode converter, registered in the constructor under the same type name.
        /// </summary>
        private String EvberaCalibrationsCommonIlluminationModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.IlluminationMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.IlluminationMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// MagnificationMode converter, registered in the constructor under the same type name.
        /// </summary>
        private String EvberaCalibrationsCommonMagnificationModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.MagnificationMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.MagnificationMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// ObjectiveMode converter, registered in the constructor under the same type name.
        /// </summary>
        private String EvberaCalibrationsCommonObjectiveModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ObjectiveMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.ObjectiveMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// ProbeMode converter, registered in the constructor under the same type name.
        /// </summary>
        private String EvberaCalibrationsCommonProbeModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ProbeMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.ProbeMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// ProjectorMode converter, registered in the constructor under the same type name.
        /// </summary>
        private String EvberaCalibrationsCommonProjectorModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.ProjectorMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.ProjectorMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// XlMode converter, registered in the constructor under the same type name.
        /// </summary>
        private String EvberaCalibrationsCommonXlModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Common.XlMode", TypeKind.Int32);
            return ((Evbera.Calibrations.Common.XlMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// Identity of this proxy on the RPC layer; set once in the constructor and used by every
        /// call and by Destroy.
        /// </summary>
        private readonly ObjectReference localReference;
        /// <summary>
        /// Created for this proxy in the constructor from the channel and scope; it carries all
        /// calls, the enum converters and the release.
        /// </summary>
        private readonly IClient genericClient;
    }
}
