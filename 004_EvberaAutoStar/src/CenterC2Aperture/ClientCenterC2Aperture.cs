/*
 * Exposes CenterC2Aperture operations as ordinary methods by turning each one into a named
 * CallRequest on a generic Sky.Rpc client. Every public operation follows the same path. It builds
 * a request aimed at this object's local reference, encodes any argument into a GenericValue with
 * a Generalize method, performs the call, turns a failed response into an exception, and decodes
 * the return value with a Specialize method. The constructor creates the reference and client that
 * all calls share, and it registers the ITask factory and the enum name formatters in the scope.
 * Destroy, reached directly or from the finalizer, asks the client to destroy the object behind
 * the local reference.
 */
namespace Evbera.AutoStar.CenterC2Aperture
{
  using Evbera.AutoStar.Common.Task;
  using Evbera.AutoStar.Common.Types;
  using Sky.Rpc;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// The two readonly fields are set once in the constructor and shared by every call, and no other
  /// state is kept between calls.
  /// </summary>
  internal class ClientCenterC2Aperture : IClientObject, ICenterC2Aperture
  {
    [SuppressMessage("Usage", "CA1801:Review unused parameters")]
    internal ClientCenterC2Aperture(ObjectReference globalReference, IChannel channel, IScope scope)
    {
      // Takes ObjectType and ObjectLifetime from the global reference but pairs them with a fresh
      // object instance, so each proxy built here gets its own local reference; every call and
      // Destroy address the object through it.
      localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
      // One generic client per proxy, built from the channel and scope passed in; every
      // PerformCall and the DestroyObject in Destroy go through it.
      genericClient = ClientFactory.CreateClient(channel, scope);
      // Task() casts the returned reference's ObjectAccessor to ITask, so the scope needs a way to
      // build ITask objects under that type name; this lambda supplies ClientTask instances from
      // the reference, channel and scope it is given.
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) => new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));
      scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
      // Lets the generic client render values of the three enumerations used in this contract as
      // text; each formatter checks the value's kind and enum name before casting.
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
    }

    /// <summary>
    /// If Destroy was never called directly, the finalizer still makes the DestroyObject request
    /// for this proxy's reference.
    /// </summary>
    ~ClientCenterC2Aperture()
    {
      ((IClientObject)this).Destroy();
    }

    public ObjectReference LocalReference
    {
      get
      {
        return localReference;
      }
    }

    /// <summary>
    /// Reachable only through an IClientObject cast. SuppressFinalize comes after DestroyObject, so
    /// after a direct Destroy the finalizer does not repeat the request; if DestroyObject throws,
    /// finalization stays registered.
    /// </summary>
    void IClientObject.Destroy()
    {
      genericClient.DestroyObject(localReference);
      System.GC.SuppressFinalize(this);
    }

    public void SetSettings(Settings settings)
    {
      var callRequest = new CallRequest();
      // Each call builds its own ExecutingObject reference from LocalReference instead of passing
      // the field itself; every operation below repeats this pattern.
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "SetSettings";
      // Encoding runs before PerformCall, so the null checks on the Settings object, its
      // ApertureNames list and each name happen before any request is made.
      var parameter_settings = new CallParameter(
        "settings"
        , GeneralizeEvberaAutoStarCenterC2ApertureSettings(settings));
      callRequest.AddParameter(parameter_settings);
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      // Order matters: the first check throws CustomException only for failures whose
      // ExceptionType is exactly that name, and the second throws UnknownException for any failure
      // left; swapped, every failure would become UnknownException.
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    }

    public Settings GetSettings()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetSettings";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // TypeChecker checks the reply against the Settings structure name before the cast and
      // member reads.
      return SpecializeEvberaAutoStarCenterC2ApertureSettings(callResponse.ReturnValue);
    }

    public Settings GetDefaultSettings()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetDefaultSettings";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // Same wire shape as GetSettings; only the method name on the request differs, so both
      // decode through the one Settings specializer.
      return SpecializeEvberaAutoStarCenterC2ApertureSettings(callResponse.ReturnValue);
    }

    public Result GetResult()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetResult";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // Decodes Quality, the per-aperture list and Message; an empty list in the reply becomes an
      // empty List, not null.
      return SpecializeEvberaAutoStarCenterC2ApertureResult(callResponse.ReturnValue);
    }

    public DiagnosticDataSettings GetDiagnosticDataSettings()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetDiagnosticDataSettings";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
    }

    public void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings)
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "SetDiagnosticDataSettings";
      var parameter_diagnosticDataSettings = new CallParameter(
        "diagnosticDataSettings"
        , GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
      callRequest.AddParameter(parameter_diagnosticDataSettings);
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    }

    public ITask Task()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "Task";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // The reply carries a transient reference rather than a structure; the ITask returned is
      // that reference's ObjectAccessor, which is why the constructor registers the ClientTask
      // factory.
      return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
    }

    public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetSoftwareVersion";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // Reads Major, Minor, Patch and Build from members 1 to 4 of the Version structure.
      return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
    }

    /// <summary>
    /// Member ids 1 to 6 and the structure name form the wire contract and must match the server
    /// and SpecializeEvberaAutoStarCenterC2ApertureSettings; renumbering breaks decoding on
    /// either side.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCenterC2ApertureSettings(Settings specificStructure)
    {
      // The argument is checked for null before any member is read, and members are then added in
      // id order.
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
      var genericStructure = new GenericStructureMatter();
      var genericMember_MaximumNumberOfIterations = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
      genericStructure.AddMember(genericMember_MaximumNumberOfIterations);
      var genericMember_MaximumAllowedDistance = new GenericStructureMember(2, "MaximumAllowedDistance", GeneralizeDouble(specificStructure.MaximumAllowedDistance));
      genericStructure.AddMember(genericMember_MaximumAllowedDistance);
      // The list helper checks the list itself for null and then checks each name as it is
      // encoded.
      var genericMember_ApertureNames = new GenericStructureMember(3, "ApertureNames", GeneralizeListString(specificStructure.ApertureNames));
      genericStructure.AddMember(genericMember_ApertureNames);
      var genericMember_BeamDiameterChangeAllowed = new GenericStructureMember(4, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
      genericStructure.AddMember(genericMember_BeamDiameterChangeAllowed);
      var genericMember_StageMovementAllowed = new GenericStructureMember(5, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
      genericStructure.AddMember(genericMember_StageMovementAllowed);
      var genericMember_CheckOnly = new GenericStructureMember(6, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
      genericStructure.AddMember(genericMember_CheckOnly);
      return new GenericValue(
        new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.CenterC2Aperture.Settings")
        , genericStructure);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
    {
      // Enums go out as their Int32 value tagged with the full enum name, and the Specialize
      // methods below cast the number back. For example, a member with value 2 goes out as 2 and
      // comes back as 2, so the enum's numeric values are part of the contract.
      return new GenericValue(
        new Sky.Rpc.Type(TypeKind.Enumeration)
        {
          Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
          EnumerationUnderlyingTypeKind = TypeKind.Int32,
        }
        , (int)specificValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
    {
      return new GenericValue(
        new Sky.Rpc.Type(TypeKind.Enumeration)
        {
          Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
          EnumerationUnderlyingTypeKind = TypeKind.Int32,
        }
        , (int)specificValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
    {
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
      var genericStructure = new GenericStructureMatter();
      var genericMember_ImageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
      genericStructure.AddMember(genericMember_ImageFileFormat);
      var genericMember_SaveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
      genericStructure.AddMember(genericMember_SaveStrategy);
      var genericMember_RootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
      genericStructure.AddMember(genericMember_RootDirectory);
      return new GenericValue(
        new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings")
        , genericStructure);
    }

    private GenericValue GeneralizeBool(bool specificValue)
    {
      return new GenericValue(new Sky.Rpc.Type(TypeKind.Bool), specificValue);
    }

    private GenericValue GeneralizeDouble(double specificValue)
    {
      // Double pairs with Float64 and int with Int32 here; the Specialize counterparts unbox with
      // the same pairing, so both sides must change together.
      return new GenericValue(new Sky.Rpc.Type(TypeKind.Float64), specificValue);
    }

    private GenericValue GeneralizeInt32(int specificValue)
    {
      return new GenericValue(new Sky.Rpc.Type(TypeKind.Int32), specificValue);
    }

    private GenericValue GeneralizeListString(System.Collections.Generic.List<string> specificList)
    {
      // The list is checked for null, then each string is encoded in order; an empty list yields
      // an empty GenericListMatter. The list type names no element type, and each element carries
      // its own String tag.
      TypeChecker.CheckValueIsNotNull(specificList, TypeKind.List, null);
      var genericList = new GenericListMatter();
      foreach (var specificValue in specificList)
      {
        GenericValue genericElement = GeneralizeString(specificValue);
        genericList.AddElement(genericElement);
      }

      return new GenericValue(
        new Sky.Rpc.Type(TypeKind.List)
        , genericList);
    }

    private GenericValue GeneralizeString(string specificValue)
    {
      // Strings are the only scalar here that gets a null check, since bool, double and int cannot
      // be null.
      TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
      return new GenericValue(new Sky.Rpc.Type(TypeKind.String), specificValue);
    }

    private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
    {
      // Matches the exception type name exactly; only ErrorData.Message is carried into the new
      // exception.
      if (callResponse.IsFailure &&
          callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
      {
        throw new global::Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
      }
    }

    private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
    {
      // Catches any failed response that the custom check let through. On success neither check
      // throws, and the caller goes on to decode ReturnValue.
      if (callResponse.IsFailure)
      {
        throw new global::Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
      }
    }

    private ApertureResult SpecializeEvberaAutoStarCenterC2ApertureApertureResult(GenericValue genericStructure)
    {
      // Member 1 is Name and member 2 is OffCenterDistance; both are fetched by id with
      // GetRequiredMemberValue, so these ids must match the reply's layout.
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.CenterC2Aperture.ApertureResult");
      var structure = (GenericStructureMatter)genericStructure.Matter;
      return new ApertureResult
      {
        Name = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.ApertureResult", structure, 1)),
        OffCenterDistance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.ApertureResult", structure, 2))
      };
    }

    private Result SpecializeEvberaAutoStarCenterC2ApertureResult(GenericValue genericStructure)
    {
      // Ids 1 to 3 map to Quality, ApertureOffCenterDistances and Message; Quality goes through
      // the enum specializer, which casts without checking that the number is a defined member.
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.CenterC2Aperture.Result");
      var structure = (GenericStructureMatter)genericStructure.Matter;
      return new Result
      {
        Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Result", structure, 1)),
        ApertureOffCenterDistances = SpecializeListEvberaAutoStarCenterC2ApertureApertureResult(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Result", structure, 2)),
        Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Result", structure, 3))
      };
    }

    private Settings SpecializeEvberaAutoStarCenterC2ApertureSettings(GenericValue genericStructure)
    {
      // Decodes by the same ids the encoder writes. For example, id 4 is read as
      // BeamDiameterChangeAllowed, so if 4 carried StageMovementAllowed the two flags would swap
      // with no type mismatch, because both are Bool.
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.CenterC2Aperture.Settings");
      var structure = (GenericStructureMatter)genericStructure.Matter;
      return new Settings
      {
        MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", structure, 1)),
        MaximumAllowedDistance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", structure, 2)),
        ApertureNames = SpecializeListString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", structure, 3)),
        BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", structure, 4)),
        StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", structure, 5)),
        CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", structure, 6))
      };
    }

    private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
      // C# enum casts do no range check: an Int32 of 7 with no matching member still becomes a
      // DiagnosticDataImageFileFormat with value 7.
      return (DiagnosticDataImageFileFormat)genericValue.Value;
    }

    private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
      return (DiagnosticDataSaveStrategy)genericValue.Value;
    }

    private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
      // The Matter cast follows the TypeChecker call on the line above, which checks for the
      // Structure kind and this structure's name.
      var structure = (GenericStructureMatter)genericStructure.Matter;
      return new DiagnosticDataSettings
      {
        ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structure, 1)),
        SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structure, 2)),
        RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structure, 3))
      };
    }

    private ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
      return (ResultQuality)genericValue.Value;
    }

    private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
      var structure = (GenericStructureMatter)genericStructure.Matter;
      return new Evbera.AutoStar.Common.Types.Version
      {
        Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structure, 1)),
        Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structure, 2)),
        Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structure, 3)),
        Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structure, 4))
      };
    }

    private bool SpecializeBool(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Bool);
      // Unboxing needs an exact type match: a boxed Int32 read as bool throws
      // InvalidCastException, which is why the kind is checked first.
      return (bool)genericValue.Value;
    }

    private double SpecializeDouble(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Float64);
      // A Float64 value is unboxed as double here; a boxed Int32 in this field would not unbox to
      // double.
      return (double)genericValue.Value;
    }

    private int SpecializeInt32(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Int32);
      return (int)genericValue.Value;
    }

    private System.Collections.Generic.List<ApertureResult> SpecializeListEvberaAutoStarCenterC2ApertureApertureResult(GenericValue genericList)
    {
      // Builds a new list in reply order, and each element goes through the ApertureResult
      // structure check; an empty list in the reply gives an empty List.
      TypeChecker.Check(genericList, TypeKind.List);
      var list = (GenericListMatter)genericList.Matter;
      var specificList = new System.Collections.Generic.List<ApertureResult>();
      foreach (var specificValue in list.Elements)
      {
        ApertureResult specificElementValue = SpecializeEvberaAutoStarCenterC2ApertureApertureResult(specificValue);
        specificList.Add(specificElementValue);
      }

      return specificList;
    }

    private System.Collections.Generic.List<string> SpecializeListString(GenericValue genericList)
    {
      TypeChecker.Check(genericList, TypeKind.List);
      var list = (GenericListMatter)genericList.Matter;
      var specificList = new System.Collections.Generic.List<string>();
      foreach (var specificValue in list.Elements)
      {
        string specificElementValue = SpecializeString(specificValue);
        specificList.Add(specificElementValue);
      }

      return specificList;
    }

    private string SpecializeString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.String);
      // Unlike GeneralizeString, there is no null check on this path; a null Value cast to string
      // gives null rather than an exception.
      return (string)genericValue.Value;
    }

    private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
    {
      // The ObjectAccessor cast to ITask comes before the lifetime check, so an accessor of
      // another type fails at the cast before the Transient check is reached.
      TypeChecker.Check(genericReference, TypeKind.TransientRemoteReference);
      var reference = (ObjectReference)genericReference.Matter;
      var transient = (Evbera.AutoStar.Common.Task.ITask)reference.ObjectAccessor;
      ObjectReferenceChecker.Check(reference, ObjectLifetime.Transient);
      return transient;
    }

    /// <summary>
    /// Registered in the constructor. Enum ToString gives the member name, or the number for an
    /// undefined value; for example, 7 becomes "7".
    /// </summary>
    private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
      return ((DiagnosticDataImageFileFormat)genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
      return ((DiagnosticDataSaveStrategy)genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
      return ((ResultQuality)genericValue.Value).ToString();
    }

    /// <summary>
    /// Created once in the constructor; it identifies this proxy's object in every request and in
    /// DestroyObject.
    /// </summary>
    private readonly ObjectReference localReference;
    /// <summary>
    /// Performs every call and the destroy request; built from the channel and scope given to the
    /// constructor.
    /// </summary>
    private readonly IClient genericClient;
  }
}
