/*
 * Creates a new data accessor for each acquisition kind and hands each one only the services it
 * uses. The filter factory, COM releaser, metadata copier and EELS metadata reader are supplied
 * once at construction and shared by every accessor this factory builds. Every Create call returns
 * a fresh instance, so separate calls never share an accessor.
 */
using System.Drawing;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Imaging.gen.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.DataAccess
{
    /// <inheritdoc/>
    public class DataAccessorFactory : IDataAccessorFactory
    {
        /// <summary>
        /// Passed only to EDS stream accessors, together with comMetadataCopier.
        /// </summary>
        private readonly IComReleaser comReleaser;
        private readonly IComMetadataCopier comMetadataCopier;
        private readonly IFilterFactory filterFactory;
        /// <summary>
        /// Used only by EELS spectrum accessors.
        /// </summary>
        private readonly IEelsMetadataReader eelsMetadataReader;

        /// <summary>
        /// Constructor DataAccessorFactory.
        /// </summary>
        /// <param name="comReleaser">Com releaser.</param>
        /// <param name="comMetadataCopier">Com metadata copier.</param>
        /// <param name="filterFactory">Filter factory.</param>
        /// <param name="eelsMetadataReader">EELS metadata reader.</param>
        public DataAccessorFactory(IComReleaser comReleaser, IComMetadataCopier comMetadataCopier, IFilterFactory filterFactory, IEelsMetadataReader eelsMetadataReader)
        {
            this.comReleaser = comReleaser;
            this.comMetadataCopier = comMetadataCopier;
            this.filterFactory = filterFactory;
            this.eelsMetadataReader = eelsMetadataReader;
        }

        /// <inheritdoc/>
        public INotifiableDataAccessor CreateStemImageAccessor(IPipelineSource pipelineSource, string segmentName, RectangleF? rectangleScanArea)
        {
            // The single-image STEM accessor is returned as INotifiableDataAccessor, whereas the
            // multi-image variant in the next method is returned only as IDataAccessor.
            return new StemImageAccessor(pipelineSource, filterFactory, segmentName, rectangleScanArea);
        }

        /// <inheritdoc/>
        public IDataAccessor CreateStemImagesAccessor(IPipelineSource pipelineSource, string segmentName, RectangleF? rectangleScanArea)
        {
            return new StemImagesAccessor(pipelineSource, filterFactory, segmentName, rectangleScanArea);
        }

        /// <inheritdoc/>
        public INotifiableDataAccessor CreateCompressedSpectrumAccessor(IPipelineSource pipelineSource)
        {
            // Takes no stream type or segment and needs only the pipeline source and filter
            // factory.
            return new CompressedSpectrumAccessor(pipelineSource, filterFactory);
        }

        /// <inheritdoc/>
        public INotifiableDataAccessor CreateEdsStreamAccessor(IPipelineSource pipelineSource, EdsStreamType edsStreamType, int binCount)
        {
            // This is the only accessor that receives the COM releaser and metadata copier;
            // binCount is forwarded unchanged.
            return new EdsStreamAccessor(pipelineSource, filterFactory, comReleaser, comMetadataCopier, edsStreamType, binCount);
        }

        /// <inheritdoc/>
        public INotifiableDataAccessor CreateEdsSpectrumAccessor(IPipelineSource pipelineSource, EdsStreamType edsStreamType, EdsSpectrumAccessorType edsSpectrumAccessorType)
        {
            return new EdsSpectrumAccessor(pipelineSource, filterFactory, edsStreamType, edsSpectrumAccessorType);
        }

        /// <inheritdoc/>
        public INotifiableDataAccessor CreateEelsSpectrumAccessor(object acquisitionContext)
        {
            // EELS accessors are built from an untyped acquisition context rather than a pipeline
            // source, and they receive no filter factory.
            return new EelsSpectrumAccessor(acquisitionContext, eelsMetadataReader);
        }
    }
}
