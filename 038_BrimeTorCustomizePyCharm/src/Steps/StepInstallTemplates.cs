/*
 * Copies the product's script templates from UserTemplates in the product data directory into the
 * user's fileTemplates folder. The file names are kept, and existing files are overwritten.
 */
using BrimeTor.CustomizePyCharm.Tools;
using System;
using System.IO;

namespace BrimeTor.CustomizePyCharm.Steps
{
    class StepInstallTemplates : StepBase
    {
        public override bool Execute(string pathUserConfigFolder)
        {
            Console.Write("    Installing script templates...");

            string pathConfigFolder = Path.Combine(pathUserConfigFolder, "fileTemplates");

            DirectoryTools.EnsureDirectoryExists(pathConfigFolder);

            // Throws when no product was given, and Main catches and reports the exception.
            var templateNames = ProductDefaults.PyCharmTemplateNames;

            foreach (var templateName in templateNames)
            {
                var pathSource = Path.Combine(ProductDefaults.DataDirectory, "UserTemplates", templateName);
                var pathTarget = Path.Combine(pathConfigFolder, templateName);

                // A missing template returns false and stops the run. Templates copied earlier
                // remain.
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
