/*
 * Converts between ApiException objects and ApiError values in both directions. An
 * ApplicationServerException carries four extra values, which travel as typed optional fields
 * added on the way out and read back on the way in. The reverse direction also lets a peer's
 * session error be thrown as an exception. Every other code maps only the error code and
 * description.
 */
using System.Linq;

using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;

namespace BrimeTor.Orc.CSharp.Utilities
{
    internal class ErrorConverter
    {
        /// <summary>Converts a <see cref="ApiException"/> into an api error.</summary>
        /// <param name="apiException">The api excepton to convert.</param>
        /// <returns>The converted api error.</returns>
        internal static ApiError ApiExceptionToApiError(ApiException apiException)
        {
            // A fresh ApiError is filled in by the private helper, which copies the base fields
            // and any application fields.
            ApiError retval = new ApiError();
            SetupApiErrorAccordingToApiException(retval, apiException);
            return retval;
        }

        /// <summary>Converts an <see cref="ApiError"/> into an ApiException.</summary>
        /// <param name="apiError">The api error to convert.</param>
        /// <returns>The converted api exception.</returns>
        internal static ApiException ApiErrorToApiException(ApiError apiError)
        {
            ApiException retval = null;

            // A null error still produces an exception, with GeneralError and a fixed message, so
            // callers always get a non-null result.
            if (apiError == null) {
                // Even a null error yields an exception, with code GeneralError.
                retval = new ApiException(BrimeTor.Orc.Interfaces.CSharp.ApiErrorCode.GeneralError, "An unexpected error has occurred.");
            } else if (apiError.ErrorCode == ApiErrorCode.ApplicationServerError) {
                //get the application error fields if present
                int appErrorCode = apiError.OptionalFields.OfType<ApplicationErrorCodeField>().Select(f => f.ApplicationErrorCode).FirstOrDefault();
                // FirstOrDefault means a missing field yields null for strings and 0 for integers,
                // and with duplicates the first field wins. For example, an error carrying only an
                // application code of 7 gives ApplicationErrorCode 7, OriginalErrorType null and
                // OriginalErrorCode 0.
                string originalErrorType = apiError.OptionalFields.OfType<OriginalErrorTypeField>().Select(f => f.OriginalErrorType).FirstOrDefault();
                int originalErrorCode = apiError.OptionalFields.OfType<OriginalErrorCodeField>().Select(f => f.OriginalErrorCode).FirstOrDefault();
                string originalErrorDescription = apiError.OptionalFields.OfType<OriginalErrorDescriptionField>().Select(f => f.OriginalErrorDescription).FirstOrDefault();
                retval = new ApplicationServerException(apiError.ErrorDescription)
                {
                    ApplicationErrorCode = appErrorCode,
                    OriginalErrorType = originalErrorType,
                    OriginalErrorCode = originalErrorCode,
                    OriginalErrorDescription = originalErrorDescription
                };
            } else {
                // For every other code the optional fields are ignored; only the code and
                // description are kept.
                retval = new ApiException(apiError.ErrorCode, apiError.ErrorDescription);
            }
            return retval;
        }

        private static void SetupApiErrorAccordingToApiException(ApiError apiError, ApiException apiException)
        {
            // The code and message are copied for every exception type; the four fields below are
            // added only for ApplicationServerException.
            apiError.ErrorCode = apiException.ApiErrorCode;
            apiError.ErrorDescription = apiException.Message;
            ApplicationServerException appServerException = apiException as ApplicationServerException; 
            if (appServerException != null) {
                //save application error fields
                var appErrorCodeField = new ApplicationErrorCodeField(appServerException.ApplicationErrorCode);
                var originalErrorTypeField = new OriginalErrorTypeField(appServerException.OriginalErrorType);
                var originalErrorCodeField = new OriginalErrorCodeField(appServerException.OriginalErrorCode);
                var originalErrorDescriptionField = new OriginalErrorDescriptionField(appServerException.OriginalErrorDescription);
                // All four fields are added even when their values are null or zero, so the
                // reverse conversion finds each field present.
                apiError.OptionalFields.AddField(appErrorCodeField);
                apiError.OptionalFields.AddField(originalErrorTypeField);
                apiError.OptionalFields.AddField(originalErrorCodeField);
                apiError.OptionalFields.AddField(originalErrorDescriptionField);
            }
        }
    }
}
