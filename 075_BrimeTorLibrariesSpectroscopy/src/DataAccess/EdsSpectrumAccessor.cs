/*
 * Builds one of two filter chains on the pipeline source, chosen by the accessor type in the
 * constructor. When NotifyAcquisitionFinished is called, it reads the spectrum and its metadata
 * from whichever chain exists and raises OnDataReceived once with an EdsSpectrumAccess tagged with
 * the stream type. Dispose releases only the filters that were created.
 */
using System;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.DataAccess
{
    /// <summary>
    /// Hands out the EDS spectrum of the acquisition when it finishes: the snapshot of the rendered
    /// event stream, or the quantification filter's spectrum summed over the scan.
    /// </summary>
    public class EdsSpectrumAccessor : INotifiableDataAccessor
    {
        /// <summary>
        /// Not used in processing; it is only copied into each EdsSpectrumAccess so that receivers
        /// know which stream the spectrum came from.
        /// </summary>
        private readonly EdsStreamType edsStreamType;
        /// <summary>
        /// Set only for the SnapshotFilter type, together with snapshotFilter; otherwise null.
        /// </summary>
        private readonly StreamRenderFilter streamRenderFilter;
        private readonly SnapshotFilter snapshotFilter;
        /// <summary>
        /// Set only for the quantification type; its wrapper releases the filter when disposed.
        /// </summary>
        private readonly IDisposable<EdxSpectrumQuantificationFilter> quantificationFilter;

        /// <summary>
        /// Constructor EdsSpectrumAccessor.
        /// </summary>
        /// <param name="pipelineSource">Pipeline source.</param>
        /// <param name="filterFactory">Filter factory.</param>
        /// <param name="edsStreamType">EDS stream type.</param>
        /// <param name="edsSpectrumAccessorType">How the spectrum is taken.</param>
        public EdsSpectrumAccessor(IPipelineSource pipelineSource, IFilterFactory filterFactory, EdsStreamType edsStreamType, EdsSpectrumAccessorType edsSpectrumAccessorType)
        {
            this.edsStreamType = edsStreamType;

            // Exactly one branch assigns filters, so after construction either snapshotFilter or
            // quantificationFilter is non-null, and never both.
            switch (edsSpectrumAccessorType)
            {
                case EdsSpectrumAccessorType.SnapshotFilter:
                    streamRenderFilter = filterFactory.CreateStreamRenderFilter(pipelineSource);
                    // The snapshot reads from the render filter's output, so the render filter
                    // must be created first.
                    snapshotFilter = filterFactory.CreateSnapshotFilter(streamRenderFilter.Output);
                    break;
                case EdsSpectrumAccessorType.EdxSpectrumQuantificationFilter:
                    quantificationFilter = filterFactory.CreateEdxSpectrumQuantificationFilter(pipelineSource);
                    break;
                default:
                    // Nothing has been created yet when this throws, so there are no filters to
                    // release.
                    throw new NotSupportedException($"EDS spectrum accessor type '{edsSpectrumAccessorType}' is not supported.");
            }
        }

        /// <inheritdoc/>
        public event DataReceivedEventHandler OnDataReceived;

        /// <inheritdoc/>
        public void NotifyAcquisitionFinished()
        {
            // A null snapshotFilter means the constructor took the quantification branch, so
            // quantificationFilter is set here.
            var edsSpectrumAccess = snapshotFilter != null
                ? new EdsSpectrumAccess(snapshotFilter.GetSpectrum(), snapshotFilter.GetSpectrumMetadata(), edsStreamType)
                : new EdsSpectrumAccess(quantificationFilter.Instance.GetSpectrum(), quantificationFilter.Instance.GetSpectrumMetadata(), edsStreamType);
            // With no subscribers, the spectrum is still read and then dropped.
            OnDataReceived?.Invoke(edsSpectrumAccess);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // The snapshot filter, which sits downstream, is disposed before the render filter it
            // reads from; the null checks skip the chain that was not built.
            snapshotFilter?.Dispose();
            streamRenderFilter?.Dispose();
            quantificationFilter?.Dispose();
        }
    }
}
