/*
 * Runs an EDS spectrum-image acquisition that scans the Super-X detector together with any
 * configured STEM detectors. The constructor creates every detector context and data accessor up
 * front and pushes each onto one disposable stack, which Dispose releases as a whole.
 * RunAcquisition inserts detectors and unblanks the beam, optionally builds a drift compensator,
 * runs a factory-made scan task over all scanning contexts, then notifies each notifiable accessor
 * that acquisition has finished. STEM image accessors go into either the plain or the notifiable
 * list depending on SaveAllStemImages, and DataAccessors exposes both lists joined.
 */
using System;
using System.Linq;
using BrimeTor.ComUtilities;
using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Extensions;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task;
using Rendario.Applications.Common.Omp.Interface;
using System.Drawing;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.TemCommon.Extensions;

namespace BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage
{
    public class SpectrumImageTask : ISpectrumImageTask
    {
        private readonly SpectrumImageTaskSettings settings;
        private readonly IDriftCompensableScanTaskFactory driftCompensableScanTaskFactory;
        private readonly IOptics optics;
        private readonly IDriftCompensatorFactory driftCompensatorFactory;
        /// <summary>
        /// Owns the contexts and accessors created here, including a drift STEM context that
        /// RunAcquisition may add later, so disposing the task also releases that late addition.
        /// </summary>
        private readonly IDisposableStack disposableStack;
        private readonly ISuperXDetectorContext superXContext;
        private readonly List<IStemDetectorContext> stemContexts;
        private readonly List<IDataAccessor> dataAccessors;
        private readonly List<INotifiableDataAccessor> notifiableDataAccessors;

        public SpectrumImageTask(SpectrumImageTaskSettings settings,
                                 IDriftCompensableScanTaskFactory driftCompensableScanTaskFactory,
                                 IOptics optics,
                                 IDriftCompensatorFactory driftCompensatorFactory,
                                 IDataAccessorFactory dataAccessorFactory,
                                 IComReleaser comReleaser)
        {
            this.settings = settings;
            this.driftCompensableScanTaskFactory = driftCompensableScanTaskFactory;
            this.optics = optics;
            this.driftCompensatorFactory = driftCompensatorFactory;
            disposableStack = new DisposableStack(comReleaser);

            superXContext = CreateSuperXContext(settings, disposableStack);
            // ToList is required because CreateStemContexts is a lazy iterator: without it, every
            // enumeration would create and push a fresh set of detector contexts, and the
            // accessors built next would read outputs from contexts other than the ones scanned.
            stemContexts = CreateStemContexts(settings, disposableStack).ToList();
            // Both accessor lists are built from the same materialized stemContexts. Which list
            // receives the STEM image accessors depends on SaveAllStemImages, so each STEM context
            // gets exactly one image accessor.
            dataAccessors = CreateDataAccessors(settings, stemContexts, dataAccessorFactory, disposableStack);
            notifiableDataAccessors = CreateNotifiableDataAccessors(settings, superXContext, stemContexts,
                dataAccessorFactory, disposableStack);
        }

        public void Dispose()
        {
            disposableStack.Dispose();
        }

        public void RunAcquisition()
        {
            PrepareForAcquisition();

            var isDriftCompensationConfigured = settings.DriftCompensationSettings != null;
            // A separate drift-area scan task is used only when drift compensation is configured
            // and its area differs from the main scan area; otherwise the simple scan task is
            // used, with or without drift compensation.
            var useDriftAreaScanTask = isDriftCompensationConfigured && settings.IsDriftAreaDifferent();

            IStemDetectorContext driftStemContext = null;
            IDriftCompensator driftCompensator = null;

            if (isDriftCompensationConfigured)
            {
                // With a distinct drift area, a new context is created (and pushed for disposal)
                // on the first top-level STEM detector. Otherwise the first scanning STEM context
                // is reused, which throws if no STEM detector is configured.
                driftStemContext = useDriftAreaScanTask
                    ? CreateDriftStemContext(settings, disposableStack)
                    : stemContexts.First();
                // Assumes a drift scan area is available whenever drift settings exist; the
                // nullable's Value throws otherwise. Only the area's pixel size reaches the
                // compensator.
                driftCompensator = driftCompensatorFactory.CreateDriftCompensator(driftStemContext,
                    settings.GetDriftScanAreaInPixels()!.Value.Size);
            }

            var scanTask = CreateScanTask(useDriftAreaScanTask, driftStemContext);
            // When no drift compensation is configured, driftCompensator is still null here and
            // that null is passed through to the scan task.
            scanTask.Run(driftCompensator, disposableStack);

            // Runs only after Run returns, and only accessors in notifiableDataAccessors are told;
            // accessors in dataAccessors get no finish notice.
            NotifyAcquisitionFinished();
        }

