/*
 * Unit tests for EdsImplementation that replace the server context with an NSubstitute fake and
 * check its spectrum and spectrum-image acquisition paths. SetUp wires the context so that the
 * storage factory hands out one shared storage substitute and the single-acquisition task yields a
 * result holding null data. Each test then calls one acquisition method and verifies the license
 * check, adorned-spectrum creation, storage finalization or the returned handle id. Dependencies
 * are reached through GetDependency, which on a substitute returns the same auto-created fake on
 * every call, so setups and Received checks refer to the objects the implementation uses.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers._TemMicroscope._Analysis;
using BrimeTor.Servers.Implementation.Analysis;
using BrimeTor.Servers.Implementation.Analysis.Eds;
using BrimeTor.Servers.Implementation.Analysis.Storage;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging.Spectrum;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Analysis
{
    [TestFixture]
    public class EdsImplementationTests
    {
        /// <summary>
        /// Kept as a field so tests can verify FinalizeStorage calls and set its return value; the
        /// factory setup hands out this instance whatever arguments are passed.
        /// </summary>
        private ISpectrumImageStorage spectrumImageStorage;
        private IApplicationServerContext serverContext;
        private EdsImplementation edsImplementation;

        /// <summary>
        /// Runs before each test, so every test gets fresh substitutes and Received counts start at
        /// zero.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            spectrumImageStorage = Substitute.For<ISpectrumImageStorage>();

            serverContext = Substitute.For<IApplicationServerContext>();
            serverContext.GetDependency<ISpectrumImageStorageFactory>().CreateSpectrumImageStorage(Arg.Any<IEnumerable<IDataAccessor>>(), Arg.Any<SpectrumImageStorageSettings>())
                .Returns(spectrumImageStorage);

            // A result with null spectrum and null metadata is enough, because the tests only
            // check the calls made around it, not its content.
            serverContext.GetDependency<ITaskFactory>().CreateSingleAcquisitionTask(Arg.Any<SingleAcquisitionTaskSettings>()).Result
                .Returns(new DataWithMetadata<Spectrum, IMetadataQuantified>(null, null));

            edsImplementation = new EdsImplementation { ServerContext = serverContext };
        }

        private static EdsAcquisitionSettings CreateEdsAcquisitionSettings()
        {
            return new EdsAcquisitionSettings { ExposureTimeType = "LiveTime" };
        }

        [Test]
        public void AcquireSpectrum_ChecksAnalyticalFeatureLicense()
        {
            edsImplementation.AcquireSpectrum(CreateEdsAcquisitionSettings());

            // Received(1) fails unless exactly one check with the Analytical license type was
            // made.
            serverContext.GetDependency<ILicenseChecker>().Received(1).ThrowIfNotValidLicense(LicenseType.Analytical);
        }

        [Test]
        public void AcquireSpectrum_WhenTaskResultIsNull_ThrowsInvalidOperationException()
        {
            // This later Returns replaces the value set in SetUp, so the task result is null for
            // this test only.
            serverContext.GetDependency<ITaskFactory>().CreateSingleAcquisitionTask(Arg.Any<SingleAcquisitionTaskSettings>()).Result
                .Returns((DataWithMetadata<Spectrum, IMetadataQuantified>)null);

            Assert.Throws<InvalidOperationException>(() =>
            {
                edsImplementation.AcquireSpectrum(CreateEdsAcquisitionSettings());
            });
        }

        [Test]
        public void AcquireSpectrum_CreatesAdornedSpectrum()
        {
            edsImplementation.AcquireSpectrum(CreateEdsAcquisitionSettings());

            serverContext.GetDependency<IAdornedSpectrumFactory>().Received(1).CreateAdornedSpectrum(Arg.Any<DataWithMetadata<Spectrum, IMetadataQuantified>>());
        }

        [Test]
        public void AcquireSpectrumImage_ChecksAnalyticalFeatureLicense()
        {
            edsImplementation.AcquireSpectrumImage(new EdsSpectrumImageSettings());

            serverContext.GetDependency<ILicenseChecker>().Received(1).ThrowIfNotValidLicense(LicenseType.Analytical);
        }

        [Test]
        public void AcquireSpectrumImage_FinalizesStorage()
        {
            edsImplementation.AcquireSpectrumImage(new EdsSpectrumImageSettings());

            spectrumImageStorage.Received(1).FinalizeStorage();
        }

        [Test]
        public void AcquireSpectrumImage_HandleIdEqualsStorageId()
        {
            // A known return value lets the test show that the handle id is taken from
            // FinalizeStorage.
            spectrumImageStorage.FinalizeStorage().Returns("StorageId");

            var handle = edsImplementation.AcquireSpectrumImage(new EdsSpectrumImageSettings());

            Assert.AreEqual("StorageId", handle.Id);
        }
    }
}
