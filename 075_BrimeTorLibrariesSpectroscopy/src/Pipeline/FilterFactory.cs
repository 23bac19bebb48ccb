/*
 * Builds imaging pipeline filters and connects each one's input to the given pipeline source
 * before returning it. Most filters are wrapped into an IDisposable through the injected COM
 * releaser, so the caller owns them and ends their lifetime by disposing the wrapper. The snapshot
 * and stream render filters come back without a wrapper, so the caller handles their lifetime. The
 * shift measure filter is built by a separate factory with fixed settings, and the drift
 * compensator reads its per-frame shifts from it.
 */
using System.Drawing;
using BrimeTor.ComUtilities;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Libraries.Spectroscopy.Extensions;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.Pipeline
{
    public class FilterFactory : IFilterFactory
    {
        /// <summary>
        /// Passed to every ToDisposableComInstance call, so all wrappers made here dispose through
        /// the same releaser.
        /// </summary>
        private readonly IComReleaser comReleaser;

        public FilterFactory(IComReleaser comReleaser)
        {
            this.comReleaser = comReleaser;
        }
        
        /// <summary>
        /// Converts the interface source to a PipelineSource and delegates to the overload below.
        /// </summary>
        public SnapshotFilter CreateSnapshotFilter(IPipelineSource pipelineInput)
        {
            return CreateSnapshotFilter(pipelineInput.ToPipelineSource());
        }

        public SnapshotFilter CreateSnapshotFilter(PipelineSource pipelineInput)
        {
            var snapshotFilter = new SnapshotFilter();
            snapshotFilter.Input.Connect(pipelineInput);
            return snapshotFilter;
        }

        public IDisposable<EdxQuantificationFilter> CreateEdxQuantificationFilter(IPipelineSource pipelineInput)
        {
            // The filter is created from its class, connected through its interface, then cast to
            // the class type that the wrapper is declared for.
            IEdxQuantificationFilter filter = new EdxQuantificationFilterClass();
            filter.Input.Connect(pipelineInput);
            return ((EdxQuantificationFilter)filter).ToDisposableComInstance(comReleaser);
        }

        public IDisposable<EdxSpectrumQuantificationFilter> CreateEdxSpectrumQuantificationFilter(IPipelineSource pipelineInput)
        {
            IEdxSpectrumQuantificationFilter filter = new EdxSpectrumQuantificationFilterClass();
            filter.Input.Connect(pipelineInput);
            return ((EdxSpectrumQuantificationFilter)filter).ToDisposableComInstance(comReleaser);
        }

        public StreamRenderFilter CreateStreamRenderFilter(IPipelineSource pipelineInput)
        {
            var filter = new StreamRenderFilter();
            filter.Input.Connect(pipelineInput.ToPipelineSource());
            return filter;
        }

        public IDisposable<CutFilter> CreateCutFilter(IPipelineSource pipelineInput, RectangleF cropRectangle)
        {
            // The rectangle wrapper is disposed on leaving this block, which happens after the
            // rectangle has been assigned to CutRelative and the filter wrapper has been built.
            using (var cropRect = cropRectangle.ToRectangleFloat().ToDisposableComInstance(comReleaser))
            {
                CutFilter cutFilter = new CutFilterClass {CutRelative = cropRect.Instance};
                cutFilter.Input.Connect(pipelineInput);
                return cutFilter.ToDisposableComInstance(comReleaser);
            }
        }

        public IDisposable<DataAccessFilter> CreateDataAccessFilter(IPipelineSource pipelineInput)
        {
            IDataAccessFilter filter = new DataAccessFilterClass();

            filter.Input.Connect(pipelineInput);
            return ((DataAccessFilter)filter).ToDisposableComInstance(comReleaser);
        }

        public IDisposable<IShiftMeasureFilter> CreateShiftMeasureFilter(IPipelineSource pipelineInput)
        {
            var shiftMeasureFilterFactory = new ShiftMeasureFilterFactory();

            // Takes fixed arguments: the config section from DriftCompensationConstants and
            // phase-based image registration, with the remaining flags and numbers passed as they
            // stand.
            var shiftMeasureFilter = shiftMeasureFilterFactory.CreateShiftMeasureFilter(
                DriftCompensationConstants.ShiftMeasureFilterConfigSection,
                true, ImageRegistrationMethod.Phase, true, 0f, true, 2u,
                1f, 0.5f);

            shiftMeasureFilter.Input.Connect(pipelineInput);

            // Wrapped as the interface type, which DriftCompensator later casts to IShiftMeasurer
            // to read per-frame shifts.
            return ((IShiftMeasureFilter)shiftMeasureFilter).ToDisposableComInstance(comReleaser);
        }
    }
}
