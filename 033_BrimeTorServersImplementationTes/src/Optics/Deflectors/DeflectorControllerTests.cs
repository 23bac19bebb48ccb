/*
 * Unit tests for DeflectorController check that deflector names map to values read from and
 * written to an IDeflectors backend, and that unrecognised names raise NotSupportedException. They
 * also check that the list of available deflectors depends on XDeflectorAvailable. Most tests use
 * an NSubstitute backend created fresh in SetUp. The value-not-changed tests instead use
 * DeflectorsFake, whose setters discard writes, so the controller must detect a write that did not
 * take effect.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Optics.Deflectors;
using BrimeTor.Upc.Interface;
using NSubstitute;
using NUnit.Framework;
using PrimitivePoint = BrimeTor.TemCommon.Primitives.Point;

namespace BrimeTor.Servers.Implementation.Tests.Optics.Deflectors
{
    [TestFixture]
    public class DeflectorControllerTests
    {
        private DeflectorController controller;
        private IDeflectors upcDeflectors;

        [SetUp]
        public void SetUp()
        {
            upcDeflectors = Substitute.For<IDeflectors>();
            controller = new DeflectorController(upcDeflectors);
        }

        [Test]
        public void GetValue_NotSupported_Throws()
        {
            // An unrecognised name must be rejected on read, before any backend property is
            // touched.
            Assert.Throws<System.NotSupportedException>(() => controller.GetValue("TakoveTenDeflektor"));
        }

        [Test]
        public void SetValue_NotSupported_Throws()
        {
            // The same unrecognised name must also be rejected on write, with the same exception
            // type as on read.
            Assert.Throws<System.NotSupportedException>(() => controller.SetValue("TakoveTenDeflektor", new Point(0, 0)));
        }

        [TestCase("BeamTilt")]
        [TestCase("BeamShift")]
        [TestCase("GunTilt")]
        [TestCase("GunShift")]
        [TestCase("ImageTilt")]
        [TestCase("ImageShift")]
        public void GetValue_ReturnsExceptedValue(string type)
        {
            // The round trip passes only if the value SetValue writes to the substitute reads back
            // equal through GetValue; NSubstitute keeps the last value assigned to an unstubbed
            // property.
            Point expectedPoint = new Point(0.5, 0.5);
            controller.SetValue(type, expectedPoint);
            Point actualPoint = controller.GetValue(type);
            Assert.AreEqual(expectedPoint, actualPoint);
        }

        [Test]
        public void GetAvailable_XDeflectorNotAvailable_ReturnsCorrectDeflectors()
        {
            upcDeflectors.XDeflectorAvailable.Returns(false);
            // Without the X deflector the list must be exactly these six names; AreEquivalent
            // ignores their order.
            string[] expectedDeflectors = { "BeamTilt", "BeamShift", "GunTilt", "GunShift", "ImageTilt", "ImageShift" };
            List<string> actualDeflectors = controller.GetAvailableDeflectors();
            CollectionAssert.AreEquivalent(expectedDeflectors, actualDeflectors);
        }

        [Test]
        public void GetAvailable_XDeflectorAvailable_ReturnsCorrectDeflectors()
        {
            upcDeflectors.XDeflectorAvailable.Returns(true);
            // With the X deflector available, the controller is expected to report every name that
            // DeflectorType defines.
            List<string> expectedDeflectors = DeflectorType.GetAllItems();
            List<string> actualDeflectors = controller.GetAvailableDeflectors();
            CollectionAssert.AreEquivalent(expectedDeflectors, actualDeflectors);
        }

        [TestCase("BeamShift")]
        [TestCase("BeamTilt")]
        [TestCase("GunShift")]
        [TestCase("GunTilt")]
        [TestCase("ImageShift")]
        [TestCase("ImageTilt")]
        public void SetValue_ValueNotChanged_Throws(string type)
        {
            // The fake's setters ignore writes, so after the controller sets (1, 1) every
            // deflector still reads (0, 0), and the controller is expected to notice the mismatch
            // and throw.
            var deflectorsFake = new DeflectorsFake();
            var controllerFake = new DeflectorController(deflectorsFake);
            Assert.Throws<Orc.Interfaces.CSharp.Exceptions.ApplicationServerException>(() => controllerFake.SetValue(type, new Point(1, 1)));
        }

        [Test]
        public void GetValue_UnsupportedType_Throws()
        {
            upcDeflectors.XDeflectorAvailable.Returns(false);
            // With XDeflectorAvailable false, reading X_Shift is expected to fail with
            // NotSupportedException, the same type used for an unrecognised name.
            Assert.Throws<System.NotSupportedException>(() => controller.GetValue("X_Shift"));
        }

        /// <summary>
        /// Each property returns a fixed field and has an empty setter, so nothing written through
        /// the interface is ever stored.
        /// </summary>
        private class DeflectorsFake : IDeflectors
        {
            /// <summary>
            /// Every field starts at (0, 0), which differs from the (1, 1) that the
            /// value-not-changed tests write, so an unchanged read-back is always detectable.
            /// </summary>
            private readonly PrimitivePoint beamTiltLogical = new PrimitivePoint(0, 0);
            private readonly PrimitivePoint beamShift = new PrimitivePoint(0, 0);
            private readonly PrimitivePoint beamShiftLogical = new PrimitivePoint(0, 0);
            
            private readonly PrimitivePoint gunTiltLogical = new PrimitivePoint(0, 0);
            private readonly PrimitivePoint gunShiftLogical = new PrimitivePoint(0, 0);
            
            private readonly PrimitivePoint imageTilt = new PrimitivePoint(0, 0);
            private readonly PrimitivePoint imageTiltLogical = new PrimitivePoint(0, 0);
            private readonly PrimitivePoint imageShift = new PrimitivePoint(0, 0);
            private readonly PrimitivePoint imageShiftLogical = new PrimitivePoint(0, 0);

            private readonly PrimitivePoint xShift = new PrimitivePoint(0, 0);
            private readonly PrimitivePoint xTilt = new PrimitivePoint(0, 0);
            public PrimitivePoint BeamTiltLogical
            {
                get => beamTiltLogical;
                set { }
            }

            public PrimitivePoint BeamShift
            {
                get => beamShift;
                set { }
            }

            public PrimitivePoint BeamShiftLogical
            {
                get => beamShiftLogical;
                set { }
            }

            public PrimitivePoint GunTiltLogical
            {
                get => gunTiltLogical;
                set { }
            }

            public PrimitivePoint GunShiftLogical
            {
                get => gunShiftLogical;
                set { }
            }

            public PrimitivePoint ImageTilt
            {
                get => imageTilt;
                set { }
            }

            public PrimitivePoint ImageTiltLogical
            {
                get => imageTiltLogical;
                set { }
            }

            public PrimitivePoint ImageShift
            {
                get => imageShift;
                set { }
            }

            public PrimitivePoint ImageShiftLogical
            {
                get => imageShiftLogical;
                set { }
            }

            public PrimitivePoint XShift
            {
                get => xShift;
                set { }
            }

            public PrimitivePoint XTilt
            {
                get => xTilt;
                set { }
            }

            /// <summary>
            /// Fixed at true so that the controller treats the X deflectors as present when paired
            /// with this fake.
            /// </summary>
            public bool XDeflectorAvailable => true;
        }
    }
}
