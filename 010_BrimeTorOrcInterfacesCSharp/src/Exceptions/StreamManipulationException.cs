/*
 * Exception always carrying StreamManipulationError, built from a message alone.
 */
namespace BrimeTor.Orc.Interfaces.CSharp.Exceptions
{
    public class StreamManipulationException : ApiException
    {
        #region Construction
        public StreamManipulationException(string message)
            : base(ApiErrorCode.StreamManipulationError, message)
        {
        }
        #endregion
    }
}
