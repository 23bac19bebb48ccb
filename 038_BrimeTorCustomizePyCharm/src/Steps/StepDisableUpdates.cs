/*
 * Merges the updates resource into options/updates.xml in the user's configuration folder,
 * creating the options folder when needed.
 */
using System;
using System.IO;
using BrimeTor.CustomizePyCharm.Tools;
using BrimeTor.CustomizePyCharm.Properties;

namespace BrimeTor.CustomizePyCharm.Steps
{
    class StepDisableUpdates : StepBase
    {
        public override bool Execute(string pathUserConfigFolder)
        {
            Console.Write("    Disabling updates...");

            var pathConfigFolder = Path.Combine(pathUserConfigFolder, "options");
            DirectoryTools.EnsureDirectoryExists(pathConfigFolder);

            var contentSourceFile =               Resources.updates;            
            var pathTargetFile =         Path.Combine(pathConfigFolder, "updates.xml");

            // With value ignored, <option name="x" value="true"/> and <option name="x"
            // value="false"/> compare equal. The source element is therefore not added beside the
            // existing one.
            var ignored = new string[] {"value"};
        
            MergeXml(contentSourceFile, pathTargetFile, ignored);

            Console.WriteLine("Done.");
            return true;
        }
    }
}
