/*
 * Client-side proxy for a remote custom magnification calibration. Each interface method packs its
 * method name and any arguments into a CallRequest aimed at this proxy's local reference, sends it
 * through a generic client built from the channel and scope, and turns a failed response into a
 * typed exception. The failure checks run in a fixed order, with the catch-all UnknownException
 * always last. Destroying the proxy, explicitly or from the finalizer, asks the generic client to
 * destroy the object behind the local reference.
 */
using Evbera.Calibrations.CustomMagnificationCalibration;
using Evbera.Calibrations.Exceptions;
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;

namespace Evbera.Calibrations.CustomMagnificationCalibration
{
    internal class ClientCustomMagnificationCalibration : IClientObject, ICustomMagnificationCalibration
    {
        /// <summary>
        /// Built once in the constructor; every request names it as its executing object, and
        /// Destroy passes it to the generic client.
        /// </summary>
        private readonly ObjectReference localReference;
        /// <summary>
        /// Carries every call and the destroy request for this proxy, so it lives as long as the
        /// proxy does.
        /// </summary>
        private readonly IClient genericClient;

        internal ClientCustomMagnificationCalibration(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Only ObjectType and ObjectLifetime are taken from globalReference; new object()
            // gives the local reference a fresh object of its own, and null fills the third
            // argument.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);
        }

        /// <summary>
        /// Finalizer fallback: if Destroy was never called, the object behind the local reference
        /// is destroyed when the proxy is collected.
        /// </summary>
        ~ClientCustomMagnificationCalibration()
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
            // After an explicit Destroy this stops the finalizer from running, so DestroyObject is
            // not sent a second time for the same reference.
            System.GC.SuppressFinalize(this);
        }

        // ICustomMagnificationCalibration

        public void AdjustCustomMagnificationCalibration(double correctionFactor)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "AdjustCustomMagnificationCalibration";
            CallParameter callParameter;
            // The correction factor travels as a generic value tagged TypeKind.Double, built by
            // GeneralizeDouble.
            callParameter = new CallParameter("correctionFactor", GeneralizeDouble(correctionFactor));
            callRequest.AddParameter(callParameter);
            CallResponse callResponse = genericClient.PerformCall(callRequest);
            // SystemCalibrationNotAvailable must be tested first, because the UnknownException
            // check after it throws on any failure and would hide the typed exception if the two
            // were swapped.
            SpecializeAndThrowEvberaCalibrationsExceptionsSystemCalibrationNotAvailable(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        /// <summary>
        /// Delete, Reset and Restore share one shape: no parameters, then on failure the reader
        /// exception, then CustomCalibrationNotAvailable, then UnknownException for anything left
        /// over.
        /// </summary>
        public void DeleteCustomMagnificationCalibration()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "DeleteCustomMagnificationCalibration";
            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(callResponse);
            SpecializeAndThrowEvberaCalibrationsExceptionsCustomCalibrationNotAvailable(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        public void ResetCustomMagnificationCalibration()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "ResetCustomMagnificationCalibration";
            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(callResponse);
            SpecializeAndThrowEvberaCalibrationsExceptionsCustomCalibrationNotAvailable(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        public void RestoreCustomMagnificationCalibration()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "RestoreCustomMagnificationCalibration";
            CallResponse callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(callResponse);
            SpecializeAndThrowEvberaCalibrationsExceptionsCustomCalibrationNotAvailable(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        // Generalizers

        private GenericValue GeneralizeDouble(double specificValue)
        {
            // Wraps the value unchanged, tagged with TypeKind.Double and no type name.
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }

        // Specializers

        private void SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(CallResponse callResponse)
        {
            // Matches on the full exception type name in ErrorData; only the Message is carried
            // into the local exception.
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CalibrationsReaderException")
            {
                throw new CalibrationsReaderException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowEvberaCalibrationsExceptionsCustomCalibrationNotAvailable(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CustomCalibrationNotAvailable")
            {
                throw new CustomCalibrationNotAvailable(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowEvberaCalibrationsExceptionsSystemCalibrationNotAvailable(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.SystemCalibrationNotAvailable")
            {
                throw new SystemCalibrationNotAvailable(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // No type test here, so any failed response that reaches this point becomes
            // UnknownException; that is why every method calls it last. A successful response
            // passes through all the checks untouched.
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }
    }
}
