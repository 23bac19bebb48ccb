/*
 * Parses the command line into the shared Params, lists the chosen customizations, optionally
 * waits for a key, then applies the selected steps to the current user or to every registry-listed
 * profile. Each selected step is created once and run against each user's JetBrains configuration
 * folder, in a fixed order that does not depend on the order of the flags. Once every step
 * succeeds and a product is known, a configuration file is written from an embedded template. The
 * exit code is 0 for success or help output, and 1 for a missing version, a failed step or any
 * exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrimeTor.CustomizePyCharm.Steps;
using BrimeTor.CustomizePyCharm.Tools;
using BrimeTor.CustomizePyCharm.Properties;

namespace BrimeTor.CustomizePyCharm
{
    class Program
    {
        /// <summary>
        /// Shared with ProductDefaults and the steps. Main sets it before any of them runs.
        /// </summary>
        static public Parameters Params;

        static int Main(string[] args)
        {
            Console.WriteLine("CustomizePyCharm 5.29.0.106");
            // Calling with no arguments only prints help, and that counts as success.
            if (args.Length == 0)
            {
                PrintUsage();
                return 0;
            }

            try
            {   
                // get parameters
                Params = ParseParameters(args);
                // Help takes precedence over every other option given with it.
                if (Params.PrintUsage)
                {
                    PrintUsage();
                    return 0;
                }
                // check parameters
                if (string.IsNullOrWhiteSpace(Params.PyCharmVersion))
                {
                    Console.WriteLine("Error: PyCharm version was not specified");
                    PrintUsage();
                    return 1;
                }
                Console.WriteLine($"PyCharm Version: {Params.PyCharmVersion}");
                
                Console.WriteLine("Selected PyCharm customizations:");
                if (Params.DoIntegrateDocumentation      ) { Console.WriteLine("    Integrate documentation"); }
                if (Params.DoInstallBrimeTorPlugins    ) { Console.WriteLine("    Install BrimeTor plugins"); }
                if (Params.DoRemoveDefaultPlugins        ) { Console.WriteLine("    Disable default plugins"); }
                if (Params.DoDisableUpdates              ) { Console.WriteLine("    Disable updates"); }
                if (Params.DoInstallTemplates            ) { Console.WriteLine("    Install templates"); }
                if (Params.DoSimplifyEditor              ) { Console.WriteLine("    Simplify editor"); }
                if (Params.DoTheme                       ) { Console.WriteLine("    Set dark theme"); }
                // Without -silent the run blocks here until a key is pressed. Console.ReadKey
                // throws when input is redirected, and Main then reports that as an error.
                if (!Params.Silent)
                {
                    Console.WriteLine($"Press any key to proceed...");
                    Console.ReadKey();
                }
                // A false result falls through to the final return 1, and no configuration file is
                // written.
                if (DoCustomize())
                {
                    // Without a product the template cannot be filled, because ProductDefaults
                    // throws for Unknown. The file is therefore skipped.
                    if (Params.Product != Product.Unknown)
                    {
                        CreateConfigurationFile();
                    }
                    
                    Console.WriteLine("Done.");
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends up here and gives exit code 1, including an unknown product
                // reaching ProductDefaults from a step or a file access error.
                Console.WriteLine("\r\nError: " + ex.ToString());
            }

            return 1;
        }

        /// <summary>
        /// Builds the step list from the switches, then runs the whole list for each user folder in
        /// turn. The first failing step stops all remaining steps and users, but users already
        /// processed keep their changes.
        /// </summary>
        private static bool DoCustomize()
        {
            List<StepBase> steps = new List<StepBase>();
            if (Params.DoIntegrateDocumentation  ) { steps.Add(new StepIntegrateDocumentation()  ); }
            if (Params.DoInstallBrimeTorPlugins) { steps.Add(new StepInstallBrimeTorPlugins()); }
            if (Params.DoRemoveDefaultPlugins    ) { steps.Add(new StepDisableDefaultPlugins()    ); }
            if (Params.DoDisableUpdates          ) { steps.Add(new StepDisableUpdates()           ); }
            if (Params.DoInstallTemplates        ) { steps.Add(new StepInstallTemplates()         ); }
            if (Params.DoSimplifyEditor          ) { steps.Add(new StepSimplifyEditor()           ); }
            if (Params.DoTheme                   ) { steps.Add(new StepSetTheme()                 ); }


            // Customize all users
            List<string> folders;
            if (Params.AllUsers)
            {
                // Each registry profile path is treated as a home folder below.
                folders = CommonTools.GetUserFolderPathForAllUsers();
            }
            // Customize only current user
            else
            {
                folders = new List<string>();
                folders.Add(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile));
            }
            foreach (var folder in folders)
            {
                Console.WriteLine($"\r\nCustomizing user {Path.GetFileName(folder)}");
                // e.g. C:\Users\name\AppData\Roaming\JetBrains\PyCharmCE2021.2 for version
                // PyCharmCE2021.2. The current user's application-data folder is asked for, which Mono maps to ~/.config.
                var pathUserConfigFolder = Params.AllUsers ? Path.Combine(folder, "AppData", "Roaming", "JetBrains", Params.PyCharmVersion)
                    : Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "JetBrains", Params.PyCharmVersion);
                // The configuration folder need not exist yet, because each step creates the
                // folder it writes to. A folder that fails this check is skipped without an error
                // and does not make the run fail.
                if (CommonTools.HasWriteAccess(pathUserConfigFolder))
                {
                    // The same step objects serve every user, so a step must not keep per-user
                    // state between calls.
                    foreach (var step in steps)
                    {
                        if (!step.Execute(pathUserConfigFolder))
                        {
                            Console.WriteLine("Error: Step failed, aborting");
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Starts from defaults: all customizations on, no product, version or directory,
        /// interactive, current user only. Options are then applied left to right, and an
        /// unrecognised argument is ignored. When an option's value is missing, parsing stops there
        /// and keeps what was gathered so far.
        /// </summary>
        private static Parameters ParseParameters(string[] args)
        {
            Parameters result = new Parameters();
            result.DoAll();
            result.PrintUsage = false;
            result.Product    = Product.Unknown;
            result.InstallDirectory = null;
            result.PyCharmVersion = null; 
            result.Silent = false;
            result.AllUsers = false;
            for (int index = 0; index < args.Length; index++)
            {
                var arg = args[index];
                // Options are matched case-sensitively, so -Version is ignored.
                if (arg == "-?" || arg == "/?" || arg == "/h" || arg == "-h")
                {
                    result.PrintUsage = true;
                }
                else if (arg == "-version")
                {
                    index++;
                    // A trailing -version with no value ends parsing and leaves the version null,
                    // and Main then reports it as missing.
                    if (index >= args.Length) { break; }
                    result.PyCharmVersion = args[index];
                }
                else if (arg == "-binaries")
                {
                    index++;
                    if (index >= args.Length) { break; }
                    // Strips surrounding tabs, spaces and double quotes, then resolves a relative
                    // path against the current directory. For example, "bin" given while running
                    // in C:\Work becomes C:\Work\bin.
                    var text = args[index].Trim("\t \"".ToCharArray());
                    result.InstallDirectory = System.IO.Path.GetFullPath(text);
                }
                else if (arg == "-silent")
                {
                    result.Silent = true;
                }
                else if (arg == "-all")
                {
                    result.AllUsers = true;
                }
                else if (arg == "-product")
                {
                    index++;
                    if (index >= args.Length) { break; }
                    // Matching is by substring on the upper-cased value, so Tem, tem and
                    // BrimeTorTem all select TEM. A value containing both SEM and TEM ends as SEM,
                    // because that test runs last. Any other value leaves the product unchanged.
                    var text = args[index].ToUpper();

                    if (text.Contains("TEM"))  { result.Product = Product.BrimeTorTem; }
                    if (text.Contains("SEM"))  { result.Product = Product.BrimeTorSem; }
                }
                else if (arg == "-customize")
                {
                    index++;
                    if (index >= args.Length) { break; }
                    // Letters are case-insensitive and may come in any order; dtu, for example,
                    // selects documentation, templates and updates. Both branches overwrite every
                    // switch, so only the last -customize counts. A string of unrecognised letters
                    // turns every step off.
                    var flags = args[index].ToUpper();
                    // An A anywhere in the string overrides all other letters.
                    if (flags.Contains('A'))
                    {
                        result.DoAll();
                    }
                    else
                    {
                        result.DoNothing();
                        if (flags.Contains('D')) { result.DoIntegrateDocumentation      = true; }
                        if (flags.Contains('P')) { result.DoInstallBrimeTorPlugins    = true; }
                        if (flags.Contains('R')) { result.DoRemoveDefaultPlugins        = true; }
                        if (flags.Contains('U')) { result.DoDisableUpdates              = true; }
                        if (flags.Contains('T')) { result.DoInstallTemplates            = true; }
                        if (flags.Contains('S')) { result.DoSimplifyEditor              = true; }
                        if (flags.Contains('C')) { result.DoTheme                       = true; }
                    }
                }
            }
            return result;
        }

        private static void PrintUsage()
        {
            Console.WriteLine("Usage: CustomizePyCharm.exe -version PyCharmVersion -product Tem|Sem [-silent] [-all] [-binaries <dir>] [-customize A|D|P|R|U|T|S|C]");
            Console.WriteLine("");
            Console.WriteLine("-version    Which version to customize, mandatory parameter");
            Console.WriteLine("-product    Product ID, now 'Sdb' or 'Tem'");
            Console.WriteLine("-silent     Skip all confirmations");
            Console.WriteLine("-all        Apply customization to all users");
            Console.WriteLine("-binaries   Product install directory");
            Console.WriteLine("-customize  Which customizations to apply");
            Console.WriteLine("        A ... all, this is the default flag if none given");
            Console.WriteLine("        D ... integrate BrimeTor documentation");
            Console.WriteLine("        P ... install BrimeTor plugins");
            Console.WriteLine("        R ... disable default plugins");
            Console.WriteLine("        U ... disable updates");
            Console.WriteLine("        T ... install BrimeTor templates");
            Console.WriteLine("        S ... simplify editor");
            Console.WriteLine("        C ... set BrimeTor theme");
            Console.WriteLine("");
            Console.WriteLine("Examples:");
            Console.WriteLine("CustomizePyCharm -version PyCharmCE2021.2 -product Tem");
            Console.WriteLine("CustomizePyCharm -version PyCharmCE2021.2 -product Sem -silent -customize DTU");

        }

        /// <summary>
        /// Fills the embedded PyCharmConfiguration template with product values and overwrites
        /// PyCharmConfiguration.xml in the data directory. File.WriteAllText does not create
        /// folders, so that directory must already exist.
        /// </summary>
        private static void CreateConfigurationFile()
        {
            Console.WriteLine("\r\nWriting PyCharm plugin configuration file...");

            string fileContent = Resources.PyCharmConfiguration;
            fileContent = ProductDefaults.ReplacePlaceholders(fileContent);

            string pathFile = Path.Combine(ProductDefaults.DataDirectory, "PyCharmConfiguration.xml");
            File.WriteAllText(pathFile, fileContent);
        }


    }
}
