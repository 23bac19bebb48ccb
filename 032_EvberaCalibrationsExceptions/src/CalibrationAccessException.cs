/*
 * Exception derived from CustomException; its one constructor passes only a message to the base.
 */
using Sky.Exceptions;

namespace Evbera.Calibrations.Exceptions
{
    public class CalibrationAccessException : CustomException
    {
        public CalibrationAccessException(string message) : base(message)
        {
        }
    }
}
