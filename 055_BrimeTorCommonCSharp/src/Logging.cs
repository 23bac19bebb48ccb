using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Provides logging facility for the product
	/// </summary>
	public static class Logging
	{
		/// <summary>
		/// Used only when neither the application nor the registry has given a level.
		/// </summary>
		private const int DefaultLoggingLevel = 1;
		/// <summary>
		/// Not volatile; the lock in EnsureAttemptToReadLoggingLevelFromRegistryPerformed is what
		/// makes the single read stick.
		/// </summary>
		private static bool attemptToReadLoggingLevelFromRegistryPerformed;
		private static int? applicationLoggingLevel;
		private static int? registryLoggingLevel;
		/// <summary>
		/// Guards only the one-time registry read, not the level fields themselves.
		/// </summary>
		private static readonly object registryManipulationLock;
		/// <summary>
		/// LoggerCollection has no locking of its own, so RegisterLogger and HasLogger take this
		/// lock. The indexer reached through Loggers does not.
		/// </summary>
		private static readonly object loggerCollectionLock;
		private static string entryAssemblyName;


		static Logging()
		{
			// The locks are created after Loggers here; nothing in this constructor uses them, so
			// the order does not matter.
			Logging.Loggers = new LoggerCollection();
			registryManipulationLock = new object();
			loggerCollectionLock = new object();
		}


		/// <summary>
		/// Provides access to loggers that are registered for different product parts
		/// </summary>
		public static LoggerCollection Loggers { get; private set; }


		/// <summary>
		/// Gets or sets logging level to be used during log creation
		/// </summary>
		public static int Level
		{
			get
			{
				// Order of precedence: application value, then registry value, then the default of
				// 1.
				int loggingLevel = DetermineLoggingLevel();
				return loggingLevel;
			}
			set
			{
				// Once set, the application value always wins over the registry value. There is no
				// way to clear it back to null.
				SetApplicationLoggingLevel(value);
			}
		}

		/// <summary>
		/// Registers specific logger as the one to provide product logging for some domain
		/// </summary>
		public static void RegisterLogger(ILogger logger, LogDomain domain)
		{
			// Registering several loggers for one domain combines them instead of replacing the
			// first.
			lock (loggerCollectionLock)
			{
				Loggers.RegisterLogger(domain, logger);
			}
		}

		public static bool HasLogger(LogDomain domain)
		{
			lock (loggerCollectionLock)
			{
				bool rv = Loggers.HasLogger(domain);
				return rv;
			}
		}

		/// <summary>
		/// Temporarily, we create our default loggers here, but this finally will happen in product code that likely will be in different
		/// language than this client's library. Moreover, this method might change (directories, way how name is built, etc.)
		/// </summary>
		public static void RegisterDefaultLogger(LogDomain domain, String productName, String productDataSubdirectory)
		{
			// The originator name also becomes the file name, for example "MyApp.Orc" gives
			// "MyApp.Orc.log".
			string prefixName = GetDefaultLogOriginator(productName, domain);
			// The log folder is created on disk if it is missing.
			string logsFolderPath = PrepareLogDirectory(productName, productDataSubdirectory);
			string logFilePath = Path.Combine(logsFolderPath, prefixName + ".log");
			InfraLogger logger = new InfraLogger(prefixName, logFilePath, 5242880u);
			Logging.RegisterLogger(logger, domain);
		}


		private static void SetApplicationLoggingLevel(int value)
		{
			applicationLoggingLevel = value;
		}


		private static int DetermineLoggingLevel()
		{
			// The registry is read at most once per process; later registry edits are not picked
			// up.
			EnsureAttemptToReadLoggingLevelFromRegistryPerformed();

			int level = applicationLoggingLevel ?? registryLoggingLevel ?? DefaultLoggingLevel;
			return level;
		}


		/// <summary>
		/// We put ReadLoggingLevelFromRegistry() call into lazy evaluated private method to have better performance in case that logging level was set on application level
		/// i.e. we don't want to read registry in case that it is not necessary
		/// </summary>
		private static void EnsureAttemptToReadLoggingLevelFromRegistryPerformed()
		{
			if (!attemptToReadLoggingLevelFromRegistryPerformed)
			{
				lock (registryManipulationLock)
				{
					// Checked a second time under the lock so that two threads racing past the
					// outer check read the registry only once.
					if (!attemptToReadLoggingLevelFromRegistryPerformed)
					{
						int level;
						if (ReadLoggingLevelFromRegistry(out level))
						{
							registryLoggingLevel = level;
						}

						// Set even when the read fails, so a missing or invalid value is not
						// retried.
						attemptToReadLoggingLevelFromRegistryPerformed = true;
					}
				}
			}
		}


		/// <summary>
		/// Reads the key where we write the logging level from registry
		/// </summary>
		/// <returns>True if success, otherwise false</returns>
		private static bool ReadLoggingLevelFromRegistry(out int value)
		{
			// note that there is duplication between this and python based sdb client
			const string registryBasePath = @"SOFTWARE\Brimerel Scientific\BrimeTor";
			// The value must be a DWORD (boxed int) greater than zero. Zero, negative or string
			// values are treated as absent.
			const string registryLoggingLevelKeyName = @"LoggingLevel";

			try
			{
				// Uses HKLM as the calling process sees it, so a 32-bit process is subject to
				// registry redirection.
				using (RegistryKey productKey = Registry.LocalMachine.OpenSubKey(registryBasePath))
				{
					if (productKey != null)
					{
						object value1 = productKey.GetValue(registryLoggingLevelKeyName);
						if (value1 is int)
						{
							int valueInt = (int)value1;
							if (valueInt > 0)
							{
								value = valueInt;
								return true;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				//We do not report exception, because logging is not ready at that point
			}

			// The out parameter must be assigned on every path, including the failure path.
			value = 0;
			return false;
		}


		/// <summary>
		/// Creates the location where the log file should be located
		/// </summary>
		/// <returns>Full path to the folder where log file should be located</returns>
		private static string PrepareLogDirectory(string productName, string productDataSubdirectory)
		{
			// note that there is duplication of this code, it is manipulating with system folders, so the duplication is small issue
			const string ProductDataDirectory = @"Brimerel Scientific ";
			// The trailing space in ProductDataDirectory forms "Brimerel Scientific <productName>"
			// when joined with the product name.
			string commonApplicationDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			string logPath = Path.Combine(commonApplicationDataDirectory, ProductDataDirectory + productName, productDataSubdirectory);
			if (!Directory.Exists(logPath))
			{
				// CreateDirectory also builds any missing parent folders; an access failure is
				// thrown to the caller.
				Directory.CreateDirectory(logPath);
			}

			return logPath;
		}


		private static string GetDefaultLogOriginator(string productName, LogDomain domain)
		{
			// Cached on first use and never refreshed, so the productName of the first call is
			// kept for good. Not synchronized.
			if (entryAssemblyName == null)
			{
				// GetEntryAssembly can return null, for example when started from unmanaged code;
				// in that case the product name is used.
				Assembly callingAssembly = System.Reflection.Assembly.GetEntryAssembly();
				if (callingAssembly != null)
				{
					entryAssemblyName = callingAssembly.GetName().Name;
				}
				else
				{
					entryAssemblyName = productName;
				}
			}

			// Only the Orc domain gets its own suffix; all other domains share one originator and
			// therefore one log file.
			if (domain == LogDomain.Orc)
			{
				return entryAssemblyName + ".Orc";
			}
			else
			{
				return entryAssemblyName;
			}
		}


		// Concurrency note: this class is not synchronized, it needs to be done on the upper level if it matters
		/// <summary>
		/// Collection where we store the loggers for domains that product uses
		/// </summary>
		public class LoggerCollection
		{
			private readonly Dictionary<LogDomain, ILogger> loggers;
			private readonly VoidLogger voidLogger;


			public LoggerCollection()
			{
				loggers = new Dictionary<LogDomain, ILogger>();
				voidLogger = new VoidLogger();
			}


			/// <summary>
			/// Provides access to loggers registered for specific domain
			/// </summary>
			public ILogger this[LogDomain domain]
			{
				get
				{
					ILogger rv = ProvideLogger(domain);
					return rv;
				}
			}


			/// <summary>
			/// Does registration of logger for the domain
			/// </summary>
			public void RegisterLogger(LogDomain domain, ILogger logger)
			{
				ILogger existingLogger;
				// A second registration for a domain turns its entry into an AggregateLogger that
				// wraps both loggers.
				if (loggers.TryGetValue(domain, out existingLogger))
				{
					// It is ok to register the same logger more than once
					if (existingLogger == logger)
					{
						return;
					}

					AggregateLogger aggregateLogger;
					// Extends an existing aggregate in place instead of nesting one aggregate
					// inside another.
					if (existingLogger as AggregateLogger != null)
					{
						aggregateLogger = existingLogger as AggregateLogger;
					}
					else
					{
						aggregateLogger = new AggregateLogger();
						aggregateLogger.AddLogger(existingLogger);
						loggers[domain] = aggregateLogger;
					}

					aggregateLogger.AddLogger(logger);
				}
				else
				{
					loggers.Add(domain, logger);
				}
			}


			/// <summary>
			/// Provides access to logger registered for specific domain (if there is not any logger registered for given domain, then Void logger will be returned) 
			/// </summary>
			public ILogger ProvideLogger(LogDomain domain)
			{
				ILogger rv;
				if (!loggers.TryGetValue(domain, out rv))
				{
					// Unregistered domains share a single VoidLogger, so callers never get null.
					rv = voidLogger;
				}

				return rv;
			}


			/// <summary>
			/// Indicates whether there is a logger registered for the specific domain
			/// </summary>
			public bool HasLogger(LogDomain domain)
			{
				return loggers.ContainsKey(domain);
			}
		}
	}
}
