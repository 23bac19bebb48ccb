/*
 * Builds a "host:port" service address from a YAML file whose path comes from app settings, and
 * falls back to the configured default address and port if anything fails.
 */
using System;
using System.IO;

using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace BrimeTor.Upc.Configuration
{
    public class AptConfigModel
    {
        public static string GetServiceAddress()
        {
            try
            {
                string configPath = Environment.ExpandEnvironmentVariables(ConfigurationService.AptConfigFilePath);
                var deserializer = new DeserializerBuilder()
                    .WithNamingConvention(PascalCaseNamingConvention.Instance)
                    .Build();

                // Keys must match the PascalCase property names: a Parameters mapping that holds
                // ServiceAddress and ServicePort.
                ServiceConfig yamlConfig = deserializer.Deserialize<ServiceConfig>(File.ReadAllText(configPath));

                // A file without Parameters still succeeds and returns just ":", not the defaults.
                return $"{yamlConfig.Parameters?.ServiceAddress}:{yamlConfig.Parameters?.ServicePort}";
            }
            catch (Exception)
            {
                return $"{ConfigurationService.AptDefaultServiceAddress}:{ConfigurationService.AptDefaultServicePort}";
            }
        }
    }

    public class ServiceConfig
    {
        public Parameters Parameters { get; set; }
    }

    public class Parameters
    {
        public string ServiceAddress { get; set; }
        public string ServicePort { get; set; }
    }
}
