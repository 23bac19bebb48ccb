/*
 * Extension method that returns any object as a stream engine or fails with a routing exception.
 */
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System;

namespace BrimeTor.Presentation.CSharp
{
    public static class StreamingHelper
    {
        public static IStreamEngine AsStreamEngine(this Object o)
        {
            if (o is IStreamEngine result)
            {
                return result;
            }

            // The message names the runtime type that lacked the interface.
            throw new StreamRoutingException("Cannot use " + o.GetType().FullName + " instance as a stream engine.");
        }
    }
}
