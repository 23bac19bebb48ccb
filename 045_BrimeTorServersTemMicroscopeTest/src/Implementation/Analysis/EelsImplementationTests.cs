/*
 * Unit tests for EelsImplementation.AcquireSpectra against a substituted server context. SetUp
 * makes the spectrum-acquisition task report a one-element result list, and each test then checks
 * the license check, the failure on an empty list, or that one adorned spectrum is built. The task
 * factory and license checker are reached through GetDependency, which returns the same
 * auto-created fake each time, so Returns and Received calls in a test apply to the objects the
 * implementation uses.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers._TemMicroscope._Analysis;
using BrimeTor.Servers.Implementation.Analysis;
using BrimeTor.Servers.Implementation.Analysis.Eels;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using Rendario.Common.Metadata.Interfaces.Quantified;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Analysis
{
    [TestFixture]
    public class EelsImplementationTests
    {
        private IApplicationServerContext serverContext;
        private EelsImplementation eelsImplementation;

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();
            // Results holds one entry with null data and null metadata, so acquisition has exactly
            // one spectrum to pass on.
            serverContext.GetDependency<ITaskFactory>().CreateSpectrumAcquisitionTask(Arg.Any<SpectrumAcquisitionTaskSettings>()).Results
                .Returns(new List<DataWithMetadata<EelsSpectrum, IMetadataQuantified>> { new DataWithMetadata<EelsSpectrum, IMetadataQuantified>(null, null) });

            eelsImplementation = new EelsImplementation { ServerContext = serverContext };
        }

        private static EelsAcquisitionSettings CreateEelsAcquisitionSettings()
        {
            // One exposure entry is enough to drive a single acquisition; no test here checks its
            // values.
            return new EelsAcquisitionSettings { EelsExposureSettings = new List<EelsExposureSettings> { new EelsExposureSettings(1, 1, 100) } };
        }

        [Test]
        public void AcquireSpectra_ChecksAnalyticalFeatureLicense()
        {
            eelsImplementation.AcquireSpectra(CreateEelsAcquisitionSettings());

            serverContext.GetDependency<ILicenseChecker>().Received(1).ThrowIfNotValidLicense(LicenseType.Analytical);
        }

        [Test]
        public void AcquireSpectra_WhenTaskResultIsEmpty_ThrowsInvalidOperationException()
        {
            // Replacing the list with an empty one leaves the implementation no spectrum to
            // return, which the test requires to surface as InvalidOperationException.
            serverContext.GetDependency<ITaskFactory>().CreateSpectrumAcquisitionTask(Arg.Any<SpectrumAcquisitionTaskSettings>()).Results
                .Returns(new List<DataWithMetadata<EelsSpectrum, IMetadataQuantified>>());

            Assert.Throws<System.InvalidOperationException>(() =>
            {
                eelsImplementation.AcquireSpectra(CreateEelsAcquisitionSettings());
            });
        }

        [Test]
        public void AcquireSpectra_CreatesAdornedSpectrum()
        {
            eelsImplementation.AcquireSpectra(CreateEelsAcquisitionSettings());

            // With the one-element result from SetUp, exactly one adorned spectrum is expected.
            serverContext.GetDependency<IAdornedSpectrumFactory>().Received(1).CreateAdornedSpectrum(Arg.Any<DataWithMetadata<EelsSpectrum, IMetadataQuantified>>());
        }
    }
}
