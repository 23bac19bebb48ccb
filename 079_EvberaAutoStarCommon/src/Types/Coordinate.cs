namespace Evbera.AutoStar.Common.Types
{
    /// <summary>
    /// A position in the plane, e.g. the target position of a beam centering.
    /// </summary>
    public class Coordinate
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
