/*
 * Derives from CustomException and hands the given message straight to the base constructor.
 */
using Sky.Exceptions;

namespace Evbera.Calibrations.Exceptions
{
    public class CalibrationsReaderException : CustomException
    {
        public CalibrationsReaderException(string message) : base(message) {}
    }
}
