using BrimeTor.Servers.Implementation.Optics;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Optics
{
    [TestFixture]
    public class CameraLengthLabelConverterTests
    {
        [Test]
        [SetCulture("de-DE")]
        public void GetCameraLengthLabel_OnServerWithDecimalComma_WritesDecimalPoint()
        {
            var cameraLength = Substitute.For<ICameraLength>();
            cameraLength.ObjectiveLensMode.Returns(ObjectiveLensMode.Mini);
            cameraLength.NominalCameraLength.Returns(1.5);
            cameraLength.DisplayValue.Returns(1.5);

            Assert.AreEqual("D 1.5 m", CameraLengthLabelConverter.GetCameraLengthLabel(cameraLength));
        }
    }
}
