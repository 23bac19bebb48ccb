/*
 * Runs EdmCommandLineService end to end against the edm tool found under the test directory,
 * inside a temporary root that holds repository listings, environments and the YAML configuration.
 * One-time setup writes two repository listings and saves the product configuration XML next to
 * the InfraConfiguration assembly. It also points EDM_ROOT_DIRECTORY at the root. Before each test
 * the YAML is reset to the free repository alone, and a fresh service is built over the fixture's
 * installed and available collections. Tests create named environments, load packages into those
 * collections and check what the service reports, installs or refuses.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.PackageManager.Model;
using BrimeTor.PackageManager.ViewModels;
using NUnit.Framework;

namespace BrimeTor.PackageManager.Tests
{
	/// <summary>
	/// Runs the package manager's model against the edm stand-in (stubs/edm/edm), with an EDM root, repositories
	/// and .edm.yaml made in a temporary folder. The configuration file is written before InfraConfiguration is read.
	/// </summary>
	[TestFixture]
	public class PackageManagerTests
	{
		/// <summary>
		/// The root is unique to each run because it adds a hyphen-free GUID, so runs do not see
		/// each other's environments. It is static so that one-time setup and teardown name the
		/// same folder.
		/// </summary>
		private static readonly string root = Path.Combine(Path.GetTempPath(), "PackageManagerTests-" + Guid.NewGuid().ToString("N"));
		private static readonly string yamlPath = Path.Combine(root, ".edm.yaml");
		/// <summary>
		/// These are handed to every new service, which fills them on LoadPackages; the tests pick
		/// packages from them by name.
		/// </summary>
		private readonly ObservableCollection<Package> installed = new ObservableCollection<Package>();
		private readonly ObservableCollection<Package> available = new ObservableCollection<Package>();
		private EdmCommandLineService edm;

		[OneTimeSetUp]
		public void WriteConfiguration()
		{
			// Walks up from the test output folder until one holds stubs/edm/edm; if no ancestor
			// does, GetDirectoryName reaches null at the drive root and Path.Combine then throws.
			string edmTool = TestContext.CurrentContext.TestDirectory;
			while (!File.Exists(Path.Combine(edmTool, "stubs", "edm", "edm")))
			{
				edmTool = Path.GetDirectoryName(edmTool);
			}

			Directory.CreateDirectory(Path.Combine(root, "repositories", "enthought"));
			// scipy 1.5.2-1 requires numpy exactly 1.19.5-1, which is older than the newest numpy,
			// 1.20.1-1; the install and conflict tests depend on this pin.
			File.WriteAllText(Path.Combine(root, "repositories", "enthought", "free.txt"), "numpy 1.19.5-1\nnumpy 1.20.1-1\nscipy 1.5.2-1 numpy==1.19.5-1\n");
			// pyqt is listed only in this GPL repository, so seeing it among available packages
			// shows that the repository was added.
			File.WriteAllText(Path.Combine(root, "repositories", "enthought", "gpl.txt"), "pyqt 5.15.2-1\n");
			// Every directory setting points at the temporary root, and the Python directory
			// points at envs/BrimeTor under it, so environments and data are created inside the
			// temporary folder.
			var product = new XElement("Product",
				new XElement("Name", "BrimeTor"), new XElement("ProductDirectory", root), new XElement("DataDirectory", root),
				new XElement("EdmRootDirectory", root), new XElement("PythonDirectory", Path.Combine(root, "envs", "BrimeTor")),
				new XElement("EdmToolPath", Path.Combine(edmTool, "stubs", "edm", "edm")), new XElement("PythonTestsPackageName", "tests"),
				new XElement("FileWithProductVersion", "none"), new XElement("PythonVersion", "3.8.12+3"),
				new XElement("EdmYamlConfigurationPath", yamlPath), new XElement("PythonClientPackageName", "brimetor_client"));
			// The file is written once, before the first test constructs a service, to the folder
			// of the assembly that holds InfraConfiguration.
			new XDocument(new XElement("Configuration", product)).Save(Path.Combine(Path.GetDirectoryName(typeof(InfraConfiguration).Assembly.Location), "BrimeTor.Common.xml"));
			// The variable is set on this process, so the edm processes it starts inherit the same
			// root.
			Environment.SetEnvironmentVariable("EDM_ROOT_DIRECTORY", root);
		}

		/// <summary>
		/// Deletes recursively, which also removes every environment the tests created.
		/// </summary>
		[OneTimeTearDown]
		public void RemoveRoot() => Directory.Delete(root, true);

		[SetUp]
		public void CreateService()
		{
			// Rewrites the YAML before each test so that a repository added by one test does not
			// carry into the next; store_url is included because the licence test checks that it
			// survives edits.
			File.WriteAllText(yamlPath, "store_url: https://127.0.0.1\nrepositories:\n- enthought/free\n");
			// A new service for each test keeps per-command state, such as
			// CurrentCommandOutputPlain, from carrying over.
			edm = new EdmCommandLineService(installed, available);
		}

		[Test]
		public void CreateEnvironment_ThenLoadEnvironments_ListsIt()
		{
			edm.CreateEnvironment("Listed env");

			Assert.That(edm.LoadEnvironments().ToList(), Does.Contain("Listed env"));
		}

		[Test, Timeout(60000)]
		public void LoadEnvironments_ListingLargerThanThePipeBuffer_ListsEveryEnvironment()
		{
			// Each name is about 113 characters long, so 600 names give a listing of about 68,000
			// characters. A reader that waits for the process to exit before draining its output
			// would block on a listing this size, and the Timeout turns such a hang into a
			// failure.
			var names = Enumerable.Range(0, 600).Select(i => "Bulk env " + i + " " + new string('x', 100)).ToList();
			try
			{
				foreach (var name in names)
				{
					Directory.CreateDirectory(Path.Combine(root, "envs", name));
					// Minimal environment metadata, just enough for the folder to be listed as an
					// environment.
					File.WriteAllText(Path.Combine(root, "envs", name, "edm-environment.json"), "{\"python\": \"3.8.12+3\", \"packages\": {}}");
				}

				// SupersetOf rather than equality, because environments created by the other tests
				// are listed too.
				Assert.That(edm.LoadEnvironments().ToList(), Is.SupersetOf(names));
			}
			finally
			{
				// Runs even on failure, so later tests do not list 600 extra environments.
				names.ForEach(name => Directory.Delete(Path.Combine(root, "envs", name), true));
			}
		}

		[Test]
		public void InstallPackageVersion_ConfirmedAfterReport_InstallsPackageAndItsDependency()
		{
			edm.CreateEnvironment("Install env");
			edm.LoadPackages("Install env");
			var scipy = available.Single(p => p.Name == "scipy");

			// With false the call only reports the plan. The report already includes numpy, which
			// scipy pins.
			var report = new ConfirmActionViewModel(edm.InstallPackageVersion(scipy, scipy.MostRecentPackageVersion, false, "Install env"));
			Assert.That(report.ToBeInstalled.Select(t => t.Item1), Is.EquivalentTo(new[] { "numpy", "scipy" }));
			// Nothing is installed until the action is confirmed.
			Assert.That(installed, Is.Empty);
			edm.InstallPackageVersion(scipy, scipy.MostRecentPackageVersion, true, "Install env");
			// The collections reflect the environment only after another LoadPackages.
			edm.LoadPackages("Install env");

			Assert.That(installed.Single(p => p.Name == "scipy").InstalledPackageVersion.VersionNumber, Is.EqualTo("1.5.2-1"));
			// numpy is installed at the pinned 1.19.5-1 rather than 1.20.1-1, so it is not the
			// most recent.
			Assert.That(installed.Single(p => p.Name == "numpy").IsMostRecent, Is.False);
		}

		[Test]
		public void InstallPackageVersion_PinnedByInstalledPackage_ReportsConflictAndKeepsVersion()
		{
			edm.CreateEnvironment("Conflict env");
			edm.LoadPackages("Conflict env");
			var scipy = available.Single(p => p.Name == "scipy");
			edm.InstallPackageVersion(scipy, scipy.MostRecentPackageVersion, true, "Conflict env");
			edm.LoadPackages("Conflict env");
			var numpy = installed.Single(p => p.Name == "numpy");

			// Asks for numpy 1.20.1-1 while the installed scipy pins 1.19.5-1, so the requirements
			// conflict.
			edm.InstallPackageVersion(numpy, numpy.MostRecentPackageVersion, false, "Conflict env");

			Assert.That(edm.CurrentCommandOutputPlain, Does.Contain("Conflicting requirements:"));
			edm.LoadPackages("Conflict env");
			// After the refusal, reloading still shows the pinned version.
			Assert.That(installed.Single(p => p.Name == "numpy").InstalledPackageVersion.VersionNumber, Is.EqualTo("1.19.5-1"));
		}

		[Test]
		public void LicenseChecked_AddsRepositoryToEdmYaml_AndUncheckedRemovesIt()
		{
			edm.CreateEnvironment("Licence env");
			// Checking or unchecking this view model edits the YAML through the given
			// EdmFileConfigManager.
			var gpl = new LicenseTypeViewModel(LicenseType.Gpl, new EdmFileConfigManager());

			gpl.IsChecked = true;
			edm.LoadPackages("Licence env");
			// A new manager rereads the file, which shows that the change was saved and not only
			// held in memory.
			Assert.That(new EdmFileConfigManager().Repositories, Is.EquivalentTo(new LicenseType?[] { LicenseType.Free, LicenseType.Gpl }));
			Assert.That(available.Select(p => p.Name), Does.Contain("pyqt"));

			gpl.IsChecked = false;
			Assert.That(new EdmFileConfigManager().Repositories, Is.EquivalentTo(new LicenseType?[] { LicenseType.Free }));
			// Removing the repository keeps the YAML's other keys.
			Assert.That(File.ReadAllText(yamlPath), Does.Contain("store_url"));
		}
	}
}
