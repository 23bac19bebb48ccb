/*
 * Exception type with no members of its own beyond a constructor passing its message to
 * CustomException.
 */
using Sky.Exceptions;

namespace Evbera.Calibrations.Exceptions
{
    public class CustomCalibrationNotAvailable : CustomException
    {
        public CustomCalibrationNotAvailable(string message) : base(message)
        {
        }
    }
}