        private IDriftCompensableScanTask CreateScanTask(bool useDriftAreaScanTask,
                                                         IStemDetectorContext driftStemContext)
        {
            // The Super-X context always comes first, followed by the STEM contexts in settings
            // order.
            var allScanContexts = Enumerable.Empty<IScanningDetectorContext>()
                                            .Append<IScanningDetectorContext>(superXContext)
                                            .AppendRange(stemContexts);

            return !useDriftAreaScanTask
                ? driftCompensableScanTaskFactory.CreateSimpleScanTask(settings, allScanContexts)
                : driftCompensableScanTaskFactory.CreateDriftAreaScanTask(settings, allScanContexts, driftStemContext);
        }

        private void PrepareForAcquisition()
        {
            settings.EdsDetector.InsertIfRetractable();

            // Iterates the top-level StemDetectorSettings, while the scanning contexts come from
            // the flattened settings list.
            foreach (var stemDetectorSetting in settings.StemDetectorSettings)
            {
                stemDetectorSetting.StemDetector.InsertIfRetractable();
            }

            optics.UnblankBeamIfBlanked();
        }

        /// <summary>
        /// Rebuilt lazily on each enumeration: plain accessors first, then notifiable ones in
        /// creation order.
        /// </summary>
        public IEnumerable<IDataAccessor> DataAccessors => Enumerable.Empty<IDataAccessor>()
                                                                     .AppendRange(dataAccessors)
                                                                     .AppendRange(notifiableDataAccessors);

        private static ISuperXDetectorContext CreateSuperXContext(SpectrumImageTaskSettings settings,
                                                                  IDisposableStack disposableStack)
        {
            var superXContext = settings.EdsDetector.CreateContext(settings.Dispersion, settings.ShapingTime);
            // The segment selection is applied before the context is pushed and used to build the
            // accessors that read its output.
            superXContext.SetSegments(settings.EdsDetectorSegmentIds);
            disposableStack.Push(superXContext);

            return superXContext;
        }

        private static IEnumerable<IStemDetectorContext> CreateStemContexts(
            SpectrumImageTaskSettings settings, IDisposableStack disposableStack)
        {
            foreach (var stemDetectorSetting in settings.FlattenStemDetectorSettings())
            {
                // A setting that lists segments needs a multi-segment detector; one without
                // segments gets a plain 16-bit context on the whole detector.
                IStemDetectorContext stemContext = stemDetectorSetting.Segments != null
                    ? CreateMultiSegmentStemContext(stemDetectorSetting)
                    : stemDetectorSetting.StemDetector.Create16BitContext();

                disposableStack.Push(stemContext);
                yield return stemContext;
            }
        }

        private static IStemDetectorContext CreateMultiSegmentStemContext(StemDetectorSetting stemDetectorSetting)
        {
            if (!(stemDetectorSetting.StemDetector is IMultiSegmentStemDetector multiSegmentStemDetector))
            {
                throw new InvalidOperationException("Segments can't be specified no non-segmented detectors.");
            }

            // Single throws unless exactly one segment name is given, so only one segment can be
            // selected per setting.
            var chosenSegmentName = stemDetectorSetting.Segments!.Single();

            var multiSegmentStemContext = multiSegmentStemDetector.Create16BitMultiSegmentContext();
            // Enables only the segment whose name matches and disables all others. For example,
            // with segments A, B and C and chosen name B, only B stays enabled; a name that
            // matches nothing leaves every segment disabled.
            foreach (var segmentContext in multiSegmentStemContext.SegmentContexts)
            {
                if (chosenSegmentName == segmentContext.Name)
                {
                    segmentContext.Enable();
                }
                else
                {
                    segmentContext.Disable();
                }
            }

            return multiSegmentStemContext;
        }

