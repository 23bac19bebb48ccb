/*
 * Acts as the client-side proxy for the remote transformations service, turning each typed call
 * into a generic RPC request and the reply back into typed values or exceptions. Each public
 * method builds a CallRequest aimed at this proxy's local object reference, converts every
 * argument with a Generalize helper, and sends it through the shared IClient. The reply is checked
 * by a fixed chain of SpecializeAndThrow helpers, ending with a catch-all, before a Specialize
 * helper rebuilds the return value. The wire type names and member ids used when sending must
 * match those checked when receiving. The registered enumeration-to-string converters must match
 * them too.
 */
using System;
using System.Collections.Generic;
using Sky.CallContext.Clients;
using Sky.Rpc;
using Type = Sky.Rpc.Type;


namespace Evbera.Calibrations.Transformations
{
    /// <summary>
    /// Creation goes through a factory method registered on an IScope, and the constructor is
    /// internal, so callers reach this type only through ITransformations.
    /// </summary>
    class ClientTransformations : IClientObject, ITransformations
    {
        /// <summary>
        /// Identifies this proxy's object in every request it sends, and is the reference destroyed
        /// by IClientObject.Destroy.
        /// </summary>
        readonly ObjectReference localReference;
        /// <summary>
        /// Shared by every call and by Destroy, so it must be assigned before any other member
        /// runs.
        /// </summary>
        readonly IClient genericClient;

        /// <summary>
        /// Receives the global reference, channel and scope from the factory lambda registered in
        /// ClientTransformationsFactory.
        /// </summary>
        internal ClientTransformations(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // The reference gets a fresh placeholder object and no owner, but keeps the object
            // type and lifetime of the global reference, so the local proxy mirrors the server
            // object's lifetime settings.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new Object(), owner: null, objectLifetime: globalReference.ObjectLifetime);
            // The client is tied to both the channel and the scope given here, so every call this
            // proxy makes uses that connection and scope.
            genericClient = ClientFactory.CreateClient(channel, scope);
            // Each converter is keyed by the exact wire name of an enumeration, so the generic
            // client can render values of that type as text. A name here that differs from the one
            // used in Generalize or Check would leave that enumeration without a converter.
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.ColumnOperatingMode", EvberaCalibrationsTransformationsColumnOperatingModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.CoordinateSystemType", EvberaCalibrationsTransformationsCoordinateSystemTypeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.EftemMode", EvberaCalibrationsTransformationsEftemModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.HolographyMode", EvberaCalibrationsTransformationsHolographyModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.IlluminationMode", EvberaCalibrationsTransformationsIlluminationModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.MagnificationMode", EvberaCalibrationsTransformationsMagnificationModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.ObjectiveMode", EvberaCalibrationsTransformationsObjectiveModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.ProbeMode", EvberaCalibrationsTransformationsProbeModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.ProjectorMode", EvberaCalibrationsTransformationsProjectorModeToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.Calibrations.Transformations.Calibrations", EvberaCalibrationsTransformationsCalibrationsToString);
        }

        /// <summary>
        /// Runs only when Destroy was never called explicitly, because Destroy suppresses
        /// finalization.
        /// </summary>
        ~ClientTransformations()
        {
            ((IClientObject)this).Destroy();
        }

        /// <summary>
        /// The same reference object is returned every time, and each call copies it into a new
        /// local reference for its request.
        /// </summary>
        public ObjectReference LocalReference
        {
            get
            {
                return localReference;
            }
        }

