/*
 * Runs the CustomizePyCharm program's entry point in-process through reflection. XDG_CONFIG_HOME
 * points at a fresh temp folder during each test, so the program works on that folder and not on
 * the user's own settings. SetUp saves the variable's old value; TearDown restores it and deletes
 * the folder.
 */
using System;
using System.IO;
using System.Reflection;
using NUnit.Framework;

namespace BrimeTor.CustomizePyCharm.Tests
{
	[TestFixture]
	public class CustomizePyCharmTests
	{
		private string configHome;
		private string previousConfigHome;

		[SetUp]
		public void SetUp()
		{
			// Under Mono the user's application-data folder follows XDG_CONFIG_HOME.
			previousConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			configHome = Path.Combine(Path.GetTempPath(), "CustomizePyCharmTests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
		}

		[TearDown]
		public void TearDown()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previousConfigHome);
			if (Directory.Exists(configHome))
			{
				Directory.Delete(configHome, true);
			}
		}

		private static int RunMain(params string[] args)
		{
			// The entry point gets the argument array as its single parameter, and its return
			// value, cast to int, is the exit code.
			return (int)Assembly.Load("BrimeTor.CustomizePyCharm").EntryPoint.Invoke(null, new object[] { args });
		}

		[Test]
		public void Main_DisableUpdates_MergesIntoExistingUserOptions()
		{
			string optionsFolder = Path.Combine(configHome, "JetBrains", "PyCharmCE2024.1", "options");
			Directory.CreateDirectory(optionsFolder);
			string updatesFile = Path.Combine(optionsFolder, "updates.xml");
			// A pre-existing updates.xml with one option, so the test can check that -customize U
			// keeps that option and adds its own rather than overwriting the file.
			File.WriteAllText(updatesFile, "<application><component name=\"UpdateSettings\"><option name=\"CHECK_NEEDED\" value=\"false\" /></component></application>");

			Assert.That(RunMain("-version", "PyCharmCE2024.1", "-silent", "-customize", "U"), Is.EqualTo(0));

			string merged = File.ReadAllText(updatesFile);
			Assert.That(merged, Does.Contain("<option name=\"CHECK_NEEDED\" value=\"false\" />"));
			Assert.That(merged, Does.Contain("<option value=\"242.21829.71\" />"));
		}

		[Test]
		public void Main_WithoutVersion_ReturnsOne()
		{
			// Without -version the program returns 1.
			Assert.That(RunMain("-product", "Tem", "-silent"), Is.EqualTo(1));
		}
	}
}
