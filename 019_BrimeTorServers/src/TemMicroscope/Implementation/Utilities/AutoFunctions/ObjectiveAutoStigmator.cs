using Rendario.Applications.AutoFunctions.BusinessLogic.Datamodel;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Tasks;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Implements BrimeTor functions for objective auto stigmator executed on the TEM server.
    /// </summary>
    public class ObjectiveAutoStigmator : IObjectiveAutoStigmator
    {
        private readonly IColumn ompColumn;
        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;

        /// <summary>
        /// Creates a new instance of the ObjectiveAutoStigmator class.
        /// </summary>
        /// <param name="ompColumn">The implementation of the OMP column interface. The instance will be accessed from multiple threads.</param>
        /// <param name="autoFunctionsTaskFactory">A factory used to create AutoStar tasks.</param>
        public ObjectiveAutoStigmator(IColumn ompColumn, IAutoFunctionsTaskFactory autoFunctionsTaskFactory)
        {
            this.ompColumn = ompColumn;
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory;
        }

        /// <summary>
        /// Runs the objective auto stigmator with the provided parameters.
        /// </summary>
        /// <param name="settings">The function settings.</param>
        /// <returns>The function results.</returns>
        public RunObjectiveAutoStigmatorResults Run(RunObjectiveAutoStigmatorSettings settings)
        {
            // Stigmation is only allowed in TEM mode. The mode is checked before any AutoStar task
            // is created.
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.Tem)
            {
                throw new ApplicationServerException("Invalid precondition(s): column operating mode is not TEM.");
            }

            // The task is disposed after its result has been copied, so the result must be read
            // inside this block.
            using (var task = autoFunctionsTaskFactory.CreateAutoStigmateTask(settings))
            {
                AutoStarTaskExecutor.Execute(task, "Objective auto stigmator");

                var result = task.Result;

                return new RunObjectiveAutoStigmatorResults(
                    astigmatism: result.Astigmatism,
                    astigmatismOrientation: result.AstigmatismOrientation,
                    astigmatismFitError: result.AstigmatismFitError,
                    isReliable: result.IsReliable);
            }
        }
    }
}
