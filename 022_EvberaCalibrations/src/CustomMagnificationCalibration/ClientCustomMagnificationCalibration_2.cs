/*
 * Client-side proxy that turns calls on ICustomMagnificationCalibration_2 into remote calls
 * through a generic IClient. The constructor derives a local object reference and a client from
 * the channel and scope. Each operation builds a CallRequest that names that reference and a
 * method, sends it with PerformCall, and turns a failed CallResponse into a typed exception. The
 * reference is released through Destroy, either explicitly via IClientObject or from the
 * finalizer.
 */
using Sky.Rpc;
using Evbera.Calibrations.CustomMagnificationCalibration;
using System;

namespace Evbera.Calibrations.CustomMagnificationCalibration
{
 	internal class ClientCustomMagnificationCalibration_2 : IClientObject, ICustomMagnificationCalibration_2
    {
        private readonly ObjectReference localReference;
        private readonly IClient genericClient;

        internal ClientCustomMagnificationCalibration_2(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Only the type and lifetime of the global reference are kept, because the global
            // reference itself is not stored and requests target this local reference instead.
            this.localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            this.genericClient = ClientFactory.CreateClient(channel, scope);
        }

        /// <summary>
        /// Runs only if Destroy was never called or threw, since a completed Destroy suppresses
        /// finalization.
        /// </summary>
        ~ClientCustomMagnificationCalibration_2()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference
        {
            get {return localReference;}
        }

        /// <summary>
        /// This is an explicit interface member, so callers must cast to IClientObject to reach it.
        /// Suppressing finalization after DestroyObject keeps the finalizer from destroying the
        /// same reference a second time; if DestroyObject throws, finalization stays enabled.
        /// </summary>
        void IClientObject.Destroy()
        {
            this.genericClient.DestroyObject(localReference);
            GC.SuppressFinalize(this);
        }

        public void AdjustCustomMagnificationCalibration(double correctionFactor)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            // PerformCall identifies the method by this string, not by the C# method name, so
            // renaming one leaves the other unchanged.
            callRequest.MethodName = "AdjustCustomMagnificationCalibration";
            // The argument is sent by name, with the double wrapped as a GenericValue of kind
            // Double; for example, 1.02 goes out as correctionFactor holding 1.02.
            CallParameter paramCorrectionFactor = new CallParameter("correctionFactor", GeneralizeDouble(correctionFactor));
            callRequest.AddParameter(paramCorrectionFactor);
            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            // Failures are checked from most specific to least. A response whose exception type is
            // exactly SystemCalibrationNotAvailable becomes that exception, and any other failure
            // falls through to UnknownException. Putting the catch-all first would turn every
            // failure into UnknownException.
            SpecializeAndThrowEvberaCalibrationsExceptionsSystemCalibrationNotAvailable(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return;
        }

        public void DeleteCustomMagnificationCalibration()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "DeleteCustomMagnificationCalibration";
            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            // Delete, Reset and Restore check for CalibrationsReaderException and
            // CustomCalibrationNotAvailable instead, so a SystemCalibrationNotAvailable failure
            // here surfaces as UnknownException.
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(callResponse);
            SpecializeAndThrowEvberaCalibrationsExceptionsCustomCalibrationNotAvailable(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return;
        }

        public void ResetCustomMagnificationCalibration()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "ResetCustomMagnificationCalibration";
            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(callResponse);
            SpecializeAndThrowEvberaCalibrationsExceptionsCustomCalibrationNotAvailable(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return;
        }

        public void RestoreCustomMagnificationCalibration()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "RestoreCustomMagnificationCalibration";
            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(callResponse);
            SpecializeAndThrowEvberaCalibrationsExceptionsCustomCalibrationNotAvailable(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return;
        }

        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Double), specificValue);
        }

        private void SpecializeAndThrowEvberaCalibrationsExceptionsCalibrationsReaderException(CallResponse callResponse)
        {
            // The type name must match the full name exactly. Only the message is copied into the
            // new exception, and other ErrorData fields are not carried over.
            if (callResponse.IsFailure && ( callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CalibrationsReaderException" ))
            {
                throw new Evbera.Calibrations.Exceptions.CalibrationsReaderException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowEvberaCalibrationsExceptionsCustomCalibrationNotAvailable(CallResponse callResponse)
        {
            if (callResponse.IsFailure && ( callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.CustomCalibrationNotAvailable" ))
            {
                throw new Evbera.Calibrations.Exceptions.CustomCalibrationNotAvailable(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowEvberaCalibrationsExceptionsSystemCalibrationNotAvailable(CallResponse callResponse)
        {
            if (callResponse.IsFailure && ( callResponse.ErrorData.ExceptionType == "Evbera.Calibrations.Exceptions.SystemCalibrationNotAvailable" ))
            {
                throw new Evbera.Calibrations.Exceptions.SystemCalibrationNotAvailable(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // This is the catch-all: any failure not thrown by an earlier check ends here whatever
            // its type, so it must be called last.
            if (callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }
    }
}
