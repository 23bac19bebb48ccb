/*
 * Adds the entries of the disabled_plugins resource to disabled_plugins.txt directly in the user's
 * configuration folder, and keeps the entries already there.
 */
using BrimeTor.CustomizePyCharm.Properties;
using BrimeTor.CustomizePyCharm.Tools;
using System;
using System.IO;

namespace BrimeTor.CustomizePyCharm.Steps
{
    class StepDisableDefaultPlugins : StepBase
    {
        public override bool Execute(string pathUserConfigFolder)
        {
            Console.Write("    Disabling default plugins...");

            var pathConfigFolder = pathUserConfigFolder;
            DirectoryTools.EnsureDirectoryExists(pathConfigFolder);

            // A missing file counts as empty, so the result is then just the requested list.
            var pluginsOriginalContent = "";
            var pathOriginal = Path.Combine(pathConfigFolder, "disabled_plugins.txt");

            if (File.Exists(pathOriginal))
            {
                pluginsOriginalContent = File.ReadAllText(pathOriginal);
            }

            var pluginsContentRequested = Resources.disabled_plugins;
            // Existing lines keep their order and come first. Requested lines already present are
            // not repeated, and blank lines are dropped.
            pluginsOriginalContent = StringTools.MegeLines(pluginsOriginalContent, pluginsContentRequested);
            File.WriteAllText(pathOriginal, pluginsOriginalContent);

            Console.WriteLine("Done.");
            return true;
        }
    }
}
