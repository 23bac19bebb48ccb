/*
 * Checks that the offline SingleEdsTask rejects settings whose shaping time or dispersion does not
 * match a value the detector reports, throwing ArgumentException with a fixed message.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum;
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum.Offline;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;
using SingleEdsTask = BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum.Offline.SingleEdsTask;

namespace BrimeTor.Libraries.EdsAcquisition.Tests.Tasks.SingleSpectrum.Offline
{
  [TestFixture]
  public class SingleEdsTaskTests
  {
    SingleEdsTask singleEdsTask;
    ISuperXDetector superXDetector;

    [SetUp]
    public void SetUp()
    {
      superXDetector = Substitute.For<ISuperXDetector>();
      // The detector offers only shaping time 5.0 and dispersion 1.0, so 5.001 or 1.001 must fail
      // as surely as 3.
      superXDetector.ShapingTimes.Returns(new double[] {5.0});
      superXDetector.Dispersions.Returns(new double[] {1.0});
      singleEdsTask = new SingleEdsTask();
    }

    [TestCase(3)]
    [TestCase(5.001)]
    public void RunAcquisition_InvalidShapingTime_Throws(double invalidValue)
    {
      // The third constructor argument is the shaping time; dispersion stays at the valid 1.0, so
      // only the shaping time check can fire.
      var ex = Assert.Throws<System.ArgumentException>(() => singleEdsTask.RunAcquisition(
        new SingleEdsTaskSettings(superXDetector, 1.0, invalidValue, 1.0, ExposureTimeType.RealTime, null)));
      Assert.AreEqual(ex?.Message, "Shaping time value is not valid.");
    }

    [TestCase(3)]
    [TestCase(1.001)]
    public void RunAcquisition_InvalidDispersion_Throws(double invalidValue)
    {
      // Here the second argument carries the bad dispersion while shaping time stays at the valid
      // 5.0.
      var ex = Assert.Throws<System.ArgumentException>(() => singleEdsTask.RunAcquisition(
        new SingleEdsTaskSettings(superXDetector, invalidValue, 5.0, 1.0, ExposureTimeType.RealTime, null)));
      Assert.AreEqual(ex?.Message, "Dispersion value is not valid.");
    }
  }
}
