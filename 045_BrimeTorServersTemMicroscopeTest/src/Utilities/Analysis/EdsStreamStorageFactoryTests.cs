/*
 * Checks that creating EDS stream storage makes the EMD file factory open exactly one file at the
 * path the EMD file cache hands out. SetUp builds the factory from NSubstitute substitutes, and
 * the test configures the cache before the call and checks the file factory after it.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis.Storage;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.Analysis
{
    [TestFixture]
    public class EdsStreamStorageFactoryTests
    {
        private IEmdFileCache emdFileCache;
        private IEmdFileFactory emdFileFactory;
        private EdsStreamStorageFactory edsStreamStorageFactory;

        [SetUp]
        public void SetUp()
        {
            emdFileCache = Substitute.For<IEmdFileCache>();
            emdFileFactory = Substitute.For<IEmdFileFactory>();

            // The metadata injector and segment name converter are not kept in fields because this
            // test neither configures nor checks them.
            edsStreamStorageFactory = new EdsStreamStorageFactory(emdFileCache, emdFileFactory, 
                Substitute.For<IMetadataInjector>(), Substitute.For<IScanningSegmentNameConverter>());
        }

        [Test]
        public void CreateEdsStreamStorage_CreatesEmdFileWithCorrectFilePath()
        {
            string path = @"C:\temp\next_file.emd";
            // The factory must read this path from the cache rather than build its own, so the
            // assertion below only passes if that exact value is forwarded.
            emdFileCache.GetNextFilePath().Returns(path);

            edsStreamStorageFactory.CreateEdsStreamStorage(Substitute.For<IEdsStreamTask>());

            // Received(1) fails on zero calls or on more than one, so each CreateEdsStreamStorage
            // call is expected to create exactly one EMD file for that path.
            emdFileFactory.Received(1).CreateEmdFile(path);
        }
    }
}
