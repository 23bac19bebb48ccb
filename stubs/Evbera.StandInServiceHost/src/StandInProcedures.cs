// Stand-in for the procedures of the vendor's AutoStar services (SmartAlignments, OptiStem and
// corrector tuning drive a microscope and cannot be had here): plain implementations of the
// procedure interfaces whose tasks simulate a run and form their results from the settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evbera.AutoStar.Common.Exceptions;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Version = Evbera.AutoStar.Common.Types.Version;

namespace Evbera.StandInServiceHost
{
	/// <summary>
	/// What all procedures share: settings, result, diagnostic data settings and one task.
	/// </summary>
	internal abstract class StandInProcedure<TSettings, TResult> where TSettings : class where TResult : class
	{
		readonly StandInTask task;
		TSettings settings;
		TResult result;
		DiagnosticDataSettings diagnosticDataSettings = new DiagnosticDataSettings
		{
			ImageFileFormat = DiagnosticDataImageFileFormat.Tiff,
			SaveStrategy = DiagnosticDataSaveStrategy.Never,
			RootDirectory = Path.GetTempPath()
		};

		protected StandInProcedure(string name, TimeSpan stepDuration)
		{
			task = new StandInTask(name, Start, stepDuration);
		}

		public void SetSettings(TSettings settings) => this.settings = settings;

		public TSettings GetSettings() => settings ?? throw new TaskSettingsNotSetException("No settings were set.");

		public TSettings GetDefaultSettings() => CreateDefaultSettings();

		public TResult GetResult() => result ?? throw new TaskResultNotAvailableException("The task has not run to its end.");

		public DiagnosticDataSettings GetDiagnosticDataSettings() => diagnosticDataSettings;

		public void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings) => this.diagnosticDataSettings = diagnosticDataSettings;

		public ITask Task() => task;

		public Version GetSoftwareVersion() => new Version { Major = 1, Minor = 0, Patch = 0, Build = 0 };

		protected abstract TSettings CreateDefaultSettings();

		/// <summary>
		/// A run with the given settings; it hands its result to setResult at its end.
		/// </summary>
		protected abstract ISimulation Simulate(TSettings settings, Action<TResult> setResult);

