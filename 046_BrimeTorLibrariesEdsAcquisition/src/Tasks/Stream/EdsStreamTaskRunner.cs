/*
 * Runs a raster scan and collects its outputs. RunTask first creates filters on each detector
 * context's output: a snapshot filter per STEM context, and two filters on the EDS context. The
 * quantification filter builds the compressed spectrum image and the snapshot filter supplies its
 * metadata. The contexts are then attached to the scan task, the task is started and awaited, and
 * images and metadata are read from the filters.
 */
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.EdsAcquisition.Pipeline;
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.gen.Spectrum;
using Rendario.Imaging.Pipeline;
using Rendario.Common.gen.Metadata;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Stream
{
     public class EdsStreamTaskRunner : IEdsStreamTaskRunner
     {
          private readonly IFilterFactory filterFactory;

          public EdsStreamTaskRunner(IFilterFactory filterFactory)
          {
               this.filterFactory = filterFactory;
          }

          public EdsStreamTaskRunnerResult RunTask(IScanTask scanTask,
                    ISuperXDetectorContext superXContext,
                    IReadOnlyList<IStemDetectorContext> stemContexts,
                    IDisposableStack disposableStack)
          {
               // Filters are created before the scan starts so they receive its data. They go onto
               // the caller's stack and stay alive after RunTask returns.
               var (stemFilters, edxQuantificationFilter, spectrumStreamFilter) = CreateFilters(superXContext, stemContexts, disposableStack);

               // The EDS context is added first, then the STEM contexts in the order given.
               scanTask.ScanningDetectorContexts.Add(superXContext);
               foreach (var stemContext in stemContexts)
               {
                    scanTask.ScanningDetectorContexts.Add(stemContext);
               }

               scanTask.Start();
               scanTask.Wait();

               var spectrum = new DataWithMetadata<ICompressedSpectrumImage, IMetadata>(
                    edxQuantificationFilter.SpectrumImage,
                    spectrumStreamFilter.GetSpectrumStreamMetadata());

               // STEM images come out in the same order as stemContexts, because stemFilters was
               // built from that list.
               var stemImages = stemFilters.Select(filter => new DataWithMetadata<RawImage, IMetadata>(
                    filter.GetImage(),
                    filter.GetImageMetadata())).ToList();

               return new EdsStreamTaskRunnerResult(spectrum, stemImages);
          }

          private (IReadOnlyList<SnapshotFilter> stemFilters, EdxQuantificationFilter edxQuantificationFilter, SnapshotFilter spectrumStreamFilter)
               CreateFilters(ISuperXDetectorContext superXContext, IReadOnlyList<IStemDetectorContext> stemContexts, IDisposableStack disposableStack)
          {
               var stemFilters = stemContexts
                    .Select(stemContext => filterFactory.CreateSnapshotFilter(stemContext.Output))
                    .ToList();
               disposableStack.PushRange(stemFilters);

               var edxQuantificationFilter = filterFactory.CreateEdxQuantificationFilter(superXContext.Output);
               disposableStack.Push(edxQuantificationFilter);

               // This is a second filter on the same EDS output. Only its metadata is used; the
               // spectrum image comes from the quantification filter.
               var spectrumStreamFilter = filterFactory.CreateSnapshotFilter(superXContext.Output);
               disposableStack.Push(spectrumStreamFilter);

               return (stemFilters, edxQuantificationFilter, spectrumStreamFilter);
          }
     }
}
