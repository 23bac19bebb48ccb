// Stand-in for the vendor's Evbera.ServiceDiscovery: finds where a running service listens by
// reading the small YAML file the service leaves in its installation folder, e.g.
//   Address: 127.0.0.1
//   Port: 52056
// A Windows folder such as C:\Program Files\Rendario\AutoStar is looked for under the folder named
// by the environment variable EVBERA_SERVICE_DISCOVERY_ROOT (default: <temp>/EvberaServiceDiscovery),
// e.g. <root>/Program Files/Rendario/AutoStar.
using System;
using System.IO;
using YamlDotNet.Serialization;

namespace Evbera.ServiceDiscovery
{
	/// <summary>
	/// Where a running service listens.
	/// </summary>
	public class RunningServiceEndpoint
	{
		public string Address { get; set; }
		public int Port { get; set; }
	}

	public class FileBasedServiceDiscovery
	{
		public const string RootVariable = "EVBERA_SERVICE_DISCOVERY_ROOT";

		readonly string directory;

		public FileBasedServiceDiscovery(string directory)
		{
			this.directory = MapToThisMachine(directory);
		}

		/// <summary>
		/// Reads the endpoint from the named file; throws when the file is missing or has no
		/// address or port.
		/// </summary>
		public RunningServiceEndpoint GetServiceEndpoint(string configFileName)
		{
			string path = Path.Combine(directory, configFileName);
			var deserializer = new DeserializerBuilder().IgnoreUnmatchedProperties().Build();
			RunningServiceEndpoint endpoint = deserializer.Deserialize<RunningServiceEndpoint>(File.ReadAllText(path));
			if (endpoint == null || string.IsNullOrEmpty(endpoint.Address) || endpoint.Port <= 0)
			{
				throw new InvalidDataException($"{path} names no address and port.");
			}
			return endpoint;
		}

		/// <summary>
		/// The folder on this machine that stands for the given one.
		/// </summary>
		public static string MapToThisMachine(string directory)
		{
			if (Path.DirectorySeparatorChar == '\\' || !(directory.Length > 2 && directory[1] == ':'))
			{
				return directory;
			}
			string root = Environment.GetEnvironmentVariable(RootVariable);
			if (string.IsNullOrEmpty(root))
			{
				root = Path.Combine(Path.GetTempPath(), "EvberaServiceDiscovery");
			}
			return Path.Combine(root, directory.Substring(2).TrimStart('\\').Replace('\\', Path.DirectorySeparatorChar));
		}
	}
}
