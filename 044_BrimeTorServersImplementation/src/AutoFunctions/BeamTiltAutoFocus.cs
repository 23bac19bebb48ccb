/*
 * Runs beam-tilt autofocus by getting a task from the factory, executing it and checking its
 * TaskResult; on success it returns the last measured astigmatism and defocus, plus the drift
 * converted to a Point. Failure surfaces as ApplicationServerException in two ways: an exception
 * from Execute is wrapped with the original as the inner exception, and a task that ends with
 * Succeeded false raises one without an inner exception.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using BrimeTor.Servers.Implementation.AutoFunctions.Tasks;
using System;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class BeamTiltAutoFocus : IBeamTiltAutoFocus
    {
        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;

        public BeamTiltAutoFocus(IAutoFunctionsTaskFactory autoFunctionsTaskFactory)
        {
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory ?? throw new ArgumentNullException(nameof(autoFunctionsTaskFactory));
        }

        public RunBeamTiltAutoFocusResults Run(RunBeamTiltAutoFocusSettings settings)
        {
            var task = autoFunctionsTaskFactory.CreateAutoFocusBeamTiltTask(settings);
            ExecuteAutoFocusBeamTiltTask(task);

            // TaskResult is read only after Execute has returned without throwing.
            var result = task.TaskResult;
            if (!result.Succeeded)
            {
                throw new ApplicationServerException("Auto focus function did not finish successfully.");
            }
            return new RunBeamTiltAutoFocusResults(
                result.LastMeasuredAstigmatism,
                result.LastMeasuredDefocus,
                result.LastMeasuredDrift.ToPoint());
        }

        private void ExecuteAutoFocusBeamTiltTask(AutoFocusBeamTiltTask autoFocusBeamTiltTask)
        {
            try
            {
                autoFocusBeamTiltTask.Execute();
            }
            catch (Exception exception)
            {
                throw new ApplicationServerException("There was an error in auto focus function.", exception);
            }
        }
    }
}
