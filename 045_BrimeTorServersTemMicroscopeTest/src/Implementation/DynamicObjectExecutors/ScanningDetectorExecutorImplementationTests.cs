/*
 * Unit tests for ScanningDetectorExecutorImplementation showing that both Insert and Retract
 * refuse a detector whose IsRetractable flag is false. Each test fetches the detector substitute
 * by the same name the handle carries, sets the flag, and expects an ApplicationServerException
 * with a fixed message.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.DynamicObjectExecutors
{
    [TestFixture]
    public class ScanningDetectorExecutorImplementationTests
    {
        /// <summary>
        /// Used both for the handle and for the detector lookup, because NSubstitute returns the
        /// same fake from GetScanningDetector only when it is called with the same name.
        /// </summary>
        private readonly string detectorName = "ScanningDetector";
        private ScanningDetectorExecutorImplementation scanningDetectorExecutorImplementation;
        private IApplicationServerContext serverContext;

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();
            scanningDetectorExecutorImplementation = new ScanningDetectorExecutorImplementation {ServerContext = serverContext};
        }

        private ScanningDetectorHandle CreateHandle()
        {
            return new ScanningDetectorHandle(detectorName);
        }

        [Test]
        public void Insert_WhenNotInsertable_Throws()
        {
            var scanningDetector = serverContext.GetDependency<IScanningDetectorProvider>().GetScanningDetector(detectorName);
            // With IsRetractable false, the executor is expected to treat the detector as not
            // insertable.
            scanningDetector.IsRetractable.Returns(false);

            var exception = Assert.Throws<ApplicationServerException>(() =>
            {
                scanningDetectorExecutorImplementation.Insert(CreateHandle());
            });

            // The message must match exactly, including the final period.
            Assert.AreEqual(exception?.Message, "Scanning detector is not insertable.");
        }

        [Test]
        public void Retract_WhenNotInsertable_Throws()
        {
            var scanningDetector = serverContext.GetDependency<IScanningDetectorProvider>().GetScanningDetector(detectorName);
            // Retract is guarded by the same flag and is expected to give the same message as
            // Insert.
            scanningDetector.IsRetractable.Returns(false);

            var exception = Assert.Throws<ApplicationServerException>(() =>
            {
                scanningDetectorExecutorImplementation.Retract(CreateHandle());
            });

            Assert.AreEqual(exception?.Message, "Scanning detector is not insertable.");
        }
    }
}
