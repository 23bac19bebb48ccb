/*
 * Runs the calibrations clients against a StandInServices instance with only the calibrations port
 * opened, connecting a new factory for each test. One test takes a pixel vector to stage shift
 * with one transformation client and back with the other, then compares the stage length with the
 * physical pixel size; the other checks that a missing calibration arrives as
 * CalibrationNotAvailable.
 */
using System;
using Evbera.Calibrations.Exceptions;
using Evbera.Calibrations.Transformations;
using Evbera.StandInServiceHost;
using NUnit.Framework;
using Sky.Rpc;
using Common = Evbera.Calibrations.Common;

namespace Evbera.Calibrations.Tests
{
	[TestFixture]
	public class CalibrationsTests
	{
		StandInServices services;
		CalibrationsFactory factory;

		[SetUp]
		public void SetUp()
		{
			services = StandInServices.Start(new StandInOptions { SmartAlignmentsPort = -1, OpticsAutomationPort = -1, CorrectorPort = -1, CalibrationsPort = 0 });
			factory = new CalibrationsFactory(ChannelFactory.CreateAndConnectChannel("127.0.0.1:" + services.Calibrations.Port));
		}

		[TearDown]
		public void TearDown()
		{
			factory.Dispose();
			services.Dispose();
		}

		[Test]
		public void APixelVectorTakenToTheStageAndBackIsKept_AndIsThePhysicalPixelSizeLongPerPixel()
		{
			// Relations any calibrations service keeps, so what is checked is that each client carries its
			// call (vector, systems, settings) and the answer whole, not the stand-in's numbers.
			var settings = new Common.MicroscopeSettings { CameraIdentification = "Camera", NominalMagnification = 100000, Rotation = 0.5 };
			// GetTransformations and GetTransformations_2 take different vector and settings
			// types, so the stage result is copied field by field into Common.Vector2D for the way
			// back.
			Vector2D stage = factory.GetTransformations().Transform(CoordinateSystemType.Pixel, CoordinateSystemType.StageShift, new Vector2D { X = 8, Y = 6 },
				new TransformationMicroscopeSettings { CameraIdentification = "Camera", NominalMagnification = 100000, Rotation = 0.5 });
			Common.Vector2D pixel = factory.GetTransformations_2().Transform(CoordinateSystemType.StageShift, CoordinateSystemType.Pixel, new Common.Vector2D { X = stage.X, Y = stage.Y }, settings);
			Common.Vector2D size = factory.GetCalibrationUtilities().GetPhysicalPixelSize(settings);

			Assert.That(pixel.X, Is.EqualTo(8).Within(1e-9));
			Assert.That(pixel.Y, Is.EqualTo(6).Within(1e-9));
			// The pixel vector (8, 6) has length 10, so the stage vector must be 10 pixel sizes
			// long; only size.X is used.
			Assert.That(Math.Sqrt(stage.X * stage.X + stage.Y * stage.Y), Is.EqualTo(10 * size.X).Within(1e-20));
		}

		[Test]
		public void AMissingCalibrationComesBackAsCalibrationNotAvailable()
		{
			// With NominalMagnification 0 no calibration is found, and the service's error is
			// raised as its declared type.
			Assert.Throws<CalibrationNotAvailable>(() => factory.GetCalibrationUtilities().GetPhysicalPixelSize(new Common.MicroscopeSettings { CameraIdentification = "Camera", NominalMagnification = 0 }));
		}
	}
}
