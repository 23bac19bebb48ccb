/*
 * Wraps the compressed spectrum image from an EDX quantification filter, together with stream
 * metadata from a snapshot filter, into one access object and raises OnDataReceived with it. Both
 * filters are created from the same pipeline source in the constructor and held until Dispose. The
 * image and metadata are read only when NotifyAcquisitionFinished is called.
 */
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.gen.Spectrum;
using Rendario.Imaging.Pipeline;
using Rendario.Common.gen.Metadata;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;

namespace BrimeTor.Libraries.Spectroscopy.DataAccess
{
    /// <summary>
    /// CompressedSpectrumAccessor.
    /// </summary>
    public class CompressedSpectrumAccessor : INotifiableDataAccessor
    {
        private readonly IDisposable<EdxQuantificationFilter> quantificationFilter;
        private readonly SnapshotFilter snapshotFilter;

        /// <summary>
        /// Constructor CompressedSpectrumAccessor.
        /// </summary>
        /// <param name="pipelineSource">Pipeline source.</param>
        /// <param name="filterFactory">Filter factory.</param>
        public CompressedSpectrumAccessor(IPipelineSource pipelineSource, IFilterFactory filterFactory)
        {
            quantificationFilter = filterFactory.CreateEdxQuantificationFilter(pipelineSource);
            snapshotFilter = filterFactory.CreateSnapshotFilter(pipelineSource);
        }

        /// <inheritdoc/>
        public event DataReceivedEventHandler OnDataReceived;

        /// <inheritdoc/>
        public void NotifyAcquisitionFinished()
        {
            // Both filters are read here, not at construction, so subscribers receive whatever the
            // filters hold at the moment this is called.
            ProcessImage(quantificationFilter.Instance.SpectrumImage, snapshotFilter.GetSpectrumStreamMetadata());
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Releases both filters, so call it only after the last NotifyAcquisitionFinished,
            // which reads from them.
            quantificationFilter.Dispose();
            snapshotFilter.Dispose();
        }

        private void ProcessImage(ICompressedSpectrumImage compressedSpectrumImage, IMetadata metadata)
        {
            var compressedSpectrumImageAccess = new CompressedSpectrumImageAccess(compressedSpectrumImage, metadata);
            // The null-conditional call means the access object is still built but is dropped when
            // nobody has subscribed.
            OnDataReceived?.Invoke(compressedSpectrumImageAccess);
        }
    }
}
