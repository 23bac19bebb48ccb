/*
 * Turns the server's run-settings records into configured auto-function task objects. Each Create
 * method fills every nullable setting with the null-coalescing operator from the matching Defaults
 * class. An unset value takes the default, while an explicit value, even zero or false, is kept.
 * The two focus tasks wrap an acquisition task made by the TEM or STEM acquisition factory. The
 * stigmate and coma tasks are built with three null constructor arguments and get acquisition
 * settings, task settings and diagnostic settings through initializers. Each task gets its own
 * fresh DiagnosticDataSettings, so a configuration error there can surface at task creation.
 */
using System;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Servers.Implementation.AutoFunctions.Defaults;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using BrimeTor.Servers.Implementation.Converters;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoComa;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoStigmate;
using Rendario.Applications.Common.Services;

namespace BrimeTor.Servers.Implementation.AutoFunctions.Tasks
{
    /// <summary>
    /// Factory to create all AF tasks.
    /// </summary>
    public class AutoFunctionsTaskFactory : IAutoFunctionsTaskFactory
    {
        private readonly ITemAcquisitionFactory temAcquisitionFactory;
        private readonly IStemAcquisitionFactory stemAcquisitionFactory;
        private readonly IDiagnosticDataSettingsFactory diagnosticDataSettingsFactory;

        /// <summary>
        /// Constructs an AutoFunctionsTaskFactory
        /// </summary>
        public AutoFunctionsTaskFactory(
            ITemAcquisitionFactory temAcquisitionFactory, 
            IStemAcquisitionFactory stemAcquisitionFactory,
            IDiagnosticDataSettingsFactory diagnosticDataSettingsFactory)
        {
            // All three dependencies are checked here, so a missing one fails when the factory is
            // constructed instead of on the first task request.
            this.temAcquisitionFactory = temAcquisitionFactory ?? throw new ArgumentNullException(nameof(temAcquisitionFactory));
            this.stemAcquisitionFactory = stemAcquisitionFactory ?? throw new ArgumentNullException(nameof(stemAcquisitionFactory));
            this.diagnosticDataSettingsFactory = diagnosticDataSettingsFactory ?? throw new ArgumentNullException(nameof(diagnosticDataSettingsFactory));
        }

        /// <inheritdoc/>
        public AutoFocusBeamTiltTask CreateAutoFocusBeamTiltTask(RunBeamTiltAutoFocusSettings settings)
        {
            // The beam tilt task wraps a CCD imaging task; with no size or exposure set, the
            // camera settings become 1024 and 1.
            var autoFocusTask = new AutoFocusBeamTiltTask(temAcquisitionFactory.CreateCcdImagingTask(
                new CameraAcquisitionSettings(
                    settings.CameraDetector,
                    settings.Size ?? BeamTiltAutoFocusDefaults.Size,
                    settings.ExposureTime ?? BeamTiltAutoFocusDefaults.ExposureTime)))
            {
                // The focus method arrives as a string, defaults to "ObjectiveLens" and is
                // converted to the task's enum by EnumConverter.ConvertFocusMethod.
                FocusMethod = EnumConverter.ConvertFocusMethod(settings.FocusMethod ?? BeamTiltAutoFocusDefaults.FocusMethod),
                AutoStigmate = settings.AutoStigmate ?? BeamTiltAutoFocusDefaults.AutoStigmate,
                UseThreeImageMethod = settings.UseThreeImageMethod ?? BeamTiltAutoFocusDefaults.UseThreeImageMethod,
                MaximumFocusChange = settings.MaximumFocusChange ?? BeamTiltAutoFocusDefaults.MaximumFocusChange,
                MaximumIterations = settings.MaximumIterations ?? BeamTiltAutoFocusDefaults.MaximumIterations,
                MaximumAstigmatismChange = settings.MaximumAstigmatismChange ?? BeamTiltAutoFocusDefaults.MaximumAstigmatismChange,
                IterateToDefocus = settings.IterateToDefocus ?? BeamTiltAutoFocusDefaults.IterateToDefocus,
                DiagnosticDataSettings = diagnosticDataSettingsFactory.CreateDiagnosticDataSettings()
            };

            // The returned task has its camera acquisition already created from these settings.
            return autoFocusTask;
        }

        /// <inheritdoc/>
        public StemAutoFocusTask CreateStemAutoFocusTask(RunStemAutoFocusSettings settings)
        {
            // The STEM task wraps a STEM image task; the scanning detector has no default and is
            // passed through unchanged, while size and dwell time default to 1024 and 1e-6.
            var focusTask = new StemAutoFocusTask(stemAcquisitionFactory.CreateStemImageTask(
                settings.ScanningDetector,
                settings.Size ?? StemAutoFocusDefaults.Size,
                settings.DwellTime ?? StemAutoFocusDefaults.DwellTime))
            {
                AutoStigmate = settings.AutoStigmate ?? StemAutoFocusDefaults.AutoStigmate,
                FocusLevel = EnumConverter.ConvertAccuracyLevel(settings.AccuracyLevel ?? StemAutoFocusDefaults.AccuracyLevel),
                ResetBeamBlankerAfterwards = settings.ResetBeamBlankerAfterwards ?? StemAutoFocusDefaults.ResetBeamBlankerAfterwards,
                DiagnosticDataSettings = diagnosticDataSettingsFactory.CreateDiagnosticDataSettings()
            };

            // The accuracy level string defaults to "Coarse" before
            // EnumConverter.ConvertAccuracyLevel turns it into FocusLevel.
            return focusTask;
        }
        
