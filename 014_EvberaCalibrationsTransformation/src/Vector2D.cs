/*
 * Mutable 2D vector used as ITransformations.Transform input and output.
 */
namespace Evbera.Calibrations.Transformations
{
    public class Vector2D
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
