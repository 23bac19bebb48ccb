#region Imports
using System;
#pragma warning disable 618  // Disable warning for using obsolete class
#endregion

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Kept only so existing callers still compile; it pairs an execution with its properties.
    /// </summary>
    [Obsolete("The ActivityExecution object now has an ElementProperties property, this can be used instead of ActivityExecutionWithProperties. Then you would call SaveActivityExecutions instead of SaveActivityExecutionsWithProperties.")]
    public class ActivityExecutionWithProperties
    {
        public ActivityExecution ActivityExecution { get; set; }

        public ElementPropertyCollection ElementProperties { get; set; }
    }
}
