/*
 * Runs a STEM auto-focus task built by the factory, collects the messages the task posts while
 * running, and returns the last measured astigmatism and defocus. Failures surface as
 * ApplicationServerException in two ways: either an exception is thrown during execution, or the
 * task finishes but its result reports no success.
 */
using System;
using System.Text;

using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Tasks;
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Tasks;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    public class StemAutoFocus : IStemAutoFocus
    {
        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;

        public StemAutoFocus(IAutoFunctionsTaskFactory autoFunctionsTaskFactory)
        {
            // A null factory fails at construction rather than at the first Run.
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory ?? throw new ArgumentNullException(nameof(autoFunctionsTaskFactory));
        }

        public RunStemAutoFocusResults Run(RunStemAutoFocusSettings settings)
        {
            var stemAutoFocusTask = autoFunctionsTaskFactory.CreateStemAutoFocusTask(settings);
            ExecuteStemAutoFocusTask(stemAutoFocusTask);

            var result = stemAutoFocusTask.TaskResult;
            // A task that returns without throwing can still report failure. This check turns that
            // into an exception instead of returning the task's last measurements.
            if (!result.Succeeded)
            {
                throw new ApplicationServerException("Auto focus function did not finish successfully.");
            }

            return new RunStemAutoFocusResults(result.LastMeasuredAstigmatism, result.LastMeasuredDefocus);
        }

        private void ExecuteStemAutoFocusTask(StemAutoFocusTask stemAutoFocusTask)
        {
            var messages = new StringBuilder();
            // The handler is attached before Execute, so every message posted during the run is
            // captured. Blank or whitespace-only messages are dropped.
            stemAutoFocusTask.MessagePosted += (sender, args) =>
            {
                if (!string.IsNullOrWhiteSpace(args.Data))
                {
                    messages.AppendLine(args.Data);
                }
            };

            try
            {
                stemAutoFocusTask.Execute();
            }
            catch (Exception ex)
            {
                var autoFunctionMessages = messages.ToString();
                var errorMessage = "There was an error in auto focus function.";
                // When messages were collected, they replace the original exception in the error,
                // and that exception is not attached. With no messages, the original exception is
                // kept as the inner exception.
                if (!string.IsNullOrWhiteSpace(autoFunctionMessages))
                {
                    throw new ApplicationServerException(errorMessage + " Messages: " + autoFunctionMessages);
                }
                throw new ApplicationServerException(errorMessage, ex);
            }
        }
    }
}
