/*
 * Implements IFocusImage as a remote proxy, so each interface method becomes one request to a
 * remote object. A method builds a CallRequest that names the method and targets a reference
 * derived from this proxy's local reference. It converts any argument into a generic value with a
 * Generalize method and sends the request through the generic client. It then turns a failed
 * response into an exception and converts the return value back with a Specialize method. The
 * constructor registers a task factory, a task service and enum formatters before any call is
 * made. Destroy releases the remote object, whether it is called explicitly or from the finalizer.
 */
namespace Evbera.AutoStar.FocusImage
{
    /// <summary>
    /// Implements two interfaces: IClientObject covers the local reference and Destroy, and
    /// IFocusImage covers the remote operations. Instances are built by the factory delegate that
    /// ClientFocusImageFactory registers in the scope.
    /// </summary>
    internal class ClientFocusImage : Sky.Rpc.IClientObject, IFocusImage
    {
        /// <summary>
        /// Identifies this proxy. Every request's ExecutingObject is derived from it, and Destroy
        /// passes it to DestroyObject, so it must stay the same for the proxy's whole life.
        /// </summary>
        private readonly Sky.Rpc.ObjectReference localReference;
        /// <summary>
        /// Performs every call over the channel and scope given to the constructor, and also holds
        /// the enum-to-string methods registered below.
        /// </summary>
        private readonly Sky.Rpc.IClient genericClient;
        internal ClientFocusImage(Sky.Rpc.ObjectReference globalReference, Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
        {
            // The object type and lifetime come from the global reference, and a new object is
            // passed for each proxy, so two proxies for the same remote type still get separate
            // local references.
            localReference = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = Sky.Rpc.ClientFactory.CreateClient(channel, scope);
            // Tells the scope how to build ClientTask proxies for references of the ITask type
            // name. SpecializeTransientEvberaAutoStarCommonTaskITask casts a returned reference's
            // ObjectAccessor to ITask, so Task() depends on this registration.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", delegate (Sky.Rpc.ObjectReference globalReference_, Sky.Rpc.IChannel channel_, Sky.Rpc.IScope scope_)
            {
                return new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_);
            });
            // Registers a ServiceTask in the same scope under the same ITask type name as the
            // client factory above.
            scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            // Registers a formatter for each enumeration type this proxy exchanges. Each formatter
            // checks the generic value's kind, name and underlying type before it casts and
            // formats the value.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Calls Destroy through the interface because an explicit interface implementation cannot
        /// be called on this directly. It covers proxies that are dropped without an explicit
        /// Destroy.
        /// </summary>
        ~ClientFocusImage()
        {
            Sky.Rpc.IClientObject this_ = (Sky.Rpc.IClientObject)this;
            this_.Destroy();
        }

        public Sky.Rpc.ObjectReference LocalReference
        {
            get
            {
                return localReference;
            }
        }

