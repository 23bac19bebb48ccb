namespace BrimeTor.Upc.Interfaces.Structures
{
    /// <summary>
    /// Represents the valid limits for a certain lens.
    /// </summary>
    public class Limits
    {
        /// <summary>
        /// Creates a new instance of the Limits class.
        /// </summary>
        public Limits(double min, double max)
        {
            // No check that min is not above max; callers get exactly what they passed.
            Minimum = min;
            // Both bounds are fixed after construction.
            Maximum = max;
        }

        /// <summary>
        /// Defines the minimum value for a certain lens.
        /// </summary>
        public double Minimum { get; }
        /// <summary>
        /// Defines the maximum value for a certain lens.
        /// </summary>
        public double Maximum { get; }
    }
}
