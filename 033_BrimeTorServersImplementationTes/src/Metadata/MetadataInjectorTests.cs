/*
 * Exercises MetadataInjector, which completes an IMetadataQuantified object from substitute
 * deflectors, source, stage and detector-name converter. CompleteMetadata creates the core section
 * and copies beam shift, image shift and beam current into the optics section. The tests show that
 * the optional MetadataInjectorOptions takes three arguments: a stage-trimming flag (null or true
 * trims, false keeps), a flag for converting detector identifiers, and a STEM segment name. Null
 * options behave like the trimming default and inject no segment.
 */
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Metadata;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;
using Rendario.SharedObjects;
using NSubstitute;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Point = BrimeTor.TemCommon.Primitives.Point;

namespace BrimeTor.Servers.Implementation.Tests.Metadata
{
    [TestFixture]
    public class MetadataInjectorTests
    {
        private MetadataInjector metadataInjector;
        private IDeflectors deflectors;
        private ISource source;
        private IStage stage;
        private IDetectorNameConverter detectorNameConverter;

        [SetUp]
        public void SetUp()
        {
            deflectors = Substitute.For<IDeflectors>();
            // Zero shifts give every test a known deflector state; the shift tests below replace
            // them with their own points.
            deflectors.BeamShift.Returns(new Point(0, 0));
            deflectors.ImageShift.Returns(new Point(0, 0));
            source = Substitute.For<ISource>();
            stage = Substitute.For<IStage>();
            detectorNameConverter = Substitute.For<IDetectorNameConverter>();
            metadataInjector = new MetadataInjector(deflectors, source, stage, detectorNameConverter);
        }

        [Test]
        public void CompleteMetadata_InjectsCoreMetadata()
        {
            // Uses the one-argument overload. The Core section must be created by the injector
            // with a non-empty Guid, a fixed application name and a version string that parses to
            // the same Version as the assembly running the test.
            var metadata = new MetadataQuantified() as IMetadataQuantified;
            metadataInjector.CompleteMetadata(metadata);
            Assert.IsNotNull(metadata.Core);
            Assert.IsNotNull(metadata.Core.Guid);
            Assert.AreNotEqual(Guid.Empty, metadata.Core.Guid);
            Assert.AreEqual("BrimeTor TEM", metadata.Core.ApplicationSoftware);
            Assert.AreEqual(
                Version.Parse(metadata.Core.ApplicationSoftwareVersion),
                Assembly.GetExecutingAssembly().GetName().Version);
        }

        [Test]
        public void CompleteMetadata_InjectsBeamShift()
        {
            var beamShift = new Point(1, 2);
            deflectors.BeamShift.Returns(beamShift);
            // The optics section is created before the call so the shift has somewhere to go; the
            // checks compare each axis through its quantity Value.
            var metadata = new MetadataQuantified
            {
                Optics = new OpticsQuantified()
            } as IMetadataQuantified;
            metadataInjector.CompleteMetadata(metadata);
            Assert.IsNotNull(metadata.Optics.BeamShift);
            Assert.AreEqual(beamShift.X, metadata.Optics.BeamShift.Value.X.Value);
            Assert.AreEqual(beamShift.Y, metadata.Optics.BeamShift.Value.Y.Value);
        }

        [Test]
        public void CompleteMetadata_InjectsImageShift()
        {
            var imageShift = new Point(3, 4);
            deflectors.ImageShift.Returns(imageShift);
            var metadata = new MetadataQuantified
            {
                Optics = new OpticsQuantified()
            } as IMetadataQuantified;
            metadataInjector.CompleteMetadata(metadata);
            Assert.IsNotNull(metadata.Optics.ImageShift);
            Assert.AreEqual(imageShift.X, metadata.Optics.ImageShift.Value.X.Value);
            Assert.AreEqual(imageShift.Y, metadata.Optics.ImageShift.Value.Y.Value);
        }

