/*
 * Service-side dispatch and a caller-side helper for IRecoverGun. ServiceRecoverGun.Bind registers
 * a handler for each of the two interface methods. Each handler resolves the executing object from
 * the request, calls the real implementation and encodes the result as a GenericValue. A
 * CustomException is turned into ErrorData that client proxies turn back into an exception.
 * ClientRecoverGunWithCallContext wraps each client call in a CallContextSetting scope.
 */
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.RecoverGun {

  public class ClientRecoverGunWithCallContext {

    private IRecoverGun client;

    public ClientRecoverGunWithCallContext(IRecoverGun client) {
      this.client = client;
    }

    public ITask Task(PublicCallContextData context) {
      // The using block disposes the CallContextSetting after the call returns or throws, so the
      // supplied context is tied to this one call.
      using (new CallContextSetting(context)) {
        return client.Task();
      }
    }

    public Version GetSoftwareVersion(PublicCallContextData context) {
      using (new CallContextSetting(context)) {
        return client.GetSoftwareVersion();
      }
    }
  }

  internal class ServiceRecoverGun : ISpecificService {

    public void Bind(IService genericService) {
      genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());
      // Handlers are keyed by the interface's type name and a method signature, and the ITask
      // service is registered first so returned task references can be handled.
      genericService.TryAddSpecificMethod("Evbera.AutoStar.RecoverGun.IRecoverGun", new MethodSignature("Task", 0), Task);
      genericService.TryAddSpecificMethod("Evbera.AutoStar.RecoverGun.IRecoverGun", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
    }

    public CallResponse Task(CallRequest callRequest) {
      try {
        // The executing object's accessor is cast to IRecoverGun, so the request must target an
        // object registered with that interface.
        ITask specificReferenceValue = SpecializeExecutingEvberaAutoStarRecoverGunIRecoverGun(callRequest.ExecutingObject).Task();
        GenericValue returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(specificReferenceValue);
        return new CallResponse() {ReturnValue = returnValue};
      } catch (CustomException exception) {
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    public CallResponse GetSoftwareVersion(CallRequest callRequest) {
      try {
        Version specificStructureValue = SpecializeExecutingEvberaAutoStarRecoverGunIRecoverGun(callRequest.ExecutingObject).GetSoftwareVersion();
        GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(specificStructureValue);
        return new CallResponse() {ReturnValue = returnValue};
      } catch (CustomException exception) {
        return new CallResponse() {ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
      }
    }

    /// <summary>
    /// Ordinals 1 to 4 must stay in step with the client's
    /// SpecializeEvberaAutoStarCommonTypesVersion.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Version specificStructure) {
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.CUSTOM_STRUCTURE, null);
      GenericStructureMatter structureGenericMatter = new GenericStructureMatter();
      GenericStructureMember member1 = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
      structureGenericMatter.AddMember(member1);
      GenericStructureMember member2 = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
      structureGenericMatter.AddMember(member2);
      GenericStructureMember member3 = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
      structureGenericMatter.AddMember(member3);
      GenericStructureMember member4 = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
      structureGenericMatter.AddMember(member4);
      return new GenericValue(new Type(TypeKind.CUSTOM_STRUCTURE, "Evbera.AutoStar.Common.Types.Version"), structureGenericMatter);
    }

    private GenericValue GeneralizeInt32(int specificValue) {
      return new GenericValue(new Type(TypeKind.INT32), specificValue);
    }

    private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException) {
      // This type string is what the client-side proxies compare against to rethrow
      // CustomException. Only the message is carried over.
      return new ErrorData {ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message};
    }

    private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(ITask specificReference) {
      TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.OBJECT_REFERENCE, "Evbera.AutoStar.Common.Task.ITask");
      // If the task is itself a client proxy, its LocalObjectId becomes the identifier, so a task
      // forwarded from another remote object keeps that identity. A plain local task serves as its
      // own identifier.
      object objectIdentifier = (specificReference as IClientObject)?.LocalReference.LocalObjectId ?? specificReference;
      // Every ITask is sent with TRANSIENT lifetime, which is the lifetime the client-side
      // Specialize helper checks for.
      ObjectReference globalReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", objectIdentifier, specificReference, ObjectLifetime.TRANSIENT);
      return new GenericValue(new Type(TypeKind.OBJECT_REFERENCE), globalReference);
    }

    private IRecoverGun SpecializeExecutingEvberaAutoStarRecoverGunIRecoverGun(ObjectReference genericReference) {
      return (IRecoverGun)genericReference.ObjectAccessor;
    }
  }

}
