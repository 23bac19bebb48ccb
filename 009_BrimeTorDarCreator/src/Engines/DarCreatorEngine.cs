/*
 * Collects diagnostic files into one zip in two phases on a BackgroundWorker. CreateDarAsync packs
 * its arguments into a tuple, which DoWork unpacks into CreateDar. CreateDar first runs each
 * enabled step and keeps its IStepResult, then writes every result's files, folder trees and byte
 * contents as entries. A Trace listener over a StringWriter stays attached for the whole run, so
 * failures the engine catches and lines the steps trace end up in one errors entry. Progress is
 * weighted by each step's EstimateDuration.
 */
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Steps;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace BrimeTor.DarCreator.Engines
{
    /// <summary>
    /// Runs every enabled step on a background worker and writes what they gather into one zip.
    /// A step that throws is recorded in the archive's DarCreatorErrors.txt and the next step runs; that
    /// file also holds what the steps trace about their own failures.
    /// </summary>
    public class DarCreatorEngine
    {
        /// <summary>
        /// Entry name at the archive root; it is written only when something was traced during the
        /// run.
        /// </summary>
        public const string ErrorsFileName = "DarCreatorErrors.txt";

        private readonly ISettings settings;
        private readonly List<IStep> steps;

        /// <summary>
        /// Default run with the built-in steps; steps run, and their entries are written, in this
        /// list order.
        /// </summary>
        public DarCreatorEngine()
            : this(new Settings(), new IStep[]
            {
                new ProblemDescriptionStep(), new CollectLogsServerStep(), new CollectLogsClientStep(), new CollectLogsInstallStep(),
                new CollectLogsTestsStep(), new CollectCrashDumpStep(), new CollectDiagnosticDataStep(), new CollectServerConfigurationStep(),
                new ListDirectoryDataStep(), new ListDirectoryInstallStep(), new ListInstalledSoftwareStep(), new ListPythonPackagePipStep(),
                new ListPythonPackagesEdmStep(), new WindowsEnvironmentStep(), new WindowsEventLogsStep(), new WindowsNetworkConfigurationStep(),
            })
        {
        }

        public DarCreatorEngine(ISettings settings, IEnumerable<IStep> steps)
        {
            this.settings = settings;
            this.steps = steps.ToList();
            // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
            // true.
            BackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true };
            BackgroundWorker.DoWork += (sender, e) =>
            {
                // Item order must match Tuple.Create in CreateDarAsync: zip path, problem
                // description, logs-since time.
                var arguments = (Tuple<string, string, DateTime>)e.Argument;
                CreateDar(arguments.Item1, arguments.Item2, arguments.Item3);
            };
        }

        /// <summary>
        /// Reports progress 0..100 with the running step's text as user state.
        /// </summary>
        public BackgroundWorker BackgroundWorker { get; }

        public void CreateDarAsync(string pathZipFile, string problemDescription, DateTime logsSince)
        {
            // RunWorkerAsync throws InvalidOperationException while a previous run is still busy.
            BackgroundWorker.RunWorkerAsync(Tuple.Create(pathZipFile, problemDescription, logsSince));
        }

        private void CreateDar(string pathZipFile, string problemDescription, DateTime logsSince)
        {
            // Steps that filter by age read TimestampThreshold from this.
            var stepData = new XElement("Step", new XElement("TimestampThreshold", logsSince.ToString("s", CultureInfo.InvariantCulture))).ToString();
            var input = new StepInput(settings);
            var enabledSteps = steps.Where(s => s.IsEnabled).ToList();
            // Weights each step by its estimate; Math.Max keeps a zero total from dividing by
            // zero. With estimates 10, 20 and 30 the total is 60, and before the second step the
            // bar shows 10 * 90 / 60 = 15.
            var totalDuration = Math.Max(1, enabledSteps.Sum(s => s.EstimateDuration()));
            var doneDuration = 0;
            var results = new List<IStepResult>();
            var errors = new StringWriter();
            var errorsListener = new TextWriterTraceListener(errors);
            // Trace.Listeners is static, so anything traced from any thread while the run lasts
            // also lands in the errors text.
            Trace.Listeners.Add(errorsListener);

            if (settings.TemporaryDirectory != null)
            {
                // Created before any step runs, so steps can write generated files there.
                Directory.CreateDirectory(settings.TemporaryDirectory);
            }

            foreach (var step in enabledSteps)
            {
                // The last tenth of the bar is left for writing the archive.
                BackgroundWorker.ReportProgress(doneDuration * 90 / totalDuration, step.ProgressDescription);
                try
                {
                    // The description step takes the user's text through a property rather than
                    // through the step input.
                    if (step is ProblemDescriptionStep descriptionStep)
                    {
                        descriptionStep.ProblemDescriptionText = problemDescription;
                    }
                    (step as IStep2)?.LoadFrom(stepData);
                    // A step that throws adds no result, so none of its entries reach the archive.
                    results.Add(step.Body(input));
                }
                catch (Exception e)
                {
                    Trace.WriteLine($"An error occurred when executing {step.GetType().Name}. {e.GetType().Name}: {e.Message}");
                }
                // Counted whether the step succeeded or failed, so the bar still advances past a
                // failing step.
                doneDuration += step.EstimateDuration();
            }

            BackgroundWorker.ReportProgress(90, "Writing the archive...");
            // FileMode.Create replaces an existing file at that path; disposing the ZipArchive
            // also closes the FileStream and finishes the archive.
            using (var zip = new ZipArchive(new FileStream(pathZipFile, FileMode.Create), ZipArchiveMode.Create))
            {
                foreach (var result in results)
                {
                    foreach (var file in result.Files)
                    {
                        AddFile(zip, file.Path, EntryName(file.ToDirectory, Path.GetFileName(file.Path)));
                    }
                    foreach (var directory in result.Directories)
                    {
                        // Folders are walked while the archive is written, not when the step ran,
                        // so the files present at this moment are taken.
                        foreach (var file in Directory.GetFiles(directory.Path, "*", SearchOption.AllDirectories))
                        {
                            // Keeps the folder's own name and its inner layout below ToDirectory.
                            var relativePath = Path.GetFileName(directory.Path) + file.Substring(directory.Path.Length);
                            // For folder C:\Data\Logs, file C:\Data\Logs\sub\a.txt and ToDirectory
                            // Server, relativePath is Logs\sub\a.txt and the entry is
                            // Server/Logs/sub/a.txt.
                            AddFile(zip, file, EntryName(directory.ToDirectory, relativePath));
                        }
                    }
                    foreach (var virtualFile in result.VirtualFiles)
                    {
                        // Key.Path is the file name here, not a source path; the bytes are written
                        // as they are.
                        WriteEntry(zip, EntryName(virtualFile.Key.ToDirectory, virtualFile.Key.Path), virtualFile.Value);
                    }
                }
                // The listener stays attached while entries are written, so failures traced by
                // AddFile also reach the errors text; it is removed before the text is read.
                Trace.Listeners.Remove(errorsListener);
                errorsListener.Flush();
                if (errors.ToString().Length > 0)
                {
                    // Written last, still inside the using block, so it goes into the same
                    // archive.
                    WriteEntry(zip, ErrorsFileName, Encoding.UTF8.GetBytes(errors.ToString()));
                }
            }
            BackgroundWorker.ReportProgress(100, "Done.");
        }

        /// <summary>
        /// Files that do not exist are left out, as steps name known files whether present or not.
        /// </summary>
        private static void AddFile(ZipArchive zip, string path, string entryName)
        {
            if (!File.Exists(path))
            {
                return;
            }

            // A copy failure is traced rather than thrown, so one unreadable file does not end the
            // run.
            try
            {
                // Logs may still be open for writing by the products.
                using (var source = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var target = zip.CreateEntry(entryName).Open())
                {
                    source.CopyTo(target);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine($"Cannot add {path}. {e.GetType().Name}: {e.Message}");
            }
        }

        private static void WriteEntry(ZipArchive zip, string entryName, byte[] content)
        {
            using (var target = zip.CreateEntry(entryName).Open())
            {
                target.Write(content, 0, content.Length);
            }
        }

        /// <summary>
        /// Folder names use backslashes; zip entries use forward slashes. A null folder is the root.
        /// </summary>
        private static string EntryName(string toDirectory, string name)
        {
            var entryName = toDirectory == null ? name : toDirectory + "/" + name;
            // ToDirectory Logs\Server and name a.log give Logs\Server/a.log, then
            // Logs/Server/a.log; TrimStart drops a leading slash so no entry name starts with one.
            return entryName.Replace('\\', '/').TrimStart('/');
        }
    }
}
