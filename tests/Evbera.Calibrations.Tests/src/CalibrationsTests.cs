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
		public void TransformsPixelsAndGivesThePhysicalPixelSize()
		{
			// The stand-in camera has a 14 µm pixel pitch: at 100000x a pixel is 140 pm.
			var settings = new TransformationMicroscopeSettings { CameraIdentification = "Camera", NominalMagnification = 100000, Rotation = Math.PI / 2 };
			Vector2D v1 = factory.GetTransformations().Transform(CoordinateSystemType.Pixel, CoordinateSystemType.StageShift, new Vector2D { X = 10, Y = 0 }, settings);
			var settings2 = new Common.MicroscopeSettings { CameraIdentification = "Camera", NominalMagnification = 100000 };
			Common.Vector2D v2 = factory.GetTransformations_2().Transform(CoordinateSystemType.StageShift, CoordinateSystemType.Pixel, new Common.Vector2D { X = 1.4e-9, Y = 0 }, settings2);
			Common.Vector2D size = factory.GetCalibrationUtilities().GetPhysicalPixelSize(settings2);

			Assert.That(v1.X, Is.EqualTo(0).Within(1e-20));
			Assert.That(v1.Y, Is.EqualTo(1.4e-9).Within(1e-20));
			Assert.That(v2.X, Is.EqualTo(10).Within(1e-9));
			Assert.That(size.X, Is.EqualTo(1.4e-10).Within(1e-20));
		}

		[Test]
		public void AMissingCalibrationComesBackAsCalibrationNotAvailable()
		{
			Assert.Throws<CalibrationNotAvailable>(() => factory.GetCalibrationUtilities().GetPhysicalPixelSize(new Common.MicroscopeSettings { CameraIdentification = "Camera", NominalMagnification = 0 }));
		}
	}
}
