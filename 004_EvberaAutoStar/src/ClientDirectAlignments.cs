/*
 * Acts as the client-side proxy for IDirectAlignments: each Create call becomes a remote call over
 * a Sky.Rpc channel, and the caller gets back a proxy for the alignment object that the remote
 * side created. The constructor builds a local reference and a generic client. It then registers
 * on the given scope, for each alignment interface, a factory for that interface's client proxy
 * and a service instance, both keyed by the interface's full name. Each Create method sends a
 * CallRequest that names the method, checks the response for failure in two ordered stages, and
 * unwraps the returned generic value into the typed interface. Destroy, called explicitly or from
 * the finalizer, releases the local reference through the generic client.
 */
using Evbera.AutoStar.AlignBeamPivotPoints;
using Evbera.AutoStar.AlignDiffractionShift;
using Evbera.AutoStar.AlignGunShift;
using Evbera.AutoStar.AlignGunTilt;
using Evbera.AutoStar.AutoDpc;
using Evbera.AutoStar.CenterBeam;
using Evbera.AutoStar.CenterC2Aperture;
using Evbera.AutoStar.CenterObjectiveAperture;
using Evbera.AutoStar.FindBeam;
using Evbera.AutoStar.FocusBeam;
using Evbera.AutoStar.FocusImage;
using Evbera.AutoStar.GainReference;
using Evbera.AutoStar.ParallelIllumination;
using Evbera.AutoStar.RotationCenterOnBeam;
using Evbera.AutoStar.RotationCenterOnImage;
using Evbera.AutoStar.SetEucentricHeightUsingBeamTilt;
using Evbera.AutoStar.SetEucentricHeightUsingStageTilt;
using Evbera.AutoStar.SpotSaturation_Unpublished;
using Evbera.AutoStar.StigmateBeam;
using Sky.Rpc;
using Exceptions = Sky.Exceptions;

namespace Evbera.AutoStar
{
    /// <summary>
    /// Implements IClientObject, which covers lifetime through Destroy and LocalReference, and
    /// IDirectAlignments, whose Create methods are forwarded to the remote side. Instances come
    /// only from the internal constructor, which takes a reference, a channel and a scope.
    /// </summary>
    internal class ClientDirectAlignments : IClientObject, IDirectAlignments
    {
        /// <summary>
        /// Identifies this proxy. Every outgoing request is built from it, and it is the reference
        /// handed to DestroyObject. It is set once in the constructor and never replaced.
        /// </summary>
        private readonly ObjectReference localReference;
        /// <summary>
        /// Built from the constructor's channel and scope. All nineteen Create methods and the
        /// final release go through this one client, so it is the only link to the remote side.
        /// </summary>
        private readonly IClient genericClient;

