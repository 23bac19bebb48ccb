using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using SkyException = Sky.Exceptions;

namespace Evbera.AutoStar.RotationCenterOnImage
{
    internal class ClientRotationCenterOnImage : IClientObject, IRotationCenterOnImage
    {
        private readonly ObjectReference localReference;
        private readonly IClient genericClient;

        internal ClientRotationCenterOnImage(
            ObjectReference globalReference,
            IChannel channel,
            IScope scope)
        {
            localReference = ObjectReferenceFactory.CreateLocalReference(
                                globalReference.ObjectType,
                                new object(),
                                null,
                                globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);

            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.Common.Task.ITask",
                (globalReference_, channel_, scope_) => new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));

            scope.TryAddSpecificService(
                "Evbera.AutoStar.Common.Task.ITask",
                new Evbera.AutoStar.Common.Task.ServiceTask());

            genericClient.TryAddEnumerationToStringMethod(
                "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericClient.TryAddEnumerationToStringMethod(
                "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericClient.TryAddEnumerationToStringMethod(
                "Evbera.AutoStar.Common.Types.ResultQuality",
                EvberaAutoStarCommonTypesResultQualityToString);
        }

        ~ClientRotationCenterOnImage()
        {
            (this as IClientObject).Destroy();
        }

        public ObjectReference LocalReference => localReference;

        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            System.GC.SuppressFinalize(this);
        }

        public void SetSettings(Settings settings)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetSettings";
            CallParameter settingsCallParameter = new CallParameter(
                                                        "settings",
                                                        GeneralizeEvberaAutoStarRotationCenterOnImageSettings(settings));
            callRequest.AddParameter(settingsCallParameter);

            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        public Settings GetSettings()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSettings";

            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarRotationCenterOnImageSettings(callResponse.ReturnValue);
        }

        public Settings GetDefaultSettings()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDefaultSettings";

            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarRotationCenterOnImageSettings(callResponse.ReturnValue);
        }

        public Result GetResult()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetResult";

            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarRotationCenterOnImageResult(callResponse.ReturnValue);
        }

        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDiagnosticDataSettings";

            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
        }

        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetDiagnosticDataSettings";
            CallParameter diagnosticDataSettingsCallParameter = new CallParameter(
                                                                    "diagnosticDataSettings",
                                                                    GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
            callRequest.AddParameter(diagnosticDataSettingsCallParameter);

            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        public Evbera.AutoStar.Common.Task.ITask Task()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Task";

            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";

            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(
                new Type(TypeKind.Enumeration)
                {
                    Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                    EnumerationUnderlyingTypeKind = TypeKind.Int32
                },
                (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(
                new Type(TypeKind.Enumeration)
                {
                    Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                    EnumerationUnderlyingTypeKind = TypeKind.Int32
                },
                (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            GenericStructureMember ImageFileFormatMember = new GenericStructureMember(
                    1, //memberId
                    "ImageFileFormat",
                    GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructureMatter.AddMember(ImageFileFormatMember);
            GenericStructureMember SaveStrategyMember = new GenericStructureMember(
                    2, //memberId
                    "SaveStrategy",
                    GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructureMatter.AddMember(SaveStrategyMember);
            GenericStructureMember RootDirectoryMember = new GenericStructureMember(
                    3, //memberId
                    "RootDirectory",
                    GeneralizeString(specificStructure.RootDirectory));
            genericStructureMatter.AddMember(RootDirectoryMember);

            return new GenericValue(
                new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"),
                genericStructureMatter);
        }

        private GenericValue GeneralizeEvberaAutoStarRotationCenterOnImageSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            GenericStructureMember MaximumNumberOfIterationsMember = new GenericStructureMember(
                    1, //memberId
                    "MaximumNumberOfIterations",
                    GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructureMatter.AddMember(MaximumNumberOfIterationsMember);
            GenericStructureMember MaximumAllowedBeamToObjectivePoleAxisAngleMember = new GenericStructureMember(
                    2, //memberId
                    "MaximumAllowedBeamToObjectivePoleAxisAngle",
                    GeneralizeDouble(specificStructure.MaximumAllowedBeamToObjectivePoleAxisAngle));
            genericStructureMatter.AddMember(MaximumAllowedBeamToObjectivePoleAxisAngleMember);
            GenericStructureMember BeamDiameterChangeAllowedMember = new GenericStructureMember(
                    3, //memberId
                    "BeamDiameterChangeAllowed",
                    GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            genericStructureMatter.AddMember(BeamDiameterChangeAllowedMember);
            GenericStructureMember StageMovementAllowedMember = new GenericStructureMember(
                    4, //memberId
                    "StageMovementAllowed",
                    GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructureMatter.AddMember(StageMovementAllowedMember);
            GenericStructureMember CheckOnlyMember = new GenericStructureMember(
                    5, //memberId
                    "CheckOnly",
                    GeneralizeBool(specificStructure.CheckOnly));
            genericStructureMatter.AddMember(CheckOnlyMember);

            return new GenericValue(
                new Type(TypeKind.Structure, "Evbera.AutoStar.RotationCenterOnImage.Settings"),
                genericStructureMatter);
        }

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

        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new SkyException::CustomException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat) genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy) genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
                        {
                            ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1)),
                            SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2)),
                            RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3))
                        };
        }

        private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.ResultQuality) genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.Version
                        {
                            Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 1)),
                            Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 2)),
                            Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 3)),
                            Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 4))
                        };
        }

        private Result SpecializeEvberaAutoStarRotationCenterOnImageResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.RotationCenterOnImage.Result");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Result
                        {
                            Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Result", genericStructureMatter, 1)),
                            BeamToObjectivePoleAxisAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Result", genericStructureMatter, 2)),
                            Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Result", genericStructureMatter, 3))
                        };
        }

        private Settings SpecializeEvberaAutoStarRotationCenterOnImageSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.RotationCenterOnImage.Settings");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Settings
                        {
                            MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 1)),
                            MaximumAllowedBeamToObjectivePoleAxisAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 2)),
                            BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 3)),
                            StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 4)),
                            CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 5))
                        };
        }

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

        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.TransientReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            Evbera.AutoStar.Common.Task.ITask clientObject = (Evbera.AutoStar.Common.Task.ITask)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return clientObject;
        }

        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat) genericValue.Value).ToString();
        }

        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy) genericValue.Value).ToString();
        }

        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality) genericValue.Value).ToString();
        }
    }
}
