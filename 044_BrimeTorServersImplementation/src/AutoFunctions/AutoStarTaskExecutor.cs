/*
 * Runs an AutoStar task and turns any exception it throws into an ApplicationServerException named
 * after the given function identifier.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities;
using System;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public static class AutoStarTaskExecutor
    {
        public static void Execute(IAutostarTask autostarTask, string functionIdentifier)
        {
            try
            {
                autostarTask.Execute();
            }
            catch (Exception exception) when (exception.Message.StartsWith("Correction failed"))
            {
                // The message splits at the first colon only: "Correction failed: drift too large"
                // run as "Auto coma correction" becomes "Auto coma correction failed (drift too
                // large)."; with no colon the reason is "unspecified reason", and the original
                // exception is not attached.
                var parts = exception.Message.Split(new[] { ':' }, 2);
                var reason = parts.Length == 2
                    ? parts[1].Trim()
                    : "unspecified reason";
                throw new ApplicationServerException($"{functionIdentifier} failed ({reason}).");
            }
            catch (Exception exception)
            {
                throw new ApplicationServerException($"There was an error in {functionIdentifier} function.", exception);
            }
        }
    }
}
