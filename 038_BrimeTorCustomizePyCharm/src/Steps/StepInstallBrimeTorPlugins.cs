/*
 * Copies the plugin jars from the JavaPackages folder of the product install directory, or of the
 * -binaries directory, into the user's plugins folder. Existing copies are overwritten.
 */
using System;
using System.IO;
using BrimeTor.CustomizePyCharm.Tools;

namespace BrimeTor.CustomizePyCharm.Steps
{
    class StepInstallBrimeTorPlugins : StepBase
    {
        /// <summary>
        /// Each of these names must exist as a file under JavaPackages.
        /// </summary>
        string[] pluginNames = new string[] { "BrimeTor.BrowserPlugin.jar", "BrimeTor.ImageViewerPlugin.jar", "BrimeTor.ThemePlugin.jar" };

        public override bool Execute(string pathUserConfigFolder)
        {
            Console.Write("    Installing BrimeTor plugins...");
            var pathConfigFolder = Path.Combine(pathUserConfigFolder, "plugins");

            DirectoryTools.EnsureDirectoryExists(pathConfigFolder);

            foreach (var pluginName in pluginNames)
            {
                var pathSource = Path.Combine(ProductDefaults.InstallDirectorySpecified, "JavaPackages", pluginName);
                var pathTarget = Path.Combine(pathConfigFolder, pluginName);

                // A missing jar fails the step and with it the run. Jars copied before it stay in
                // place.
                if (!File.Exists(pathSource))
                {
                    Console.WriteLine($"\r\nError: File not found: {pathSource}");
                    return false;
                }

                File.Copy(pathSource, pathTarget, true);
            }

            Console.WriteLine("Done.");
            return true;
        }
    }
}
