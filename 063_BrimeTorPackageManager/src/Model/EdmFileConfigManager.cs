namespace BrimeTor.PackageManager.Model
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using YamlDotNet.Serialization;
    using YamlDotNet.Serialization.NamingConventions;

    using BrimeTor.Common.CSharp.Utilities;

    /// <summary>
    ///     This class manages the edm.yaml configuration file:
    ///     1) Reads the file and parses it
    ///     2) Adds an additional license repository
    ///     3) Removes a license repository
    /// </summary>
    public class EdmFileConfigManager
    {
        /// <summary>
        /// Repository entries in the YAML carry this prefix; the enum names do not, so it is added
        /// on write and stripped on read.
        /// </summary>
        private const string LicensePrefix = "enthought/";
        private const string BlockName = "repositories";

        private readonly string configPath;

        public EdmFileConfigManager()
        {
            // Holds null for any repository entry whose name does not parse as a LicenseType, so
            // the list can contain nulls.
            Repositories = new List<LicenseType?>();
            configPath = InfraConfiguration.EdmYamlConfigurationPath;

            ReadYaml(configPath);
        }

        /// <summary>
        ///     The repositories field contains all known licenses.
        /// </summary>
        public List<LicenseType?> Repositories;

        /// <summary>
        ///     Method to modify the licenses of the edm file configurations
        ///     Here the modification is adding a license. Nothing happens if the license exists.
        /// </summary>
        /// <param name="licenseType">The license to be added</param>
        public void AddLicense(LicenseType licenseType)
        {
            // The check is against the list read at construction time, not against the file as it
            // is now.
            if (Repositories.Contains(licenseType))
            {
                return;
            }

            var licenseString = this.EnumToString(licenseType);

            // The file is read again so that edits made since construction are kept when it is
            // written back.
            var yamlDict = ReadYamlFile(this.configPath);

            // If the file has no repositories block, nothing is written and the in-memory list is
            // left unchanged.
            if (yamlDict.TryGetValue(BlockName, out var currentRepositories))
            {
                currentRepositories.Add(LicensePrefix + licenseString);
                Repositories.Add(licenseType);

                var newYamlString = new SerializerBuilder()
                    .WithNamingConvention(PascalCaseNamingConvention.Instance).Build().Serialize(yamlDict);

                // The whole dictionary is serialized again, so comments and the original
                // formatting in the file are lost.
                File.WriteAllText(this.configPath, newYamlString);
            }
        }

        /// <summary>
        ///     Method to modify the licenses of the edm file configurations
        ///     Here the modification is removing a license. Nothing happens if the license does not exist.
        /// </summary>
        /// <param name="licenseType">The license to be removed</param>
        public void RemoveLicense(LicenseType licenseType)
        {
            var licenseString = this.EnumToString(licenseType);

            var yamlDict = ReadYamlFile(this.configPath);

            if (!yamlDict.TryGetValue(BlockName, out var repositories))
            {
                return;
            }

            // Remove returns false when the entry is absent, which leaves both the file and the
            // list untouched.
            if (!repositories.Remove(LicensePrefix + licenseString))
            {
                return;
            }

            Repositories.Remove(licenseType);
            var newYamlString = new SerializerBuilder()
                .WithNamingConvention(PascalCaseNamingConvention.Instance).Build().Serialize(yamlDict);

            File.WriteAllText(this.configPath, newYamlString);
        }

        /// <summary>
        ///     Reads an yaml file and stores it into a dictionary.
        /// </summary>
        /// <param name="filePath">The path of the file to be read</param>
        private static Dictionary<string, dynamic> ReadYamlFile(string filePath)
        {
            var yamlContents = File.ReadAllText(filePath);
            return new DeserializerBuilder()
                .WithNamingConvention(PascalCaseNamingConvention.Instance)
                .Build()
                .Deserialize<Dictionary<string, dynamic>>(yamlContents);
        }

        /// <summary>
        ///     Reads a Yaml file and extracts all the license repositories that the block 'repositories' contains
        /// </summary>
        /// <param name="filePath">The file path for the edm file</param>
        private void ReadYaml(string filePath)
        {
            // Read the file content
            var yamlDict = ReadYamlFile(filePath);

            // extract the repositories line
            if (!yamlDict.TryGetValue(BlockName, out var extractedRepositories))
            {
                return;
            }

            // save the licenses in the field repositories;
            foreach (var repo in extractedRepositories)
            {
                // Every occurrence of the prefix is removed, not only a leading one.
                var normalized = ((string)repo).Replace(LicensePrefix, "");
                // Unknown names are added as null rather than skipped.
                Repositories.Add(this.StringToEnum(normalized));
            }
        }

        /// <summary>
        ///     Removes the license prefix of a license and normalizes it.
        ///     e.g. "enthought/lgpl" is transformed to lgpl
        /// </summary>
        /// <param name="license">The license including the prefix</param>
        private static string RemoveLicensePrefix(string license)
        {
            return license.Replace(LicensePrefix, "");
        }

        /// <summary>
        ///     Normalizes and parses the license to a LicenseType. The prefix is removed if it exists.
        /// </summary>
        /// <param name="license">The license, with or without prefix</param>
        private LicenseType? RemovePrefixAndStringToEnum(string license)
        {
            return this.StringToEnum(license.Replace(LicensePrefix, ""));
        }

        /// <summary>
        ///     Parses the license
        /// </summary>
        /// <param name="repositoryTypeString">The license</param>
        private LicenseType? StringToEnum(string repositoryTypeString)
        {
            // Parsing ignores case, so "lgpl" matches the enum member whatever its casing; any
            // parse failure gives null.
            try
            {
                return (LicenseType)Enum.Parse(typeof(LicenseType), repositoryTypeString, true);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        ///     Parses the LienseType to string
        /// </summary>
        private string EnumToString(LicenseType licenseEnum)
        {
            // Lower-cased so that it matches the repository names written to the YAML file.
            return licenseEnum.ToString().ToLower();
        }
    }
}
