/*
 * Drives DarCreatorEngine end to end with real or substituted steps and opens the resulting zip to
 * inspect its entries; each test gets its own temp directory. RunEngine starts CreateDarAsync and
 * waits on the engine's BackgroundWorker completion event. It fails the test if the worker does
 * not finish within 30 seconds or reports an error. One test checks that a throwing step neither
 * stops the other steps nor gets lost, since its message goes into the errors file; the other
 * checks that diagnostic data older than the logsSince cutoff is left out.
 */
using BrimeTor.DarCreator.Engines;
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Steps;
using NSubstitute;
using NUnit.Framework;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;

namespace BrimeTor.DarCreator.Tests
{
    [TestFixture]
    public class DarCreatorEngineTests
    {
        private string directory;

        [SetUp]
        public void SetUp()
        {
            directory = Path.Combine(Path.GetTempPath(), "DarCreatorEngineTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(directory, true);
        }

        [Test]
        public void CreateDarAsync_StepThrows_OtherStepsStillGoIntoTheArchiveAndTheFailureIsRecorded()
        {
            var failingStep = Substitute.For<IStep>();
            failingStep.IsEnabled.Returns(true);
            // The lambda form makes Body throw only when it is called, not while the substitute is
            // being set up.
            failingStep.Body(Arg.Any<IStepInput>()).Returns(x => { throw new InvalidOperationException("no registry here"); });
            // The failing step is listed first, so the problem description step must still run
            // after a failure.
            var engine = new DarCreatorEngine(new Settings(), new IStep[] { failingStep, new ProblemDescriptionStep() });

            // DateTime.MinValue is the earliest cutoff the type can hold.
            var zip = RunEngine(engine, "SW crash", DateTime.MinValue);

            using (var archive = ZipFile.OpenRead(zip))
            {
                Assert.That(ReadEntry(archive, "ProblemDescription.txt"), Is.EqualTo("SW crash"));
                Assert.That(ReadEntry(archive, DarCreatorEngine.ErrorsFileName), Does.Contain("no registry here"));
            }
        }

        [Test]
        public void CreateDarAsync_LogsSince_TakesOnlyDiagnosticDataWrittenSinceThen()
        {
            // The step reads the product's fixed folder, so the test puts its folders there and removes them after.
            var dataDirectory = Constants.TemProductDiagnosticDataDirectory;
            // createdRoot is set only if the product data directory did not exist before the test,
            // so the cleanup deletes that root only in that case and leaves an existing one in
            // place.
            var createdRoot = Directory.Exists(Constants.TemProductDataDirectory) ? null : Constants.TemProductDataDirectory;
            var oldFolder = Path.Combine(dataDirectory, "Old_" + Guid.NewGuid().ToString("N"));
            var newFolder = Path.Combine(dataDirectory, "New_" + Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(oldFolder);
                Directory.CreateDirectory(newFolder);
                File.WriteAllText(Path.Combine(oldFolder, "old.mmf"), "old");
                File.WriteAllText(Path.Combine(newFolder, "new.mmf"), "new");
                // Only the old folder's time is moved back two days, so the one-day cutoff falls
                // between the two folders; old.mmf itself is written now.
                Directory.SetLastWriteTime(oldFolder, DateTime.Now.AddDays(-2));
                var engine = new DarCreatorEngine(new Settings(), new IStep[] { new CollectDiagnosticDataStep() });

                var zip = RunEngine(engine, "x", DateTime.Now.AddDays(-1));

                using (var archive = ZipFile.OpenRead(zip))
                {
                    var names = archive.Entries.Select(e => e.FullName).ToList();
                    // Collected files keep their folder name under BrimeTorTEM/DiagnosticData/.
                    Assert.That(names, Has.Member("BrimeTorTEM/DiagnosticData/" + Path.GetFileName(newFolder) + "/new.mmf"));
                    Assert.That(names, Has.None.Contains("old.mmf"));
                }
            }
            finally
            {
                Directory.Delete(oldFolder, true);
                Directory.Delete(newFolder, true);
                if (createdRoot != null)
                {
                    Directory.Delete(createdRoot, true);
                }
            }
        }

        private string RunEngine(DarCreatorEngine engine, string description, DateTime logsSince)
        {
            var zip = Path.Combine(directory, "dar.zip");
            Exception error = null;
            using (var completed = new ManualResetEventSlim())
            {
                // The handler is attached before CreateDarAsync so completion cannot be missed,
                // and it copies the worker's error out for the assert after the wait.
                engine.BackgroundWorker.RunWorkerCompleted += (sender, e) => { error = e.Error; completed.Set(); };
                engine.CreateDarAsync(zip, description, logsSince);
                Assert.That(completed.Wait(TimeSpan.FromSeconds(30)), Is.True, "engine did not finish");
            }
            Assert.That(error, Is.Null);
            return zip;
        }

        private static string ReadEntry(ZipArchive archive, string name)
        {
            var entry = archive.GetEntry(name);
            // Passing the entry name as the message shows which entry is missing.
            Assert.That(entry, Is.Not.Null, name);
            using (var reader = new StreamReader(entry.Open()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
