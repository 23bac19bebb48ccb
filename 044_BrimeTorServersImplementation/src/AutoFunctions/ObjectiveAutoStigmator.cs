/*
 * Runs objective auto-stigmation as a factory-built task, but only when the column is in TEM mode.
 * Run checks the mode, creates the task, executes it through AutoStarTaskExecutor with a label,
 * then copies astigmatism, orientation, fit error and reliability from the task's result.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.AutoFunctions.Tasks;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoStigmate;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class ObjectiveAutoStigmator : IObjectiveAutoStigmator
    {
        #region Constructors

        public ObjectiveAutoStigmator(IColumn ompColumn, IAutoFunctionsTaskFactory autoFunctionsTaskFactory)
        {
            this.ompColumn = ompColumn;
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory;
        }
        #endregion

        #region Public Methods

        public RunObjectiveAutoStigmatorResults Run(RunObjectiveAutoStigmatorSettings settings)
        {
            // The mode check comes before the task is created, so no task exists when this
            // precondition fails.
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.TEM)
            {
                throw new ApplicationServerException("Invalid precondition(s): column operating mode is not TEM.");
            }
            // The result is read inside the using block, while the task has not yet been disposed.
            using (AutoStigmateTask stigmator = autoFunctionsTaskFactory.CreateAutoStigmateTask(settings))
            {
                AutoStarTaskExecutor.Execute(stigmator, "Objective auto stigmator");

                return new RunObjectiveAutoStigmatorResults(
                    stigmator.Result.Astigmatism,
                    stigmator.Result.AstigmatismOrientation,
                    stigmator.Result.AstigmatismFitError,
                    stigmator.Result.IsReliable);
            }
        }
        #endregion

        #region Data Members

        private readonly IColumn ompColumn;
        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;
        #endregion
    }
}
