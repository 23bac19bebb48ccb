using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Settings of the offline instrument, read from its configuration file (appSettings entries).
    /// </summary>
    internal static class OfflineConfiguration
    {
        public static bool FakeImagesAddBlurr { get; private set; } = true;

        public static bool FakeImagesAddNoise { get; private set; } = true;

        /// <summary>
        /// A relative path is taken from the application's folder. Entries missing from the file keep
        /// their defaults.
        /// </summary>
        public static void Load(string configPath)
        {
            string path = Path.IsPathRooted(configPath) ? configPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configPath);
            var settings = XDocument.Load(path).Descendants("add")
                .ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
            if (settings.TryGetValue(nameof(FakeImagesAddBlurr), out string blurr))
                FakeImagesAddBlurr = bool.Parse(blurr);
            if (settings.TryGetValue(nameof(FakeImagesAddNoise), out string noise))
                FakeImagesAddNoise = bool.Parse(noise);
        }
    }
}
