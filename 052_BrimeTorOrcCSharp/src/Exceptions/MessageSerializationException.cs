using System;

namespace BrimeTor.Orc.CSharp.Exceptions
{
    /// <summary>
    /// Raised when a protocol message cannot be converted to or from its wire form.
    /// </summary>
    internal class MessageSerializationException : Exception
    {
        internal MessageSerializationException(string message) : base(message)
        {
            // Nothing to do here.
        }

        internal MessageSerializationException(string message, Exception innerException) : base(message, innerException)
        {
            // Nothing to do here.
        }
    }
}