		ISimulation Start()
		{
			if (settings == null)
			{
				throw new TaskFailedException("No settings were set.");
			}
			result = null;
			return Simulate(settings, value => result = value);
		}
	}

	/// <summary>
	/// A run of fixed length that checks one setting at its start and forms the result at its end.
	/// </summary>
	internal sealed class Tuning : ISimulation
	{
		readonly string what;
		readonly Action finish;

		public Tuning(string what, bool settingsValid, string invalidReason, Action finish)
		{
			if (!settingsValid)
			{
				throw new TaskFailedException(invalidReason);
			}
			this.what = what;
			this.finish = finish;
		}

		public int Steps => 3;

		public string Step(int index) => $"{what}: step {index + 1} of {Steps}";

		public void Finish() => finish();
	}

	/// <summary>
	/// The stand-in beam starts 1 µm from the target and each iteration halves the distance
	/// until it is within the allowed distance; CheckOnly only measures.
	/// </summary>
	internal sealed class StandInCenterBeam : StandInProcedure<AutoStar.CenterBeam.Settings, AutoStar.CenterBeam.Result>, AutoStar.CenterBeam.ICenterBeam
	{
		public const double InitialDistance = 1e-6;

		public StandInCenterBeam(TimeSpan stepDuration) : base("CenterBeam", stepDuration)
		{
		}

		protected override AutoStar.CenterBeam.Settings CreateDefaultSettings() => new AutoStar.CenterBeam.Settings
		{
			TargetPosition = new Coordinate { X = 0, Y = 0 },
			MaximumNumberOfIterations = 10,
			MaximumAllowedDistance = 1e-8
		};

		protected override ISimulation Simulate(AutoStar.CenterBeam.Settings settings, Action<AutoStar.CenterBeam.Result> setResult)
		{
			if (settings.MaximumNumberOfIterations < 1)
			{
				throw new TaskFailedException("MaximumNumberOfIterations must be at least 1.");
			}
			return new Centering(settings, setResult);
		}

		sealed class Centering : ISimulation
		{
			readonly AutoStar.CenterBeam.Settings settings;
			readonly Action<AutoStar.CenterBeam.Result> setResult;
			double distance = InitialDistance;

			public Centering(AutoStar.CenterBeam.Settings settings, Action<AutoStar.CenterBeam.Result> setResult)
			{
				this.settings = settings;
				this.setResult = setResult;
			}

			public int Steps => settings.CheckOnly ? 1 : settings.MaximumNumberOfIterations;

			public string Step(int index)
			{
				if (!settings.CheckOnly && distance > settings.MaximumAllowedDistance)
				{
					distance /= 2;
				}
				return $"Iteration {index + 1}: beam {distance:G3} from ({settings.TargetPosition.X:G3}, {settings.TargetPosition.Y:G3})";
			}

			public void Finish()
			{
				bool centered = distance <= settings.MaximumAllowedDistance;
				string message = centered
					? $"The beam is centered within {settings.MaximumAllowedDistance:G3}."
					: $"The beam is {distance:G3} from the target, more than the allowed {settings.MaximumAllowedDistance:G3}.";
				setResult(new AutoStar.CenterBeam.Result
				{
					Quality = centered ? ResultQuality.Final : (settings.CheckOnly ? ResultQuality.Initial : ResultQuality.Undefined),
					MisalignmentDistance = distance,
					Message = message
				});
				if (!centered && !settings.CheckOnly)
				{
					throw new TaskFailedException(message);
				}
			}
		}
	}

	/// <summary>
	/// Each stand-in aperture starts 0.01 mm off the beam centre and each iteration halves the
	/// distance of every aperture still beyond the allowed distance; CheckOnly only measures.
	/// </summary>
	internal sealed class StandInCenterC2Aperture : StandInProcedure<AutoStar.CenterC2Aperture.Settings, AutoStar.CenterC2Aperture.Result>, AutoStar.CenterC2Aperture.ICenterC2Aperture
	{
		public const double InitialDistance = 0.01;

		public StandInCenterC2Aperture(TimeSpan stepDuration) : base("CenterC2Aperture", stepDuration)
		{
		}

		protected override AutoStar.CenterC2Aperture.Settings CreateDefaultSettings() => new AutoStar.CenterC2Aperture.Settings
		{
			MaximumNumberOfIterations = 10,
			MaximumAllowedDistance = 1e-4,
			ApertureNames = new List<string> { "C2" }
		};

		protected override ISimulation Simulate(AutoStar.CenterC2Aperture.Settings settings, Action<AutoStar.CenterC2Aperture.Result> setResult)
		{
			if (settings.MaximumNumberOfIterations < 1 || settings.ApertureNames == null || settings.ApertureNames.Count == 0)
			{
				throw new TaskFailedException("MaximumNumberOfIterations must be at least 1 and ApertureNames must name an aperture.");
			}
			return new Centering(settings, setResult);
		}

		sealed class Centering : ISimulation
		{
			readonly AutoStar.CenterC2Aperture.Settings settings;
			readonly Action<AutoStar.CenterC2Aperture.Result> setResult;
			readonly double[] distances;

			public Centering(AutoStar.CenterC2Aperture.Settings settings, Action<AutoStar.CenterC2Aperture.Result> setResult)
			{
				this.settings = settings;
				this.setResult = setResult;
				distances = settings.ApertureNames.Select(name => InitialDistance).ToArray();
			}

			public int Steps => settings.CheckOnly ? 1 : settings.MaximumNumberOfIterations;

			public string Step(int index)
			{
				for (int i = 0; i < distances.Length && !settings.CheckOnly; i++)
				{
					if (distances[i] > settings.MaximumAllowedDistance)
					{
						distances[i] /= 2;
					}
				}
				return $"Iteration {index + 1}: largest aperture distance {distances.Max():G3} mm";
			}

			public void Finish()
			{
				bool centered = distances.All(distance => distance <= settings.MaximumAllowedDistance);
				string message = centered
					? $"The apertures are centered within {settings.MaximumAllowedDistance:G3} mm."
					: $"An aperture is {distances.Max():G3} mm off the beam centre, more than the allowed {settings.MaximumAllowedDistance:G3} mm.";
				setResult(new AutoStar.CenterC2Aperture.Result
				{
					Quality = centered ? ResultQuality.Final : (settings.CheckOnly ? ResultQuality.Initial : ResultQuality.Undefined),
					ApertureOffCenterDistances = settings.ApertureNames.Select((name, i) => new AutoStar.CenterC2Aperture.ApertureResult { Name = name, OffCenterDistance = distances[i] }).ToList(),
					Message = message
				});
				if (!centered && !settings.CheckOnly)
				{
					throw new TaskFailedException(message);
				}
			}
		}
	}

	internal sealed class StandInTuneFirstOrderAberrations : StandInProcedure<AutoStar.TuneFirstOrderAberrations.Settings, AutoStar.TuneFirstOrderAberrations.Result>, AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations
	{
		public StandInTuneFirstOrderAberrations(TimeSpan stepDuration) : base("TuneFirstOrderAberrations", stepDuration)
		{
		}

		public bool IsCalibrated() => true;

		protected override AutoStar.TuneFirstOrderAberrations.Settings CreateDefaultSettings() => new AutoStar.TuneFirstOrderAberrations.Settings
		{
			DwellTime = 1e-5,
			EnableA1Correction = true,
			NoiseLimitFactorLowMagnification = 1,
			NoiseLimitFactorHighMagnification = 1,
			CutoffFrequencyInPixels = 64
		};

		protected override ISimulation Simulate(AutoStar.TuneFirstOrderAberrations.Settings settings, Action<AutoStar.TuneFirstOrderAberrations.Result> setResult)
		{
			return new Tuning("First-order tuning", settings.DwellTime > 0, "DwellTime must be positive.", () => setResult(new AutoStar.TuneFirstOrderAberrations.Result
			{
				Quality = ResultQuality.Final,
				Message = $"Tuned C1{(settings.EnableA1Correction ? " and A1" : "")} with dwell time {settings.DwellTime:G3} s.",
				ErrorCode = 0
			}));
		}
	}

	internal sealed class StandInTuneSecondOrderAberrations : StandInProcedure<AutoStar.TuneSecondOrderAberrations.Settings, AutoStar.TuneSecondOrderAberrations.Result>, AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations
	{
		public StandInTuneSecondOrderAberrations(TimeSpan stepDuration) : base("TuneSecondOrderAberrations", stepDuration)
		{
		}

		public bool IsCalibratedAndTrained() => true;

		protected override AutoStar.TuneSecondOrderAberrations.Settings CreateDefaultSettings() => new AutoStar.TuneSecondOrderAberrations.Settings { DwellTime = 1e-5 };

		protected override ISimulation Simulate(AutoStar.TuneSecondOrderAberrations.Settings settings, Action<AutoStar.TuneSecondOrderAberrations.Result> setResult)
		{
			return new Tuning("Second-order tuning", settings.DwellTime > 0, "DwellTime must be positive.", () => setResult(new AutoStar.TuneSecondOrderAberrations.Result
			{
				Quality = ResultQuality.Final,
				Message = $"Tuned B2 and A2 with dwell time {settings.DwellTime:G3} s.",
				ErrorCode = 0
			}));
		}
	}

	internal sealed class StandInTuneImageCorrector : StandInProcedure<AutoStar.TuneImageCorrector_Unpublished.Settings, AutoStar.TuneImageCorrector_Unpublished.Result>, AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector
	{
		public StandInTuneImageCorrector(TimeSpan stepDuration) : base("TuneImageCorrector", stepDuration)
		{
		}

		protected override AutoStar.TuneImageCorrector_Unpublished.Settings CreateDefaultSettings() => new AutoStar.TuneImageCorrector_Unpublished.Settings { PctfGMaxInverse = 1e-10 };

		protected override ISimulation Simulate(AutoStar.TuneImageCorrector_Unpublished.Settings settings, Action<AutoStar.TuneImageCorrector_Unpublished.Result> setResult)
		{
			return new Tuning("Image corrector tuning", settings.PctfGMaxInverse > 0, "PctfGMaxInverse must be positive.", () => setResult(new AutoStar.TuneImageCorrector_Unpublished.Result
			{
				Quality = ResultQuality.Final,
				Message = $"Tuned for a {settings.PctfTargetPhaseSign} phase up to {settings.PctfGMaxInverse:G3} m.",
				ErrorCode = 0
			}));
		}
	}

	/// <summary>
	/// The probe size follows from the aperture angle (smaller angle, larger probe) and grows
	/// with the current.
	/// </summary>
	internal sealed class StandInTuneProbeCorrector : StandInProcedure<AutoStar.TuneProbeCorrector_Unpublished.Settings, AutoStar.TuneProbeCorrector_Unpublished.Result>, AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector
	{
		public StandInTuneProbeCorrector(TimeSpan stepDuration) : base("TuneProbeCorrector", stepDuration)
		{
		}

		protected override AutoStar.TuneProbeCorrector_Unpublished.Settings CreateDefaultSettings() => new AutoStar.TuneProbeCorrector_Unpublished.Settings { ProbeSemiApertureAngle = 0.025, ProbeCurrent = 5e-11 };

		protected override ISimulation Simulate(AutoStar.TuneProbeCorrector_Unpublished.Settings settings, Action<AutoStar.TuneProbeCorrector_Unpublished.Result> setResult)
		{
			return new Tuning("Probe corrector tuning", settings.ProbeSemiApertureAngle > 0, "ProbeSemiApertureAngle must be positive.", () =>
			{
				double optimum = 2e-12 / settings.ProbeSemiApertureAngle;
				setResult(new AutoStar.TuneProbeCorrector_Unpublished.Result
				{
					Quality = ResultQuality.Final,
					ProbeOptimumD50 = optimum,
					ProbeTotalD50 = optimum * (1 + settings.ProbeCurrent * 1e9),
					Message = $"Tuned for {settings.ProbeSemiApertureAngle * 1000:G3} mrad.",
					ErrorCode = 0
				});
			});
		}
	}
}
