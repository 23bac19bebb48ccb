using System.Drawing;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using Rendario.Applications.Common.Algorithms;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.DataAccess
{
    /// <summary>
    /// Hands out a copy of every STEM image as it arrives, cut to the scan area when one is given.
    /// </summary>
    public class StemImagesAccessor : IDataAccessor
    {
        private readonly string segmentName;
        private readonly IDisposable<CutFilter> cutFilter;
        private readonly IDisposable<DataAccessFilter> dataAccessFilter;

        /// <summary>
        /// Constructor StemImagesAccessor.
        /// </summary>
        /// <param name="pipelineSource">Pipeline source.</param>
        /// <param name="filterFactory">Filter factory.</param>
        /// <param name="segmentName">Segment of a multi-segment detector, or null.</param>
        /// <param name="rectangleScanArea">Scan area, relative, or null.</param>
        public StemImagesAccessor(IPipelineSource pipelineSource, IFilterFactory filterFactory, string segmentName, RectangleF? rectangleScanArea)
        {
            this.segmentName = segmentName;

            if (rectangleScanArea.HasValue)
            {
                cutFilter = filterFactory.CreateCutFilter(pipelineSource, rectangleScanArea.Value);
                pipelineSource = cutFilter.Instance.Output;
            }

            dataAccessFilter = filterFactory.CreateDataAccessFilter(pipelineSource);
            dataAccessFilter.Instance.DataReceived += DataAccessFilter_DataReceived;
        }

        /// <inheritdoc/>
        public event DataReceivedEventHandler OnDataReceived;

        /// <inheritdoc/>
        public void Dispose()
        {
            dataAccessFilter.Instance.DataReceived -= DataAccessFilter_DataReceived;
            dataAccessFilter.Dispose();
            cutFilter?.Dispose();
        }

        private void DataAccessFilter_DataReceived(PipelineData data)
        {
            // The image is valid only during the call, so a copy is handed out.
            if (data.Image != null)
            {
                var image = ImageProcessing.CutSelectedArea(data.Image, new RectangleF(0, 0, 1, 1));
                OnDataReceived?.Invoke(new StemImageAccess(image, data.Metadata, segmentName));
            }
        }
    }
}
