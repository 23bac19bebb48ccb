/*
 * Converts a pipeline source interface into the concrete PipelineSource through the library's
 * FromIPipelineSource factory.
 */
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.Extensions
{
    internal static class PipelineExtensions
    {
        public static PipelineSource ToPipelineSource(this IPipelineSource pipelineSource)
        {
            return PipelineSource.FromIPipelineSource(pipelineSource);
        }
    }
}
