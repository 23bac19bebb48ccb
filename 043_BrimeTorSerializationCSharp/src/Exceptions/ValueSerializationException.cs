/*
 * Message-only exception, thrown here for unregistered dynamic object type names.
 */
using System;

namespace BrimeTor.Serialization.CSharp.Exceptions
{
    public class ValueSerializationException : Exception
    {
        public ValueSerializationException(string message)
            : base(message)
        {
        }
    }
}
