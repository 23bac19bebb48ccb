using System;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Implements execution of AutoStar tasks.
    /// </summary>
    public static class AutoStarTaskExecutor
    {
        /// <summary>
        /// Executes the given task and translates exceptions to BrimeTor exceptions.
        /// </summary>
        /// <param name="autostarTask">The AutoStar task to execute.</param>
        /// <param name="functionIdentifier">The string identifying the auto function the task is created for.
        /// It is used in error messages.</param>
        public static void Execute(IAutostarTask autostarTask, string functionIdentifier)
        {
            // All failures leave this method as ApplicationServerException.
            try
            {
                autostarTask.Execute();
            }
            catch (Exception isCorrectionFailed) when (isCorrectionFailed.Message.StartsWith("Correction failed"))
            {
                // Splitting at the first colon only keeps any later colons in the reason. For
                // example, "Correction failed: low contrast: retry" gives the reason "low
                // contrast: retry".
                var messageParts = isCorrectionFailed.Message.Split(new[] {':'}, 2);
                var reason = messageParts.Length == 2 ? messageParts[1].Trim() : "unspecified reason";
                // The original exception is not attached here; only its reason text is kept.
                throw new ApplicationServerException($"{functionIdentifier} failed ({reason}).");
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with the original exception as the inner exception.
                throw new ApplicationServerException($"There was an error in {functionIdentifier} function.", ex);
            }
        }
    }
}
