/*
 * Tests that AccelerationVoltageImplementation rejects values outside the high-voltage range
 * reported by the microscope source. The substitute source reports a range of 1.0 to 5.0, and the
 * setter is expected to throw ArgumentOutOfRangeException for values just outside it.
 */
using System;
using BrimeTor.Servers._TemMicroscope._Optics;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Optics
{
    [TestFixture]
    public class AccelerationVoltageImplementationTests
    {
        private AccelerationVoltageImplementation accelerationVoltageImplementation;
        private IApplicationServerContext serverContext;

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();
            accelerationVoltageImplementation = new AccelerationVoltageImplementation
            {
                ServerContext = serverContext
            };
        }

        /// <summary>
        /// 0.999 lies 0.001 below the lower bound of 1.0 and 5.001 lies 0.001 above the upper bound
        /// of 5.0, so both cases probe the edges of the range.
        /// </summary>
        [TestCase(0.999)]
        [TestCase(5.001)]
        public void Value_WhenOutOfRange_Throws(double outOfRangeValue)
        {
            // GetHighVoltageRange returns its bounds through out parameters; When/Do writes 1.0
            // into the first and 5.0 into the second whenever it is called.
            serverContext.MicroscopeOmp.Column.Source.When(s => s.GetHighVoltageRange(out _, out _)).Do(
                parameters =>
                {
                    parameters[0] = 1.0;
                    parameters[1] = 5.0;
                });

            // The exception must come from the setter itself, with this exact message.
            var ex = Assert.Throws<ArgumentOutOfRangeException>(() => accelerationVoltageImplementation.Value = outOfRangeValue);
            Assert.AreEqual(ex?.Message, "Acceleration voltage value is out of range.");
        }
    }
}
