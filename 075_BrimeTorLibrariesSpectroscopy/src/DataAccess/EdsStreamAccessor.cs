using BrimeTor.ComUtilities;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.DataAccess
{
    /// <summary>
    /// Hands out each chunk of an EDS event stream as it arrives, with a copy of its metadata, and an
    /// empty chunk when the acquisition finishes.
    /// </summary>
    public class EdsStreamAccessor : IEdsStreamAccessor
    {
        private readonly IComReleaser comReleaser;
        private readonly IComMetadataCopier comMetadataCopier;
        private readonly IDisposable<DataAccessFilter> dataAccessFilter;

        /// <summary>
        /// Constructor EdsStreamAccessor.
        /// </summary>
        /// <param name="pipelineSource">Pipeline source.</param>
        /// <param name="filterFactory">Filter factory.</param>
        /// <param name="comReleaser">Com releaser.</param>
        /// <param name="comMetadataCopier">Com metadata copier.</param>
        /// <param name="edsStreamType">EDS stream type.</param>
        /// <param name="binCount">Bin count of the stream.</param>
        public EdsStreamAccessor(IPipelineSource pipelineSource, IFilterFactory filterFactory, IComReleaser comReleaser,
            IComMetadataCopier comMetadataCopier, EdsStreamType edsStreamType, int binCount)
        {
            this.comReleaser = comReleaser;
            this.comMetadataCopier = comMetadataCopier;
            EdsStreamType = edsStreamType;
            BinCount = binCount;

            dataAccessFilter = filterFactory.CreateDataAccessFilter(pipelineSource);
            dataAccessFilter.Instance.DataReceived += DataAccessFilter_DataReceived;
        }

        /// <inheritdoc/>
        public event DataReceivedEventHandler OnDataReceived;

        /// <inheritdoc/>
        public EdsStreamType EdsStreamType { get; }

        /// <inheritdoc/>
        public int BinCount { get; }

        /// <inheritdoc/>
        public void NotifyAcquisitionFinished()
        {
            // The filter's metadata is copied and the filter's instance released.
            var metadata = dataAccessFilter.Instance.GetLiveSpectrumStreamMetadata();
            var metadataCopy = comMetadataCopier.Copy(metadata);
            metadata.ReleaseComInstance(comReleaser);

            OnDataReceived?.Invoke(new EdsStreamAccess(new byte[0], EdsStreamType, metadataCopy));
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            dataAccessFilter.Instance.DataReceived -= DataAccessFilter_DataReceived;
            dataAccessFilter.Dispose();
        }

        private void DataAccessFilter_DataReceived(PipelineData data)
        {
            if (data.EventStream != null)
            {
                OnDataReceived?.Invoke(new EdsStreamAccess((byte[])data.EventStream.Clone(), EdsStreamType, comMetadataCopier.Copy(data.Metadata)));
            }
        }
    }
}
