/*
 * Tests the acquisition implementation against an NSubstitute server context whose scan subsystem
 * reports a single supported resolution of 1024 by 1024. The STEM tests pass sizes just off that
 * value and expect an ApplicationServerException. They then check that the STEM settings converter
 * fetched from the context was still called, so conversion happens before the call fails. The
 * camera series tests check the series length bounds and their exact error messages.
 */
using System.Collections.Generic;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers._TemMicroscope;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Libraries.TemMicroscope.Structures;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation
{
    [TestFixture]
    public class AcquisitionImplementationTests
    {
        private AcquisitionImplementation acquisitionImplementation;

        private IApplicationServerContext serverContext;

        [SetUp]
        public void SetUp()
        {
            // Recursive substitutes let the chained MicroscopeOmp.Scan call below be stubbed
            // directly. GetDependency returns the same auto-created substitute on every call with
            // the same type, and the Received checks rely on that.
            serverContext = Substitute.For<IApplicationServerContext>();
            var supportedScanningResolution = Substitute.For<Rendario.Applications.Common.Omp.Interface.IResolution>();

            supportedScanningResolution.X.Returns(1024u);
            supportedScanningResolution.Y.Returns(1024u);
            serverContext.MicroscopeOmp.Scan.GetSupportedScanningResolutions()
                .Returns(new []{ supportedScanningResolution });
            acquisitionImplementation = new AcquisitionImplementation
            {
                ServerContext = serverContext,
            };
        }

        /// <summary>
        /// 1023 and 1025 sit one below and one above 1024, the only supported resolution.
        /// </summary>
        [TestCase(1023)]
        [TestCase(1025)]
        public void AcquireStemImage_ConvertsStemSettings(int size)
        {
            Assert.Throws<ApplicationServerException>(() =>
                acquisitionImplementation.AcquireStemImage("Detector", size, 1e-6));

            // This is checked after the throw: the converter must have been called at least once
            // with some settings, even though the acquisition failed.
            serverContext.GetDependency<IStemSettingsConverter>().Received().ConvertStemSettings(Arg.Any<StemAcquisitionSettings>());
        }

        [TestCase(1023)]
        [TestCase(1025)]
        public void AcquireStemImages_ConvertsStemSettings(int size)
        {
            Assert.Throws<ApplicationServerException>(() =>
                acquisitionImplementation.AcquireStemImages(new List<string> { "Detector" }, size, 1e-6));

            serverContext.GetDependency<IStemSettingsConverter>().Received().ConvertStemSettings(Arg.Any<StemAcquisitionSettings>());
        }

        /// <summary>
        /// -1 falls below the lower bound and 65 is one above 64, and the messages must match
        /// exactly.
        /// </summary>
        [TestCase(-1, "Length can't be less than or equal to zero.")]
        [TestCase(65, "Length can't be greater than 64.")]
        public void AcquireCameraSeries_WhenLengthOutOfRange_Throws(int length, string errorMessage)
        {
            var exception = Assert.Throws<ApplicationServerException>(() =>
                acquisitionImplementation.AcquireCameraSeries("Camera", 1024, 0.001, length));
            Assert.AreEqual(exception?.Message, errorMessage);
        }

        [TestCase(-1, "Length can't be less than or equal to zero.")]
        [TestCase(65, "Length can't be greater than 64.")]
        public void AcquireCameraSeriesAdvanced_WhenLengthOutOfRange_Throws(int length, string errorMessage)
        {
            var exception = Assert.Throws<ApplicationServerException>(() =>
                acquisitionImplementation.AcquireCameraSeriesAdvanced(new CameraAcquisitionSettings(), length));
            Assert.AreEqual(exception?.Message, errorMessage);
        }
    }
}
