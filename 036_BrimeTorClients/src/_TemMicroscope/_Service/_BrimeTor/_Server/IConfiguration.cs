/*
 * Looks up a configuration value by string key and returns a string.
 */
namespace BrimeTor.Clients._TemMicroscope._Service._BrimeTor._Server
{
    public interface IConfiguration
    {
        string GetValue(string key);
    }
}
