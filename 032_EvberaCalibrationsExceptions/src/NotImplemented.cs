/*
 * CustomException subclass whose single constructor forwards the message text to its base.
 */
using Sky.Exceptions;

namespace Evbera.Calibrations.Exceptions
{
    public class NotImplemented : CustomException
    {
        public NotImplemented(string message) : base(message)
        {
        }
    }
}
