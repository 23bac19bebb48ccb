/*
 * Loads the DataServicesSettings section from a separate configuration file and exposes its
 * attributes as string properties. newDSConfig takes the file path from the DSConfigFilePath app
 * setting, falls back to a .config file beside this assembly, and resolves relative paths against
 * the assembly folder. The loaded section is cached in a static field until ReReadConfigFile
 * builds a new one. A missing file or a missing section throws instead of yielding defaults.
 */
using System.Configuration;
using System.IO;
using System.Reflection;

namespace Rendario.DataServices
{
    internal class DSSettingsConfigSection : ConfigurationSection
    {
        static DSSettingsConfigSection _instance;

        public static DSSettingsConfigSection Instance
        {
            get
            {
                return _instance ?? (_instance = newDSConfig());
            }
        }

        /// <summary>
        /// Replaces the cached section with a fresh read, so later Instance reads see file changes;
        /// holders of the old object keep the old values.
        /// </summary>
        public static void ReReadConfigFile()
        {
            _instance = newDSConfig();
        }

        static DSSettingsConfigSection newDSConfig()
        {
            string configPath = string.Empty;
            // Any error while reading app settings is swallowed and treated as no setting, which
            // leads to the fallback path below.
            try
            {
                configPath = ConfigurationManager.AppSettings.Get("DSConfigFilePath");
            }
            catch
            {
                //Do nothing
            }


            if (string.IsNullOrEmpty(configPath))
            {
                //Assume the config file sits beside this assembly as assemblyName.config
                configPath = Assembly.GetExecutingAssembly().Location + ".config";
            }


            // Path.GetPathRoot is empty only for a relative path such as conf\ds.config, which
            // becomes <assembly folder>\conf\ds.config. A path starting with a backslash has a
            // root and is left unchanged.
            if (string.IsNullOrEmpty(Path.GetPathRoot(configPath)))
            {
                var pathPortion = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (pathPortion != null)
                    configPath = Path.Combine(pathPortion, configPath);
            }

            var configFileMap = new ExeConfigurationFileMap
            {
                ExeConfigFilename = configPath
            };
            System.Configuration.Configuration dsConfiguration = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
            
            
            //if the file doesn't exist, ConfigurationManager will just dump us back to the temp directory
            //So we need to check if we actually have the correct file, and bomb otherwise.
            if (!dsConfiguration.HasFile)
                throw new FileNotFoundException("The configuration file can not be found.  This is a required file for the DataServices Client. " + configPath, configPath);

            // The explicit cast throws InvalidCastException if the section exists but is declared
            // with another type.
            var config = (DSSettingsConfigSection)dsConfiguration.GetSection("DataServicesSettings");

            if (config == null)
                throw new ConfigurationErrorsException("Could not find DSSettingsConfigSection in the config file");

            return config;
        }

        /// <summary>
        /// Every setting here is typed as a string, so numeric timeouts arrive as text such as 120
        /// and must be parsed by whoever reads them.
        /// </summary>
        [ConfigurationProperty("ServerAddress", IsRequired = true)]
        internal string ServerAddress
        {
            get { return (string)this["ServerAddress"]; }
            set { this["ServerAddress"] = value; }
        }

        [ConfigurationProperty("Protocol", IsRequired = true)]
        internal string Protocol
        {
            get { return (string)this["Protocol"]; }
            set { this["Protocol"] = value; }
        }

        /// <summary>
        /// Defaults apply when the attribute is absent: 120 for ConnectionTimeout, and 25 for
        /// SendTimeout and OperationTimeout. The units aren't stated in this class.
        /// </summary>
        [ConfigurationProperty("ConnectionTimeout", DefaultValue = "120",
            IsRequired = false)]
        internal string ConnectionTimeout
        {
            get { return (string)this["ConnectionTimeout"]; }
            set { this["ConnectionTimeout"] = value; }
        }

        [ConfigurationProperty("SendTimeout", DefaultValue = "25", IsRequired = false)]
        internal string SendTimeout
        {
            get { return (string)this["SendTimeout"]; }
            set { this["SendTimeout"] = value; }
        }

        [ConfigurationProperty("OperationTimeout", DefaultValue = "25", IsRequired = false)]
        internal string OperationTimeout
        {
            get { return (string)this["OperationTimeout"]; }
            set { this["OperationTimeout"] = value; }
        }

        [ConfigurationProperty("SoftwareType", DefaultValue = "UnidentifiedDSClient", IsRequired = true)]
        internal string SoftwareType
        {
            get { return (string)this["SoftwareType"]; }
            set { this["SoftwareType"] = value; }
        }

        [ConfigurationProperty("SoftwareVersion", IsRequired = false)]
        internal string SoftwareVersion
        {
            get { return (string)this["SoftwareVersion"]; }
            set { this["SoftwareVersion"] = value; }
        }

        /// <summary>
        /// The default is a relative path with a .\ prefix; nothing in this class resolves it
        /// against a folder.
        /// </summary>
        [ConfigurationProperty("ManifestFilePath", DefaultValue = @".\Activities.xml", IsRequired = false)]
        internal string ManifestFilePath
        {
            get { return (string)this["ManifestFilePath"]; }
            set { this["ManifestFilePath"] = value; }
        }
    }
}
