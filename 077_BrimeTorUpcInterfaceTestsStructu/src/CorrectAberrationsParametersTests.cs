/*
 * NUnit tests check that the CorrectAberrationsParameters constructor rejects bad dwell time and
 * cutoff arguments with an ArgumentException carrying an exact message. Each case uses the
 * CrossCorrelation method, so only the argument under test varies.
 */
namespace BrimeTor.Upc.Interface.Tests.Structures
{
    using Upc.Interface.Enumerations;
    using Upc.Interface.Structures;
    using System;
    using NUnit.Framework;

    [TestFixture]
    public class CorrectAberrationsParametersTests
    {
        /// <summary>
        /// Zero and a slightly negative value both sit at the boundary. The message is compared
        /// exactly, so rewording it in the constructor breaks this test.
        /// </summary>
        [TestCase(0.0)]
        [TestCase(-0.1)]
        public void Run_DwellTimeIsNotPositive_Throws(double dwellTime)
        {
            var ex = Assert.Throws<ArgumentException>(()
                => new CorrectAberrationsParameters(CorrectAberrationMethod.CrossCorrelation, dwellTime));
            Assert.AreEqual("Dwell time must be greater than 0.", ex?.Message);
        }

        [Test]
        public void Run_CutOffDefinedTwice_Throws()
        {
            // Each value of 1 would be accepted on its own, so the exception can only come from
            // giving both units together.
            var ex = Assert.Throws<ArgumentException>(()
                => new CorrectAberrationsParameters(
                    CorrectAberrationMethod.CrossCorrelation,
                    cutOffInPixels: 1,
                    cutOffInSpatialFrequency: 1));
            Assert.AreEqual("It is not possible to specify cutoff limit in both units.", ex?.Message);
        }

        [Test]
        public void Run_CutOffInPixelsIsZero_Throws()
        {
            // Only the pixel cutoff is given here, which keeps the both-units check from being the
            // reason this call fails.
            var ex = Assert.Throws<ArgumentException>(()
                => new CorrectAberrationsParameters(
                    CorrectAberrationMethod.CrossCorrelation,
                    cutOffInPixels: 0));
            Assert.AreEqual("Cutoff in pixels can't be 0.", ex?.Message);
        }

        [Test]
        public void Run_CutOffSpatialFrequencyIsZero_Throws()
        {
            // This mirrors the pixel case for the spatial-frequency cutoff, which has its own
            // distinct message.
            var ex = Assert.Throws<ArgumentException>(()
                => new CorrectAberrationsParameters(
                    CorrectAberrationMethod.CrossCorrelation,
                    cutOffInSpatialFrequency: 0));
            Assert.AreEqual("Cutoff spatial frequency can't be 0.", ex?.Message);
        }
    }
}
