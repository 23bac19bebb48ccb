/*
 * Tests MetadataInjector.CompleteMetadata, which fills a metadata object in place using values
 * read from substituted deflectors, source and stage. Each test builds a MetadataQuantified, sets
 * up the substitutes, calls CompleteMetadata once with options or null, and then inspects the same
 * object. The tests cover Core identification, copying of beam shift, image shift and beam
 * current, removal of stage Rotation and Beta tilt under the options, and the StemSegment custom
 * property. Default-constructed options and null options are expected to behave like options with
 * stage fixing enabled.
 */
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Core;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;
using Rendario.SharedObjects;
using NSubstitute;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.Imaging
{
    /// <summary>
    /// SetUp gives every test a fresh injector and fresh substitutes, so stub setups made in one
    /// test never carry over to another.
    /// </summary>
    [TestFixture]
    public class MetadataInjectorTests
    {
        private MetadataInjector metadataInjector;

        private IDeflectors deflectors;

        private ISource source;

        private IStage stage;

        [SetUp]
        public void SetUp()
        {
            deflectors = Substitute.For<IDeflectors>();

            // Every test starts from zero beam and image shift. The shift tests override these
            // with their own points, and NSubstitute then returns the most recent value.
            deflectors.BeamShift.Returns(new Point(0, 0));
            deflectors.ImageShift.Returns(new Point(0, 0));

            source = Substitute.For<ISource>();

            stage = Substitute.For<IStage>();

            metadataInjector = new MetadataInjector(deflectors, source, stage);
        }

        [Test]
        public void CompleteMetadata_InjectsCoreMetadata()
        {
            // No Optics section is supplied, so this test checks only Core, which the injector has
            // to create itself.
            var metadata = new MetadataQuantified();

            metadataInjector.CompleteMetadata(metadata, null);

            Assert.IsNotNull(metadata.Core);
            Assert.IsNotNull(metadata.Core.Guid);
            // The injector must write a newly generated identifier, not the default Guid.
            Assert.AreNotEqual(Guid.Empty, metadata.Core.Guid);

            Assert.AreEqual("BrimeTor TEM", metadata.Core.ApplicationSoftware);
            // GetExecutingAssembly here is the test assembly, so the version string the injector
            // writes must parse with Version.Parse and equal this assembly's version. A version
            // string that is not numeric throws here instead of failing the assertion.
            Assert.AreEqual(
                Version.Parse(metadata.Core.ApplicationSoftwareVersion),
                Assembly.GetExecutingAssembly().GetName().Version);
        }

        [Test]
        public void CompleteMetadata_InjectsBeamShift()
        {
            var beamShift = new Point(1, 2);
            deflectors.BeamShift.Returns(beamShift);

            // The shift and current tests supply an empty Optics section for the injector to fill.
            var metadata = new MetadataQuantified() { Optics = new OpticsQuantified() };

            metadataInjector.CompleteMetadata(metadata, null);

            Assert.IsNotNull(metadata.Optics.BeamShift);
            // BeamShift is nullable; .Value unwraps it, and each component's Value must equal the
            // raw coordinate. For example, Point(1, 2) must give 1 and 2, so no unit scaling is
            // expected.
            Assert.AreEqual(beamShift.X, metadata.Optics.BeamShift.Value.X.Value);
            Assert.AreEqual(beamShift.Y, metadata.Optics.BeamShift.Value.Y.Value);
        }

        [Test]
        public void CompleteMetadata_InjectsImageShift()
        {
            var imageShift = new Point(3, 4);
            deflectors.ImageShift.Returns(imageShift);

            var metadata = new MetadataQuantified { Optics = new OpticsQuantified() };

            metadataInjector.CompleteMetadata(metadata, null);

            Assert.IsNotNull(metadata.Optics.ImageShift);
            Assert.AreEqual(imageShift.X, metadata.Optics.ImageShift.Value.X.Value);
            Assert.AreEqual(imageShift.Y, metadata.Optics.ImageShift.Value.Y.Value);
        }

        [Test]
        public void CompleteMetadata_InjectsBeamCurrent()
        {
            var beamCurrent = 5;
            // Both setups go through the substitute's FieldEmissionSource. The support flag is
            // switched on along with the value, which is the condition under which this test
            // expects BeamCurrent to be filled.
            source.FieldEmissionSource.IsBeamCurrentSupported.Returns(true);
            source.FieldEmissionSource.BeamCurrent.Returns(beamCurrent);

            var metadata = new MetadataQuantified { Optics = new OpticsQuantified() };

            metadataInjector.CompleteMetadata(metadata, null);

            Assert.IsNotNull(metadata.Optics.BeamCurrent);
            // The plain int 5 must come back unchanged as BeamCurrent.Value.
            Assert.AreEqual(beamCurrent, metadata.Optics.BeamCurrent.Value);
        }

        /// <summary>
        /// Yields default-constructed options, options built with true, and null. Every test that
        /// uses this source expects stage values to be fixed, so missing options count as enabled.
        /// </summary>
        private static IEnumerable<MetadataInjectorOptions> MetadataInjectorOptions_FixStageValues()
        {
            yield return new MetadataInjectorOptions();
            yield return new MetadataInjectorOptions(true);
            yield return null;
        }

        [Test]
        [TestCaseSource(nameof(MetadataInjectorOptions_FixStageValues))]
        public void CompleteMetadata_WhenEnabled_RemovesRotation(MetadataInjectorOptions options)
        {
            // The position is built from three lengths and one angle, all zero. After injection,
            // Rotation must be null.
            var metadata = new MetadataQuantified
            {
                StageSettings = new StageSettingsQuantified(
                new StagePositionQuantified(
                    new Length(0),
                    new Length(0),
                    new Length(0),
                    new Angle(0)))
            };

            metadataInjector.CompleteMetadata(metadata, options);

            Assert.IsNull(metadata.StageSettings.StagePosition.Rotation);
        }

        /// <summary>
        /// Uses the six-value position so that both Tilt, with its Beta part, and Rotation are set
        /// before injection. This lets the "does not remove" tests see them survive.
        /// </summary>
        private IMetadataQuantified CreateMetadata()
        {
            return new MetadataQuantified
            {
                StageSettings = new StageSettingsQuantified(
                new StagePositionQuantified(
                    new Length(0),
                    new Length(0),
                    new Length(0),
                    new Angle(0),
                    new Angle(0),
                    new Angle(0)))
            };
        }

        [Test]
        public void CompleteMetadata_WhenDisabled_DoesNotRemoveRotation()
        {
            var metadata = CreateMetadata();

            // Passing false explicitly is the only way these tests turn the removal off.
            metadataInjector.CompleteMetadata(metadata, new MetadataInjectorOptions(false));

            Assert.IsNotNull(metadata.StageSettings.StagePosition.Rotation);
        }

        [Test]
        [TestCaseSource(nameof(MetadataInjectorOptions_FixStageValues))]
        public void CompleteMetadata_WhenSingleTiltHolderSelected_AndRemovalEnabled_RemovesBetaTilt(MetadataInjectorOptions options)
        {
            // The holder type is reached through a chain of substitutes. A Single holder is the
            // case in which Beta is expected to be cleared.
            stage.SpecimenHolderLoading.SelectedSpecimenHolder.Type.Returns(Holder.Single);

            var metadata = CreateMetadata();

            metadataInjector.CompleteMetadata(metadata, options);

            // Tilt itself must stay set, because .Value would throw on null. Only its Beta part is
            // expected to be cleared.
            Assert.IsNull(metadata.StageSettings.StagePosition.Tilt.Value.Beta);
        }

        [Test]
        [TestCaseSource(nameof(MetadataInjectorOptions_FixStageValues))]
        public void CompleteMetadata_WhenDoubleTiltHolderSelected_AndRemovalEnabled_DoesNotRemoveBetaTilt(MetadataInjectorOptions options)
        {
            // A double tilt holder keeps Beta even though the same options enable fixing.
            stage.SpecimenHolderLoading.SelectedSpecimenHolder.Type.Returns(Holder.Double);

            var metadata = CreateMetadata();

            metadataInjector.CompleteMetadata(metadata, options);

            Assert.IsNotNull(metadata.StageSettings.StagePosition.Tilt.Value.Beta);
        }

        [Test]
        public void CompleteMetadata_WhenSingleTiltHolderSelected_AndRemovalDisabled_DoesNotRemoveBetaTilt()
        {
            stage.SpecimenHolderLoading.SelectedSpecimenHolder.Type.Returns(Holder.Single);

            var metadata = CreateMetadata();

            metadataInjector.CompleteMetadata(metadata, new MetadataInjectorOptions(false));

            Assert.IsNotNull(metadata.StageSettings.StagePosition.Tilt.Value.Beta);
        }

        [Test]
        public void CompleteMetadata_WhenProvided_InjectsStemSegment()
        {
            var segmentName = "SegmentName";
            var metadata = new MetadataQuantified();

            // stemSegment is passed as a named argument, so the other option parameters keep their
            // defaults.
            metadataInjector.CompleteMetadata(
                metadata,
                new MetadataInjectorOptions(stemSegment: segmentName));

            Assert.IsNotNull(metadata.CustomProperties);
            // The segment is stored under a root entry whose Scope is the empty string. First
            // throws if no entry matches, so a missing entry fails here, before the null check
            // below.
            var rootCustomProperty = metadata
                .CustomProperties
                .First(c => c.Scope == string.Empty);

            Assert.IsNotNull(rootCustomProperty);

            var stemSegmentProperty = rootCustomProperty
                .CustomProperties
                .First(c => c.Name == "StemSegment");

            Assert.IsNotNull(stemSegmentProperty);
            Assert.AreEqual(segmentName, stemSegmentProperty.Value);
        }

        /// <summary>
        /// Yields default options, an empty segment name and null. An empty name counts as not
        /// provided.
        /// </summary>
        private static IEnumerable<MetadataInjectorOptions> MetadataInjectorOptions_DoNotInjectStemSegment()
        {
            yield return new MetadataInjectorOptions();
            var emptySegmentName = string.Empty;
            yield return new MetadataInjectorOptions(stemSegment: emptySegmentName);
            yield return null;
        }

        [Test]
        [TestCaseSource(nameof(MetadataInjectorOptions_DoNotInjectStemSegment))]
        public void CompleteMetadata_WhenNotProvided_DoesNotInjectStemSegment(MetadataInjectorOptions options)
        {
            var metadata = new MetadataQuantified();

            metadataInjector.CompleteMetadata(
                metadata,
                options);

            // CustomProperties must be empty, with not even a root scope entry left behind.
            Assert.IsEmpty(metadata.CustomProperties);
        }

    }
}
