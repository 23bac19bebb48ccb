/*
 * Exception always carrying StreamRoutingError, built from a message alone.
 */
namespace BrimeTor.Orc.Interfaces.CSharp.Exceptions
{
    public class StreamRoutingException : ApiException
    {
        #region Construction
        public StreamRoutingException(string message)
            : base(ApiErrorCode.StreamRoutingError, message)
        {
        }
        #endregion
    }
}