        /// <inheritdoc/>
        public AutoStigmateTask CreateAutoStigmateTask(RunObjectiveAutoStigmatorSettings settings)
        {
            // Built like the coma task, with defaults from ObjectiveAutoStigmatorDefaults.
            var task = new AutoStigmateTask(null, null, null)
            {
                AcquisitionSettings = temAcquisitionFactory.CreateAcquisitionSettings(
                    new CameraAcquisitionSettings(
                        settings.CameraDetector,
                        settings.Size ?? ObjectiveAutoStigmatorDefaults.Size,
                        settings.ExposureTime ?? ObjectiveAutoStigmatorDefaults.ExposureTime)),

                TaskSettings = new AutoStigmateTaskSettings
                {
                    MaximumIterations = settings.MaximumIterations ?? ObjectiveAutoStigmatorDefaults.MaximumIterations,
                    MaxRemainingAstigmatism = settings.MaximumRemainingAstigmatism ?? ObjectiveAutoStigmatorDefaults.MaximumRemainingAstigmatism,
                    DefocusStep = settings.DefocusStep ?? ObjectiveAutoStigmatorDefaults.DefocusStep,
                    MaximumAnisotropy = settings.MaximumAnisotropy ?? ObjectiveAutoStigmatorDefaults.MaximumAnisotropy,
                    MaximumAstigmatismFitError = settings.MaximumAstigmatismFitError ?? ObjectiveAutoStigmatorDefaults.MaximumAstigmatismFitError,
                    TileSize = settings.TileSize ?? ObjectiveAutoStigmatorDefaults.TileSize,
                    IsThonRingMaskImageCrossedOutWhenFittingFails = settings.IsThonRingMaskImageCrossedOutWhenFittingFails ?? ObjectiveAutoStigmatorDefaults.IsThonRingMaskImageCrossedOutWhenFittingFails
                },

                DiagnosticDataSettings = diagnosticDataSettingsFactory.CreateDiagnosticDataSettings()
            };

            // The negative default DefocusStep of -1e-6 is passed through unchanged when the
            // settings leave it unset.
            return task;
        }

        /// <inheritdoc/>
        public AutoComaTask CreateAutoComaTask(RunAutoComaCorrectionSettings settings)
        {
            // The coma task gets plain acquisition settings from CreateAcquisitionSettings instead
            // of a ready imaging task. Several setting names change on the way, such as
            // MaximumRemainingComaError becoming MaxRemainingComa. For example, settings with
            // MaximumIterations unset and TileSize 256 give 10 iterations and tile size 256.
            var task = new AutoComaTask(null, null, null)
            {
                AcquisitionSettings = temAcquisitionFactory.CreateAcquisitionSettings(
                    new CameraAcquisitionSettings(
                        settings.CameraDetector,
                        settings.Size ?? AutoComaCorrectionDefaults.Size,
                        settings.ExposureTime ?? AutoComaCorrectionDefaults.ExposureTime)),

                TaskSettings = new AutoComaTaskSettings
                {
                    MaximumIterations = settings.MaximumIterations ?? AutoComaCorrectionDefaults.MaximumIterations,
                    MaxRemainingComa = settings.MaximumRemainingComaError ?? AutoComaCorrectionDefaults.MaximumRemainingComaError,
                    MaxRemainingDefocusError = settings.MaximumRemainingDefocusError ?? AutoComaCorrectionDefaults.MaximumRemainingDefocusError,
                    MaxRemainingAstigmatism = settings.MaximumRemainingAstigmatism ?? AutoComaCorrectionDefaults.MaximumRemainingAstigmatism,
                    MaxAnisotropy = settings.MaximumAnisotropy ?? AutoComaCorrectionDefaults.MaximumAnisotropy,
                    MaxAstigmatismFitError = settings.MaximumAstigmatismFitError ?? AutoComaCorrectionDefaults.MaximumAstigmatismFitError,
                    MaxDefocusFitError = settings.MaximumDefocusFitError ?? AutoComaCorrectionDefaults.MaximumDefocusFitError,
                    TileSize = settings.TileSize ?? AutoComaCorrectionDefaults.TileSize,
                    IsThonRingMaskImageCrossedOutWhenFittingFails = settings.IsThonRingMaskImageCrossedOutWhenFittingFails ?? AutoComaCorrectionDefaults.IsThonRingMaskImageCrossedOutWhenFittingFails,
                    AdjustFocus = settings.AdjustFocus ?? AutoComaCorrectionDefaults.AdjustFocus,
                    CorrectAstigmatism= settings.CorrectAstigmatism ?? AutoComaCorrectionDefaults.CorrectAstigmatism
                },

                DiagnosticDataSettings = diagnosticDataSettingsFactory.CreateDiagnosticDataSettings()
            };

            // AdjustFocus and CorrectAstigmatism both default to false, so unless a request sets
            // them the task corrects coma only.
            return task;
        }
    }
}
