namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.PerformanceLogging
{
    public interface IPerformanceLogger
    {
        /// <summary>
        /// Records the given message together with timing information.
        /// </summary>
        void LogTime(string message);
    }
}