        private static IStemDetectorContext CreateDriftStemContext(SpectrumImageTaskSettings settings,
                                                                   IDisposableStack disposableStack)
        {
            var stemDetector = settings.StemDetectorSettings.First().StemDetector;
            // Always a plain 16-bit context, even when that detector is multi-segment.
            var stemContext = stemDetector.Create16BitContext();

            disposableStack.Push(stemContext);

            return stemContext;
        }

        private static string? GetSegmentName(IStemDetectorContext stemContext)
        {
            string? segmentName = null;

            // Plain contexts yield null. For multi-segment contexts, Single throws unless exactly
            // one segment is enabled, which CreateMultiSegmentStemContext arranges when the chosen
            // name matches.
            if (stemContext is IMultiSegmentStemDetectorContext multiSegmentStemContext)
            {
                segmentName = multiSegmentStemContext.SegmentContexts
                                                     .Single(segmentContext => segmentContext.IsEnabled).Name;
            }

            return segmentName;
        }

        /// <summary>
        /// Lazy: each accessor is created and pushed only as the sequence is enumerated, which
        /// happens at the ToList in CreateNotifiableDataAccessors.
        /// </summary>
        private static IEnumerable<INotifiableDataAccessor> CreateStemImageAccessors(
            IEnumerable<IStemDetectorContext> stemContexts, IDataAccessorFactory dataAccessorFactory,
            RectangleF? rectangleScanArea, IDisposableStack disposableStack)
        {
            foreach (var stemContext in stemContexts)
            {
                var dataAccessor = dataAccessorFactory.CreateStemImageAccessor(stemContext.Output,
                    GetSegmentName(stemContext), rectangleScanArea);

                disposableStack.Push(dataAccessor);

                yield return dataAccessor;
            }
        }

        private static List<IDataAccessor> CreateDataAccessors(SpectrumImageTaskSettings settings,
            IEnumerable<IStemDetectorContext> stemContexts, IDataAccessorFactory dataAccessorFactory,
            IDisposableStack disposableStack)
        {
            var dataAccessors = Enumerable.Empty<IDataAccessor>();

            // When this flag is false, the per-context accessors are instead created as notifiable
            // single-image accessors in CreateNotifiableDataAccessors.
            if (settings.SaveAllStemImages)
            {
                dataAccessors = dataAccessors.AppendRange(CreateStemImagesAccessors(stemContexts, dataAccessorFactory,
                    settings.RectangleScanArea, disposableStack));
            }

            return dataAccessors.ToList();
        }

        private static List<INotifiableDataAccessor> CreateNotifiableDataAccessors(SpectrumImageTaskSettings settings,
            ISuperXDetectorContext superXContext, IEnumerable<IStemDetectorContext> stemContexts,
            IDataAccessorFactory dataAccessorFactory, IDisposableStack disposableStack)
        {
            // The compressed spectrum accessor is always created and pushed for disposal. The EDS
            // spectrum and stream accessors are pushed onto the stack as they are created.
            var notifiableDataAccessors = Enumerable.Empty<INotifiableDataAccessor>()
                                                    .Append(CreateCompressedSpectrumAccessor(superXContext,
                                                        dataAccessorFactory, disposableStack))
                                                    .AppendRange(CreateEdsSpectrumAccessors(settings,
                                                        superXContext, dataAccessorFactory)
                                                        .Concat(CreateEdsStreamAccessors(settings,
                                                            superXContext, dataAccessorFactory))
                                                        .Select(dataAccessor =>
                                                        {
                                                            disposableStack.Push(dataAccessor);
                                                            return dataAccessor;
                                                        }));

            if (!settings.SaveAllStemImages)
            {
                notifiableDataAccessors = notifiableDataAccessors
                    .AppendRange(CreateStemImageAccessors(stemContexts, dataAccessorFactory,
                        settings.RectangleScanArea, disposableStack));
            }

            // Enumerating here creates the lazy EDS and STEM accessors and pushes them onto the
            // stack. The resulting order is compressed spectrum, EDS spectrum, EDS stream, then
            // STEM image accessors.
            return notifiableDataAccessors.ToList();
        }

