/*
 * Another CustomException subclass; its only constructor hands the message to the base unchanged.
 */
using Sky.Exceptions;

namespace Evbera.Calibrations.Exceptions
{
    public class SystemCalibrationNotAvailable : CustomException
    {
        public SystemCalibrationNotAvailable(string message) : base(message)
        {
        }
    }
}
