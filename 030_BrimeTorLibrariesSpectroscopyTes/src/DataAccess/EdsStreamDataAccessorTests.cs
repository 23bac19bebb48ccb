/*
 * Tests that an EDS stream accessor, once told that acquisition has finished, raises its
 * data-received event with an empty data chunk. SetUp substitutes the filter factory so that any
 * pipeline source yields one substituted data access filter with stubbed live spectrum stream
 * metadata. The helper builds the accessor around that factory and substituted COM helpers. The
 * test then attaches a predicate-checking listener and triggers the notification.
 */
using BrimeTor.Tests.Common;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.gen.Pipeline;
using NSubstitute;
using NUnit.Framework;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.TemCommon.Tests;
using System.Linq;
using DataAccessFilter = Rendario.Imaging.gen.Pipeline.DataAccessFilter;

namespace BrimeTor.Libraries.Spectroscopy.Tests.DataAccess
{
    [TestFixture]
    public class EdsStreamDataAccessorTests
    {
        private IFilterFactory filterFactory;

        [SetUp]
        public void SetUp()
        {
            var dataAccessFilter = Substitute.For<IDisposable<DataAccessFilter>>();
            // Stubs the live spectrum stream metadata with a substituted object for any reads the
            // accessor makes.
            dataAccessFilter.Instance.GetLiveSpectrumStreamMetadata().Returns(Substitute.For<IMetadata>());

            filterFactory = Substitute.For<IFilterFactory>();
            // Arg.Any makes the factory return this filter for whatever pipeline source the
            // accessor passes.
            filterFactory.CreateDataAccessFilter(Arg.Any<IPipelineSource>()).Returns(dataAccessFilter);
        }

        private EdsStreamAccessor CreateEdsStreamAccessor()
        {
            return new EdsStreamAccessor(
                Substitute.For<IPipelineSource>(),
                filterFactory,
                Substitute.For<BrimeTor.ComUtilities.IComReleaser>(),
                Substitute.For<IComMetadataCopier>(),
                EdsStreamType.Hardware,
                100);
        }

        [Test]
        public void NotifyAcquisitionFinished_FiresOnDataReceivedWithEmptyData()
        {
            var edsStreamAccessor = CreateEdsStreamAccessor();

            var eventListener = new EventChecker<IDataAccess>(dataAccess =>
            {
                // The handler receives an IDataAccess, so the predicate casts with as; a null
                // argument or any other implementation yields false rather than an exception.
                var edsStreamAccess = dataAccess as IEdsStreamAccess;
                return edsStreamAccess != null && edsStreamAccess.DataChunk.Length == 0;
            });
            // The listener has to be attached before the notification to see the event raised
            // during that call.
            edsStreamAccessor.OnDataReceived += eventListener.Handler;
            
            edsStreamAccessor.NotifyAcquisitionFinished();

            // Checks the recorded event against the predicate, after NotifyAcquisitionFinished has
            // returned.
            eventListener.CheckPredicates();
        }
    }
}
