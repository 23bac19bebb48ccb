/*
 * Adapts an IFocusBeam implementation to a generic RPC layer. Each handler takes a CallRequest and
 * casts its executing object to IFocusBeam. It then converts any incoming GenericValue parameter
 * to a typed value, calls the matching interface method, and wraps the result back into a
 * GenericValue inside a CallResponse. Bind must run first, because it is the only place the
 * handlers and the enum-to-string converters are registered with the generic service. Outgoing
 * structures are built member by member with numeric ids and incoming ones are read back by the
 * same ids, so each Generalize and Specialize pair shares one id layout. A CustomException raised
 * in a handler becomes ErrorData in the response, while other exceptions are not caught here.
 */
using Sky.Rpc;
using Sky.Exceptions;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.FocusBeam
{
  /// <summary>
  /// Has no fields, so handlers share no state; everything a call needs arrives with its
  /// CallRequest, and one instance can serve calls for any IFocusBeam object.
  /// </summary>
  internal class ServiceFocusBeam : ISpecificService
  {
    /// <summary>
    /// Each registration keys a handler by interface name plus a MethodSignature of method name and
    /// parameter count. The count matches what the handler reads: SetSettings and
    /// SetDiagnosticDataSettings declare 1 and read Parameters[0], while the others declare 0 and
    /// read no parameters.
    /// </summary>
    public void Bind(IService genericService)
    {
      // Adds a ServiceTask under the ITask interface name, the same name
      // GeneralizeTransientEvberaAutoStarCommonTaskITask writes into the references returned by
      // the Task handler.
      genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());
      genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusBeam.IFocusBeam", new MethodSignature("SetSettings", 1), SetSettings);
      genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusBeam.IFocusBeam", new MethodSignature("GetSettings", 0), GetSettings);
      genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusBeam.IFocusBeam", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
      genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusBeam.IFocusBeam", new MethodSignature("GetResult", 0), GetResult);
      genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusBeam.IFocusBeam", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
      genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusBeam.IFocusBeam", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
      genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusBeam.IFocusBeam", new MethodSignature("Task", 0), Task);
      genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusBeam.IFocusBeam", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
      // These converters turn an enumeration GenericValue into a member name. The three registered
      // enums are exactly the ones this class places inside the structures it sends.
      genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
      genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
      genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
    }

    /// <summary>
    /// Converts Parameters[0] into a Settings before calling SetSettings, so the interface method
    /// is reached only after conversion has completed. The reply carries GenericValue.Void as its
    /// return value.
    /// </summary>
    public CallResponse SetSettings(CallRequest callRequest)
    {
      // The catch covers both the conversion and the interface call, but only for CustomException.
      // An InvalidCastException from a cast in a Specialize helper propagates out of this method.
      try
      {
        IFocusBeam evbera_AutoStar_FocusBeam_IFocusBeam = SpecializeExecutingEvberaAutoStarFocusBeamIFocusBeam(callRequest.ExecutingObject);
        Settings evbera_AutoStar_FocusBeam_Settings = SpecializeEvberaAutoStarFocusBeamSettings(callRequest.Parameters[0].Value);
        evbera_AutoStar_FocusBeam_IFocusBeam.SetSettings(evbera_AutoStar_FocusBeam_Settings);
        GenericValue returnValue = GenericValue.Void;
        return new CallResponse()
        {
          ReturnValue = returnValue
        };
      }
      catch (CustomException ex)
      {
        // Only the exception message reaches the caller, under the fixed type name written by
        // GeneralizeSkyExceptionsCustomException.
        return new CallResponse()
        {
          ErrorData = GeneralizeSkyExceptionsCustomException(ex)
        };
      }
    }
    
    /// <summary>
    /// Serializes the current settings with member ids 1 to 5, the same layout and type name
    /// SetSettings accepts, so a value fetched here can be passed back to SetSettings unchanged.
    /// </summary>
    public CallResponse GetSettings(CallRequest callRequest)
    {
      try
      {
        Settings evbera_AutoStar_FocusBeam_Settings = SpecializeExecutingEvberaAutoStarFocusBeamIFocusBeam(callRequest.ExecutingObject).GetSettings();
        GenericValue returnValue = GeneralizeEvberaAutoStarFocusBeamSettings(evbera_AutoStar_FocusBeam_Settings);
        return new CallResponse()
        {
          ReturnValue = returnValue
        };
      }
      catch (CustomException ex)
      {
        return new CallResponse()
        {
          ErrorData = GeneralizeSkyExceptionsCustomException(ex)
        };
      }
    }
    
    /// <summary>
    /// Same conversion as GetSettings; only the interface method differs, so default and current
    /// settings share one wire layout.
    /// </summary>
    public CallResponse GetDefaultSettings(CallRequest callRequest)
    {
      try
      {
        Settings evbera_AutoStar_FocusBeam_Settings = SpecializeExecutingEvberaAutoStarFocusBeamIFocusBeam(callRequest.ExecutingObject).GetDefaultSettings();
        GenericValue returnValue = GeneralizeEvberaAutoStarFocusBeamSettings(evbera_AutoStar_FocusBeam_Settings);
        return new CallResponse()
        {
          ReturnValue = returnValue
        };
      }
      catch (CustomException ex)
      {
        return new CallResponse()
        {
          ErrorData = GeneralizeSkyExceptionsCustomException(ex)
        };
      }
    }
    
    
    /// <summary>
    /// Sends the Result with Quality as an Int32-based enumeration, both diameters as Float64, and
    /// Message as a string. Message goes through GeneralizeString and its null check.
    /// </summary>
    public CallResponse GetResult(CallRequest callRequest)
    {
      try
      {
        Result evbera_AutoStar_FocusBeam_Result = SpecializeExecutingEvberaAutoStarFocusBeamIFocusBeam(callRequest.ExecutingObject).GetResult();
        GenericValue returnValue = GeneralizeEvberaAutoStarFocusBeamResult(evbera_AutoStar_FocusBeam_Result);
        return new CallResponse()
        {
          ReturnValue = returnValue
        };
      }
      catch (CustomException ex)
      {
        return new CallResponse()
        {
          ErrorData = GeneralizeSkyExceptionsCustomException(ex)
        };
      }
    }
    
    /// <summary>
    /// Pairs with SetDiagnosticDataSettings: both use the DiagnosticDataSettings layout with ids 1
    /// to 3 under the same type name, so a value read here round-trips.
    /// </summary>
    public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
    {
      try
      {
        DiagnosticDataSettings evbera_AutoStar_Common_Types_DiagnosticDataSettings = SpecializeExecutingEvberaAutoStarFocusBeamIFocusBeam(callRequest.ExecutingObject).GetDiagnosticDataSettings();
        GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(evbera_AutoStar_Common_Types_DiagnosticDataSettings);
        return new CallResponse()
        {
          ReturnValue = returnValue
        };
      }
      catch (CustomException ex)
      {
        return new CallResponse()
        {
          ErrorData = GeneralizeSkyExceptionsCustomException(ex)
        };
      }
    }
    
    /// <summary>
    /// As in SetSettings, the parameter is converted in full before SetDiagnosticDataSettings is
    /// invoked. If any of the three members fails conversion, this call never reaches the interface
    /// method.
    /// </summary>
    public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
    {
      try
      {
        IFocusBeam evbera_AutoStar_FocusBeam_IFocusBeam = SpecializeExecutingEvberaAutoStarFocusBeamIFocusBeam(callRequest.ExecutingObject);
        DiagnosticDataSettings evbera_AutoStar_Common_Types_DiagnosticDataSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
        evbera_AutoStar_FocusBeam_IFocusBeam.SetDiagnosticDataSettings(evbera_AutoStar_Common_Types_DiagnosticDataSettings);
        GenericValue returnValue = GenericValue.Void;
        return new CallResponse()
        {
          ReturnValue = returnValue
        };
      }
      catch (CustomException ex)
      {
        return new CallResponse()
        {
          ErrorData = GeneralizeSkyExceptionsCustomException(ex)
        };
      }
    }
    
    /// <summary>
    /// Returns the ITask as a reference rather than a structure. The caller receives an
    /// ObjectReference with Transient lifetime whose interface name matches the ITask service
    /// registered in Bind.
    /// </summary>
    public CallResponse Task(CallRequest callRequest)
    {
      try
      {
        ITask evbera_AutoStar_Common_Task_ITask = SpecializeExecutingEvberaAutoStarFocusBeamIFocusBeam(callRequest.ExecutingObject).Task();
        GenericValue returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(evbera_AutoStar_Common_Task_ITask);
        return new CallResponse()
        {
          ReturnValue = returnValue
        };
      }
      catch (CustomException ex)
      {
        return new CallResponse()
        {
          ErrorData = GeneralizeSkyExceptionsCustomException(ex)
        };
      }
    }
    
    /// <summary>
    /// Sends the version as a structure of four Int32 members;
    /// GeneralizeEvberaAutoStarCommonTypesVersion fixes their id order.
    /// </summary>
    public CallResponse GetSoftwareVersion(CallRequest callRequest)
    {
      try
      {
        Version evbera_AutoStar_Common_Types_Version = SpecializeExecutingEvberaAutoStarFocusBeamIFocusBeam(callRequest.ExecutingObject).GetSoftwareVersion();
        GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(evbera_AutoStar_Common_Types_Version);
        return new CallResponse()
        {
          ReturnValue = returnValue
        };
      }
      catch (CustomException ex)
      {
        return new CallResponse()
        {
          ErrorData = GeneralizeSkyExceptionsCustomException(ex)
        };
      }
    }
    
    /// <summary>
    /// Sends the enum as its Int32 number together with the enum's full type name. For example, a
    /// member with numeric value 2 goes out as Int32 2. The receiver maps the number back, so
    /// renumbering enum members changes what peers read.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
    {
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Enumeration)
      {
        Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
        EnumerationUnderlyingTypeKind = TypeKind.Int32
      }, (int) specificValue);
    }
    
    /// <summary>
    /// Same scheme as the image file format: the number plus the type name, and
    /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy checks that name on the way
    /// in.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
    {
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Enumeration)
      {
        Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
        EnumerationUnderlyingTypeKind = TypeKind.Int32
      }, (int) specificValue);
    }
    
    /// <summary>
    /// Member ids 1 to 3 form the wire contract for this structure. They must match the ids read in
    /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings, and renumbering them breaks
    /// existing peers.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
    {
      // The null check comes before the first member access on specificStructure.
      global::Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, global::Sky.Rpc.TypeKind.Structure, null);
      GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
      GenericStructureMember member = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
      genericStructureMatter.AddMember(member);
      GenericStructureMember member2 = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
      genericStructureMatter.AddMember(member2);
      // RootDirectory goes through GeneralizeString, which checks it against null with kind
      // String.
      GenericStructureMember member3 = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
      genericStructureMatter.AddMember(member3);
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureMatter);
    }
    
    /// <summary>
    /// Encoded the same way as the diagnostic enums; the ResultQuality ToString converter
    /// registered in Bind decodes this Int32 number.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
    {
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Enumeration)
      {
        Name = "Evbera.AutoStar.Common.Types.ResultQuality",
        EnumerationUnderlyingTypeKind = TypeKind.Int32
      }, (int) specificValue);
    }
    
    /// <summary>
    /// Example: a Version with Major 1, Minor 4, Patch 0, Build 12 becomes member 1 Major=1, 2
    /// Minor=4, 3 Patch=0 and 4 Build=12, each an Int32 GenericValue. Version only travels outward
    /// here, through GetSoftwareVersion, so this class only builds it.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Version specificStructure)
    {
      global::Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, global::Sky.Rpc.TypeKind.Structure, null);
      GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
      GenericStructureMember member = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
      genericStructureMatter.AddMember(member);
      GenericStructureMember member2 = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
      genericStructureMatter.AddMember(member2);
      GenericStructureMember member3 = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
      genericStructureMatter.AddMember(member3);
      GenericStructureMember member4 = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
      genericStructureMatter.AddMember(member4);
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericStructureMatter);
    }
    
    /// <summary>
    /// Result only travels outward, through GetResult. Its ids run 1 Quality, 2 BeamDiameter, 3
    /// BeamDiameterDeviation, 4 Message.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarFocusBeamResult(Result specificStructure)
    {
      global::Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, global::Sky.Rpc.TypeKind.Structure, null);
      GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
      GenericStructureMember member = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
      genericStructureMatter.AddMember(member);
      GenericStructureMember member2 = new GenericStructureMember(2, "BeamDiameter", GeneralizeDouble(specificStructure.BeamDiameter));
      genericStructureMatter.AddMember(member2);
      GenericStructureMember member3 = new GenericStructureMember(3, "BeamDiameterDeviation", GeneralizeDouble(specificStructure.BeamDiameterDeviation));
      genericStructureMatter.AddMember(member3);
      GenericStructureMember member4 = new GenericStructureMember(4, "Message", GeneralizeString(specificStructure.Message));
      genericStructureMatter.AddMember(member4);
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusBeam.Result"), genericStructureMatter);
    }
    
    /// <summary>
    /// Member ids 1 to 5 must stay in step with SpecializeEvberaAutoStarFocusBeamSettings. Both
    /// sides read members by id, not by name.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarFocusBeamSettings(Settings specificStructure)
    {
      global::Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, global::Sky.Rpc.TypeKind.Structure, null);
      GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
      // The two diameters travel as Float64 and MaximumNumberOfIterations as Int32.
      // SpecializeDouble and SpecializeInt32 read them back with unboxing casts, so a sender must
      // use exactly these kinds.
      GenericStructureMember member = new GenericStructureMember(1, "DesiredBeamDiameter", GeneralizeDouble(specificStructure.DesiredBeamDiameter));
      genericStructureMatter.AddMember(member);
      GenericStructureMember member2 = new GenericStructureMember(2, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
      genericStructureMatter.AddMember(member2);
      GenericStructureMember member3 = new GenericStructureMember(3, "BeamDiameterTolerance", GeneralizeDouble(specificStructure.BeamDiameterTolerance));
      genericStructureMatter.AddMember(member3);
      GenericStructureMember member4 = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
      genericStructureMatter.AddMember(member4);
      GenericStructureMember member5 = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
      genericStructureMatter.AddMember(member5);
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusBeam.Settings"), genericStructureMatter);
    }
    
    /// <summary>
    /// Wraps the bool unchanged under kind Bool; SpecializeBool reverses it.
    /// </summary>
    private GenericValue GeneralizeBool(bool specificValue)
    {
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Bool), specificValue);
    }
    
    /// <summary>
    /// A double maps to Float64. SpecializeDouble reverses it with an unboxing cast, which succeeds
    /// only when Value holds a boxed double, not a boxed float or int.
    /// </summary>
    private GenericValue GeneralizeDouble(double specificValue)
    {
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Float64), specificValue);
    }
    
    /// <summary>
    /// An int maps to Int32, the same kind this class uses as the underlying kind of every
    /// enumeration.
    /// </summary>
    private GenericValue GeneralizeInt32(int specificValue)
    {
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Int32), specificValue);
    }
    
    /// <summary>
    /// The ExceptionType string is fixed, so a subclass of CustomException is reported under the
    /// base name, and only Message is copied.
    /// </summary>
    private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
    {
      return new ErrorData()
      {
        ExceptionType = "Sky.Exceptions.CustomException",
        Message = specificException.Message
      };
    }
    
    /// <summary>
    /// Unlike the bool, double and int helpers, strings pass through a null check first, because a
    /// string can be null and those value types cannot.
    /// </summary>
    private GenericValue GeneralizeString(string specificValue)
    {
      global::Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificValue, global::Sky.Rpc.TypeKind.String, null);
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.String), specificValue);
    }
    
    /// <summary>
    /// Wraps the task as an object reference instead of copying its data.
    /// </summary>
    private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(ITask specificReference)
    {
      global::Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificReference, global::Sky.Rpc.TypeKind.Reference, "Evbera.AutoStar.Common.Task.ITask");
      // When the task is itself an IClientObject, the id of its existing local reference is
      // reused; otherwise the task instance serves as its own id.
      IClientObject clientObject = specificReference as IClientObject;
      object localObjectId = clientObject != null ? clientObject.LocalReference.LocalObjectId : (object) specificReference;
      // The reference carries both the id and the object, under the ITask interface name
      // registered in Bind, with Transient lifetime.
      ObjectReference genericValue = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Transient);
      return new GenericValue(new global::Sky.Rpc.Type(global::Sky.Rpc.TypeKind.Reference), genericValue);
    }
    
    /// <summary>
    /// The check names Int32 as the underlying kind, matching what the Generalize helper writes.
    /// The cast unboxes Value: the runtime allows unboxing a boxed int straight into an int-based
    /// enum, and a number with no named member passes through as that number.
    /// </summary>
    private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
    {
      global::Sky.Rpc.TypeChecker.Check(genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
      return (DiagnosticDataImageFileFormat) genericValue.Value;
    }
    
    private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
    {
      global::Sky.Rpc.TypeChecker.Check(genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
      return (DiagnosticDataSaveStrategy) genericValue.Value;
    }
    
    /// <summary>
    /// Reads members only by id, 1 to 3, through GetRequiredMemberValue, and passes the structure
    /// name along with each lookup. The member names in the incoming structure are never consulted.
    /// </summary>
    private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
    {
      global::Sky.Rpc.TypeChecker.Check(genericStructure, global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
      GenericStructureMatter genericStructureMatter = (GenericStructureMatter) genericStructure.Matter;
      DiagnosticDataSettings evbera_AutoStar_Common_Types_DiagnosticDataSettings = new DiagnosticDataSettings();
      DiagnosticDataImageFileFormat imageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1));
      evbera_AutoStar_Common_Types_DiagnosticDataSettings.ImageFileFormat = imageFileFormat;
      DiagnosticDataSaveStrategy saveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2));
      evbera_AutoStar_Common_Types_DiagnosticDataSettings.SaveStrategy = saveStrategy;
      string directory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3));
      evbera_AutoStar_Common_Types_DiagnosticDataSettings.RootDirectory = directory;
      return evbera_AutoStar_Common_Types_DiagnosticDataSettings;
    }
    
    /// <summary>
    /// Fills a new Settings from ids 1 to 5, converting each through the helper that matches the
    /// kind GeneralizeEvberaAutoStarFocusBeamSettings writes for that id. For example, id 2 goes
    /// through SpecializeInt32 and id 4 through SpecializeBool.
    /// </summary>
    private Settings SpecializeEvberaAutoStarFocusBeamSettings(GenericValue genericStructure)
    {
      global::Sky.Rpc.TypeChecker.Check(genericStructure, global::Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusBeam.Settings");
      GenericStructureMatter genericStructureMatter = (GenericStructureMatter) genericStructure.Matter;
      Settings evbera_AutoStar_FocusBeam_Settings = new Settings();
      double desiredBeamDiameter = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 1));
      evbera_AutoStar_FocusBeam_Settings.DesiredBeamDiameter = desiredBeamDiameter;
      int maximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 2));
      evbera_AutoStar_FocusBeam_Settings.MaximumNumberOfIterations = maximumNumberOfIterations;
      double beamDiameterTolerance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 3));
      evbera_AutoStar_FocusBeam_Settings.BeamDiameterTolerance = beamDiameterTolerance;
      bool stageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 4));
      evbera_AutoStar_FocusBeam_Settings.StageMovementAllowed = stageMovementAllowed;
      bool checkOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 5));
      evbera_AutoStar_FocusBeam_Settings.CheckOnly = checkOnly;
      return evbera_AutoStar_FocusBeam_Settings;
    }
    
    /// <summary>
    /// This helper and the Double, Int32 and String helpers each check the kind and then cast
    /// Value. The cast must match the boxed type exactly.
    /// </summary>
    private bool SpecializeBool(GenericValue genericValue)
    {
      global::Sky.Rpc.TypeChecker.Check(genericValue, global::Sky.Rpc.TypeKind.Bool);
      return (bool) genericValue.Value;
    }
    
    private double SpecializeDouble(GenericValue genericValue)
    {
      global::Sky.Rpc.TypeChecker.Check(genericValue, global::Sky.Rpc.TypeKind.Float64);
      return (double) genericValue.Value;
    }
    
    /// <summary>
    /// The accessor of the executing reference is cast directly, without a TypeChecker call. An
    /// object that does not implement IFocusBeam raises InvalidCastException, which the handlers'
    /// CustomException catch does not handle.
    /// </summary>
    private IFocusBeam SpecializeExecutingEvberaAutoStarFocusBeamIFocusBeam(ObjectReference genericReference)
    {
      return (IFocusBeam) genericReference.ObjectAccessor;
    }
    
    private int SpecializeInt32(GenericValue genericValue)
    {
      global::Sky.Rpc.TypeChecker.Check(genericValue, global::Sky.Rpc.TypeKind.Int32);
      return (int) genericValue.Value;
    }
    
    /// <summary>
    /// Unlike GeneralizeString, this method makes no CheckValueIsNotNull call, and a null Value
    /// casts to a null string.
    /// </summary>
    private string SpecializeString(GenericValue genericValue)
    {
      global::Sky.Rpc.TypeChecker.Check(genericValue, global::Sky.Rpc.TypeKind.String);
      return (string) genericValue.Value;
    }
    
    /// <summary>
    /// Returns the member name when the number matches a named member. An unnamed number such as 99
    /// gives "99", as Enum.ToString does.
    /// </summary>
    private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
    {
      global::Sky.Rpc.TypeChecker.Check(genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
      return ((DiagnosticDataImageFileFormat) genericValue.Value).ToString();
    }
    
    /// <summary>
    /// Same conversion for DiagnosticDataSaveStrategy, after the check for its own type name.
    /// </summary>
    private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
    {
      global::Sky.Rpc.TypeChecker.Check(genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
      return ((DiagnosticDataSaveStrategy) genericValue.Value).ToString();
    }
    
    /// <summary>
    /// Registered in Bind for ResultQuality, the enum carried in member 1 of Result.
    /// </summary>
    private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
    {
      global::Sky.Rpc.TypeChecker.Check(genericValue, global::Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
      return ((ResultQuality) genericValue.Value).ToString();
    }

  }
}
