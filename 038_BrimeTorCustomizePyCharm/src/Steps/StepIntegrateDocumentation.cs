/*
 * Fills in placeholders in the embedded other.xml template and merges it into the user's IDE
 * options folder, writing progress to the console. StepSimplifyEditor also merges into the same
 * options/other.xml.
 */
using System;
using System.IO;
using BrimeTor.CustomizePyCharm.Properties;
using BrimeTor.CustomizePyCharm.Tools;

namespace BrimeTor.CustomizePyCharm.Steps;

internal class StepIntegrateDocumentation : StepBase
{
    public override bool Execute(string pathUserConfigFolder)
    {
        Console.Write("    Integrating documentation...");

        string userOptionsDirectory = Path.Combine(pathUserConfigFolder, "options");
        // Created up front so the merge has a folder to write other.xml into.
        DirectoryTools.EnsureDirectoryExists(userOptionsDirectory);

        string xmlOther = ProductDefaults.ReplacePlaceholders(Resources.other);
        string pathOther = Path.Combine(userOptionsDirectory, "other.xml");
        MergeXml(xmlOther, pathOther, null);

        Console.WriteLine("Done.");
        return true;
    }
}
