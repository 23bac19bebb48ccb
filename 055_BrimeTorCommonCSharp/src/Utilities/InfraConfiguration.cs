using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace BrimeTor.Common.CSharp.Utilities
{
	public static class InfraConfiguration
	{
		// note that this duplication is not 100% correct, but better to make default=fallback only for the time this class is not generated
		private static readonly string defaultProductName = "BrimeTor";
		/// <summary>
		/// These defaults apply only when the config file is missing or cannot be parsed.
		/// </summary>
		private static readonly string defaultProductDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Brimerel Scientific BrimeTor");
		private static readonly string defaultProductDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Brimerel Scientific BrimeTor");
		private static readonly string defaultEdmRootDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Enthought\Python");
		private static readonly string defaultPythonDirectory = Path.Combine(defaultEdmRootDirectory, @"envs\BrimeTor");
		private static readonly string defaultEdmToolPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Enthought\Edm\embedded\edm");
		private static readonly string defaultPythonTestsPackageName = "brimetor_sdb_microscope_client_tests";
		private static readonly string defaultFileWithProductVersion = "BrimeTor.ServerHost.exe";
		private static readonly string defaultPythonVersion = "3.8.12+3";
		private static readonly string defaultEdmYamlConfigurationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".edm.yaml");

		/// <summary>
		/// Each getter re-parses the file while its own field is null, so a field that stays null
		/// causes a parse on every access.
		/// </summary>
		private static string productName = null;     // null interpreted as "not yet initialized"
		private static string productDirectory = null;
		private static string productDataDirectory = null;
		private static string edmRootDirectory = null;
		private static string pythonDirectory = null;
		private static string edmToolPath = null;
		private static string pythonTestsPackageName = null;
		/// <summary>
		/// Filled only from a successfully parsed file; defaults leave it empty.
		/// </summary>
		private static Dictionary<string, string> toolDocumentationPaths = new Dictionary<string, string>();
		private static string fileWithProductVersion = null;
		private static string pythonVersion = null;
		private static string productVersionWithRelevantLabel = null;
		private static string edmYamlConfigurationPath = null;
		/// <summary>
		/// Has no default: only the config file sets it, so without it the version comes from a
		/// file's version resource.
		/// </summary>
		private static string productVersion = null;    // special variant of product version that is specified in Infra file
		/// <summary>
		/// SetDefaults does not set this field, so without a config file the getter re-parses on
		/// each call and returns null.
		/// </summary>
		private static string pythonClientPackageName = null;

		public static string EnvironmentsDirectory
		{
			get { return Path.Combine(EdmRootDirectory, "envs"); }
		}


		public static string EnvironmentBundlesDirectory
		{
			get { return Path.Combine(ProductDataDirectory, "EnvironmentBundles"); }
		}

		public static string PythonScriptsDirectory
		{
			get { return Path.Combine(PythonDirectory, "Scripts"); }
		}

		public static string PythonExePath
		{
			get { return Path.Combine(PythonDirectory, "python.exe"); }
		}

		public static string PythonEnvironmentPaths
		{
			// Semicolon-joined, in the format of the Windows PATH variable.
			get { return PythonDirectory + ";" + PythonScriptsDirectory; }
		}

		public static string PythonTestsDirectory
		{
			get { return Path.Combine(PythonDirectory, "Lib", "site-packages", PythonTestsPackageName); }
		}

		public static string PythonPackagesDirectory
		{
			get { return Path.Combine(ProductDirectory, "PythonPackages"); }
		}


		/// <summary>
		///     Resolves the version of the product and provides it as a string that labels the release
		///     where the NetFx library is included. The format of the string is: "version [label]",
		///     where labels starting with rel, rc or dev are left out, e.g. "3.5.53.0.1".
		/// </summary>
		public static string ProductVersionWithRelevantLabel
		{
			get { return GetProductVersionWithRelevantLabel(); }
		}


		public static string BrimeTorEnvironmentDirectory
		{
			get { return PythonDirectory; }
		}

		public static string PythonClientPackageName
		{
			get
			{
				if (pythonClientPackageName == null)
				{
					ParseInfraConfigurationFile();
				}

				return pythonClientPackageName;
			}
		}

		public static string EdmYamlConfigurationPath
		{
			get
			{
				if (edmYamlConfigurationPath == null)
				{
					ParseInfraConfigurationFile();
				}

				return edmYamlConfigurationPath;
			}
		}

		public static string ProductName
		{
			get
			{
				if (productName == null)
				{
					ParseInfraConfigurationFile();
				}

				return productName;
			}
		}

		public static string ProductDirectory
		{
			get
			{
				if (productDirectory == null)
				{
					ParseInfraConfigurationFile();
				}

				return productDirectory;
			}
		}

		public static string ProductDataDirectory
		{
			get
			{
				if (productDataDirectory == null)
				{
					ParseInfraConfigurationFile();
				}

				return productDataDirectory;
			}
		}

		public static string EdmRootDirectory
		{
			get
			{
				if (edmRootDirectory == null)
				{
					ParseInfraConfigurationFile();
				}

				return edmRootDirectory;
			}
		}

		public static string PythonDirectory
		{
			get
			{
				if (pythonDirectory == null)
				{
					ParseInfraConfigurationFile();
				}

				return pythonDirectory;
			}
		}

		public static string EdmToolPath
		{
			get
			{
				if (edmToolPath == null)
				{
					ParseInfraConfigurationFile();
				}

				return edmToolPath;
			}
		}

		public static string PythonTestsPackageName
		{
			get
			{
				if (pythonTestsPackageName == null)
				{
					ParseInfraConfigurationFile();
				}

				return pythonTestsPackageName;
			}
		}

		public static string PythonVersion
		{
			get
			{
				if (pythonVersion == null)
				{
					ParseInfraConfigurationFile();
				}

				return pythonVersion;
			}
		}


		/// <summary>
		/// The lookup is case-sensitive; an unknown tool gives null.
		/// </summary>
		public static String GetToolDocumentationPath(String toolName)
		{
			// Uses productName as the "already parsed" marker, since the tool map can legitimately
			// be empty.
			if (productName == null)
			{
				ParseInfraConfigurationFile();
			}

			string value;
			toolDocumentationPaths.TryGetValue(toolName, out value);
			return value;
		}


		private static void ParseInfraConfigurationFile()
		{
			bool success = false;
			string configFile = FindInfraConfigurationFile();
			if (configFile != null)
			{
				try
				{
					// Any missing required element throws a NullReferenceException when its Value
					// is read. That exception is caught below and every field is then reset to
					// defaults, including fields already assigned from the file.
					XDocument doc = XDocument.Load(configFile);
					XElement productEl = doc.Root.Element("Product");
					productName = productEl.Element("Name").Value;
					productDirectory = productEl.Element("ProductDirectory").Value;
					productDirectory = Environment.ExpandEnvironmentVariables(productDirectory);
					productDataDirectory = productEl.Element("DataDirectory").Value;
					productDataDirectory = Environment.ExpandEnvironmentVariables(productDataDirectory);
					edmRootDirectory = productEl.Element("EdmRootDirectory").Value;
					edmRootDirectory = Environment.ExpandEnvironmentVariables(edmRootDirectory);
					pythonDirectory = productEl.Element("PythonDirectory").Value;
					pythonDirectory = Environment.ExpandEnvironmentVariables(pythonDirectory);
					// EdmToolPath is optional in the file and falls back to the default path.
					edmToolPath = productEl.Element("EdmToolPath")?.Value ?? defaultEdmToolPath;
					edmToolPath = Environment.ExpandEnvironmentVariables(edmToolPath);
					pythonTestsPackageName = productEl.Element("PythonTestsPackageName").Value;
					fileWithProductVersion = productEl.Element("FileWithProductVersion").Value;
					productVersion = productEl.Element("ProductVersion")?.Value;
					pythonVersion = productEl.Element("PythonVersion").Value;
					// Optional in the file and falls back to the default path.
					edmYamlConfigurationPath = productEl.Element("EdmYamlConfigurationPath")?.Value ?? defaultEdmYamlConfigurationPath;
					edmYamlConfigurationPath = Environment.ExpandEnvironmentVariables(edmYamlConfigurationPath);
					// Cleared first so that a parse after an earlier one does not mix in stale
					// entries.
					toolDocumentationPaths.Clear();
					IEnumerable<XElement> tools = doc.Descendants("Tool");
					foreach (XElement toolEl in tools)
					{
						string toolName = toolEl.Attribute("Name")?.Value;
						string toolDocumentationPath = toolEl.Attribute("Path")?.Value;
						if (toolName != null && toolDocumentationPath != null)
						{
							// Only the $(DataDirectory) token is substituted, using the value
							// already read above.
							toolDocumentationPath = toolDocumentationPath.Replace("$(DataDirectory)", productDataDirectory);
							// A repeated tool name throws from Add, and the whole file then falls
							// back to defaults.
							toolDocumentationPaths.Add(toolName, toolDocumentationPath);
						}
					}

					// Read last: a missing element still throws only after the tool map is built,
					// and the defaults then clear it.
					pythonClientPackageName = productEl.Element("PythonClientPackageName").Value;
					success = true;
				}
				catch
				{
					// suppresed - doesn't matter a lot, we just have problem to parse the configuration file if present (maybe wrong version, whatever)
				}
			}

			if (!success)
			{
				// fallback strategy (in case that auto-generated infra config file does not exist)
				SetDefaults();
			}
		}


		private static string FindInfraConfigurationFile()
		{
			// It is curious that standard environment directory (varaible PATH) doesn't include executing/calling directories 
			// (I tried to use it to find config file, but WPF executable has quite different attitude)
			// (also executing path in AC#-test is hard to predict, but still related (some ac#-test output/temp folder)) We depricated this method

			string configFileName = "BrimeTor.Common.xml";

			// First, try local search
			string currentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Looks next to the assembly that contains this class, not the entry executable.
			string configFilePath = Path.GetFullPath(Path.Combine(currentFolder, configFileName));
			if (File.Exists(configFilePath))
			{
				return configFilePath;
			}

			// second, try same place where this assembly resides
			string executingFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			configFilePath = Path.Combine(executingFolder, configFileName);
			if (File.Exists(configFilePath))
			{
				// Returns the bare file name, which XDocument.Load then resolves against the
				// current working directory.
				return configFileName;
			}

			return null;
		}
		
		
		private static void SetDefaults()
		{
			productName = InfraConfiguration.defaultProductName;
			productDirectory = InfraConfiguration.defaultProductDirectory;
			productDataDirectory = InfraConfiguration.defaultProductDataDirectory;
			edmRootDirectory = InfraConfiguration.defaultEdmRootDirectory;
			pythonDirectory = InfraConfiguration.defaultPythonDirectory;
			edmToolPath = InfraConfiguration.defaultEdmToolPath;
			pythonTestsPackageName = InfraConfiguration.defaultPythonTestsPackageName;
			fileWithProductVersion = InfraConfiguration.defaultFileWithProductVersion;
			pythonVersion = InfraConfiguration.defaultPythonVersion;
			edmYamlConfigurationPath = InfraConfiguration.defaultEdmYamlConfigurationPath;
			toolDocumentationPaths.Clear();
		}


		private static string GetProductVersionWithRelevantLabel()
		{
			if (productVersionWithRelevantLabel != null)
			{
				return productVersionWithRelevantLabel; // the value is already cached => quit and provide it
			}

			// Always parses again, even when the other fields are already set.
			ParseInfraConfigurationFile(); // just to be sure the needed members are populated

			// we store productVersionWithRelevantLabel as a cached value to avoid (at least some) further manipulation with strings etc.
			if (productVersion != null && productVersion.Length > 0)
			{
				// The version from the config file takes precedence over the file version
				// resource.
				productVersionWithRelevantLabel = InfraConfiguration.RemoveIrrelevantLabel(productVersion);
			}
			else // fallback (likely used only during development)
			{
				// Approach 2: file version
				string applicationBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
				// Resolved against the AppDomain base directory, which can differ from the folder
				// of this assembly.
				string fullFileName = Path.Combine(applicationBaseDirectory, InfraConfiguration.fileWithProductVersion);
				if (File.Exists(fullFileName))
				{
					FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(fullFileName);
					string productVersionLongWithLabel = myFileVersionInfo.ProductVersion;
					productVersionWithRelevantLabel = InfraConfiguration.RemoveIrrelevantLabel(productVersionLongWithLabel);
				}
				else // Approach 2 failed => try to initialize with some extreme fallback value
				{
					// Final fallback when neither the config value nor the file exists.
					productVersionWithRelevantLabel = "5.29.0.106"; // "database sync version" (within Engineering)
				}
			}

			return productVersionWithRelevantLabel;
		}


		/// <summary>
		///     Removes the labels like "dev0", "rel" or "subproduct trunk" from
		///     the string like:
		/// 	"3.4.53.0.1 subproduct trunk" => "3.4.53.0.1"
		/// 	"3.4.53.0.1 rel" => "3.4.53.0.1"
		/// </summary>
		private static string RemoveIrrelevantLabel(string productVersionLongWithLabel)
		{
			// Split never returns an empty array, so the Length == 0 branch is never taken. An
			// empty input gives "".
			string[] productVersionParts = productVersionLongWithLabel.Split(' ');
			if (productVersionParts.Length == 0)
			{
				return productVersionLongWithLabel;
			}

			string productVersion = productVersionParts[0];
			// A label is kept only when there are exactly two parts, for example "3.4.53.0.1 beta"
			// stays whole; three or more parts keep only the version.
			if (productVersionParts.Length == 2)
			{
				string label = productVersionParts[1];
				// Labels starting with rel, rc or dev are dropped, ignoring case.
				if (label.StartsWith("rel", StringComparison.OrdinalIgnoreCase) == false && label.StartsWith("rc", StringComparison.OrdinalIgnoreCase) == false && label.StartsWith("dev", StringComparison.OrdinalIgnoreCase) == false)
				{
					return productVersion + " " + label;
				}
			}

			return productVersion;
		}
	}
}
