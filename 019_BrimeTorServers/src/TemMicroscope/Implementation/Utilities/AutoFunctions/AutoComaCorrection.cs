using System;
using Rendario.Applications.AutoFunctions.BusinessLogic.Datamodel;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Tasks;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Implements BrimeTor functions for auto coma correction executed on the TEM server.
    /// </summary>
    public class AutoComaCorrection : IAutoComaCorrection
    {
        /// <summary>
        /// Required; the constructor rejects null.
        /// </summary>
        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;

        /// <summary>
        /// Creates a new instance of the AutoComaCorrection class.
        /// </summary>
        /// <param name="autoFunctionsTaskFactory">A factory used to create AutoStar tasks.</param>
        public AutoComaCorrection(IAutoFunctionsTaskFactory autoFunctionsTaskFactory)
        {
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory ?? throw new ArgumentNullException(nameof(autoFunctionsTaskFactory));
        }

        /// <summary>
        /// Runs the auto coma correction function with the provided parameters.
        /// </summary>
        /// <param name="settings">The function settings.</param>
        /// <returns>The function results.</returns>
        public RunAutoComaCorrectionResults Run(RunAutoComaCorrectionSettings settings)
        {
            // The task is disposed after its result has been copied into the BrimeTor result
            // object, so the result must be read inside this block.
            using (var task = autoFunctionsTaskFactory.CreateAutoComaTask(settings))
            {
                // Failures are rethrown as ApplicationServerException before task.Result is read.
                AutoStarTaskExecutor.Execute(task, "Auto coma correction");

                var result = task.Result;

                return new RunAutoComaCorrectionResults(
                    astigmatism: result.Astigmatism,
                    astigmatismOrientation: result.AstigmatismOrientation,
                    threefoldAstigmatism: result.ThreefoldAstigmatism,
                    threefoldAstigmatismOrientation: result.ThreefoldAstigmatismOrientation,
                    coma: result.Coma,
                    comaOrientation: result.ComaOrientation,
                    defocus: result.Defocus,
                    tableauFitError: result.TableauFitError,
                    isReliable: result.IsReliable);
            }
        }
    }
}
