namespace Rendario.DataServices.Types
{
    /// <summary>
    /// DataServices defines this interface for DsElements that are associated to an ActivityExecution that can be visible or hidden.
    /// </summary>
    public interface IHasVisibility
    {
        /// <summary>
        /// The DsElementID associated to an ActivityExecution
        /// </summary>
        DSID VisibleElementID { get; }

        /// <summary>
        /// Designates visibility of a visible element
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Boolean value of whether IsVisible has been set, for client use.
        /// </summary>
        bool IsVisibleIsSet { get; }
    }
}
