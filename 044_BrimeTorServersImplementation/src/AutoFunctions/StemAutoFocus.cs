/*
 * Runs STEM auto focus as a factory-built task and turns failures into ApplicationServerException.
 * Run creates the task, and ExecuteStemAutoFocusTask runs it while collecting the task's posted
 * messages. Run then rejects a result whose Succeeded is false, and otherwise returns the last
 * measured astigmatism and defocus.
 */
using System;
using System.Text;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.AutoFunctions.Tasks;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class StemAutoFocus : IStemAutoFocus
    {
        #region Constructors

        public StemAutoFocus(IAutoFunctionsTaskFactory autoFunctionsTaskFactory)
        {
            // A null factory is rejected at construction, so Run can use it without checking.
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory ?? throw new ArgumentNullException(nameof(autoFunctionsTaskFactory));
        }
        #endregion

        #region Public Methods

        public RunStemAutoFocusResults Run(RunStemAutoFocusSettings settings)
        {
            StemAutoFocusTask stemAutoFocusTask = autoFunctionsTaskFactory.CreateStemAutoFocusTask(settings);
            ExecuteStemAutoFocusTask(stemAutoFocusTask);
            AutoFocusResult StemAutoFocusResult = stemAutoFocusTask.TaskResult;
            // A task can finish without throwing and still report failure, and that case is turned
            // into an exception here.
            if (StemAutoFocusResult.Succeeded == false)
            {
                throw new ApplicationServerException("Auto focus function did not finish successfully.");
            }

            return new RunStemAutoFocusResults(
                StemAutoFocusResult.LastMeasuredAstigmatism,
                StemAutoFocusResult.LastMeasuredDefocus);

        }
        private void ExecuteStemAutoFocusTask(StemAutoFocusTask stemAutoFocusTask)
        {
            var messages = new StringBuilder();
            // The handler is attached before Execute so that messages posted during the run are
            // kept. Blank or whitespace-only messages are skipped.
            stemAutoFocusTask.MessagePosted += (_, args) =>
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
            catch (Exception e)
            {
                string messageString = messages.ToString();
                string errorDescription = "There was an error in auto focus function.";

                // When messages were collected, they are appended to the description and the
                // caught exception is not attached. Otherwise the caught exception becomes the
                // inner exception.
                if (!string.IsNullOrWhiteSpace(messageString))
                {
                    throw new ApplicationServerException(errorDescription + " Messages: " + messageString);
                }

                throw new ApplicationServerException(errorDescription, e);
            }
        }
        #endregion

        #region Data Members

        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;
        #endregion
    }
}
