using System;
using Rendario.Applications.AutoFunctions.BusinessLogic.Datamodel;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Tasks;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Implements BrimeTor functions for beam tilt auto focus executed on the TEM server.
    /// </summary>
    public class BeamTiltAutoFocus : IBeamTiltAutoFocus
    {
        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;

        /// <summary>
        /// Creates a new instance of the BeamTiltAutoFocus class.
        /// </summary>
        /// <param name="autoFunctionsTaskFactory">A factory used to create AutoStar tasks.</param>
        public BeamTiltAutoFocus(IAutoFunctionsTaskFactory autoFunctionsTaskFactory)
        {
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory ?? throw new ArgumentNullException(nameof(autoFunctionsTaskFactory));
        }

        /// <summary>
        /// Runs the beam tilt auto focus function with the provided parameters.
        /// </summary>
        /// <param name="settings">The function settings.</param>
        /// <returns>The function results.</returns>
        public RunBeamTiltAutoFocusResults Run(RunBeamTiltAutoFocusSettings settings)
        {
            // This task is not disposed, unlike the AutoStar tasks in the other functions, and it
            // is not run through AutoStarTaskExecutor.
            var autoFocusBeamTiltTask = autoFunctionsTaskFactory.CreateAutoFocusBeamTiltTask(settings);
            ExecuteAutoFocusBeamTiltTask(autoFocusBeamTiltTask);
            var autoFocusResult = autoFocusBeamTiltTask.TaskResult;

            // A task that finishes without throwing can still report failure. Such a result is
            // rejected before any measured values are returned.
            if (!autoFocusResult.Succeeded)
            {
                throw new ApplicationServerException("Auto focus function did not finish successfully.");
            }

            return new RunBeamTiltAutoFocusResults(
                astigmatism: autoFocusResult.LastMeasuredAstigmatism,
                defocus: autoFocusResult.LastMeasuredDefocus,
                gunTiltDelta: autoFocusResult.LastMeasuredDrift.ToPoint());
        }

        private void ExecuteAutoFocusBeamTiltTask(AutoFocusBeamTiltTask autoFocusBeamTiltTask)
        {
            try
            {
                autoFocusBeamTiltTask.Execute();
            }
            catch (Exception ex)
            {
                throw new ApplicationServerException("There was an error in auto focus function.", ex);
            }
        }
    }
}