        [Test]
        public void CompleteMetadata_InjectsBeamCurrent()
        {
            var beamCurrentValue = 5;
            // NSubstitute's recursive substitutes let the nested FieldEmissionSource be stubbed in
            // place; support is switched on, so the current of 5 must appear in the optics
            // section.
            source.FieldEmissionSource.IsBeamCurrentSupported.Returns(true);
            source.FieldEmissionSource.BeamCurrent.Returns(beamCurrentValue);
            var metadata = new MetadataQuantified
            {
                Optics = new OpticsQuantified()
            } as IMetadataQuantified;
            metadataInjector.CompleteMetadata(metadata);
            Assert.IsNotNull(metadata.Optics.BeamCurrent);
            Assert.AreEqual(beamCurrentValue, metadata.Optics.BeamCurrent.Value);
        }

        /// <summary>
        /// Three cases that must all trim stage values: an unset flag, an explicit true, and no
        /// options object at all.
        /// </summary>
        private static IEnumerable<MetadataInjectorOptions> MetadataInjectorOptions_FixStageValues()
        {
            yield return new MetadataInjectorOptions(
                null,
                null,
                null);
            yield return new MetadataInjectorOptions(
                true,
                null,
                null);
            yield return null;
        }

        [Test]
        [TestCaseSource(nameof(MetadataInjectorOptions_FixStageValues))]
        public void CompleteMetadata_WhenEnabled_RemovesRotation(MetadataInjectorOptions options)
        {
            // This position is built from three lengths and one angle; after the call its Rotation
            // must be null.
            var metadataQuantified = new MetadataQuantified()
            {
                StageSettings = new StageSettingsQuantified(
                    new StagePositionQuantified(
                        new Length(0),
                        new Length(0),
                        new Length(0),
                        new Angle(0)))
            };
            metadataInjector.CompleteMetadata(metadataQuantified, options);
            Assert.IsNull(metadataQuantified.StageSettings.StagePosition.Rotation);
        }

        /// <summary>
        /// Shared fixture of three lengths and three angles, so rotation and tilt values are
        /// present before the injector runs.
        /// </summary>
        private IMetadataQuantified CreateMetadata()
        {
            return new MetadataQuantified()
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
            var metadataQuantified = CreateMetadata();
            // An explicit false for the first option turns trimming off, so the rotation must
            // survive.
            metadataInjector.CompleteMetadata(
                metadataQuantified,
                new MetadataInjectorOptions(
                    false,
                    null,
                    null));
            Assert.IsNotNull(metadataQuantified.StageSettings.StagePosition.Rotation);
        }

        [Test]
        [TestCaseSource(nameof(MetadataInjectorOptions_FixStageValues))]
        public void CompleteMetadata_WhenSingleTiltHolderSelected_AndRemovalEnabled_RemovesBetaTilt(MetadataInjectorOptions options)
        {
            // The holder type is stubbed through the recursive substitute chain; a single-tilt
            // holder makes the beta tilt removable.
            stage.SpecimenHolderLoading.SelectedSpecimenHolder.Type.Returns(Holder.Single);
            var metadataQuantified = CreateMetadata();
            metadataInjector.CompleteMetadata(
                metadataQuantified,
                options);
            // Because of the ?. a null Tilt also passes, so this holds whether the injector clears
            // only Beta or the whole tilt.
            Assert.IsNull(metadataQuantified.StageSettings.StagePosition.Tilt?.Beta);
        }

        [Test]
        [TestCaseSource(nameof(MetadataInjectorOptions_FixStageValues))]
        public void CompleteMetadata_WhenDoubleTiltHolderSelected_AndRemovalEnabled_DoesNotRemoveBetaTilt(MetadataInjectorOptions options)
        {
            // With a double-tilt holder, beta must be kept even when trimming is on.
            stage.SpecimenHolderLoading.SelectedSpecimenHolder.Type.Returns(Holder.Double);
            var metadataQuantified = CreateMetadata();
            metadataInjector.CompleteMetadata(
                metadataQuantified,
                options);
            Assert.IsNotNull(metadataQuantified.StageSettings.StagePosition.Tilt?.Beta);
        }

