// Stand-in service host: starts the stand-in services (see StandInServices), or, with
// "center-beam", runs one CenterBeam alignment against them as a client would.
using System;
using System.Globalization;
using System.Threading;
using Evbera.AutoStar;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.Rpc;

namespace Evbera.StandInServiceHost
{
	public static class Program
	{
		const string Usage =
			"Usage: Evbera.StandInServiceHost [--smart-alignments-port N] [--optics-automation-port N] [--corrector-port N]\n" +
			"                                 [--calibrations-port N] [--tams-port N] [--step-ms N] [--write-discovery-files] [--quiet]\n" +
			"       Evbera.StandInServiceHost center-beam [host:port]\n" +
			"Ports default to the client factories' (52056, 53157, 53158, 49150); TAMS is served only with --tams-port.\n" +
			"The host serves on 127.0.0.1 until Enter is pressed or the process is ended.";

		public static int Main(string[] args)
		{
			try
			{
				if (args.Length > 0 && args[0] == "center-beam")
				{
					return CenterBeam(args.Length > 1 ? args[1] : null);
				}
				return Host(args);
			}
			catch (ArgumentException exception)
			{
				Console.Error.WriteLine(exception.Message);
				Console.Error.WriteLine(Usage);
				return 2;
			}
		}

		static int Host(string[] args)
		{
			var options = new StandInOptions { Log = Console.Out };
			for (int index = 0; index < args.Length; index++)
			{
				switch (args[index])
				{
					case "--smart-alignments-port": options.SmartAlignmentsPort = Number(args, ++index); break;
					case "--optics-automation-port": options.OpticsAutomationPort = Number(args, ++index); break;
					case "--corrector-port": options.CorrectorPort = Number(args, ++index); break;
					case "--calibrations-port": options.CalibrationsPort = Number(args, ++index); break;
					case "--tams-port": options.TemAptModeSwitcherPort = Number(args, ++index); break;
					case "--step-ms": options.StepDuration = TimeSpan.FromMilliseconds(Number(args, ++index)); break;
					case "--write-discovery-files": options.WriteDiscoveryFiles = true; break;
					case "--quiet": options.Log = null; break;
					default: throw new ArgumentException($"Unknown argument {args[index]}.");
				}
			}
			using (StandInServices services = StandInServices.Start(options))
			{
				Report("SmartAlignments", services.SmartAlignments);
				Report("OpticsAutomation (OptiStem)", services.OpticsAutomation);
				Report("Corrector", services.Corrector);
				Report("Calibrations", services.Calibrations);
				Report("TAMS", services.TemAptModeSwitcher);
				Console.Out.Flush();
				// Without a console to read from (e.g. started in the background) the host runs until
				// it is ended.
				if (Console.In.ReadLine() == null)
				{
					Thread.Sleep(Timeout.Infinite);
				}
			}
			return 0;
		}

		/// <summary>
		/// One CenterBeam alignment through SmartAlignmentsFactory, as a client program runs it.
		/// </summary>
		static int CenterBeam(string endPoint)
		{
			using (var factory = new SmartAlignmentsFactory(endPoint == null ? null : ChannelFactory.CreateAndConnectChannel(endPoint)))
			{
				var centerBeam = factory.GetDirectAlignments().CreateCenterBeam();
				var settings = centerBeam.GetDefaultSettings();
				settings.TargetPosition = new Coordinate { X = 0, Y = 0 };
				centerBeam.SetSettings(settings);
				ITask task = centerBeam.Task();
				task.SubscribeProgress += (sender, progress) => Console.WriteLine($"progress {progress:P0}");
				task.SubscribeMessage += (sender, message) => Console.WriteLine(message);
				task.Execute();
				var result = centerBeam.GetResult();
				Console.WriteLine($"{task.GetState()}: quality {result.Quality}, misalignment {result.MisalignmentDistance.ToString("G3", CultureInfo.InvariantCulture)}, {result.Message}");
				return 0;
			}
		}

		static void Report(string service, ServiceHost host)
		{
			if (host != null)
			{
				Console.WriteLine($"{service} stand-in listening on 127.0.0.1:{host.Port}");
			}
		}

		static int Number(string[] args, int index)
		{
			int value;
			if (index >= args.Length || !int.TryParse(args[index], NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				throw new ArgumentException($"{args[index - 1]} needs a number.");
			}
			return value;
		}
	}
}
