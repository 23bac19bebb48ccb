/*
 * Creates snapshot, EDX quantification and stream-render filters whose input is already connected
 * to the given source. For the snapshot and stream-render filters, interface-typed sources are
 * first wrapped into PipelineSource through the extension method. The quantification filter
 * connects the interface source directly.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.EdsAcquisition.Pipeline
{
    public class FilterFactory : IFilterFactory
    {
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

        public EdxQuantificationFilter CreateEdxQuantificationFilter(IPipelineSource pipelineInput)
        {
            // Instantiated through its concrete class but returned as the filter type.
            var edxQuantificationFilter = new EdxQuantificationFilterClass();
            edxQuantificationFilter.Input.Connect(pipelineInput);
            return edxQuantificationFilter;
        }

        public StreamRenderFilter CreateStreamRenderFilter(IPipelineSource pipelineInput)
        {
            var streamRenderFilter = new StreamRenderFilter();
            streamRenderFilter.Input.Connect(pipelineInput.ToPipelineSource());
            return streamRenderFilter;
        }
    }
}
