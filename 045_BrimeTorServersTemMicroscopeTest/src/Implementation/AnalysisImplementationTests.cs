/*
 * Tests that the analysis implementation builds its spectrum image history from the ids the EMD
 * file cache returns, one entry per id in the same order. It must yield an empty list when the
 * cache has none. The cache is reached through GetDependency on a substitute server context, so
 * stubbing it in a test configures the same instance the implementation sees.
 */
using BrimeTor.Servers._TemMicroscope;
using BrimeTor.Servers.Implementation.Files.Emd;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation
{
    [TestFixture]
    public class AnalysisImplementationTests
    {
        private IApplicationServerContext serverContext;
        
        private AnalysisImplementation analysisImplementation;

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();
            analysisImplementation = new AnalysisImplementation
            {
                ServerContext = serverContext,
            };
        }

        [Test]
        public void SpectrumImageHistory_ReturnsAllFileIds()
        {
            serverContext.GetDependency<IEmdFileCache>().GetAllFileIds()
                .Returns(new []{ "Id1", "Id2"});

            var history = analysisImplementation.SpectrumImageHistory;

            Assert.AreEqual(2, history.Count);
            Assert.AreEqual("Id1", history[0].Id);
            Assert.AreEqual("Id2", history[1].Id);
        }

        [Test]
        public void SpectrumImageHistory_WhenNoFilesExist_ReturnsEmptyList()
        {
            serverContext.GetDependency<IEmdFileCache>().GetAllFileIds()
                .Returns(new string[] { });

            var history = analysisImplementation.SpectrumImageHistory;

            Assert.IsEmpty(history);
        }
    }
}
