/*
 * Runs a STEM aberration correction through the corrector interface and returns its result as a
 * string. Run picks one of two paths by the settings' Method. The exact, case-sensitive value
 * "B2A2" goes to the second-order correction, and any other value or null settings go to the
 * first-order one. Each path first checks the user input, then the column state: STEM mode
 * selected, STEM supported, and the required apertures present and enabled. The first failed check
 * throws ApplicationServerException, so the corrector is called only when all checks pass. The
 * first-order path also fills missing settings with defaults and turns them into corrector
 * parameters.
 */
using System.Linq;

using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    public class OptiStem : IOptiStem
    {
        private readonly ICorrectAberrations upcCorrectAberrations;
        private readonly IColumn ompColumn;
        private readonly IConfiguration ompConfiguration;

        public OptiStem(ICorrectAberrations upcCorrectAberrations, IColumn ompColumn, IConfiguration ompConfiguration)
        {
            this.upcCorrectAberrations = upcCorrectAberrations;
            this.ompColumn = ompColumn;
            this.ompConfiguration = ompConfiguration;
        }

        public RunOptiStemResults Run(RunOptiStemSettings settings)
        {
            // The null-conditional check sends null settings to RunOptiStem, which replaces them
            // with empty settings. Only a non-null settings object with Method "B2A2" reaches
            // RunOptiStemPlus, so that path can read settings without a null check.
            if (settings?.Method == "B2A2")
            {
                return RunOptiStemPlus(settings);
            }

            return RunOptiStem(settings);
        }

        private RunOptiStemResults RunOptiStem(RunOptiStemSettings settings)
        {
            if (settings == null)
            {
                settings = new RunOptiStemSettings();
            }

            // Validation runs on the user's raw input before defaults are applied. After
            // ApplyDefaultSettings, an empty request has both cutoffs filled, and ValidateCutoff
            // would reject it as giving two units.
            ValidateDwellTime(settings);
            ValidateCutoff(settings);
            settings = ApplyDefaultSettings(settings);

            VerifyStemMode();
            VerifyStemAvailable();
            VerifyC1C2Apertures();

            FirstOrderAberrationsParameters upcParameters = PrepareUpcParameters(settings);
            string optiStemResult = EnumConverter.FromCorrectAberrationsResult(upcCorrectAberrations.CorrectFirstOrderAberrations(upcParameters));
            return new RunOptiStemResults(optiStemResult);
        }

        private RunOptiStemResults RunOptiStemPlus(RunOptiStemSettings settings)
        {
            // Unlike the first-order path, no defaults are applied here. A null DwellTime passes
            // ValidateDwellTime and is handed to CorrectSecondOrderAberrations as it is.
            ValidateDwellTime(settings);
            ValidateB2A2CutoffNotSet(settings);

            VerifyStemMode();
            VerifyStemAvailable();
            // This path requires five apertures, whereas the first-order correction checks only C1
            // and C2.
            VerifyAllApertures();

            var dwellTime = settings.DwellTime;
            string optiStemResult = EnumConverter.FromCorrectAberrationsResult(upcCorrectAberrations.CorrectSecondOrderAberrations(dwellTime));
            return new RunOptiStemResults(optiStemResult);
        }

        /// <summary>
        /// Looks up each aperture by Id among the column's mechanisms. A missing aperture or one in
        /// Disabled state throws; any other state passes.
        /// </summary>
        private void VerifyC1C2Apertures()
        {
            var apertures = ompColumn.ApertureMechanisms;

            var condenser1 = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C1);
            var condenser2 = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C2);

            if (condenser1 == null || condenser2 == null)
            {
                throw new ApplicationServerException("C1 or C2 aperture missing.");
            }

            if (condenser1.State == ApertureMechanismState.Disabled || condenser2.State == ApertureMechanismState.Disabled)
            {
                throw new ApplicationServerException("Both C1 and C2 must be enabled.");
            }
        }

        private void VerifyAllApertures()
        {
            var apertures = ompColumn.ApertureMechanisms;

            var condenser1 = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C1);
            var condenser2 = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C2);
            var condenser3 = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C3);
            var objectiveLens = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.Objective);
            var smallAperture = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.Sa);

            if (condenser1 == null || condenser2 == null || condenser3 == null || objectiveLens == null || smallAperture == null)
            {
                throw new ApplicationServerException("C1, C2, C3, Objective or SA apertures missing.");
            }

            if (condenser1.State == ApertureMechanismState.Disabled ||
                condenser2.State == ApertureMechanismState.Disabled ||
                condenser3.State == ApertureMechanismState.Disabled ||
                objectiveLens.State == ApertureMechanismState.Disabled ||
                smallAperture.State == ApertureMechanismState.Disabled)
            {
                throw new ApplicationServerException("C1, C2, C3, Objective and SA must be enabled.");
            }
        }

        /// <summary>
        /// Builds a new settings object rather than changing the caller's, and each null field
        /// takes its value from OptiStemDefaults. For example, an input with only CutoffInPixels =
        /// 5 yields CutoffInPixels 5 and CutoffSpatialFrequency null. An empty input gets both
        /// cutoffs set to the default.
        /// </summary>
        private RunOptiStemSettings ApplyDefaultSettings(RunOptiStemSettings settings)
        {
            RunOptiStemSettings defaultSettings = new RunOptiStemSettings();

            defaultSettings.Method = settings.Method ?? Defaults.OptiStemDefaults.Method;
            defaultSettings.DwellTime = settings.DwellTime ?? Defaults.OptiStemDefaults.DwellTime;
            // Both cutoffs fall back to the same default, but the spatial frequency stays empty when
            // the user gave a pixel cutoff; the unit choice is made later in PrepareUpcParameters.
            defaultSettings.CutoffInPixels = settings.CutoffInPixels ?? Defaults.OptiStemDefaults.CutoffRelativeFrequency;
            if (!settings.CutoffInPixels.HasValue)
            {
                defaultSettings.CutoffSpatialFrequency = settings.CutoffSpatialFrequency ?? Defaults.OptiStemDefaults.CutoffRelativeFrequency;
            }

            return defaultSettings;
        }

        /// <summary>
        /// Chooses the cutoff unit by whether CutoffSpatialFrequency is still set after defaults.
        /// If it is set, the frequency is used and SpecifyCutoffFrequencyInPixels is false; if it
        /// is empty (the user gave pixels), pixels are used. CutoffFrequencyInMeters is the
        /// reciprocal of the frequency, so a frequency of 4 gives 0.25. The ?? fallback only keeps
        /// the division defined when the frequency is empty, in which case the flag points to
        /// pixels. The casts rely on ApplyDefaultSettings having filled DwellTime and
        /// CutoffInPixels.
        /// </summary>
        private FirstOrderAberrationsParameters PrepareUpcParameters(RunOptiStemSettings settings)
        {
            return new FirstOrderAberrationsParameters
            {
                EnableA1 = EnumConverter.FromOptiStemMethod(settings.Method),
                DwellTime = (double)settings.DwellTime,
                CutoffFrequencyInMeters = 1.0 / (double)(settings.CutoffSpatialFrequency ?? Defaults.OptiStemDefaults.CutoffRelativeFrequency),
                CutoffFrequencyInPixels = (int)settings.CutoffInPixels,
                SpecifyCutoffFrequencyInPixels = !settings.CutoffSpatialFrequency.HasValue,
            };
        }

        /// <summary>
        /// A missing dwell time is accepted here, while zero or negative values throw.
        /// </summary>
        private void ValidateDwellTime(RunOptiStemSettings settings)
        {
            if (settings.DwellTime.HasValue)
            {
                if (settings.DwellTime.Value <= 0)
                {
                    throw new ApplicationServerException("Dwell time must be greater than 0.");
                }
            }
        }

        /// <summary>
        /// Run routes only "B2A2" requests here, so on this path the inner check always applies. A
        /// cutoff given in either unit throws, because the second-order correction takes only a
        /// dwell time.
        /// </summary>
        private void ValidateB2A2CutoffNotSet(RunOptiStemSettings settings)
        {
            if (settings.Method == "B2A2")
            {
                if (settings.CutoffInPixels.HasValue || settings.CutoffSpatialFrequency.HasValue)
                {
                    throw new ApplicationServerException("Cutoff can't be set for B2A2 method.");
                }
            }
        }

        /// <summary>
        /// Rejects a request that gives both units, and a value of exactly 0 in whichever unit is
        /// given. A request with neither cutoff passes and receives defaults later.
        /// </summary>
        private void ValidateCutoff(RunOptiStemSettings settings)
        {
            if (settings.CutoffInPixels.HasValue && settings.CutoffSpatialFrequency.HasValue)
            {
                throw new ApplicationServerException("It is not possible to specify cutoff limit in both units.");
            }

            if (settings.CutoffInPixels.HasValue)
            {
                if (settings.CutoffInPixels == 0)
                {
                    throw new ApplicationServerException("Cutoff in pixels can't be 0.");
                }
            }

            if (settings.CutoffSpatialFrequency.HasValue)
            {
                if (settings.CutoffSpatialFrequency == 0)
                {
                    throw new ApplicationServerException("Cutoff spatial frequency can't be 0.");
                }
            }
        }

        /// <summary>
        /// Reads the column's current operating mode; any mode other than Stem throws.
        /// </summary>
        private void VerifyStemMode()
        {
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.Stem)
            {
                throw new ApplicationServerException("Invalid precondition: STEM mode is not selected.");
            }
        }

        private void VerifyStemAvailable()
        {
            if (!ompConfiguration.StemAvailable)
            {
                throw new ApplicationServerException("OptiStem can't run on systems that do not support STEM mode.");
            }
        }
    }
}
