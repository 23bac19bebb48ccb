/*
 * Abstracts creating pipeline filters whose input is connected to the supplied source; the
 * snapshot filter accepts either the interface or the wrapped source type.
 */
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.EdsAcquisition.Pipeline
{
    public interface IFilterFactory
    {
        SnapshotFilter CreateSnapshotFilter(IPipelineSource pipelineInput);
        SnapshotFilter CreateSnapshotFilter(PipelineSource pipelineInput);
        EdxQuantificationFilter CreateEdxQuantificationFilter(IPipelineSource pipelineInput);
        StreamRenderFilter CreateStreamRenderFilter(IPipelineSource pipelineInput);
    }
}