        /// <summary>
        /// The global reference contributes only its object type and lifetime. The channel and
        /// scope are not stored; they are used to make the generic client and to receive the
        /// registrations below.
        /// </summary>
        internal ClientDirectAlignments(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // The new object() argument is a fresh instance for each proxy, so no two
            // ClientDirectAlignments pass the same one. The null third argument is passed on as it
            // stands.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);

            // Registers a lambda that builds the matching client proxy from a reference, channel
            // and scope, keyed by the interface's full name. The keys are hand-written strings,
            // not taken from typeof, so renaming an interface or its namespace does not change
            // them. The SpotSaturation key uses the SpotSaturation_Unpublished namespace.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", (globalReference_, channel_, scope_) => new ClientAlignBeamPivotPoints(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", (globalReference_, channel_, scope_) => new ClientAlignDiffractionShift(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", (globalReference_, channel_, scope_) => new ClientAlignGunShift(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", (globalReference_, channel_, scope_) => new ClientAlignGunTilt(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", (globalReference_, channel_, scope_) => new ClientAutoDpc(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.CenterBeam.ICenterBeam", (globalReference_, channel_, scope_) => new ClientCenterBeam(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.CenterC2Aperture.ICenterC2Aperture", (globalReference_, channel_, scope_) => new ClientCenterC2Aperture(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", (globalReference_, channel_, scope_) => new ClientCenterObjectiveAperture(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.FindBeam.IFindBeam", (globalReference_, channel_, scope_) => new ClientFindBeam(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.FocusBeam.IFocusBeam", (globalReference_, channel_, scope_) => new ClientFocusBeam(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.FocusImage.IFocusImage", (globalReference_, channel_, scope_) => new ClientFocusImage(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.GainReference.IGainReference", (globalReference_, channel_, scope_) => new ClientGainReference(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", (globalReference_, channel_, scope_) => new ClientParallelIllumination(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", (globalReference_, channel_, scope_) => new ClientRotationCenterOnBeam(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", (globalReference_, channel_, scope_) => new ClientRotationCenterOnImage(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", (globalReference_, channel_, scope_) => new ClientSetEucentricHeightUsingBeamTilt(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt", (globalReference_, channel_, scope_) => new ClientSetEucentricHeightUsingStageTilt(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", (globalReference_, channel_, scope_) => new ClientSpotSaturation(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", (globalReference_, channel_, scope_) => new ClientStigmateBeam(globalReference_, channel_, scope_));

            // Each line constructs its service object before TryAddSpecificService is called. So
            // all nineteen service instances are created on every construction of this proxy,
            // whatever the scope then does with them.
            scope.TryAddSpecificService("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", new ServiceAlignBeamPivotPoints());
            scope.TryAddSpecificService("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new ServiceAlignDiffractionShift());
            scope.TryAddSpecificService("Evbera.AutoStar.AlignGunShift.IAlignGunShift", new ServiceAlignGunShift());
            scope.TryAddSpecificService("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", new ServiceAlignGunTilt());
            scope.TryAddSpecificService("Evbera.AutoStar.AutoDpc.IAutoDpc", new ServiceAutoDpc());
            scope.TryAddSpecificService("Evbera.AutoStar.CenterBeam.ICenterBeam", new ServiceCenterBeam());
            scope.TryAddSpecificService("Evbera.AutoStar.CenterC2Aperture.ICenterC2Aperture", new ServiceCenterC2Aperture());
            scope.TryAddSpecificService("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", new ServiceCenterObjectiveAperture());
            scope.TryAddSpecificService("Evbera.AutoStar.FindBeam.IFindBeam", new ServiceFindBeam());
            scope.TryAddSpecificService("Evbera.AutoStar.FocusBeam.IFocusBeam", new ServiceFocusBeam());
            scope.TryAddSpecificService("Evbera.AutoStar.FocusImage.IFocusImage", new ServiceFocusImage());
            scope.TryAddSpecificService("Evbera.AutoStar.GainReference.IGainReference", new ServiceGainReference());
            scope.TryAddSpecificService("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", new ServiceParallelIllumination());
            scope.TryAddSpecificService("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", new ServiceRotationCenterOnBeam());
            scope.TryAddSpecificService("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", new ServiceRotationCenterOnImage());
            scope.TryAddSpecificService("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", new ServiceSetEucentricHeightUsingBeamTilt());
            scope.TryAddSpecificService("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt", new ServiceSetEucentricHeightUsingStageTilt());
            scope.TryAddSpecificService("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", new ServiceSpotSaturation());
            scope.TryAddSpecificService("Evbera.AutoStar.StigmateBeam.IStigmateBeam", new ServiceStigmateBeam());
        }

        /// <summary>
        /// Covers proxies that were never destroyed explicitly by routing through the same Destroy.
        /// Destroy then suppresses any further finalization of this instance.
        /// </summary>
        ~ClientDirectAlignments()
        {
            ((IClientObject)this).Destroy();
        }

        /// <summary>
        /// Returns the reference built in the constructor. Create calls do not send this instance;
        /// they wrap it in a new local reference each time.
        /// </summary>
        public ObjectReference LocalReference => localReference;

        /// <summary>
        /// Releases this proxy's reference through the generic client. An explicit call also
        /// keeps the finalizer from running, so the reference is destroyed only once.
        /// </summary>
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Asks the remote side to create an alignment object and returns a typed proxy for it.
        /// Every Create method below repeats this sequence and differs only in the method name and
        /// the unwrapping helper.
        /// </summary>
        public IAlignBeamPivotPoints CreateAlignBeamPivotPoints()
        {
            CallRequest rpcRequest = new CallRequest();
            // A new local reference derived from LocalReference is built on every call, so no two
            // requests share one reference instance.
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            // This hand-written literal matches the method's own name. It is the only thing that
            // tells this request apart from the other Create requests, which all send the same
            // kind of executing object and no arguments.
            rpcRequest.MethodName = "CreateAlignBeamPivotPoints";

            // PerformCall returns the response directly, so this method does not continue until
            // the response is available. No timeout or retry is applied here.
            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            // The order of the two checks matters. The CustomException check must run first,
            // because the next check throws UnknownException for any failure and would otherwise
            // hide the more specific type.
            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            // Reached only when the response is not a failure. The return value goes to a helper
            // that type-checks it, casts its accessor and checks its lifetime.
            return SpecializeTransientEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(rpcResponse.ReturnValue);
        }

        public IAlignDiffractionShift CreateAlignDiffractionShift()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateAlignDiffractionShift";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            // Worked example: a failed response with ExceptionType
            // "Sky.Exceptions.CustomException" and message "x" reaches the caller as
            // CustomException("x"). A failure naming any other type passes this line and becomes
            // UnknownException("x") on the next.
            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// A failed call never reaches the unwrap step, because one of the two checks throws first.
        /// </summary>
        public IAlignGunShift CreateAlignGunShift()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateAlignGunShift";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarAlignGunShiftIAlignGunShift(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// Remote exception details reach the caller only as the message string; the two checks
        /// carry over no other ErrorData fields.
        /// </summary>
        public IAlignGunTilt CreateAlignGunTilt()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateAlignGunTilt";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarAlignGunTiltIAlignGunTilt(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// Two calls send two separate requests and unwrap two separate responses; this proxy
        /// caches nothing between calls.
        /// </summary>
        public IAutoDpc CreateAutoDpc()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateAutoDpc";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarAutoDpcIAutoDpc(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// An exception thrown by PerformCall itself propagates unchanged. Only failures reported
        /// inside the response are translated into CustomException or UnknownException.
        /// </summary>
        public ICenterBeam CreateCenterBeam()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateCenterBeam";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarCenterBeamICenterBeam(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// On success both checks return without effect and the value passes straight to the
        /// ICenterC2Aperture helper.
        /// </summary>
        public ICenterC2Aperture CreateCenterC2Aperture()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateCenterC2Aperture";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarCenterC2ApertureICenterC2Aperture(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// The interface returned is fixed by the helper chosen at the return. Pairing this method
        /// with a different helper would fail at that helper's cast, unless the accessor also
        /// implements the other interface.
        /// </summary>
        public ICenterObjectiveAperture CreateCenterObjectiveAperture()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateCenterObjectiveAperture";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// LocalReference is read through the property, which returns the field set in the
        /// constructor, so every Create method targets the same remote object.
        /// </summary>
        public IFindBeam CreateFindBeam()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateFindBeam";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarFindBeamIFindBeam(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// Writes no fields of the proxy. Its only shared dependencies are localReference and
        /// genericClient.
        /// </summary>
        public IFocusBeam CreateFocusBeam()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateFocusBeam";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarFocusBeamIFocusBeam(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// Nothing here inspects rpcResponse.ReturnValue before unwrapping. On success, the helper
        /// holds all the validation of the returned value.
        /// </summary>
        public IFocusImage CreateFocusImage()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateFocusImage";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarFocusImageIFocusImage(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// A success response whose value has some other kind than an object reference is still
        /// passed to TypeChecker inside the helper; this method does not test it first.
        /// </summary>
        public IGainReference CreateGainReference()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateGainReference";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarGainReferenceIGainReference(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// Whatever the remote side threw, any ExceptionType other than the exact CustomException
        /// string reaches the caller as UnknownException.
        /// </summary>
        public IParallelIllumination CreateParallelIllumination()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateParallelIllumination";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarParallelIlluminationIParallelIllumination(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// RotationCenterOnBeam and RotationCenterOnImage below are separate remote methods with
        /// separate helpers, even though their bodies differ only in names.
        /// </summary>
        public IRotationCenterOnBeam CreateRotationCenterOnBeam()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateRotationCenterOnBeam";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(rpcResponse.ReturnValue);
        }

