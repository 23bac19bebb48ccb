/*
 * Exception always carrying StreamInterrupt, built from a message alone.
 */
namespace BrimeTor.Orc.Interfaces.CSharp.Exceptions
{
    public class StreamInterruptException : ApiException
    {
        #region Construction
        public StreamInterruptException(string message): base(ApiErrorCode.StreamInterrupt, message)
        {
        }
        #endregion
    }
}
