/*
 * Exception for an interrupted pending call, always carrying ApiErrorCode.CallInterrupt.
 */
namespace BrimeTor.Orc.Interfaces.CSharp.Exceptions
{
    public class CallInterruptException : ApiException
    {
        #region Construction
        public CallInterruptException(string message)
            : base(ApiErrorCode.CallInterrupt, message)
        {
        }
        #endregion
    }
}
