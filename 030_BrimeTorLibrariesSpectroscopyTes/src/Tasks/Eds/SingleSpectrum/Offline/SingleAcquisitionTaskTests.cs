/*
 * Checks that the offline SingleAcquisitionTask.RunAcquisition rejects settings whose shaping time
 * or dispersion the detector does not offer. The detector substitute offers exactly one value of
 * each, and the tests require an ArgumentException with a fixed message naming the bad parameter.
 */
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum.Offline;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;
using System;
using SingleAcquisitionTask = BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum.Offline.SingleAcquisitionTask;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Tasks.Eds.SingleSpectrum.Offline
{
    [TestFixture]
    public class SingleAcquisitionTaskTests
    {
        private ISuperXDetector superXDetector;

        [SetUp]
        public void SetUp()
        {
            superXDetector = Substitute.For<ISuperXDetector>();
            // Shaping time 5 and dispersion 1 are the only values offered, so these are the only
            // values the tests treat as valid.
            superXDetector.ShapingTimes.Returns(new [] { 5d });
            superXDetector.Dispersions.Returns(new [] { 1d });
        }

        /// <summary>
        /// The offline task takes only the settings, with no data accessor factory, metadata
        /// converter or optics.
        /// </summary>
        private static SingleAcquisitionTask CreateSingleAcquisitionTask(SingleAcquisitionTaskSettings settings)
        {
            return new SingleAcquisitionTask(settings);
        }

        /// <summary>
        /// Case 3 lies far from the offered 5, and case 5.001 shows that a value only 0.001 above 5
        /// is rejected as well.
        /// </summary>
        [TestCase(3)]
        [TestCase(5.001)]
        public void RunAcquisition_InvalidShapingTime_Throws(double invalidValue)
        {
            // The first number is the dispersion and is set to the valid 1, so only the shaping
            // time under test is wrong.
            var settings = new SingleAcquisitionTaskSettings(
                superXDetector,
                1, invalidValue, 1,
                ExposureTimeType.RealTime,
                default(int[]));
            var task = CreateSingleAcquisitionTask(settings);

            // Validation happens when RunAcquisition runs, not when the task is constructed.
            var exception = Assert.Throws<ArgumentException>(() => { task.RunAcquisition(); });

            // The message must match exactly, so a change to its wording breaks this test.
            Assert.AreEqual(exception?.Message, "Shaping time value is not valid.");
        }

        /// <summary>
        /// As with shaping time, a dispersion of 1.001, just above the single offered value 1, must
        /// fail.
        /// </summary>
        [TestCase(3)]
        [TestCase(1.001)]
        public void RunAcquisition_InvalidDispersion_Throws(double invalidValue)
        {
            // The second number is the shaping time and is set to the valid 5, so only the
            // dispersion is wrong here.
            var settings = new SingleAcquisitionTaskSettings(
                superXDetector,
                invalidValue, 5, 1,
                ExposureTimeType.RealTime,
                default(int[]));
            var task = CreateSingleAcquisitionTask(settings);

            var exception = Assert.Throws<ArgumentException>(() => { task.RunAcquisition(); });

            Assert.AreEqual(exception?.Message, "Dispersion value is not valid.");
        }
    }
}
