/*
 * Abstracts running an EDX task with a configured SuperX detector context and a stop criterion,
 * returning the spectrum together with its raw metadata.
 */
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.Spectrum;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum
{
    public interface IEdxTaskRunner
    {
        DataWithMetadata<Spectrum, IMetadata> RunTask(IEdxTask edxTask, ISuperXDetectorContext superXContext, IEdxStopCriterion edxStopCriterion);
    }
}
