/*
 * Acquires one EDX spectrum. RunTask connects a stream render filter to the detector context's
 * output and a snapshot filter to that filter's output. It then attaches the context and stop
 * criterion to the task, runs the task to completion, and reads the spectrum and its metadata from
 * the snapshot.
 */
using BrimeTor.Libraries.EdsAcquisition.Pipeline;
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging.Pipeline;
using Rendario.Common.gen.Metadata;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum
{
    public class EdxTaskRunner : IEdxTaskRunner
     {
          private readonly IFilterFactory filterFactory;

          public EdxTaskRunner(IFilterFactory filterFactory)
          {
               this.filterFactory = filterFactory;
          }

          public DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, IMetadata> RunTask(IEdxTask edxTask, ISuperXDetectorContext superXContext, IEdxStopCriterion edxStopCriterion)
          {
               // The filters are built before Start so they are connected when data begins to
               // flow. The return value is read inside the using blocks, before the filters are
               // disposed.
               using (var streamRenderFilter = filterFactory.CreateStreamRenderFilter(superXContext.Output))
               using (var snapshotFilter = filterFactory.CreateSnapshotFilter(streamRenderFilter.Output))
               {
                    edxTask.EdxDetectorContexts.Add(superXContext);
                    edxTask.StopCriterion = edxStopCriterion;

                    edxTask.Start();
                    edxTask.Wait();

                    return new DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, IMetadata>(snapshotFilter.GetSpectrum(), snapshotFilter.GetSpectrumMetadata());
               }
          }
     }
}