        /// <summary>
        /// Asks the generic client to destroy the object behind localReference. It then suppresses
        /// finalization, so that after an explicit Destroy the finalizer does not call
        /// DestroyObject a second time.
        /// </summary>
        void Sky.Rpc.IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Converts settings into a nested generic structure before sending. A null Settings, or a
        /// null DefocusSettings or TiltSettings inside it, reaches TypeChecker.CheckValueIsNotNull
        /// before PerformCall, so no request is sent for it.
        /// </summary>
        public void SetSettings(Settings settings)
        {
            Sky.Rpc.CallRequest callRequest = new Sky.Rpc.CallRequest();
            // Each request gets a new reference created from LocalReference; the field itself is
            // not placed in the request.
            callRequest.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetSettings";
            Sky.Rpc.CallParameter settingsParameter = new Sky.Rpc.CallParameter("settings", GeneralizeEvberaAutoStarFocusImageSettings(settings));
            callRequest.AddParameter(settingsParameter);
            Sky.Rpc.CallResponse callResponse = genericClient.PerformCall(callRequest);
            // The custom check must run first, because the unknown-exception check throws on any
            // failure. In the reverse order a CustomException from the remote side would always
            // arrive as UnknownException.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        public Settings GetSettings()
        {
            Sky.Rpc.CallRequest callRequest = new Sky.Rpc.CallRequest();
            callRequest.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSettings";
            Sky.Rpc.CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // The return value must be a Settings structure. Its five members are read by number
            // and converted in turn, and the nested defocus and tilt structures are converted
            // recursively.
            return SpecializeEvberaAutoStarFocusImageSettings(callResponse.ReturnValue);
        }

        public Settings GetDefaultSettings()
        {
            Sky.Rpc.CallRequest callRequest = new Sky.Rpc.CallRequest();
            callRequest.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDefaultSettings";
            Sky.Rpc.CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Decoded exactly like GetSettings, so the defaults come back in the same Settings
            // shape with all five members.
            return SpecializeEvberaAutoStarFocusImageSettings(callResponse.ReturnValue);
        }

        public Result GetResult()
        {
            Sky.Rpc.CallRequest callRequest = new Sky.Rpc.CallRequest();
            callRequest.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetResult";
            Sky.Rpc.CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Result is converted in depth: its quality and message are read directly, and members
            // 2 and 3 are passed through the DefocusResult and TiltResult converters.
            return SpecializeEvberaAutoStarFocusImageResult(callResponse.ReturnValue);
        }

        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            Sky.Rpc.CallRequest callRequest = new Sky.Rpc.CallRequest();
            callRequest.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDiagnosticDataSettings";
            Sky.Rpc.CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
        }

        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
        {
            Sky.Rpc.CallRequest callRequest = new Sky.Rpc.CallRequest();
            callRequest.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetDiagnosticDataSettings";
            // The structure is built before the request is sent, so a null settings object or a
            // null RootDirectory stops the call before PerformCall.
            Sky.Rpc.CallParameter diagnosticDataSettingsParameter = new Sky.Rpc.CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
            callRequest.AddParameter(diagnosticDataSettingsParameter);
            Sky.Rpc.CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        /// <summary>
        /// Returns a proxy for a remote task rather than a data value. The response carries an
        /// object reference that is checked to be transient.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task()
        {
            Sky.Rpc.CallRequest callRequest = new Sky.Rpc.CallRequest();
            callRequest.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Task";
            Sky.Rpc.CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // The returned ITask is the ClientTask that the factory registered in the constructor
            // built for this reference.
            return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            Sky.Rpc.CallRequest callRequest = new Sky.Rpc.CallRequest();
            callRequest.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";
            Sky.Rpc.CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // The version arrives as a structure of four Int32 members, numbered 1 to 4.
            return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
        }

        /// <summary>
        /// Enums travel as an Enumeration type that carries the enum's full name and an Int32
        /// underlying kind. The value is cast to int, so an enum member whose numeric value is 2 is
        /// sent as 2.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (int)specificValue);
        }

        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (int)specificValue);
        }

        /// <summary>
        /// The member numbers 1 ImageFileFormat, 2 SaveStrategy and 3 RootDirectory must match the
        /// numbers read in SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings. Reordering
        /// them on only one side would swap fields on the wire.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
            Sky.Rpc.GenericStructureMatter genericStructure = new Sky.Rpc.GenericStructureMatter();
            Sky.Rpc.GenericStructureMember member1 = new Sky.Rpc.GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructure.AddMember(member1);
            Sky.Rpc.GenericStructureMember member2 = new Sky.Rpc.GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructure.AddMember(member2);
            // GeneralizeString rejects a null RootDirectory through its own null check.
            Sky.Rpc.GenericStructureMember member3 = new Sky.Rpc.GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericStructure.AddMember(member3);
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructure);
        }

        /// <summary>
        /// Uses two members, 1 for the iteration limit and 2 for the allowed Z offset, matching the
        /// numbers read back in SpecializeEvberaAutoStarFocusImageDefocusSettings.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarFocusImageDefocusSettings(DefocusSettings specificStructure)
        {
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
            Sky.Rpc.GenericStructureMatter genericStructure = new Sky.Rpc.GenericStructureMatter();
            Sky.Rpc.GenericStructureMember member1 = new Sky.Rpc.GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructure.AddMember(member1);
            Sky.Rpc.GenericStructureMember member2 = new Sky.Rpc.GenericStructureMember(2, "MaximumAllowedEucentricOffsetInZ", GeneralizeDouble(specificStructure.MaximumAllowedEucentricOffsetInZ));
            genericStructure.AddMember(member2);
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.DefocusSettings"), genericStructure);
        }

        /// <summary>
        /// The outer null check runs first, then each nested generalizer checks its own structure.
        /// A Settings object with a null TiltSettings therefore fails at the TiltSettings check,
        /// after DefocusSettings has already been converted.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarFocusImageSettings(Settings specificStructure)
        {
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
            Sky.Rpc.GenericStructureMatter genericStructure = new Sky.Rpc.GenericStructureMatter();
            Sky.Rpc.GenericStructureMember member1 = new Sky.Rpc.GenericStructureMember(1, "DefocusSettings", GeneralizeEvberaAutoStarFocusImageDefocusSettings(specificStructure.DefocusSettings));
            genericStructure.AddMember(member1);
            Sky.Rpc.GenericStructureMember member2 = new Sky.Rpc.GenericStructureMember(2, "TiltSettings", GeneralizeEvberaAutoStarFocusImageTiltSettings(specificStructure.TiltSettings));
            genericStructure.AddMember(member2);
            // The three flags take members 3 to 5, after the two nested structures, matching
            // SpecializeEvberaAutoStarFocusImageSettings.
            Sky.Rpc.GenericStructureMember member3 = new Sky.Rpc.GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            genericStructure.AddMember(member3);
            Sky.Rpc.GenericStructureMember member4 = new Sky.Rpc.GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructure.AddMember(member4);
            Sky.Rpc.GenericStructureMember member5 = new Sky.Rpc.GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericStructure.AddMember(member5);
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.Settings"), genericStructure);
        }

        /// <summary>
        /// Mirrors the defocus structure: member 1 is the iteration limit and member 2 is the
        /// allowed beam-to-pole-axis angle.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarFocusImageTiltSettings(TiltSettings specificStructure)
        {
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
            Sky.Rpc.GenericStructureMatter genericStructure = new Sky.Rpc.GenericStructureMatter();
            Sky.Rpc.GenericStructureMember member1 = new Sky.Rpc.GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructure.AddMember(member1);
            Sky.Rpc.GenericStructureMember member2 = new Sky.Rpc.GenericStructureMember(2, "MaximumAllowedBeamToObjectivePoleAxisAngle", GeneralizeDouble(specificStructure.MaximumAllowedBeamToObjectivePoleAxisAngle));
            genericStructure.AddMember(member2);
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.TiltSettings"), genericStructure);
        }

        /// <summary>
        /// Value-type primitives need no null check; only GeneralizeString performs one.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeBool(bool specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Bool), specificValue);
        }

        private Sky.Rpc.GenericValue GeneralizeDouble(double specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Double), specificValue);
        }

        private Sky.Rpc.GenericValue GeneralizeInt32(int specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Int32), specificValue);
        }

        private Sky.Rpc.GenericValue GeneralizeString(string specificValue)
        {
            // Strings are the one primitive that can be null here, so this check stops a null
            // before it is wrapped.
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificValue, Sky.Rpc.TypeKind.String);
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.String), specificValue);
        }

        /// <summary>
        /// Only a failure whose ExceptionType is exactly "Sky.Exceptions.CustomException" becomes a
        /// CustomException that carries the remote message. Any other failure returns from here and
        /// is handled by the next check.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(Sky.Rpc.CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                if (callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
                {
                    throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
                }
            }
        }

        /// <summary>
        /// Acts as the catch-all: any failure response that got past the custom check becomes
        /// UnknownException with the remote message. A successful response returns without effect.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(Sky.Rpc.CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// The checker confirms the Enumeration kind, the enum name and the Int32 underlying kind
        /// before the cast. The cast itself does not reject a number that has no named enum member.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }

        /// <summary>
        /// Members are looked up by number, 1 to 3. The structure's type name is passed to each
        /// lookup along with the matter.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            // Casting Matter to GenericStructureMatter relies on the Check above having confirmed
            // a Structure of this name.
            Sky.Rpc.GenericStructureMatter genericStructure_ = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructure_, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructure_, 2)),
                RootDirectory = SpecializeString(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructure_, 3))
            }
            ;
        }

        private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
        }

        /// <summary>
        /// Builds a Version from members 1 to 4. For example, members holding 2, 5, 0 and 17 give
        /// Major 2, Minor 5, Patch 0 and Build 17.
        /// </summary>
        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            Sky.Rpc.GenericStructureMatter genericStructure_ = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.Version
            {
                Major = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructure_, 1)),
                Minor = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructure_, 2)),
                Patch = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructure_, 3)),
                Build = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructure_, 4))
            };
        }

        /// <summary>
        /// Member 1 is the defocus quality, converted with the shared ResultQuality converter, and
        /// member 2 is the Z offset as a double.
        /// </summary>
        private DefocusResult SpecializeEvberaAutoStarFocusImageDefocusResult(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.DefocusResult");
            Sky.Rpc.GenericStructureMatter genericStructure_ = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new DefocusResult
            {
                Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.DefocusResult", genericStructure_, 1)),
                EucentricOffsetInZ = SpecializeDouble(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.DefocusResult", genericStructure_, 2))
            };
        }

        private DefocusSettings SpecializeEvberaAutoStarFocusImageDefocusSettings(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.DefocusSettings");
            Sky.Rpc.GenericStructureMatter genericStructure_ = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new DefocusSettings
            {
                MaximumNumberOfIterations = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.DefocusSettings", genericStructure_, 1)),
                MaximumAllowedEucentricOffsetInZ = SpecializeDouble(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.DefocusSettings", genericStructure_, 2))
            };
        }

        /// <summary>
        /// Reads four members: 1 quality, 2 defocus result, 3 tilt result and 4 message. The nested
        /// results go through their own Check and member lookup.
        /// </summary>
        private Result SpecializeEvberaAutoStarFocusImageResult(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.Result");
            Sky.Rpc.GenericStructureMatter genericStructure_ = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Result
            {
                Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Result", genericStructure_, 1)),
                DefocusResult = SpecializeEvberaAutoStarFocusImageDefocusResult(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Result", genericStructure_, 2)),
                TiltResult = SpecializeEvberaAutoStarFocusImageTiltResult(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Result", genericStructure_, 3)),
                Message = SpecializeString(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Result", genericStructure_, 4))
            };
        }

        /// <summary>
        /// The inverse of GeneralizeEvberaAutoStarFocusImageSettings, using the same member numbers
        /// 1 to 5.
        /// </summary>
        private Settings SpecializeEvberaAutoStarFocusImageSettings(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.Settings");
            Sky.Rpc.GenericStructureMatter genericStructure_ = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Settings
            {
                DefocusSettings = SpecializeEvberaAutoStarFocusImageDefocusSettings(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructure_, 1)),
                TiltSettings = SpecializeEvberaAutoStarFocusImageTiltSettings(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructure_, 2)),
                BeamDiameterChangeAllowed = SpecializeBool(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructure_, 3)),
                StageMovementAllowed = SpecializeBool(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructure_, 4)),
                CheckOnly = SpecializeBool(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructure_, 5))
            };
        }

        /// <summary>
        /// Has the same shape as DefocusResult: member 1 is the quality and member 2 is the
        /// beam-to-pole-axis angle as a double.
        /// </summary>
        private TiltResult SpecializeEvberaAutoStarFocusImageTiltResult(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.TiltResult");
            Sky.Rpc.GenericStructureMatter genericStructure_ = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new TiltResult
            {
                Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.TiltResult", genericStructure_, 1)),
                BeamToObjectivePoleAxisAngle = SpecializeDouble(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.TiltResult", genericStructure_, 2))
            };
        }

        /// <summary>
        /// The inverse of GeneralizeEvberaAutoStarFocusImageTiltSettings, using member numbers 1
        /// and 2.
        /// </summary>
        private TiltSettings SpecializeEvberaAutoStarFocusImageTiltSettings(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.TiltSettings");
            Sky.Rpc.GenericStructureMatter genericStructure_ = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new TiltSettings
            {
                MaximumNumberOfIterations = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.TiltSettings", genericStructure_, 1)),
                MaximumAllowedBeamToObjectivePoleAxisAngle = SpecializeDouble(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.TiltSettings", genericStructure_, 2))
            };
        }

        /// <summary>
        /// Each primitive converter checks the value's kind before casting Value, so a mismatch is
        /// reported by TypeChecker.Check instead of by the cast.
        /// </summary>
        private bool SpecializeBool(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Bool);
            return (bool)genericValue.Value;
        }

        private double SpecializeDouble(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Double);
            return (double)genericValue.Value;
        }

        private int SpecializeInt32(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Int32);
            return (int)genericValue.Value;
        }

        /// <summary>
        /// The kind is checked before the cast, which by itself does not reject a null Value.
        /// </summary>
        private string SpecializeString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.String);
            return (string)genericValue.Value;
        }

        /// <summary>
        /// Expects an ObjectReference value. Its ObjectAccessor is cast to ITask first, and then
        /// the reference is checked to have Transient lifetime before the proxy is returned.
        /// </summary>
        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(Sky.Rpc.GenericValue genericReference)
        {
            Sky.Rpc.TypeChecker.Check(genericReference, Sky.Rpc.TypeKind.ObjectReference);
            Sky.Rpc.ObjectReference globalReference = (Sky.Rpc.ObjectReference)genericReference.Matter;
            Evbera.AutoStar.Common.Task.ITask proxyObject = (Evbera.AutoStar.Common.Task.ITask)globalReference.ObjectAccessor;
            Sky.Rpc.ObjectReferenceChecker.Check(globalReference, Sky.Rpc.ObjectLifetime.Transient);
            return proxyObject;
        }

        /// <summary>
        /// Used through the converter registered in the constructor. Enum ToString gives the member
        /// name, or the plain number when no member matches, so an undefined value 7 becomes "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        /// <summary>
        /// Checks and formats ResultQuality the same way as the other enum formatters, for the
        /// quality fields of the result structures.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    }
}