        public IRotationCenterOnImage CreateRotationCenterOnImage()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateRotationCenterOnImage";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// The long helper name joins the namespace and the interface name. This is the only call
        /// to that helper in this class.
        /// </summary>
        public ISetEucentricHeightUsingBeamTilt CreateSetEucentricHeightUsingBeamTilt()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateSetEucentricHeightUsingBeamTilt";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(rpcResponse.ReturnValue);
        }

        public ISetEucentricHeightUsingStageTilt CreateSetEucentricHeightUsingStageTilt()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateSetEucentricHeightUsingStageTilt";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// The method name sent has no _Unpublished suffix, but the helper name and the
        /// constructor's registration key both carry the SpotSaturation_Unpublished namespace.
        /// </summary>
        public ISpotSaturation CreateSpotSaturation()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateSpotSaturation";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// Last of the nineteen Create methods. Each one has a factory and a service registered in
        /// the constructor under its interface's name.
        /// </summary>
        public IStigmateBeam CreateStigmateBeam()
        {
            CallRequest rpcRequest = new CallRequest();
            rpcRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            rpcRequest.MethodName = "CreateStigmateBeam";

            CallResponse rpcResponse = genericClient.PerformCall(rpcRequest);

            SpecializeAndThrowExceptionCustomException(rpcResponse);
            SpecializeAndThrowExceptionsIofUnknownError(rpcResponse);

            return SpecializeTransientEvberaAutoStarStigmateBeamIStigmateBeam(rpcResponse.ReturnValue);
        }

