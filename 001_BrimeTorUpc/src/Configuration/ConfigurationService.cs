/*
 * Reads the YAML config path and the fallback address and port from AppSettings on every access; a
 * missing key yields null.
 */
using System.Configuration;

namespace BrimeTor.Upc.Configuration
{
    public static class ConfigurationService
    {
        public static string AptConfigFilePath => ConfigurationManager.AppSettings["AptConfigFilePath"];
        public static string AptDefaultServiceAddress => ConfigurationManager.AppSettings["AptDefaultServiceAddress"];
        public static string AptDefaultServicePort => ConfigurationManager.AppSettings["AptDefaultServicePort"];
    }
}
