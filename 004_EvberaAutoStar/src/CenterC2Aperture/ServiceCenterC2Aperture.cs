/*
 * Adapts an ICenterC2Aperture implementation to a generic RPC dispatcher that works only with
 * untyped GenericValue data. Bind registers one handler for each interface method, keyed by method
 * name and parameter count, plus to-string converters for three enumerations and a task service.
 * Each handler takes the call's executing object as the interface and converts any incoming
 * generic parameter into a typed value (the Specialize helpers). It then calls the method,
 * converts the typed return into a GenericValue (the Generalize helpers) and wraps it in a
 * CallResponse. A CustomException raised on that path becomes ErrorData, and structures travel as
 * numbered members, so each Generalize and Specialize pair must agree on member ids and type
 * names.
 */
using System;
using System.Collections.Generic;
using Sky.Rpc;
using Sky.CallContext;
using Sky.Exceptions;

using Evbera.AutoStar.Common.Types;
using Type = Sky.Rpc.Type;
using Settings = Evbera.AutoStar.CenterC2Aperture.Settings;
using ApertureResult = Evbera.AutoStar.CenterC2Aperture.ApertureResult;
using Result = Evbera.AutoStar.CenterC2Aperture.Result;
using ApertureResultCollection = System.Collections.Generic.List<Evbera.AutoStar.CenterC2Aperture.ApertureResult>;
using StringCollection = System.Collections.Generic.List<string>;


