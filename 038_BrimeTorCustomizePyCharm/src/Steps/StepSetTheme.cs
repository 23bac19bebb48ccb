/*
 * Installs the BrimeTor colour scheme and look-and-feel into the IDE options folder, but only when
 * neither colors.scheme.xml nor laf.xml exists yet. If either file is present, both are left alone
 * and the step still reports success.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using BrimeTor.CustomizePyCharm.Properties;
using BrimeTor.CustomizePyCharm.Tools;

namespace BrimeTor.CustomizePyCharm.Steps;

public class StepSetTheme : StepBase
{
    public override bool Execute(string pathUserConfigFolder)
    {
        // Written without a newline so the outcome text finishes the same console line.
        Console.Write("    Setting BrimeTor theme...");

        string configOptionDirectory = Path.Combine(pathUserConfigFolder, "options");
        DirectoryTools.EnsureDirectoryExists(configOptionDirectory);

        string pathColorsScheme = Path.Combine(configOptionDirectory, "colors.scheme.xml");
        string pathLaf = Path.Combine(configOptionDirectory, "laf.xml");

        // Do not override if there is a custom color scheme present
        if (File.Exists(pathColorsScheme) || File.Exists(pathLaf))
        {
            Console.WriteLine("Ignored, preserving current color scheme.");
            return true;
        }

        // This point is reached only when neither target file exists, and unlike the documentation
        // step these templates are merged without placeholder replacement.
        string xmlColorsScheme = Resources.colors_scheme;
        MergeXml(xmlColorsScheme, pathColorsScheme);

        string xmlLaf = Resources.laf;
        MergeXml(xmlLaf, pathLaf);

        Console.WriteLine("Done.");
        return true;
    }
}