        [Test]
        public void CompleteMetadata_WhenSingleTiltHolderSelected_AndRemovalDisabled_DoesNotRemoveBetaTilt()
        {
            stage.SpecimenHolderLoading.SelectedSpecimenHolder.Type.Returns(Holder.Single);
            var metadataQuantified = CreateMetadata();
            // With trimming off, beta is kept even for a single-tilt holder.
            metadataInjector.CompleteMetadata(
                metadataQuantified,
                new MetadataInjectorOptions(
                    false,
                    null,
                    null));
            Assert.IsNotNull(metadataQuantified.StageSettings.StagePosition.Tilt?.Beta);
        }

        [Test]
        public void CompleteMetadata_WhenProvided_InjectsStemSegment()
        {
            var segmentName = "SegmentName";
            var metadataQuantified = new MetadataQuantified();
            // The segment name must end up as a custom property called StemSegment inside the
            // collection whose scope is the empty string.
            metadataInjector.CompleteMetadata(
                metadataQuantified,
                new MetadataInjectorOptions(
                    null,
                    false,
                    segmentName));
            Assert.IsNotNull(metadataQuantified.CustomProperties);
            var customPropertyCollection = metadataQuantified.CustomProperties.First(c => c.Scope == string.Empty);
            Assert.IsNotNull(customPropertyCollection);
            var customProperty = customPropertyCollection.CustomProperties.First(c => c.Name == "StemSegment");
            Assert.IsNotNull(customProperty);
            Assert.AreEqual(segmentName, customProperty.Value);
        }

        /// <summary>
        /// Null options, an unset name and an empty name must all leave the segment out.
        /// </summary>
        private static IEnumerable<MetadataInjectorOptions> MetadataInjectorOptions_DoNotInjectStemSegment()
        {
            yield return new MetadataInjectorOptions(
                null,
                null,
                null);
            var segmentName = string.Empty;
            yield return new MetadataInjectorOptions(
                null,
                null,
                segmentName);
            yield return null;
        }

        [Test]
        [TestCaseSource(nameof(MetadataInjectorOptions_DoNotInjectStemSegment))]
        public void CompleteMetadata_WhenNotProvided_DoesNotInjectStemSegment(MetadataInjectorOptions options)
        {
            var metadataQuantified = new MetadataQuantified();
            metadataInjector.CompleteMetadata(
                metadataQuantified,
                options);
            // The whole collection must stay empty, so in these cases the injector must not add
            // even an empty-scope collection.
            Assert.IsEmpty(metadataQuantified.CustomProperties);
        }

        [TestCase(true, 1)]
        [TestCase(false, 0)]
        public void CompleteMetadata_WhenEnabled_UpdatesDetectorIdentifiersInCustomMetadata(bool updateDetectorIdentifiers, int expectedConversionCalls)
        {
            // The property name embeds a detector name, giving the text conversion something to
            // work on; the converter must receive the full property name.
            var customPropertyCollection = new CustomPropertyCollection("");
            customPropertyCollection.CustomProperties.Add(new CustomProperty("Detector[DetectorName].Value", 15));
            var metadataInjectorOptions = new MetadataInjectorOptions(null, updateDetectorIdentifiers, null);
            var metadata = new MetadataQuantified();
            metadata.CustomProperties.Add(customPropertyCollection);
            metadataInjector.CompleteMetadata(metadata, metadataInjectorOptions);
            // Received(n) checks the exact call count: once when the flag is true, never when it
            // is false.
            detectorNameConverter.Received(expectedConversionCalls).ConvertCameraNameInText(Arg.Is<string>("Detector[DetectorName].Value"));
        }

        [TestCase(true, 1)]
        [TestCase(false, 0)]
        public void CompleteMetadata_WhenEnabled_UpdatesDetectorIdentifiersInDetectors(bool updateDetectorIdentifiers, int expectedConversionCalls)
        {
            var metadata = new MetadataQuantified();
            // Here the name sits on a detector entry, which goes through ConvertCameraName rather
            // than the text variant used for custom properties.
            metadata.Detectors.Add(new ImagingDetectorQuantified { DetectorName = "DetectorName" });
            var metadataInjectorOptions = new MetadataInjectorOptions(null, updateDetectorIdentifiers, null);
            metadataInjector.CompleteMetadata(metadata, metadataInjectorOptions);
            detectorNameConverter.Received(expectedConversionCalls).ConvertCameraName("DetectorName");
        }
    }
}
