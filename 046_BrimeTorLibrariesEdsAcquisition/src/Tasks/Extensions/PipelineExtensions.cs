/*
 * Wraps an interface-typed pipeline source into the PipelineSource type that FilterFactory uses
 * when connecting filter inputs.
 */
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions
{
    internal static class PipelineExtensions
    {
        public static PipelineSource ToPipelineSource(this IPipelineSource pipelineSource)
        {
            return PipelineSource.FromIPipelineSource(pipelineSource);
        }
    }
}
