/*
 * A closed range: IsIn includes both ends, so Limits(1, 5) accepts 1 and 5 but not 5.5.
 */
namespace BrimeTor.TestsReporter.Model
{
    public class Limits
    {
        public double Min;
        public double Max;

        public Limits(double min, double max)
        {
            this.Min = min;
            this.Max = max;
        }

        public bool IsIn(double value)
        {
            return value >= Min && value <= Max;
        }
    }
}
