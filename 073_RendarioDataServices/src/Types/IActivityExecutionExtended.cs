namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Interface of an ActivityExecution with extended properties.
    /// </summary>
    public interface IActivityExecutionExtended
    {
        /// <summary>
        /// Task Execution input data in XML format.
        /// </summary>
        string InputProperties { get; set; }

        /// <summary>
        /// Task Execution result data in XML fomat.
        /// </summary>
        string ResultProperties { get; set; }
    }
}
