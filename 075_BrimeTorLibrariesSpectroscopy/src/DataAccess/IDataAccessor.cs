using System;
using System.Drawing;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Imaging.gen.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.DataAccess
{
    /// <summary>
    /// Handler of data received by a data accessor.
    /// </summary>
    /// <param name="dataAccess">Data received.</param>
    public delegate void DataReceivedEventHandler(IDataAccess dataAccess);

    /// <summary>
    /// Hands out data of an acquisition as it arrives.
    /// </summary>
    public interface IDataAccessor : IDisposable
    {
        /// <summary>
        /// Raised for each piece of data.
        /// </summary>
        event DataReceivedEventHandler OnDataReceived;
    }

    /// <summary>
    /// Data accessor that hands out its data, or the rest of it, when told that the acquisition has
    /// finished.
    /// </summary>
    public interface INotifiableDataAccessor : IDataAccessor
    {
        /// <summary>
        /// Tells the accessor that no more data will arrive.
        /// </summary>
        void NotifyAcquisitionFinished();
    }

    /// <summary>
    /// Creates data accessors on pipeline sources.
    /// </summary>
    public interface IDataAccessorFactory
    {
        /// <summary>
        /// Last STEM image of the acquisition.
        /// </summary>
        INotifiableDataAccessor CreateStemImageAccessor(IPipelineSource pipelineSource, string segmentName, RectangleF? rectangleScanArea);

        /// <summary>
        /// Every STEM image of the acquisition, as it arrives.
        /// </summary>
        IDataAccessor CreateStemImagesAccessor(IPipelineSource pipelineSource, string segmentName, RectangleF? rectangleScanArea);

        /// <summary>
        /// Spectrum image of the acquisition.
        /// </summary>
        INotifiableDataAccessor CreateCompressedSpectrumAccessor(IPipelineSource pipelineSource);

        /// <summary>
        /// EDS event stream, chunk by chunk.
        /// </summary>
        INotifiableDataAccessor CreateEdsStreamAccessor(IPipelineSource pipelineSource, EdsStreamType edsStreamType, int binCount);

        /// <summary>
        /// EDS spectrum of the acquisition.
        /// </summary>
        INotifiableDataAccessor CreateEdsSpectrumAccessor(IPipelineSource pipelineSource, EdsStreamType edsStreamType, EdsSpectrumAccessorType edsSpectrumAccessorType);

        /// <summary>
        /// EELS spectra of the acquisition.
        /// </summary>
        INotifiableDataAccessor CreateEelsSpectrumAccessor(object acquisitionContext);
    }
}
