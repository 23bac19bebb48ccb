using Rendario.Applications.AutoFunctions.BusinessLogic.Datamodel;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging.RawImage;
using Rendario.Types;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Offline;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Tasks;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Offline;
using BrimeTor.TemCommon.Tools;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Creates implementations of classes that execute individual BrimeTor auto functions.
    /// </summary>
    public class AutoFunctionsFactory : IAutoFunctionsFactory
    {
        /// <summary>
        /// The offline provider decides, on each Create call, whether a simulated or instrument
        /// implementation is returned.
        /// </summary>
        private readonly IOfflineProvider offlineProvider;
        private readonly IColumn ompColumn;
        private readonly IConfiguration ompConfiguration;
        private readonly IAutoFunctionsTaskFactory autoFunctionsTaskFactory;
        private readonly ICameraProvider cameraProvider;
        private readonly IScanningDetectorProvider scanningDetectorProvider;
        private readonly ICorrectAberrations upcCorrectAberrations;
        private readonly IImageCorrectorTuning upcImageCorrectorTuning;
        private readonly IProbeCorrectorTuning upcProbeCorrectorTuning;

        /// <summary>
        /// Creates a new instance of the AutoFunctionsFactory class.
        /// </summary>
        /// <param name="ompColumn">The implementation of the OMP column interface. The instance will be accessed from multiple threads.</param>
        /// <param name="ompConfiguration">The implementation of the OMP configuration interface. The instance will be accessed from multiple threads.</param>
        /// <param name="upcCorrectAberrations">The client-side implementation of the interface for correcting aberrations in UPC.</param>
        /// <param name="offlineProvider">The offline provider.</param>
        /// <param name="autoFunctionsTaskFactory">A factory used to create AutoStar tasks.</param>
        /// <param name="cameraProvider">Provides access to IBaseCamera instances.</param>
        /// <param name="scanningDetectorProvider">Provides access to ScanningDetector instances.</param>
        /// <param name="upcImageCorrectorTuning">The UPC IImageCorrectorTuning implementation.</param>
        /// <param name="upcProbeCorrectorTuning">The UPC IProbeCorrectorTuning implementation.</param>
        public AutoFunctionsFactory(
            IColumn ompColumn,
            IConfiguration ompConfiguration,
            ICorrectAberrations upcCorrectAberrations,
            IOfflineProvider offlineProvider,
            IAutoFunctionsTaskFactory autoFunctionsTaskFactory,
            ICameraProvider cameraProvider,
            IScanningDetectorProvider scanningDetectorProvider,
            IImageCorrectorTuning upcImageCorrectorTuning,
            IProbeCorrectorTuning upcProbeCorrectorTuning)
        {
            // None of the dependencies is checked for null here. A null value surfaces only when
            // the function that uses it is created or run.
            this.ompColumn = ompColumn;
            this.ompConfiguration = ompConfiguration;
            this.upcCorrectAberrations = upcCorrectAberrations;
            this.offlineProvider = offlineProvider;
            this.autoFunctionsTaskFactory = autoFunctionsTaskFactory;
            this.cameraProvider = cameraProvider;
            this.scanningDetectorProvider = scanningDetectorProvider;
            this.upcImageCorrectorTuning = upcImageCorrectorTuning;
            this.upcProbeCorrectorTuning = upcProbeCorrectorTuning;
        }

        /// <summary>
        /// Creates an implementation of the auto coma correction function.
        /// </summary>
        /// <returns>The auto coma correction function instance.</returns>
        public IAutoComaCorrection CreateAutoComaCorrection()
        {
            // The offline mode is checked every time a function is created, not cached, so
            // switching modes affects the next function created.
            if (offlineProvider.InOfflineMode)
            {
                return new Offline.AutoComaCorrection(ompColumn, cameraProvider);
            }

            // This is the server-side AutoStar implementation, not the one in the Offline
            // namespace with the same name.
            return new AutoComaCorrection(autoFunctionsTaskFactory);
        }

        /// <summary>
        /// Creates an implementation of the objective auto stigmator function.
        /// </summary>
        /// <returns>The objective auto stigmator function instance.</returns>
        public IObjectiveAutoStigmator CreateObjectiveAutoStigmator()
        {
            if (offlineProvider.InOfflineMode)
            {
                // The offline version works through the column and camera instead of AutoStar
                // tasks.
                return new Offline.ObjectiveAutoStigmator(ompColumn, cameraProvider);
            }

            return new ObjectiveAutoStigmator(ompColumn, autoFunctionsTaskFactory);
        }

        /// <summary>
        /// Creates an implementation of the STEM auto focus function.
        /// </summary>
        /// <returns>The STEM auto focus function instance.</returns>
        public IStemAutoFocus CreateStemAutoFocus()
        {
            if (offlineProvider.InOfflineMode)
            {
                // STEM focus works from scanning detectors, not cameras, when offline.
                return new Offline.StemAutoFocus(ompColumn, scanningDetectorProvider);
            }

            return new StemAutoFocus(autoFunctionsTaskFactory);
        }

        /// <summary>
        /// Creates an implementation of the beam tilt auto focus function.
        /// </summary>
        /// <returns>The beam tilt auto focus function instance.</returns>
        public IBeamTiltAutoFocus CreateBeamTiltAutoFocus()
        {
            if (offlineProvider.InOfflineMode)
            {
                return new Offline.BeamTiltAutoFocus(ompColumn, cameraProvider);
            }

            return new BeamTiltAutoFocus(autoFunctionsTaskFactory);
        }

        /// <summary>
        /// Creates an implementation of the OptiSTEM function.
        /// </summary>
        /// <returns>The OptiSTEM function instance.</returns>
        public IOptiStem CreateOptiStem()
        {
            // OptiSTEM, the image corrector and the probe corrector have no offline branch; they
            // always use the UPC implementations.
            return new OptiStem(upcCorrectAberrations, ompColumn, ompConfiguration);
        }

        /// <summary>
        /// Creates an implementation of the image corrector tuning function.
        /// </summary>
        /// <returns>The image corrector tuning function instance.</returns>
        public IImageCorrector CreateImageCorrector()
        {
            return new ImageCorrector(upcImageCorrectorTuning);
        }

        /// <summary>
        /// Creates an implementation of the probe corrector tuning function.
        /// </summary>
        /// <returns>The probe corrector tuning function instance.</returns>
        public IProbeCorrector CreateProbeCorrector()
        {
            return new ProbeCorrector(upcProbeCorrectorTuning);
        }
    }
}
