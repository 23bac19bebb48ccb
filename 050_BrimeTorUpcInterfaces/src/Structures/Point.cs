/*
 * Immutable X and Y pair, set only through the constructor, shared by deflector, stigmator and
 * pixel-position members.
 */
namespace BrimeTor.Upc.Interfaces.Structures
{
    public class Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }
        public double X { get; }
        public double Y { get; }
    }
}
