/*
 * Builds Rendario auto-function tasks (beam-tilt focus, STEM focus, objective stigmation, coma
 * correction) from the server's Run*Settings requests. Every optional setting left null is
 * replaced by the matching value from the corresponding Defaults class, so callers may send only
 * what they want to change. TEM tasks take their acquisition from the TEM acquisition factory and
 * the STEM task from the STEM one. Each task also receives diagnostic data settings requested at
 * creation time. The factory keeps no state beyond its three injected factories.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.DiagnosticData;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Defaults;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoComa;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoStigmate;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Tasks
{
    /// <summary>
    /// Factory to create Auto Functions tasks.
    /// </summary>
	public class AutoFunctionsTaskFactory : IAutoFunctionsTaskFactory
	{
        /// <summary>
        /// Supplies CCD imaging tasks for beam-tilt focus and acquisition settings for stigmation
        /// and coma correction.
        /// </summary>
        private readonly ITemAcquisitionFactory temAcquisitionFactory;
        /// <summary>
        /// Supplies the scanning image task used only by STEM auto focus.
        /// </summary>
        private readonly IStemAcquisitionFactory stemAcquisitionFactory;
        private readonly IDiagnosticDataSettingsFactory diagnosticDataSettingsFactory;

        /// <summary>
        /// Each dependency is checked for null here, so the create methods use them without further
        /// checks.
        /// </summary>
        public AutoFunctionsTaskFactory(ITemAcquisitionFactory temAcquisitionFactory,
                                        IStemAcquisitionFactory stemAcquisitionFactory,
                                        IDiagnosticDataSettingsFactory diagnosticDataSettingsFactory)
        {
            this.temAcquisitionFactory = temAcquisitionFactory ?? throw new System.ArgumentNullException(nameof(temAcquisitionFactory));
            this.stemAcquisitionFactory = stemAcquisitionFactory ?? throw new System.ArgumentNullException(nameof(stemAcquisitionFactory));
            this.diagnosticDataSettingsFactory = diagnosticDataSettingsFactory ?? throw new System.ArgumentNullException(nameof(diagnosticDataSettingsFactory));
        }

        /// <summary>
        /// The acquisition is fixed at construction through a CCD imaging task. The camera detector
        /// is passed as given, while Size and ExposureTime fall back to defaults. Focus and
        /// stigmation limits are set afterwards on the task.
        /// </summary>
        public AutoFocusBeamTiltTask CreateAutoFocusBeamTiltTask(RunBeamTiltAutoFocusSettings settings)
        {
            AutoFocusBeamTiltTask task = new AutoFocusBeamTiltTask(
                temAcquisitionFactory.CreateCcdImagingTask(
                    new CameraAcquisitionSettings(settings.CameraDetector,
                                                  settings.Size ?? BeamTiltAutoFocusDefaults.Size,
                                                  settings.ExposureTime ?? BeamTiltAutoFocusDefaults.ExposureTime)))
            {
                // The null fallback happens before conversion, so EnumConverter maps either the
                // requested or the default focus method to the task's own enum.
                FocusMethod =
                    EnumConverter.ConvertFocusMethod(settings.FocusMethod ?? BeamTiltAutoFocusDefaults.FocusMethod)
            };

            // The ?? operator replaces only null, so an explicit zero or false in the settings is
            // kept. Example: MaximumIterations null gives the BeamTiltAutoFocusDefaults value,
            // while 3 gives 3.
            task.AutoStigmate = settings.AutoStigmate ?? BeamTiltAutoFocusDefaults.AutoStigmate;
            task.UseThreeImageMethod = settings.UseThreeImageMethod ?? BeamTiltAutoFocusDefaults.UseThreeImageMethod;
            task.MaximumFocusChange = settings.MaximumFocusChange ?? BeamTiltAutoFocusDefaults.MaximumFocusChange;
            task.MaximumIterations = settings.MaximumIterations ?? BeamTiltAutoFocusDefaults.MaximumIterations;
            task.MaximumAstigmatismChange = settings.MaximumAstigmatismChange ?? BeamTiltAutoFocusDefaults.MaximumAstigmatismChange;
            task.IterateToDefocus = settings.IterateToDefocus ?? BeamTiltAutoFocusDefaults.IterateToDefocus;

            // Requested anew for this task rather than cached in the factory.
            task.DiagnosticDataSettings = diagnosticDataSettingsFactory.CreateDiagnosticDataSettings();
            
            return task;
        }

        /// <summary>
        /// STEM focus is built from a scanning image task with a dwell time instead of a camera
        /// exposure, and its options are set in the object initializer.
        /// </summary>
        public StemAutoFocusTask CreateStemAutoFocusTask(RunStemAutoFocusSettings settings)
        {
            // ScanningDetector is passed as given, and Size and DwellTime fall back to
            // StemAutoFocusDefaults when null. The request's AccuracyLevel becomes the task's
            // FocusLevel through EnumConverter.
            StemAutoFocusTask task = new StemAutoFocusTask(
                stemAcquisitionFactory.CreateStemImageTask(settings.ScanningDetector,
                                                           settings.Size ?? StemAutoFocusDefaults.Size,
                                                           settings.DwellTime ?? StemAutoFocusDefaults.DwellTime))
            {
                AutoStigmate = settings.AutoStigmate ?? StemAutoFocusDefaults.AutoStigmate,
                FocusLevel =
                    EnumConverter.ConvertAccuracyLevel(settings.AccuracyLevel ?? StemAutoFocusDefaults.AccuracyLevel),
                ResetBeamBlankerAfterwards =
                    settings.ResetBeamBlankerAfterwards ?? StemAutoFocusDefaults.ResetBeamBlankerAfterwards
            };

            task.DiagnosticDataSettings = diagnosticDataSettingsFactory.CreateDiagnosticDataSettings();
            
            return task;
        }

        /// <summary>
        /// Unlike the beam-tilt and STEM tasks, this one is constructed with three null arguments
        /// and filled in through properties: acquisition settings, then tuning settings, then
        /// diagnostic settings.
        /// </summary>
        public AutoStigmateTask CreateAutoStigmateTask(RunObjectiveAutoStigmatorSettings settings)
        {
            AutoStigmateTask task = new AutoStigmateTask(null, null, null);

            // This calls CreateAcquisitionSettings rather than CreateCcdImagingTask. Size and
            // ExposureTime default from ObjectiveAutoStigmatorDefaults.
            task.AcquisitionSettings = temAcquisitionFactory.CreateAcquisitionSettings(
                new CameraAcquisitionSettings(settings.CameraDetector,
                                              settings.Size ?? ObjectiveAutoStigmatorDefaults.Size,
                                              settings.ExposureTime ?? ObjectiveAutoStigmatorDefaults.ExposureTime));

            // MaximumRemainingAstigmatism in the request feeds MaxRemainingAstigmatism here. Every
            // other field keeps its name and falls back to ObjectiveAutoStigmatorDefaults only
            // when null.
            task.TaskSettings = new AutoStigmateTaskSettings
            {
                MaximumIterations = settings.MaximumIterations ?? ObjectiveAutoStigmatorDefaults.MaximumIterations,
                MaxRemainingAstigmatism = settings.MaximumRemainingAstigmatism ?? ObjectiveAutoStigmatorDefaults.MaximumRemainingAstigmatism,
                DefocusStep = settings.DefocusStep ?? ObjectiveAutoStigmatorDefaults.DefocusStep,
                MaximumAnisotropy = settings.MaximumAnisotropy ?? ObjectiveAutoStigmatorDefaults.MaximumAnisotropy,
                MaximumAstigmatismFitError = settings.MaximumAstigmatismFitError ?? ObjectiveAutoStigmatorDefaults.MaximumAstigmatismFitError,
                TileSize = settings.TileSize ?? ObjectiveAutoStigmatorDefaults.TileSize,
                IsThonRingMaskImageCrossedOutWhenFittingFails = settings.IsThonRingMaskImageCrossedOutWhenFittingFails ?? ObjectiveAutoStigmatorDefaults.IsThonRingMaskImageCrossedOutWhenFittingFails,
            };

            task.DiagnosticDataSettings = diagnosticDataSettingsFactory.CreateDiagnosticDataSettings();

            return task;
        }

        /// <summary>
        /// Built the same way as the stigmation task: null constructor arguments, then acquisition
        /// settings from the TEM factory, coma tuning settings and diagnostic settings.
        /// </summary>
        public AutoComaTask CreateAutoComaTask(RunAutoComaCorrectionSettings settings)
        {
            AutoComaTask task = new AutoComaTask(null, null, null);

            task.AcquisitionSettings = temAcquisitionFactory.CreateAcquisitionSettings(
                new CameraAcquisitionSettings(settings.CameraDetector,
                                              settings.Size ?? AutoComaCorrectionDefaults.Size,
                                              settings.ExposureTime ?? AutoComaCorrectionDefaults.ExposureTime));

            // Several names are shortened on the task side, for example MaximumRemainingComaError
            // feeds MaxRemainingComa and MaximumDefocusFitError feeds MaxDefocusFitError. Every
            // value falls back to AutoComaCorrectionDefaults only when the request leaves it null.
            task.TaskSettings = new AutoComaTaskSettings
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
                CorrectAstigmatism = settings.CorrectAstigmatism ?? AutoComaCorrectionDefaults.CorrectAstigmatism
            };
            
            task.DiagnosticDataSettings = diagnosticDataSettingsFactory.CreateDiagnosticDataSettings();

            return task;
        }
    }
}