        /// <summary>
        /// Implemented explicitly, so it is reached through IClientObject, as the finalizer does
        /// with its cast.
        /// </summary>
        void IClientObject.Destroy()
        {
            // Asks the generic client to release the remote object behind this proxy's reference.
            genericClient.DestroyObject(localReference);
            // Suppressing finalization after an explicit Destroy keeps the finalizer from calling
            // DestroyObject a second time for the same reference.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sends the point v and the microscope settings to the server and returns the transformed
        /// point.
        /// </summary>
        public Vector2D Transform(CoordinateSystemType from, CoordinateSystemType to, Vector2D v, TransformationMicroscopeSettings settings)
        {
            // The request carries only the method name and the named, generalized arguments, so
            // the method name and each parameter name must match what the server expects.
            CallRequest request = new CallRequest();
            // Each call uses a new local reference built from LocalReference rather than the
            // stored instance itself.
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "Transform";

            // Enumerations are sent as Int32 values tagged with their type name. The same helper
            // serves both from and to, since both are coordinate system types.
            CallParameter fromParameter = new CallParameter("from", GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(from));
            request.AddParameter(fromParameter);

            CallParameter toParameter = new CallParameter("to", GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(to));
            request.AddParameter(toParameter);

            // A null v is checked by TypeChecker inside the helper before its X and Y are read.
            CallParameter vParameter = new CallParameter("v", GeneralizeEvberaCalibrationsTransformationsVector2D(v));
            request.AddParameter(vParameter);

            // The settings structure is flattened into twelve numbered members; see its Generalize
            // helper.
            CallParameter settingsParameter = new CallParameter("settings", GeneralizeEvberaCalibrationsTransformationsTransformationMicroscopeSettings(settings));
            request.AddParameter(settingsParameter);

            // PerformCall returns a response whether or not the remote call failed, so failure has
            // to be detected by the checks that follow.
            CallResponse response = genericClient.PerformCall(request);
            // Each specific check throws only when the response is a failure with exactly that
            // exception type name. Example: a failure typed
            // "Evbera.Calibrations.Exceptions.NotImplemented" passes the first two checks and is
            // thrown as NotImplemented by the third.
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationNotAvailable(response);
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(response);
            SpecializeAndThrowEvberaCalibrationsExceptionsNotImplemented(response);
            // Any failure left unmatched is thrown as UnknownException with the server's message,
            // so this check must stay last or it would hide the specific types.
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            // Reached only on success, since the last check throws on every failure.
            return SpecializeEvberaCalibrationsTransformationsVector2D(response.ReturnValue);
        }

        /// <summary>
        /// Asks whether the from-to transformation can be performed under the given settings, and
        /// which calibrations are missing if not.
        /// </summary>
        public CalibrationResult IsTransformationCalibrated(CoordinateSystemType from, CoordinateSystemType to, TransformationMicroscopeSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "IsTransformationCalibrated";

            CallParameter fromParameter = new CallParameter("from", GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(from));
            request.AddParameter(fromParameter);

            CallParameter toParameter = new CallParameter("to", GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(to));
            request.AddParameter(toParameter);

            CallParameter settingsParameter = new CallParameter("settings", GeneralizeEvberaCalibrationsTransformationsTransformationMicroscopeSettings(settings));
            request.AddParameter(settingsParameter);

            // Only three checks follow here, so a failure typed CalibrationNotAvailable from this
            // call is thrown as UnknownException.
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(response);
            SpecializeAndThrowEvberaCalibrationsExceptionsNotImplemented(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaCalibrationsTransformationsCalibrationResult(response.ReturnValue);
        }

        /// <summary>
        /// Like the other enumeration helpers below, casts the value to Int32 and tags it with the
        /// enumeration's wire name and Int32 as its underlying kind.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsTransformationsColumnOperatingMode(ColumnOperatingMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Transformations.ColumnOperatingMode", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Example: a CoordinateSystemType whose integer value is 2 is sent as Int32 2 tagged with
        /// the CoordinateSystemType name.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsTransformationsCoordinateSystemType(CoordinateSystemType specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Transformations.CoordinateSystemType", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsTransformationsEftemMode(EftemMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Transformations.EftemMode", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsTransformationsHolographyMode(HolographyMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Transformations.HolographyMode", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsTransformationsIlluminationMode(IlluminationMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Transformations.IlluminationMode", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsTransformationsMagnificationMode(MagnificationMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Transformations.MagnificationMode", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsTransformationsObjectiveMode(ObjectiveMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Transformations.ObjectiveMode", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsTransformationsProbeMode(ProbeMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Transformations.ProbeMode", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
        }

        private GenericValue GeneralizeEvberaCalibrationsTransformationsProjectorMode(ProjectorMode specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.Calibrations.Transformations.ProjectorMode", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (Int32)specificValue);
        }

        /// <summary>
        /// Produces a structure value whose member ids run from 1 to 12 in the order added here.
        /// The receiving side can read members by these ids.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsTransformationsTransformationMicroscopeSettings(TransformationMicroscopeSettings specificStructure)
        {
            // The structure is checked before any of its members is read.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();

            // GeneralizeString runs the Text not-null check, so a null CameraIdentification is
            // caught there.
            GenericStructureMember genericMemberCameraIdentification = new GenericStructureMember(1, "CameraIdentification", GeneralizeString(specificStructure.CameraIdentification));
            genericStructureMatter.AddMember(genericMemberCameraIdentification);

            GenericStructureMember genericMemberNominalMagnification = new GenericStructureMember(2, "NominalMagnification", GeneralizeDouble(specificStructure.NominalMagnification));
            genericStructureMatter.AddMember(genericMemberNominalMagnification);

            GenericStructureMember genericMemberRotation = new GenericStructureMember(3, "Rotation", GeneralizeDouble(specificStructure.Rotation));
            genericStructureMatter.AddMember(genericMemberRotation);

            GenericStructureMember genericMemberColumnOperatingMode = new GenericStructureMember(4, "ColumnOperatingMode", GeneralizeEvberaCalibrationsTransformationsColumnOperatingMode(specificStructure.ColumnOperatingMode));
            genericStructureMatter.AddMember(genericMemberColumnOperatingMode);

            GenericStructureMember genericMemberEftemMode = new GenericStructureMember(5, "EftemMode", GeneralizeEvberaCalibrationsTransformationsEftemMode(specificStructure.EftemMode));
            genericStructureMatter.AddMember(genericMemberEftemMode);

            GenericStructureMember genericMemberHighVoltage = new GenericStructureMember(6, "HighVoltage", GeneralizeDouble(specificStructure.HighVoltage));
            genericStructureMatter.AddMember(genericMemberHighVoltage);

            GenericStructureMember genericMemberIlluminationMode = new GenericStructureMember(7, "IlluminationMode", GeneralizeEvberaCalibrationsTransformationsIlluminationMode(specificStructure.IlluminationMode));
            genericStructureMatter.AddMember(genericMemberIlluminationMode);

            GenericStructureMember genericMemberObjectiveMode = new GenericStructureMember(8, "ObjectiveMode", GeneralizeEvberaCalibrationsTransformationsObjectiveMode(specificStructure.ObjectiveMode));
            genericStructureMatter.AddMember(genericMemberObjectiveMode);

            GenericStructureMember genericMemberProbeMode = new GenericStructureMember(9, "ProbeMode", GeneralizeEvberaCalibrationsTransformationsProbeMode(specificStructure.ProbeMode));
            genericStructureMatter.AddMember(genericMemberProbeMode);

            GenericStructureMember genericMemberProjectorMode = new GenericStructureMember(10, "ProjectorMode", GeneralizeEvberaCalibrationsTransformationsProjectorMode(specificStructure.ProjectorMode));
            genericStructureMatter.AddMember(genericMemberProjectorMode);

            GenericStructureMember genericMemberHolographyMode = new GenericStructureMember(11, "HolographyMode", GeneralizeEvberaCalibrationsTransformationsHolographyMode(specificStructure.HolographyMode));
            genericStructureMatter.AddMember(genericMemberHolographyMode);

            GenericStructureMember genericMemberMagnificationMode = new GenericStructureMember(12, "MagnificationMode", GeneralizeEvberaCalibrationsTransformationsMagnificationMode(specificStructure.MagnificationMode));
            genericStructureMatter.AddMember(genericMemberMagnificationMode);

            // The structure's wire name is part of the type, so the server matches it by this
            // exact string.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.Calibrations.Transformations.TransformationMicroscopeSettings"), genericStructureMatter);
        }

        /// <summary>
        /// X gets member id 1 and Y gets id 2, the same ids
        /// SpecializeEvberaCalibrationsTransformationsVector2D reads back.
        /// </summary>
        private GenericValue GeneralizeEvberaCalibrationsTransformationsVector2D(Vector2D specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();

            GenericStructureMember genericMemberX = new GenericStructureMember(1, "X", GeneralizeDouble(specificStructure.X));
            genericStructureMatter.AddMember(genericMemberX);

            GenericStructureMember genericMemberY = new GenericStructureMember(2, "Y", GeneralizeDouble(specificStructure.Y));
            genericStructureMatter.AddMember(genericMemberY);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.Calibrations.Transformations.Vector2D"), genericStructureMatter);
        }

        /// <summary>
        /// Doubles go over the wire as Float64 values with no check, since a Double cannot be null.
        /// </summary>
        private GenericValue GeneralizeDouble(Double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Float64), specificValue);
        }

        /// <summary>
        /// Used here only for CameraIdentification.
        /// </summary>
        private GenericValue GeneralizeString(String specificValue)
        {
            // Unlike the Double helper, a string can be null, so it is checked against the Text
            // kind first.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.Text);
            return new GenericValue(new Type(TypeKind.Text), specificValue);
        }

        /// <summary>
        /// Leaves a successful response alone, and also a failure of any other exception type, so
        /// several such checks can run in sequence.
        /// </summary>
        private void SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationNotAvailable(CallResponse callResponse)
        {
            // The comparison is an exact, case-sensitive match on the full exception type name
            // sent by the server.
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CalibrationNotAvailable")
            {
                throw new global::Evbera.Calibrations.Exceptions.CalibrationNotAvailable(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CalibrationsReaderException")
            {
                throw new global::Evbera.Calibrations.Exceptions.CalibrationsReaderException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowEvberaCalibrationsExceptionsNotImplemented(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.NotImplemented")
            {
                throw new global::Evbera.Calibrations.Exceptions.NotImplemented(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Matches any failure regardless of type, turning it into UnknownException with the
        /// server's message.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // Only IsFailure is tested here, not the exception type name.
            if (callResponse.IsFailure)
            {
                throw new global::Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Rebuilds the result from member 1, a Bool, and member 2, a list of Calibrations values.
        /// </summary>
        private CalibrationResult SpecializeEvberaCalibrationsTransformationsCalibrationResult(GenericValue genericStructure)
        {
            // Confirms the value is a structure with the CalibrationResult wire name before the
            // unchecked cast of Matter on the next line.
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.Calibrations.Transformations.CalibrationResult");
            // The cast relies on the Check above having confirmed the Structure kind.
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            // Both members are fetched through GetRequiredMemberValue by id, with the structure
            // name passed in, and not by member name.
            return new CalibrationResult()
            {
                RequiredCalibrationsAvailable = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Transformations.CalibrationResult", genericStructureMatter, 1)),
                MissingCalibrations = SpecializeListEvberaCalibrationsTransformationsCalibrations(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Transformations.CalibrationResult", genericStructureMatter, 2))
            };
        }

        /// <summary>
        /// Used for each element of the MissingCalibrations list.
        /// </summary>
        private Calibrations SpecializeEvberaCalibrationsTransformationsCalibrations(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.Calibrations", Sky.Rpc.TypeKind.Int32);
            // The Check above confirms an Int32-based enumeration with this name, so the stored
            // value is converted straight to Calibrations.
            return (Calibrations)genericValue.Value;
        }

        /// <summary>
        /// Reads member ids 1 and 2 as X and Y, matching the ids
        /// GeneralizeEvberaCalibrationsTransformationsVector2D writes.
        /// </summary>
        private Vector2D SpecializeEvberaCalibrationsTransformationsVector2D(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.Calibrations.Transformations.Vector2D");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Vector2D()
            {
                X = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Transformations.Vector2D", genericStructureMatter, 1)),
                Y = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.Calibrations.Transformations.Vector2D", genericStructureMatter, 2))
            };
        }

        /// <summary>
        /// Checks the Bool kind and then casts the stored value.
        /// </summary>
        private Boolean SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Bool);
            return (Boolean)genericValue.Value;
        }

        /// <summary>
        /// Checks the Float64 kind and then casts the stored value to Double.
        /// </summary>
        private Double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Float64);
            return (Double)genericValue.Value;
        }

        /// <summary>
        /// Converts a generic List value into a typed list, element by element.
        /// </summary>
        private List<Calibrations> SpecializeListEvberaCalibrationsTransformationsCalibrations(GenericValue genericList)
        {
            TypeChecker.Check(genericList, TypeKind.List);
            GenericListMatter genericListMatter = (GenericListMatter)genericList.Matter;
            // A reply with no elements yields an empty list rather than null.
            List<Calibrations> result = new List<Calibrations>();
            // Elements keep their order, and each one goes through the enumeration Check, so one
            // element of the wrong type stops the whole conversion.
            foreach(GenericValue elemevt in genericListMatter.Elements)
            {
              Calibrations item = SpecializeEvberaCalibrationsTransformationsCalibrations(elemevt);
              result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Registered in the constructor; checks that the value is this enumeration and returns the
        /// enum member's name through ToString.
        /// </summary>
        private String EvberaCalibrationsTransformationsColumnOperatingModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.ColumnOperatingMode", Sky.Rpc.TypeKind.Int32);
            // An integer with no named member in the enumeration comes out from ToString as its
            // number.
            return ((ColumnOperatingMode)genericValue.Value).ToString();
        }

        private String EvberaCalibrationsTransformationsCoordinateSystemTypeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.CoordinateSystemType", Sky.Rpc.TypeKind.Int32);
            return ((CoordinateSystemType)genericValue.Value).ToString();
        }

        private String EvberaCalibrationsTransformationsEftemModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.EftemMode", Sky.Rpc.TypeKind.Int32);
            return ((EftemMode)genericValue.Value).ToString();
        }

        private String EvberaCalibrationsTransformationsHolographyModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.HolographyMode", Sky.Rpc.TypeKind.Int32);
            return ((HolographyMode)genericValue.Value).ToString();
        }

        private String EvberaCalibrationsTransformationsIlluminationModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.IlluminationMode", Sky.Rpc.TypeKind.Int32);
            return ((IlluminationMode)genericValue.Value).ToString();
        }

        private String EvberaCalibrationsTransformationsMagnificationModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.MagnificationMode", Sky.Rpc.TypeKind.Int32);
            return ((MagnificationMode)genericValue.Value).ToString();
        }

        private String EvberaCalibrationsTransformationsObjectiveModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.ObjectiveMode", Sky.Rpc.TypeKind.Int32);
            return ((ObjectiveMode)genericValue.Value).ToString();
        }

        private String EvberaCalibrationsTransformationsProbeModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.ProbeMode", Sky.Rpc.TypeKind.Int32);
            return ((ProbeMode)genericValue.Value).ToString();
        }

        private String EvberaCalibrationsTransformationsProjectorModeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.ProjectorMode", Sky.Rpc.TypeKind.Int32);
            return ((ProjectorMode)genericValue.Value).ToString();
        }

        /// <summary>
        /// The last converter registered, for the Calibrations enumeration that makes up
        /// CalibrationResult.MissingCalibrations.
        /// </summary>
        private String EvberaCalibrationsTransformationsCalibrationsToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.Calibrations", Sky.Rpc.TypeKind.Int32);
            return ((Calibrations)genericValue.Value).ToString();
        }
    }
}
