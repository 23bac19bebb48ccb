namespace Rendario.DataServices.Types
{
    /// <summary>
    /// DataServices defines this interface for locations of an element.
    /// </summary>
    public interface ILocation
    {
        /// <summary>
        /// What role does this ILocation serve in the reported activity
        /// </summary>
        LocationRole LocationRole { get; set; }
        /// <summary>
        /// Coordinate System this ILocation uses (Integrated, Sample, SampleMap, Holder, etc.)
        /// </summary>
        CoordinateSystemType CoordinateSystemType { get; set; }
        /// <summary>
        /// Locator Type this IMethodBase plugin uses (SampleMap, Neoark, PIPS, etc.)
        /// </summary>
        LocatorType LocatorType { get; set; }
        /// <summary>
        /// Coordinate values pertaining to the associated API Methodplugin
        /// </summary>
        LocatorProperties LocProps { get; set; }
    }
}
