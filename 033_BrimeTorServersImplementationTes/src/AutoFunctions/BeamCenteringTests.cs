/*
 * One parameterised test checks that BeamCentering.Run throws ArgumentOutOfRangeException, naming
 * TargetPosition, when X, Y or both lie outside the open range (-1, 1).
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Upc.Interface;
using NSubstitute;
using NUnit.Framework;
using System;

namespace BrimeTor.Servers.Implementation.Tests.AutoFunctions
{
    [TestFixture]
    public class BeamCenteringTests
    {
        private BeamCentering beamCentering;

        [SetUp]
        public void SetUp()
        {
            beamCentering = new BeamCentering(Substitute.For<BrimeTor.Upc.Interface.IBeamCentering>());
        }

        /// <summary>
        /// The three cases put X alone, Y alone and then both out of range, so a single bad
        /// coordinate must be enough to throw.
        /// </summary>
        [TestCase(2, 0)]
        [TestCase(0, -2)]
        [TestCase(2, -2)]
        public void Run_TargetPositionIsOutOfRange_Throws(int x, int y)
        {
            var settings = new RunBeamCenteringSettings { TargetPosition = new Point(x, y) };

            var exception = Assert.Throws<ArgumentOutOfRangeException>(() => beamCentering.Run(settings));
            // The "\r\nParameter name:" suffix is the layout ArgumentException messages use on
            // .NET Framework, so this exact-match check depends on that runtime.
            Assert.AreEqual(exception.Message, $"Target position must have values in the range (-1, 1) for both X and Y.\r\nParameter name: {nameof(settings.TargetPosition)}");
        }
    }
}
