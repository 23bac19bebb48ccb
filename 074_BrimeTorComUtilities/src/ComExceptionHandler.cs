using System;
using System.Runtime.InteropServices;
using BrimeTor.ComUtilities.Extensions;

namespace BrimeTor.ComUtilities
{
    /// <summary>
    /// Runs a COM call and turns the COM errors with a known HRESULT into .NET exceptions whose message names the
    /// context; other exceptions pass through unchanged.
    /// </summary>
    public static class ComExceptionHandler
    {
        public static T Handle<T>(Func<T> call, string context)
        {
            try
            {
                return call();
            }
            catch (COMException e)
            {
                switch (e.GetHResult())
                {
                    case ErrorCodes.NotSupported:
                        throw new NotSupportedException($"{context} is not supported on this system.", e);
                    case ErrorCodes.IncorrectOpticalMode:
                        throw new InvalidOperationException($"{context} is not available in the current optical mode.", e);
                    case ErrorCodes.OutOfRange:
                        throw new ArgumentOutOfRangeException($"{context} value is out of range.", e);
                    default:
                        throw;
                }
            }
        }

        public static void Handle(Action call, string context)
        {
            Handle(() =>
            {
                call();
                return true;
            }, context);
        }
    }
}
