/*
 * Builds pipeline filters that each take a pipeline source as input. Quantification, cut,
 * data-access and shift-measure filters are returned in an IDisposable wrapper from ComUtilities,
 * while snapshot and stream-render filters are returned directly.
 */
using System.Drawing;
using BrimeTor.ComUtilities;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.Pipeline
{
    public interface IFilterFactory
    {
        SnapshotFilter CreateSnapshotFilter(IPipelineSource pipelineInput);

        /// <summary>
        /// The same snapshot filter, built from the concrete PipelineSource instead of the
        /// interface.
        /// </summary>
        SnapshotFilter CreateSnapshotFilter(PipelineSource pipelineInput);

        IDisposable<EdxQuantificationFilter> CreateEdxQuantificationFilter(IPipelineSource pipelineInput);

        IDisposable<EdxSpectrumQuantificationFilter> CreateEdxSpectrumQuantificationFilter(IPipelineSource pipelineInput);

        StreamRenderFilter CreateStreamRenderFilter(IPipelineSource pipelineInput);

        IDisposable<CutFilter> CreateCutFilter(IPipelineSource pipelineInput, RectangleF cropRectangle);

        IDisposable<DataAccessFilter> CreateDataAccessFilter(IPipelineSource pipelineInput);

        IDisposable<IShiftMeasureFilter> CreateShiftMeasureFilter(IPipelineSource pipelineInput);
    }
}