        /// <summary>
        /// Translates a failed response into a local CustomException carrying the same message, but
        /// only when ExceptionType equals "Sky.Exceptions.CustomException" exactly, in an ordinal,
        /// case-sensitive comparison. Successes and other failures return without effect.
        /// </summary>
        private void SpecializeAndThrowExceptionCustomException(CallResponse callResponse)
        {
            // The && short-circuits, so ErrorData is read only when IsFailure is true.
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new Exceptions::CustomException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Catches every failure the specific check let through. It must run after
        /// SpecializeAndThrowExceptionCustomException, because it throws for any failure at all.
        /// </summary>
        private void SpecializeAndThrowExceptionsIofUnknownError(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                // Only the message survives and the remote ExceptionType is dropped, so callers
                // cannot tell these failures apart by exception type.
                throw new Exceptions::Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Unwraps a return value into the typed proxy in three steps: check that the generic value
        /// is an object reference, cast its accessor to IAlignBeamPivotPoints, then check that its
        /// lifetime is Transient.
        /// </summary>
        private IAlignBeamPivotPoints SpecializeTransientEvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPoints(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            // The cast comes before the lifetime check. An accessor of another type throws
            // InvalidCastException here before ObjectReferenceChecker runs, and a null accessor
            // passes the cast as null.
            IAlignBeamPivotPoints objectAccessor = (IAlignBeamPivotPoints)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Same three steps as the helper above, for IAlignDiffractionShift. The proxy is read from
        /// ObjectAccessor, not constructed here.
        /// </summary>
        private IAlignDiffractionShift SpecializeTransientEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IAlignDiffractionShift objectAccessor = (IAlignDiffractionShift)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Called only from CreateAlignGunShift. Like every helper in this class, it passes
        /// ObjectLifetime.Transient to the lifetime check.
        /// </summary>
        private IAlignGunShift SpecializeTransientEvberaAutoStarAlignGunShiftIAlignGunShift(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IAlignGunShift objectAccessor = (IAlignGunShift)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Returns the accessor object itself rather than a wrapper, so the caller holds whatever
        /// object the reference carried.
        /// </summary>
        private IAlignGunTilt SpecializeTransientEvberaAutoStarAlignGunTiltIAlignGunTilt(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IAlignGunTilt objectAccessor = (IAlignGunTilt)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Any exception from the two checkers propagates straight to the Create caller, since
        /// nothing in this class catches it.
        /// </summary>
        private IAutoDpc SpecializeTransientEvberaAutoStarAutoDpcIAutoDpc(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IAutoDpc objectAccessor = (IAutoDpc)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// If TypeChecker.Check throws, Matter is never read and nothing is cast.
        /// </summary>
        private ICenterBeam SpecializeTransientEvberaAutoStarCenterBeamICenterBeam(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            ICenterBeam objectAccessor = (ICenterBeam)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Keeps no state; each call works only on the response value it is given.
        /// </summary>
        private ICenterC2Aperture SpecializeTransientEvberaAutoStarCenterC2ApertureICenterC2Aperture(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            ICenterC2Aperture objectAccessor = (ICenterC2Aperture)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        private ICenterObjectiveAperture SpecializeTransientEvberaAutoStarCenterObjectiveApertureICenterObjectiveAperture(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            ICenterObjectiveAperture objectAccessor = (ICenterObjectiveAperture)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Example: an object reference with Transient lifetime and an IFindBeam accessor yields
        /// that accessor. The same reference with another lifetime still passes the cast, and only
        /// then reaches the lifetime check.
        /// </summary>
        private IFindBeam SpecializeTransientEvberaAutoStarFindBeamIFindBeam(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IFindBeam objectAccessor = (IFindBeam)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        private IFocusBeam SpecializeTransientEvberaAutoStarFocusBeamIFocusBeam(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IFocusBeam objectAccessor = (IFocusBeam)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Used only by CreateFocusImage. A type or lifetime mismatch surfaces as whatever the
        /// checkers throw, not as CustomException or UnknownException.
        /// </summary>
        private IFocusImage SpecializeTransientEvberaAutoStarFocusImageIFocusImage(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IFocusImage objectAccessor = (IFocusImage)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        private IGainReference SpecializeTransientEvberaAutoStarGainReferenceIGainReference(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IGainReference objectAccessor = (IGainReference)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Matter is cast straight to ObjectReference after the kind check, and no other
        /// representation of an object is handled.
        /// </summary>
        private IParallelIllumination SpecializeTransientEvberaAutoStarParallelIlluminationIParallelIllumination(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IParallelIllumination objectAccessor = (IParallelIllumination)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        private IRotationCenterOnBeam SpecializeTransientEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IRotationCenterOnBeam objectAccessor = (IRotationCenterOnBeam)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Mirrors the RotationCenterOnBeam helper above and differs only in the interface it casts
        /// to.
        /// </summary>
        private IRotationCenterOnImage SpecializeTransientEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IRotationCenterOnImage objectAccessor = (IRotationCenterOnImage)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        private ISetEucentricHeightUsingBeamTilt SpecializeTransientEvberaAutoStarSetEucentricHeightUsingBeamTiltISetEucentricHeightUsingBeamTilt(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            ISetEucentricHeightUsingBeamTilt objectAccessor = (ISetEucentricHeightUsingBeamTilt)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        private ISetEucentricHeightUsingStageTilt SpecializeTransientEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            ISetEucentricHeightUsingStageTilt objectAccessor = (ISetEucentricHeightUsingStageTilt)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// The cast targets ISpotSaturation from the SpotSaturation_Unpublished namespace imported
        /// at the top, the same interface the constructor registered under that namespace's key.
        /// </summary>
        private ISpotSaturation SpecializeTransientEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            ISpotSaturation objectAccessor = (ISpotSaturation)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }

        /// <summary>
        /// Last helper. As in all the others, the accessor is returned only after the lifetime
        /// check has completed.
        /// </summary>
        private IStigmateBeam SpecializeTransientEvberaAutoStarStigmateBeamIStigmateBeam(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            IStigmateBeam objectAccessor = (IStigmateBeam)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }
    }
}
