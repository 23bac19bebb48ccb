/*
 * Supplies the run settings by reading the application's appSettings configuration, and every
 * value except GuiAllowed can be overridden in memory through its setter. Directory values have
 * environment variables expanded. Each getter falls back to a fixed default when its setting is
 * missing, cannot be parsed or points to no existing directory. The registered file and directory
 * lists merge the configured comma-separated entries with the ones given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using BrimeTor.DarCreator.Tools;

namespace BrimeTor.DarCreator.Model
{
	public class Settings : ISettings
	{
		private readonly IEnumerable<string> registeredDirectories;
		private readonly IEnumerable<string> registeredFiles;
		private string outputDirectoryUpdated;
		private bool? allowTemporaryDirectoryUpdated;
		private string temporaryDirectoryUpdated;
		private bool? silentMode;

		public bool GuiAllowed { get; set; }

		public Settings(IEnumerable<string> registeredDirectories = null, IEnumerable<string> registeredFiles = null)
		{
			// Null arguments become empty lists, so the Registered getters can always append them.
			this.registeredFiles = registeredFiles ?? new List<string>();
			this.registeredDirectories = registeredDirectories ?? new List<string>();
		}

		public string OutputDirectory
		{
			get
			{
				// An override set through the setter wins, even an empty string; only null falls
				// through to the configuration.
				if (this.outputDirectoryUpdated != null)
				{
					return this.outputDirectoryUpdated;
				}

				// First see if OutputDirectory setting is defined, and if that directory exists.
				string dir = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["OutputDirectory"] ?? "");
				if (Directory.Exists(dir))
				{
					return dir;
				}
				
				// If not, attempt to create the directory
				try
				{
					// A missing or empty setting expands to an empty string, which fails
					// Directory.Exists and skips creation, so the getter returns the empty string
					// and not the desktop path.
					if (!string.IsNullOrEmpty(dir))
					{
						Directory.CreateDirectory(dir);
					}
					return dir;
				}
				catch
				{
					// We failed to create the directory. Else use the desktop path
					return DirectoryTools.GetDesktopPath();
				}
			}

			set
			{
				this.outputDirectoryUpdated = value;
			}
		}

		public bool AllowTemporaryDirectory
		{
			get
			{
				if (this.allowTemporaryDirectoryUpdated != null)
				{
					return this.allowTemporaryDirectoryUpdated.Value;
				}
				else
				{
					// Unlike SilentMode, this value is not cached, so every read goes back to the
					// configuration; anything bool.TryParse rejects, including a missing key,
					// reads as false.
					string value = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["AllowTemporaryDirectory"] ?? "");

					bool booleanValue;
					bool parsedFlag = bool.TryParse(value, out booleanValue);
					if (!parsedFlag)
					{
						return false;
					}

					return booleanValue;
				}
			}

			set
			{
				this.allowTemporaryDirectoryUpdated = value;
			}
		}

		public string TemporaryDirectory
		{
			get
			{
				// The allow flag is checked first, so while it is false this returns null even
				// when an override or a configured directory exists.
				if (!this.AllowTemporaryDirectory)
				{
					return null;
				}

				if (this.temporaryDirectoryUpdated != null)
				{
					return this.temporaryDirectoryUpdated;
				}

				string dir = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["TemporaryDirectory"] ?? "");
				if (Directory.Exists(dir))
				{
					return dir;
				}

				// The fallback is %TEMP%\DarCreator, and it is returned without checking that the
				// directory exists or creating it.
				return this.GetTempPath();
			}

			set
			{
				this.temporaryDirectoryUpdated = value;
			}
		}

		public bool SilentMode
		{
			get
			{
				if (silentMode != null)
				{
					return silentMode.Value;
				}

				string value = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["SilentMode"] ?? "");
				bool boolean;
				if (bool.TryParse(value, out boolean))
				{
					// The parsed result is stored in silentMode, or false when parsing fails, so
					// configuration changes made after the first read are not seen.
					this.silentMode = boolean;
					return boolean;
				}
				
				this.silentMode = false;
				return this.silentMode.Value;
			}

			set
			{
				this.silentMode = value;
			}
		}

		private string GetTempPath()
		{
			return Path.Combine(Path.GetTempPath(), "DarCreator");
		}

		public IEnumerable<string> RegisteredFiles
		{
			get
			{
				var result = null as List<string>;

				// For example, a value of "a.log,", a line break and " %TEMP%\b.log" gives two
				// entries: a.log and the expanded temp path. Only leading line breaks and spaces
				// are trimmed; trailing whitespace is kept.
				var strings = (ConfigurationManager.AppSettings["RegisteredFiles"])?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)?.Select(p => p.TrimStart('\r', '\n', ' '));
				if (strings?.Any() == true)
				{
					result = strings.Where(f => f != null).Select(Environment.ExpandEnvironmentVariables).ToList();
				}

				result = result ?? new List<string>();
				// Constructor entries come after the configured ones and duplicates are kept; each
				// read builds a new list.
				result.AddRange(this.registeredFiles);

				return result;
			}
		}

		public IEnumerable<string> RegisteredDirectories
		{
			get
			{
				var result = null as List<string>;
				
				var strings = (ConfigurationManager.AppSettings["RegisteredDirectories"])?.Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries)?.Select(p => p.TrimStart('\r', '\n', ' '));
				if (strings?.Any() == true)
				{
					result = strings.Where(f => f != null).Select(Environment.ExpandEnvironmentVariables).ToList();
				}

				result = result ?? new List<string>();
				result.AddRange(this.registeredDirectories);
				
				return result;
			}
		}
	}
}
