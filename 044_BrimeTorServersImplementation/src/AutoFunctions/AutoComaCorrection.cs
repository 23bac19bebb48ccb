/*
 * Runs auto coma correction by asking the task factory for a coma task built from the settings,
 * executing it through AutoStarTaskExecutor and copying the task's result fields into a
 * RunAutoComaCorrectionResults. The task is created in a using block, so it is disposed whether
 * Run returns or throws.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoComa;
using BrimeTor.Servers.Implementation.AutoFunctions.Tasks;
using System;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class AutoComaCorrection : IAutoComaCorrection
    {
        public AutoComaCorrection(IAutoFunctionsTaskFactory autoFunctionsTaskFactory)
        {
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory ?? throw new ArgumentNullException(nameof(autoFunctionsTaskFactory));
        }

        public RunAutoComaCorrectionResults Run(RunAutoComaCorrectionSettings settings)
        {
            // Result is read inside the using block, before disposal; if Execute fails, the
            // ApplicationServerException from the executor propagates and no results are built.
            using (var autoComaTask = autoFunctionsTaskFactory.CreateAutoComaTask(settings))
            {
                AutoStarTaskExecutor.Execute(autoComaTask, "Auto coma correction");
                return CreateResults(autoComaTask.Result);
            }
        }

        private RunAutoComaCorrectionResults CreateResults(Rendario.AutoStar.Tasks.AutoCtf.ComaTaskResult result)
        {
            return new RunAutoComaCorrectionResults(
                result.Astigmatism,
                result.AstigmatismOrientation,
                result.ThreefoldAstigmatism,
                result.ThreefoldAstigmatismOrientation,
                result.Coma,
                result.ComaOrientation,
                result.Defocus,
                result.TableauFitError,
                result.IsReliable);
        }


        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;
    }
}
