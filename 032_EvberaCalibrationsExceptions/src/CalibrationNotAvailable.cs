/*
 * A CustomException subclass that adds no state, just forwarding its message upward.
 */
using Sky.Exceptions;

namespace Evbera.Calibrations.Exceptions
{
    public class CalibrationNotAvailable : CustomException
    {
        public CalibrationNotAvailable(string message) : base(message)
        {
        }
    }
}
