// Stand-in for the vendor's service processes (SmartAlignments, OpticsAutomation, corrector,
// calibrations and TAMS services, which drive a microscope and cannot be had here): serves the
// stand-in objects over loopback TCP through the parts' own Service* adapters where the parts
// hold them, each service on the port its client factory uses unless told otherwise.
using System;
using System.IO;
using Evbera.AutoStar;
using Evbera.Calibrations.CalibrationUtilities;
using Evbera.Calibrations.Transformations;
using Evbera.ServiceDiscovery;
using Sky.Rpc;
using TemAPTModeSwitcher.SkyService;

namespace Evbera.StandInServiceHost
{
	public sealed class StandInOptions
	{
		/// <summary>
		/// Ports of the services; 0 takes a free port, a negative one leaves the service out.
		/// </summary>
		public int SmartAlignmentsPort { get; set; } = 52056;
		public int OpticsAutomationPort { get; set; } = 53157;
		public int CorrectorPort { get; set; } = 53158;
		public int CalibrationsPort { get; set; } = 49150;
		public int TemAptModeSwitcherPort { get; set; } = -1;

		/// <summary>
		/// How long each step of a stand-in task or mode switch takes.
		/// </summary>
		public TimeSpan StepDuration { get; set; } = TimeSpan.FromMilliseconds(20);

		/// <summary>
		/// Writes where each service listens into the files Evbera.ServiceDiscovery reads.
		/// </summary>
		public bool WriteDiscoveryFiles { get; set; }

		public TextWriter Log { get; set; }
	}

	public sealed class StandInServices : IDisposable
	{
		public const string AutoStarDirectory = @"C:\Program Files\Rendario\AutoStar";
		public const string CalibrationsDirectory = @"C:\Program Files\Brimerel Scientific\CalibrationsService";

		StandInServices()
		{
		}

		public ServiceHost SmartAlignments { get; private set; }
		public ServiceHost OpticsAutomation { get; private set; }
		public ServiceHost Corrector { get; private set; }
		public ServiceHost Calibrations { get; private set; }
		public ServiceHost TemAptModeSwitcher { get; private set; }

		public static StandInServices Start(StandInOptions options)
		{
			TimeSpan step = options.StepDuration;
			var services = new StandInServices();
			services.SmartAlignments = Serve(options.SmartAlignmentsPort, options, host =>
			{
				host.Service.TryAddSpecificService("Evbera.AutoStar.IDirectAlignments", new ServiceCreators(typeof(IDirectAlignments)));
				host.Service.TryAddSpecificService("Evbera.AutoStar.CenterBeam.ICenterBeam", new AutoStar.CenterBeam.ServiceCenterBeam());
				host.Service.TryAddSpecificService("Evbera.AutoStar.CenterC2Aperture.ICenterC2Aperture", new AutoStar.CenterC2Aperture.ServiceCenterC2Aperture());
				host.AddPrimaryObject("Evbera.AutoStar.IDirectAlignments", new StandInDirectAlignments(step));
			}, AutoStarDirectory, "SmartAlignmentsService.config.yml");
			services.OpticsAutomation = Serve(options.OpticsAutomationPort, options, host =>
			{
				host.Service.TryAddSpecificService("Evbera.AutoStar.IOptiStem", new ServiceCreators(typeof(IOptiStem)));
				host.Service.TryAddSpecificService("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations", new AutoStar.TuneFirstOrderAberrations.ServiceTuneFirstOrderAberrations());
				host.Service.TryAddSpecificService("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new AutoStar.TuneSecondOrderAberrations.ServiceTuneSecondOrderAberrations());
				host.AddPrimaryObject("Evbera.AutoStar.IOptiStem", new StandInOptiStem(step));
			}, AutoStarDirectory, "OpticsAutomationService.config.yml");
			services.Corrector = Serve(options.CorrectorPort, options, host =>
			{
				host.Service.TryAddSpecificService("Evbera.AutoStar.ICorrectorTuning", new ServiceCreators(typeof(ICorrectorTuning)));
				host.Service.TryAddSpecificService("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", new AutoStar.TuneImageCorrector_Unpublished.ServiceTuneImageCorrector());
				host.Service.TryAddSpecificService("Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector", new AutoStar.TuneProbeCorrector_Unpublished.ServiceTuneProbeCorrector());
				host.AddPrimaryObject("Evbera.AutoStar.ICorrectorTuning", new StandInCorrectorTuning(step));
			}, AutoStarDirectory, "CorrectorService.config.yml");
			services.Calibrations = Serve(options.CalibrationsPort, options, host =>
			{
				var calibrations = new StandInCalibrations();
				host.Service.TryAddSpecificService("Evbera.Calibrations.Transformations.ITransformations", new ServiceTransformations());
				host.Service.TryAddSpecificService("Evbera.Calibrations.Transformations.ITransformations_2", new ServiceTransformations_2());
				host.Service.TryAddSpecificService("Evbera.Calibrations.CalibrationUtilities.ICalibrationUtilities", new ServiceCalibrationUtilities());
				host.AddPrimaryObject("Evbera.Calibrations.Transformations.ITransformations", calibrations);
				host.AddPrimaryObject("Evbera.Calibrations.Transformations.ITransformations_2", calibrations);
				host.AddPrimaryObject("Evbera.Calibrations.CalibrationUtilities.ICalibrationUtilities", calibrations);
			}, CalibrationsDirectory, "CalibrationsService.config.yml");
			services.TemAptModeSwitcher = Serve(options.TemAptModeSwitcherPort, options, host =>
			{
				host.Service.TryAddSpecificService("TemAPTModeSwitcher.SkyService.ITemAPTModeSwitcher", new ServiceCreators(typeof(ITemAPTModeSwitcher)));
				host.Service.TryAddSpecificService("TemAPTModeSwitcher.SkyService.IModeControl", new ServiceModeControl());
				host.AddPrimaryObject("TemAPTModeSwitcher.SkyService.ITemAPTModeSwitcher", new StandInTemAPTModeSwitcher(step));
			}, null, null);
			return services;
		}

		public void Dispose()
		{
			SmartAlignments?.Dispose();
			OpticsAutomation?.Dispose();
			Corrector?.Dispose();
			Calibrations?.Dispose();
			TemAptModeSwitcher?.Dispose();
		}

		static ServiceHost Serve(int port, StandInOptions options, Action<ServiceHost> bind, string discoveryDirectory, string discoveryFile)
		{
			if (port < 0)
			{
				return null;
			}
			var host = new ServiceHost(port) { Log = options.Log };
			bind(host);
			host.Start();
			if (options.WriteDiscoveryFiles && discoveryDirectory != null)
			{
				string directory = FileBasedServiceDiscovery.MapToThisMachine(discoveryDirectory);
				Directory.CreateDirectory(directory);
				File.WriteAllText(Path.Combine(directory, discoveryFile), $"Address: 127.0.0.1\nPort: {host.Port}\n");
			}
			return host;
		}
	}
}
