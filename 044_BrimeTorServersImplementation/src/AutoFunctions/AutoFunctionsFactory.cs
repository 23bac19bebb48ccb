/*
 * Creates the auto-function objects, keeping the dependencies given at construction and passing
 * each one to the implementation that needs it. For coma correction, objective stigmation, STEM
 * autofocus and beam-tilt autofocus it checks the offline provider on each call: in offline mode
 * it returns the Offline namespace variants, built on the column and a camera or scanning detector
 * provider, and otherwise the task-based implementations. OptiStem, the image and probe
 * correctors, beam centering and aperture centering are built the same way in either mode, on
 * their UPC or OMP services.
 */
using BrimeTor.Servers.Implementation.AutoFunctions.Tasks;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Offline;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Servers.Implementation.AutoFunctions.Offline;
using BrimeTor.Upc.Interface;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class AutoFunctionsFactory : IAutoFunctionsFactory
    {
        /// <summary>
        /// Dependencies are stored without null checks here; only the AutoComaCorrection and
        /// BeamTiltAutoFocus constructors shown reject a null task factory, and that happens only
        /// when the matching Create method runs.
        /// </summary>
        public AutoFunctionsFactory(IColumn ompColumn,
            IConfiguration ompConfiguration,
            BrimeTor.Upc.Interface.ICorrectAberrations upcCorrectAberrations,
            IOfflineProvider offlineProvider,
            IAutoFunctionsTaskFactory autoFunctionsTaskFactory,
            ICameraProvider cameraProvider,
            IScanningDetectorProvider scanningDetectorProvider,
            BrimeTor.Upc.Interface.IImageCorrectorTuning upcImageCorrectorTuning,
            BrimeTor.Upc.Interface.IProbeCorrectorTuning upcProbeCorrectorTuning,
            BrimeTor.Upc.Interface.IBeamCentering upcBeamCentering,
            BrimeTor.Upc.Interface.IApertureCentering upcApertureCentering)
        {
            this.ompColumn = ompColumn;
            this.ompConfiguration = ompConfiguration;
            this.upcCorrectAberrations = upcCorrectAberrations;
            this.offlineProvider = offlineProvider;
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory;
            this.cameraProvider = cameraProvider;
            this.scanningDetectorProvider = scanningDetectorProvider;
            this.upcImageCorrectorTuning = upcImageCorrectorTuning;
            this.upcProbeCorrectorTuning = upcProbeCorrectorTuning;
            this.upcBeamCentering = upcBeamCentering;
            this.upcApertureCentering = upcApertureCentering;
        }

        public IAutoComaCorrection CreateAutoComaCorrection()
        {
            // Offline mode is read on every call rather than cached, so an object created after
            // the offline state changes gets the matching implementation, while objects already
            // returned are not replaced.
            if (offlineProvider.InOfflineMode)
            {
                return new BrimeTor.Servers.Implementation.AutoFunctions.Offline.AutoComaCorrection(ompColumn, cameraProvider);
            }

            return new AutoComaCorrection(autoFunctionsTaskFactory);
        }

        public IObjectiveAutoStigmator CreateObjectiveAutoStigmator()
        {
            if (offlineProvider.InOfflineMode)
            {
                // The offline stigmator works from the column and camera provider; the online one
                // takes the column together with the task factory.
                return new BrimeTor.Servers.Implementation.AutoFunctions.Offline.ObjectiveAutoStigmator(ompColumn, cameraProvider);
            }

            return new ObjectiveAutoStigmator(ompColumn, autoFunctionsTaskFactory);
        }

        public IStemAutoFocus CreateStemAutoFocus()
        {
            if (offlineProvider.InOfflineMode)
            {
                // The offline STEM autofocus uses the scanning detector provider, whereas the
                // other offline variants use the camera provider.
                return new BrimeTor.Servers.Implementation.AutoFunctions.Offline.StemAutoFocus(ompColumn, scanningDetectorProvider);
            }

            return new StemAutoFocus(autoFunctionsTaskFactory);
        }

        public IBeamTiltAutoFocus CreateBeamTiltAutoFocus()
        {
            if (offlineProvider.InOfflineMode)
            {
                return new BrimeTor.Servers.Implementation.AutoFunctions.Offline.BeamTiltAutoFocus(ompColumn, cameraProvider);
            }

            return new BeamTiltAutoFocus(autoFunctionsTaskFactory);
        }

        /// <summary>
        /// There is no offline branch here: OptiStem is built from the UPC aberration corrector
        /// plus the OMP column and configuration in both modes.
        /// </summary>
        public IOptiStem CreateOptiStem()
        {
            return new OptiStem(upcCorrectAberrations, ompColumn, ompConfiguration);
        }

        /// <summary>
        /// The image corrector, probe corrector, beam centering and aperture centering each wrap
        /// just their single UPC service.
        /// </summary>
        public IImageCorrector CreateImageCorrector()
        {
            return new ImageCorrector(upcImageCorrectorTuning);
        }

        public IProbeCorrector CreateProbeCorrector()
        {
            return new ProbeCorrector(upcProbeCorrectorTuning);
        }

        public IBeamCentering CreateBeamCentering()
        {
            return new BeamCentering(upcBeamCentering);
        }

        public IApertureCentering CreateApertureCentering()
        {
            return new ApertureCentering(upcApertureCentering);
        }

        private readonly IColumn ompColumn;
        private readonly IConfiguration ompConfiguration;
        private readonly IOfflineProvider offlineProvider;
        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;
        private readonly ICameraProvider cameraProvider;
        private readonly IScanningDetectorProvider scanningDetectorProvider;
        private readonly BrimeTor.Upc.Interface.ICorrectAberrations upcCorrectAberrations;
        private readonly BrimeTor.Upc.Interface.IImageCorrectorTuning upcImageCorrectorTuning;
        private readonly BrimeTor.Upc.Interface.IProbeCorrectorTuning upcProbeCorrectorTuning;
        private readonly BrimeTor.Upc.Interface.IBeamCentering upcBeamCentering;
        private readonly BrimeTor.Upc.Interface.IApertureCentering upcApertureCentering;
    }
}
