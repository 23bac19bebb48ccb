/*
 * Declares a logger that records a timing entry described by a message.
 */
namespace BrimeTor.Servers.Implementation.Logging
{
    public interface IPerformanceLogger
    {
        void LogTime(string message);
    }
}
