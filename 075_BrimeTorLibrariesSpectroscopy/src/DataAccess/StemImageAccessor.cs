using System.Drawing;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.DataAccess
{
    /// <summary>
    /// Hands out the last STEM image of the acquisition when it finishes, cut to the scan area when
    /// one is given.
    /// </summary>
    public class StemImageAccessor : INotifiableDataAccessor
    {
        private readonly string segmentName;
        private readonly IDisposable<CutFilter> cutFilter;
        private readonly SnapshotFilter snapshotFilter;

        /// <summary>
        /// Constructor StemImageAccessor.
        /// </summary>
        /// <param name="pipelineSource">Pipeline source.</param>
        /// <param name="filterFactory">Filter factory.</param>
        /// <param name="segmentName">Segment of a multi-segment detector, or null.</param>
        /// <param name="rectangleScanArea">Scan area, relative, or null.</param>
        public StemImageAccessor(IPipelineSource pipelineSource, IFilterFactory filterFactory, string segmentName, RectangleF? rectangleScanArea)
        {
            this.segmentName = segmentName;

            if (rectangleScanArea.HasValue)
            {
                cutFilter = filterFactory.CreateCutFilter(pipelineSource, rectangleScanArea.Value);
                pipelineSource = cutFilter.Instance.Output;
            }

            snapshotFilter = filterFactory.CreateSnapshotFilter(pipelineSource);
        }

        /// <inheritdoc/>
        public event DataReceivedEventHandler OnDataReceived;

        /// <inheritdoc/>
        public void NotifyAcquisitionFinished()
        {
            OnDataReceived?.Invoke(new StemImageAccess(snapshotFilter.GetImage(), snapshotFilter.GetImageMetadata(), segmentName));
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            snapshotFilter?.Dispose();
            cutFilter?.Dispose();
        }
    }
}
