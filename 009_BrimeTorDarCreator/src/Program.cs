/*
 * Entry point of a Windows Forms tool that builds a diagnostic report archive. Main installs the
 * crash handler, parses the command line into a Parameters object, then takes exactly one of three
 * paths: restart another process, print help, or run MainForm with those parameters. -ProductName
 * is the one option not stored in Parameters. It is written straight into the static ProductName
 * field, which ApplicationName and the view model read later, so it must be set during parsing,
 * before any form is built.
 */
using BrimeTor.Common.CSharp.CrashHandler;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;
using BrimeTor.DarCreator.ViewModels;
using System;
using System.Windows.Forms;

namespace BrimeTor.DarCreator
{
    public static class Program
    {
        /// <summary>
        /// Recomputed on every read, so it reflects a ProductName changed by -ProductName; with no
        /// option it is ProductName followed by " DAR".
        /// </summary>
        public static string ApplicationName => $"{ProductName} DAR";
        /// <summary>
        /// Public mutable static field that ParseParameters overwrites when -ProductName is given;
        /// the view model and the file-name builder read it at run time.
        /// </summary>
        public static string ProductName = "BrimeTor";

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            // Installed before argument parsing, so it is already in place when int.Parse in
            // ParseParameters runs.
            CrashHandler.Install(CrashHandlerType.GuiDirect);

            var parameters = ParseParameters(args);

            // Precedence is fixed: -Restart wins over help, and help wins over the UI, whatever
            // order the flags were given in.
            if (parameters.RestartProcess)
            {
                BrimeTor.Common.CSharp.Utilities.ProcessTools.RestartOtherProcess(parameters.OldProcessID, parameters.NewProcessExecutablePath);
            }
            else if (parameters.ShowUsage)
            {
                ShowUsage();
            }
            else
            {
                MainForm form = new MainForm(parameters);
                Application.Run(form);
            }
        }

        /// <summary>
        /// Walks the arguments once, left to right, with case-sensitive exact matching. Unknown
        /// arguments are ignored, and a repeated option keeps its last value.
        /// </summary>
        private static Parameters ParseParameters(string[] args)
        {
            var parameters = new Parameters();

            for (var i = 0; i < args.Length; i++)
            {
                var arg = args[i];

                if (arg == "-AutoRun")
                {
                    parameters.AutoRun = true;
                }
                else if (arg == "-Description")
                {
                    // Options that take a value consume the next argument through ++i, whatever it
                    // is. "-TargetDir -Silent" stores "-Silent" as the directory. A value-taking
                    // option that is the last argument is dropped without effect.
                    if (++i < args.Length)
                    {
                        // Strips any run of leading or trailing spaces and double quotes, so an
                        // argument like \" SW crash \" becomes SW crash; inner quotes stay.
                        parameters.Description = args[i].Trim(" \"".ToCharArray());
                    }
                }
                else if (arg == "-Restart")
                {
                    parameters.RestartProcess = true;
                }
                else if (arg == "-OldProcessID")
                {
                    if (++i < args.Length)
                    {
                        // int.Parse throws FormatException for a non-numeric value and
                        // OverflowException for one outside the int range.
                        parameters.OldProcessID = int.Parse(args[i]);
                    }
                }
                else if (arg == "-Path")
                {
                    if (++i < args.Length)
                    {
                        parameters.NewProcessExecutablePath = args[i];
                    }
                }
                else if (arg == "-ProductName")
                {
                    if (++i < args.Length)
                    {
                        // Written to the static field rather than to Parameters, so the changed
                        // name applies to the window title, message boxes and output file names.
                        ProductName = args[i];
                    }
                }
                else if (arg == "-TargetDir")
                {
                    if (++i < args.Length)
                    {
                        parameters.TargetDirectory = args[i];
                    }
                }
                else if (arg == "-OutputFileName")
                {
                    if (++i < args.Length)
                    {
                        parameters.OutputFileName = args[i];
                    }
                }
                else if (arg == "-Silent")
                {
                    parameters.Silent = true;
                }
                else if (arg == "-h" || arg == "/h" || arg == "/?")
                {
                    // Any of the three spellings sets the same flag; "/?" and "/h" are matched
                    // only in exactly these forms.
                    parameters.ShowUsage = true;
                }
            }

            return parameters;
        }

        private static void ShowUsage()
        {
            // A Windows Forms process has no console of its own on Windows, so one is allocated for
            // the help text; elsewhere the text goes to the terminal it was started from.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Win32.AllocConsole();
            }

            Console.WriteLine("BrimeTor.DarCreator v5.29.0.106 REL1");
            Console.WriteLine("");
            Console.WriteLine($"Usage:");
            Console.WriteLine("BrimeTor.DarCreator.exe [-ProductName <name>] [-TargetDir <dir>] [-OutputFileName <name>] [-Description <text>] [-Silent] [-AutoRun]");
            Console.WriteLine($"");
            Console.WriteLine($"Parameters:");
            Console.WriteLine($"-ProductName     Name of the product for titlebar and DAR file name, defaults to \"BrimeTor\".");
            Console.WriteLine($"-TargetDir       Default output directory for the DAR. The user can change it unless in silent mode.");
            Console.WriteLine($"-OutputFileName  Default output file name for the DAR. The user can change it unless in silent mode.");
            Console.WriteLine($"-Description     Text to be stored as the problem description when in silent mode.");
            Console.WriteLine($"-Silent          Do not show the problem description dialog and exit when the DAR is created.");
            Console.WriteLine($"-AutoRun         Start collecting DAR immediately after the program is launched.");
            Console.WriteLine($"-h or /h or /?   This help.");
            Console.WriteLine($"");
            Console.WriteLine($"Example: Collect DAR in silent mode");
            Console.WriteLine("BrimeTor.DarCreator.exe -TargetDir %TEMP% -OutputFileName BrimeTorDAR.zip -Description \"SW crash\" -Silent -AutoRun");
            Console.WriteLine($"");
            Console.WriteLine($"Usage for the process-restart usecase:");
            Console.WriteLine("BrimeTor.DarCreator.exe -Restart [-Path <path>] [-OldProcessID <id>]");
            Console.WriteLine($"-Path            Path to the executable to restart.");
            Console.WriteLine($"-OldProcessID    ID of the process to be restarted.");
            Console.WriteLine($"");

            Console.WriteLine("Press a key...");
            // Blocks until a key is pressed, so the help text stays readable before the process
            // exits and the allocated console closes.
            Console.ReadKey();
        }
    }
}
