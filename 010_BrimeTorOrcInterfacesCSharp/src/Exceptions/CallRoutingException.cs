/*
 * Exception always tagged CallRoutingError; only a message can be supplied.
 */
namespace BrimeTor.Orc.Interfaces.CSharp.Exceptions
{
    public class CallRoutingException : ApiException
    {
        #region Construction
        public CallRoutingException(string message)
            : base(ApiErrorCode.CallRoutingError, message)
        {
        }
        #endregion
    }
}