        /// <summary>
        /// Same shape as CreateStemImageAccessors, but uses the factory's multi-image accessor, and
        /// its results are plain data accessors.
        /// </summary>
        private static IEnumerable<IDataAccessor> CreateStemImagesAccessors(
            IEnumerable<IStemDetectorContext> stemContexts, IDataAccessorFactory dataAccessorFactory,
            RectangleF? rectangleScanArea, IDisposableStack disposableStack)
        {
            foreach (var stemContext in stemContexts)
            {
                var dataAccessor = dataAccessorFactory.CreateStemImagesAccessor(stemContext.Output,
                    GetSegmentName(stemContext), rectangleScanArea);

                disposableStack.Push(dataAccessor);

                yield return dataAccessor;
            }
        }

        private static INotifiableDataAccessor CreateCompressedSpectrumAccessor(ISuperXDetectorContext superXContext,
            IDataAccessorFactory dataAccessorFactory, IDisposableStack disposableStack)
        {
            var dataAccessor = dataAccessorFactory.CreateCompressedSpectrumAccessor(superXContext.Output);

            disposableStack.Push(dataAccessor);

            return dataAccessor;
        }

        /// <summary>
        /// Stream accessors are sized with the Super-X bin count; the segment's stream type comes
        /// from its segment, and the fallback accessor reads the summed output.
        /// </summary>
        private static IEnumerable<INotifiableDataAccessor> CreateEdsStreamAccessors(
            SpectrumImageTaskSettings settings, ISuperXDetectorContext superXContext,
            IDataAccessorFactory dataAccessorFactory)
        {
            return CreateEdsAccessors(settings, superXContext,
                segmentContext => dataAccessorFactory.CreateEdsStreamAccessor(segmentContext.Output,
                    segmentContext.Segment.GetEdsStreamType(), superXContext.BinCount),
                () => dataAccessorFactory.CreateEdsStreamAccessor(superXContext.Output,
                    EdsStreamType.Summed, superXContext.BinCount));
        }

        private static IEnumerable<INotifiableDataAccessor> CreateEdsSpectrumAccessors(
            SpectrumImageTaskSettings settings, ISuperXDetectorContext superXContext,
            IDataAccessorFactory dataAccessorFactory)
        {
            return CreateEdsAccessors(settings, superXContext,
                segmentContext => dataAccessorFactory.CreateEdsSpectrumAccessor(segmentContext.Output,
                    segmentContext.Segment.GetEdsStreamType(), EdsSpectrumAccessorType.EdxSpectrumQuantificationFilter),
                () => dataAccessorFactory.CreateEdsSpectrumAccessor(superXContext.Output,
                    EdsStreamType.Summed, EdsSpectrumAccessorType.EdxSpectrumQuantificationFilter));
        }

        /// <summary>
        /// Both EDS spectrum and stream accessors are gated by SaveEdsEventStream; with it off,
        /// neither kind is created. The check runs lazily, when the sequence is first enumerated.
        /// </summary>
        private static IEnumerable<T> CreateEdsAccessors<T>(SpectrumImageTaskSettings settings,
            ISuperXDetectorContext superXContext, Func<ISuperXSegmentContext, T> createSegmentAccessor,
            Func<T> createSummedAccessor) where T : IDataAccessor
        {
            if (!settings.SaveEdsEventStream)
            {
                yield break;
            }

            if (settings.EdsDetector.SuperXType == SuperXType.XBowtie)
            {
                // On an XBowtie detector, one accessor is yielded per selected segment id, in the
                // order the context returns them. Every other Super-X type gets a single accessor
                // on the summed output.
                var segmentContexts = superXContext.GetSegmentContexts(settings.EdsDetectorSegmentIds);
                foreach (var segmentContext in segmentContexts)
                {
                    yield return createSegmentAccessor(segmentContext);
                }
            }
            else
            {
                yield return createSummedAccessor();
            }
        }

        private void NotifyAcquisitionFinished()
        {
            foreach (var dataAccessor in notifiableDataAccessors)
            {
                dataAccessor.NotifyAcquisitionFinished();
            }
        }
    }
}
