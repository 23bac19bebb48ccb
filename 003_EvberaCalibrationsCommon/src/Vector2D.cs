/*
 * Mutable pair of doubles, both zero at construction; as a class, assigned references share one
 * instance.
 */
namespace Evbera.Calibrations.Common
{
    public class Vector2D
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