namespace Evbera.AutoStar.CenterC2Aperture
{
  /// <summary>
  /// The class has no fields, so every handler works only from the CallRequest it is given, and
  /// calls share no state.
  /// </summary>
  class ServiceCenterC2Aperture : ISpecificService
  {
    /// <summary>
    /// The outcome of each TryAdd call is not checked. The parameter count in each MethodSignature
    /// must match what its handler reads: SetSettings and SetDiagnosticDataSettings read
    /// Parameters[0], and the other six read no parameters.
    /// </summary>
    public void Bind(IService genericService)
    {
      // Registered under ITask's full name, which is the same type name that the Task handler
      // writes into the transient reference it returns.
      genericService.TryAddSpecificService(typeof(Common.Task.ITask).FullName, new Common.Task.ServiceTask());
      genericService.TryAddSpecificMethod(typeof(ICenterC2Aperture).FullName, new MethodSignature("SetSettings", 1), SetSettings);
      genericService.TryAddSpecificMethod(typeof(ICenterC2Aperture).FullName, new MethodSignature("GetSettings", 0), GetSettings);
      genericService.TryAddSpecificMethod(typeof(ICenterC2Aperture).FullName, new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
      genericService.TryAddSpecificMethod(typeof(ICenterC2Aperture).FullName, new MethodSignature("GetResult", 0), GetResult);
      genericService.TryAddSpecificMethod(typeof(ICenterC2Aperture).FullName, new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
      genericService.TryAddSpecificMethod(typeof(ICenterC2Aperture).FullName, new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
      genericService.TryAddSpecificMethod(typeof(ICenterC2Aperture).FullName, new MethodSignature("Task", 0), Task);
      genericService.TryAddSpecificMethod(typeof(ICenterC2Aperture).FullName, new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
      // These converters turn enumeration values into member names for the generic layer. Only
      // these three enumerations get one, matching the three enumeration generalizers below.
      genericService.TryAddEnumerationToStringMethod(typeof(DiagnosticDataImageFileFormat).FullName, EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
      genericService.TryAddEnumerationToStringMethod(typeof(DiagnosticDataSaveStrategy).FullName, EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
      genericService.TryAddEnumerationToStringMethod(typeof(ResultQuality).FullName, EvberaAutoStarCommonTypesResultQualityToString);
    }

    /// <summary>
    /// The executing object is resolved first, and then the single parameter is converted;
    /// Parameters[0] is expected to exist. Only CustomException is caught, so any other exception
    /// leaves this handler instead of becoming ErrorData.
    /// </summary>
    public CallResponse SetSettings(CallRequest callRequest)
    {
      try
      {
        ICenterC2Aperture executingObject = SpecializeExecutingEvberaAutoStarCenterC2ApertureICenterC2Aperture(callRequest.ExecutingObject);
        Settings parameter1 = SpecializeEvberaAutoStarCenterC2ApertureSettings(callRequest.Parameters[0].Value);
        executingObject.SetSettings(parameter1);
        // Methods with no result still answer with a ReturnValue, using the Void marker, so the
        // caller always gets either a return value or ErrorData.
        GenericValue returnValue = GenericValue.Void;
        return new CallResponse() {ReturnValue = returnValue};
      }
      catch (CustomException exception)
      {
        // Only the exception's message is kept, under a fixed type name string. The exception's
        // own type beyond that, its stack trace and any inner exceptions are not put into the
        // response.
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    /// <summary>
    /// A null Settings from the implementation is rejected by the not-null check in the Settings
    /// generalizer rather than being sent as an empty value.
    /// </summary>
    public CallResponse GetSettings(CallRequest callRequest)
    {
      try
      {
        Settings returnValue = SpecializeExecutingEvberaAutoStarCenterC2ApertureICenterC2Aperture(callRequest.ExecutingObject).GetSettings();
        GenericValue genericReturnValue = GeneralizeEvberaAutoStarCenterC2ApertureSettings(returnValue);
        return new CallResponse() {ReturnValue = genericReturnValue};
      }
      catch (CustomException exception)
      {
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    /// <summary>
    /// Shares the Settings generalizer with GetSettings, so default and current settings reach the
    /// caller in the same six-member layout.
    /// </summary>
    public CallResponse GetDefaultSettings(CallRequest callRequest)
    {
      try
      {
        Settings returnValue = SpecializeExecutingEvberaAutoStarCenterC2ApertureICenterC2Aperture(callRequest.ExecutingObject).GetDefaultSettings();
        GenericValue genericReturnValue = GeneralizeEvberaAutoStarCenterC2ApertureSettings(returnValue);
        return new CallResponse() {ReturnValue = genericReturnValue};
      }
      catch (CustomException exception)
      {
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    /// <summary>
    /// The Result is converted in depth: its list of ApertureResult entries is walked, and every
    /// element becomes its own two-member structure.
    /// </summary>
    public CallResponse GetResult(CallRequest callRequest)
    {
      try
      {
        Result returnValue = SpecializeExecutingEvberaAutoStarCenterC2ApertureICenterC2Aperture(callRequest.ExecutingObject).GetResult();
        GenericValue genericReturnValue = GeneralizeEvberaAutoStarCenterC2ApertureResult(returnValue);
        return new CallResponse() {ReturnValue = genericReturnValue};
      }
      catch (CustomException exception)
      {
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
    {
      try
      {
        // The fully qualified type name is written out here, which keeps this type apart from
        // anything else named DiagnosticDataSettings.
        Evbera.AutoStar.Common.Types.DiagnosticDataSettings returnValue = SpecializeExecutingEvberaAutoStarCenterC2ApertureICenterC2Aperture(callRequest.ExecutingObject).GetDiagnosticDataSettings();
        GenericValue genericReturnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(returnValue);
        return new CallResponse() {ReturnValue = genericReturnValue};
      }
      catch (CustomException exception)
      {
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
    {
      try
      {
        // Mirrors SetSettings: resolve the object, convert Parameters[0] with the matching
        // specializer, call the method, and return Void.
        ICenterC2Aperture executingObject = SpecializeExecutingEvberaAutoStarCenterC2ApertureICenterC2Aperture(callRequest.ExecutingObject);
        Evbera.AutoStar.Common.Types.DiagnosticDataSettings parameter1 = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
        executingObject.SetDiagnosticDataSettings(parameter1);
        GenericValue returnValue = GenericValue.Void;
        return new CallResponse() {ReturnValue = returnValue};
      }
      catch (CustomException exception)
      {
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    /// <summary>
    /// Returns a reference to the task object rather than a copied structure, so the caller can
    /// make further calls on it through the ITask service registered in Bind.
    /// </summary>
    public CallResponse Task(CallRequest callRequest)
    {
      try
      {
        Common.Task.ITask returnValue = SpecializeExecutingEvberaAutoStarCenterC2ApertureICenterC2Aperture(callRequest.ExecutingObject).Task();
        GenericValue genericReturnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(returnValue);
        return new CallResponse() {ReturnValue = genericReturnValue};
      }
      catch (CustomException exception)
      {
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    public CallResponse GetSoftwareVersion(CallRequest callRequest)
    {
      try
      {
        // The fully qualified type name is written out here, which keeps this type apart from the
        // Version type in the System namespace.
        Evbera.AutoStar.Common.Types.Version returnValue = SpecializeExecutingEvberaAutoStarCenterC2ApertureICenterC2Aperture(callRequest.ExecutingObject).GetSoftwareVersion();
        GenericValue genericReturnValue = GeneralizeEvberaAutoStarCommonTypesVersion(returnValue);
        return new CallResponse() {ReturnValue = genericReturnValue};
      }
      catch (CustomException exception)
      {
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    /// <summary>
    /// Members are Name under id 1 and OffCenterDistance under id 2. A null Name fails the string
    /// not-null check, which stops the whole Result from being converted.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCenterC2ApertureApertureResult(ApertureResult specificStructure)
    {
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
      GenericStructureMatter genericStructure = new GenericStructureMatter();
      GenericStructureMember genericStructureMember1 = new GenericStructureMember(1, "Name", GeneralizeString(specificStructure.Name));
      genericStructure.AddMember(genericStructureMember1);
      GenericStructureMember genericStructureMember2 = new GenericStructureMember(2, "OffCenterDistance", GeneralizeDouble(specificStructure.OffCenterDistance));
      genericStructure.AddMember(genericStructureMember2);
      return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.CenterC2Aperture.ApertureResult"), genericStructure);
    }

    private GenericValue GeneralizeEvberaAutoStarCenterC2ApertureResult(Result specificStructure)
    {
      // Members are Quality under id 1, the aperture list under id 2 and Message under id 3. A
      // null list or a null Message fails its not-null check.
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
      GenericStructureMatter genericStructure = new GenericStructureMatter();
      GenericStructureMember genericStructureMember1 = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
      genericStructure.AddMember(genericStructureMember1);
      GenericStructureMember genericStructureMember2 = new GenericStructureMember(2, "ApertureOffCenterDistances", GeneralizeListEvberaAutoStarCenterC2ApertureApertureResult(specificStructure.ApertureOffCenterDistances));
      genericStructure.AddMember(genericStructureMember2);
      GenericStructureMember genericStructureMember3 = new GenericStructureMember(3, "Message", GeneralizeString(specificStructure.Message));
      genericStructure.AddMember(genericStructureMember3);
      return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.CenterC2Aperture.Result"), genericStructure);
    }

    private GenericValue GeneralizeEvberaAutoStarCenterC2ApertureSettings(Settings specificStructure)
    {
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
      GenericStructureMatter genericStructure = new GenericStructureMatter();
      // Ids 1 to 6 must match those read back in
      // SpecializeEvberaAutoStarCenterC2ApertureSettings, or a settings round trip swaps or
      // loses fields.
      GenericStructureMember genericStructureMember1 = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
      genericStructure.AddMember(genericStructureMember1);
      GenericStructureMember genericStructureMember2 = new GenericStructureMember(2, "MaximumAllowedDistance", GeneralizeDouble(specificStructure.MaximumAllowedDistance));
      genericStructure.AddMember(genericStructureMember2);
      GenericStructureMember genericStructureMember3 = new GenericStructureMember(3, "ApertureNames", GeneralizeListString(specificStructure.ApertureNames));
      genericStructure.AddMember(genericStructureMember3);
      GenericStructureMember genericStructureMember4 = new GenericStructureMember(4, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
      genericStructure.AddMember(genericStructureMember4);
      GenericStructureMember genericStructureMember5 = new GenericStructureMember(5, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
      genericStructure.AddMember(genericStructureMember5);
      GenericStructureMember genericStructureMember6 = new GenericStructureMember(6, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
      genericStructure.AddMember(genericStructureMember6);
      return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.CenterC2Aperture.Settings"), genericStructure);
    }

    /// <summary>
    /// Enumerations travel as their Int32 value together with the enumeration's full name. For
    /// example, a member whose value is 2 is sent as 2, so the numeric values, not the member
    /// names, carry the meaning across the call.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
    {
      return new GenericValue(new Type(TypeKind.Enumeration) {Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int) specificValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
    {
      return new GenericValue(new Type(TypeKind.Enumeration) {Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int) specificValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
    {
      // Members are ImageFileFormat under id 1, SaveStrategy under id 2 and RootDirectory under id
      // 3. These ids must match the ones read back in the DiagnosticDataSettings specializer.
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
      GenericStructureMatter genericStructure = new GenericStructureMatter();
      GenericStructureMember genericStructureMember1 = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
      genericStructure.AddMember(genericStructureMember1);
      GenericStructureMember genericStructureMember2 = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
      genericStructure.AddMember(genericStructureMember2);
      GenericStructureMember genericStructureMember3 = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
      genericStructure.AddMember(genericStructureMember3);
      return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructure);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
    {
      return new GenericValue(new Type(TypeKind.Enumeration) {Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int) specificValue);
    }

    /// <summary>
    /// Version is sent as four Int32 members in the order Major, Minor, Patch, Build, under ids 1
    /// to 4.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
    {
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
      GenericStructureMatter genericStructure = new GenericStructureMatter();
      GenericStructureMember genericStructureMember1 = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
      genericStructure.AddMember(genericStructureMember1);
      GenericStructureMember genericStructureMember2 = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
      genericStructure.AddMember(genericStructureMember2);
      GenericStructureMember genericStructureMember3 = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
      genericStructure.AddMember(genericStructureMember3);
      GenericStructureMember genericStructureMember4 = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
      genericStructure.AddMember(genericStructureMember4);
      return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericStructure);
    }

    /// <summary>
    /// The primitive generalizers only tag the value with its kind. Value types cannot be null, so
    /// no check is needed, unlike the string generalizer.
    /// </summary>
    private GenericValue GeneralizeBool(bool specificValue)
    {
      return new GenericValue(new Type(TypeKind.Boolean), specificValue);
    }

    private GenericValue GeneralizeDouble(double specificValue)
    {
      return new GenericValue(new Type(TypeKind.Double), specificValue);
    }

    private GenericValue GeneralizeInt32(Int32 specificValue)
    {
      return new GenericValue(new Type(TypeKind.Int32), specificValue);
    }

    /// <summary>
    /// A null list is rejected before the loop. An empty list gives an empty GenericListMatter, and
    /// the elements keep their order. The list type carries no element type, so readers must know
    /// it from the member id.
    /// </summary>
    private GenericValue GeneralizeListEvberaAutoStarCenterC2ApertureApertureResult(ApertureResultCollection specificList)
    {
      TypeChecker.CheckValueIsNotNull(specificList, TypeKind.List);
      GenericListMatter genericList = new GenericListMatter();
      foreach (ApertureResult specificElement in specificList)
      {
        GenericValue genericElement = GeneralizeEvberaAutoStarCenterC2ApertureApertureResult(specificElement);
        genericList.AddElement(genericElement);
      }
      return new GenericValue(new Type(TypeKind.List), genericList);
    }

    /// <summary>
    /// Each element goes through GeneralizeString, so a single null entry in ApertureNames fails
    /// the whole Settings conversion.
    /// </summary>
    private GenericValue GeneralizeListString(StringCollection specificList)
    {
      TypeChecker.CheckValueIsNotNull(specificList, TypeKind.List);
      GenericListMatter genericList = new GenericListMatter();
      foreach (String specificElement in specificList)
      {
        GenericValue genericElement = GeneralizeString(specificElement);
        genericList.AddElement(genericElement);
      }
      return new GenericValue(new Type(TypeKind.List), genericList);
    }

    private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
    {
      return new ErrorData() {ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message};
    }

    /// <summary>
    /// This is the only primitive generalizer with a not-null check, because String is the only
    /// reference type among them.
    /// </summary>
    private GenericValue GeneralizeString(String specificValue)
    {
      TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
      return new GenericValue(new Type(TypeKind.String), specificValue);
    }

    /// <summary>
    /// Wraps the task as a transient local object reference instead of copying it. The receiving
    /// side gets something it can call back through, not a snapshot.
    /// </summary>
    private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Common.Task.ITask specificReference)
    {
      TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Reference, "Evbera.AutoStar.Common.Task.ITask");
      IClientObject specificObject = specificReference as IClientObject;
      // If the task is itself a client proxy, its existing local object id is reused. Otherwise
      // the task object itself serves as the id.
      object localObjectId = specificObject != null ? (object) specificObject.LocalReference.LocalObjectId : specificReference;
      ObjectReference genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Transient);
      return new GenericValue(new Type(TypeKind.Reference), genericReference);
    }

    /// <summary>
    /// Members are looked up by id, not by name or position. A sender may list them in any order,
    /// but each of ids 1 to 6 is required.
    /// </summary>
    private Settings SpecializeEvberaAutoStarCenterC2ApertureSettings(GenericValue genericStructure)
    {
      // The kind and type-name check comes before the cast to GenericStructureMatter. A value of
      // another structure type is therefore stopped by TypeChecker rather than by a failed cast.
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.CenterC2Aperture.Settings");
      GenericStructureMatter genericStructureMatter = (GenericStructureMatter) genericStructure.Matter;
      return new Settings()
      {
        MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", genericStructureMatter, 1)), 
        MaximumAllowedDistance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", genericStructureMatter, 2)), 
        ApertureNames = SpecializeListString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", genericStructureMatter, 3)), 
        BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", genericStructureMatter, 4)), 
        StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", genericStructureMatter, 5)), 
        CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterC2Aperture.Settings", genericStructureMatter, 6))
      };
    }

    /// <summary>
    /// The check requires both the enumeration name and an Int32 underlying kind, which match what
    /// the enumeration generalizers above produce.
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

    private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
      GenericStructureMatter genericStructureMatter = (GenericStructureMatter) genericStructure.Matter;
      return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings()
      {
        ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1)), 
        SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2)), 
        RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3))
      };
    }

    /// <summary>
    /// Each primitive specializer checks the value's kind before unboxing. An unboxing cast in C#
    /// needs the exact boxed type, so a Double sent where a Boolean is expected is stopped by the
    /// check instead.
    /// </summary>
    private bool SpecializeBool(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Boolean);
      return (Boolean) genericValue.Value;
    }

    private double SpecializeDouble(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Double);
      return (Double) genericValue.Value;
    }

    /// <summary>
    /// This is a direct cast with no TypeChecker call. An accessor that does not implement
    /// ICenterC2Aperture throws InvalidCastException, which is not a CustomException, so it escapes
    /// the handler's catch.
    /// </summary>
    private ICenterC2Aperture SpecializeExecutingEvberaAutoStarCenterC2ApertureICenterC2Aperture(ObjectReference genericReference)
    {
      return (ICenterC2Aperture) genericReference.ObjectAccessor;
    }

    private Int32 SpecializeInt32(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Int32);
      return (Int32) genericValue.Value;
    }

    /// <summary>
    /// Builds a new list, keeping the element order. An empty generic list gives an empty
    /// collection, and a non-string element fails in SpecializeString.
    /// </summary>
    private StringCollection SpecializeListString(GenericValue genericList)
    {
      TypeChecker.Check(genericList, TypeKind.List);
      GenericListMatter genericListMatter = (GenericListMatter) genericList.Matter;
      StringCollection specificList = new StringCollection();
      foreach (GenericValue genericElement in genericListMatter.Elements)
      {
        String specificElement = SpecializeString(genericElement);
        specificList.Add(specificElement);
      }
      return specificList;
    }

    private string SpecializeString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.String);
      return (String) genericValue.Value;
    }

    /// <summary>
    /// These to-string converters are the ones Bind registers. They cast the Int32 value back to
    /// the enumeration and use its member name; a value that matches no member prints as its
    /// number.
    /// </summary>
    private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
      return ((DiagnosticDataImageFileFormat) genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
      return ((DiagnosticDataSaveStrategy) genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
      return ((ResultQuality) genericValue.Value).ToString();
    }
  }
}
