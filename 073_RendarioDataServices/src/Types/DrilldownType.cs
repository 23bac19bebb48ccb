namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Identifies the type of value on which a drilldown is based.
    /// </summary>
    public enum DrilldownType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Job Name
        /// </summary>
        JobName = 1,

        /// <summary>
        /// Grid ID
        /// </summary>
        GridID = 2,

        /// <summary>
        /// Label
        /// </summary>
        Label = 3,

        /// <summary>
        /// Recipe Name
        /// </summary>
        RecipeName = 4,
    }
}
