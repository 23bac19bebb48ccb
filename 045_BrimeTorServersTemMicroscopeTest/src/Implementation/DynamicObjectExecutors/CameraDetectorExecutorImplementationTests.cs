/*
 * Unit tests for the camera detector executor, checking that insert and retract are both refused
 * with the same message when the camera reports it is not insertable. The camera is reached
 * through a chain of automatic substitutes from the context's camera provider. Each test stubs the
 * insertable property along that chain before calling the executor with a handle named "Camera".
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.DynamicObjectExecutors
{
  [TestFixture]
  public class CameraDetectorExecutorImplementationTests
  {
    [SetUp]
    public void SetUp()
    {
      this.serverContext = Substitute.For<IApplicationServerContext>();
      this.cameraDetectorExecutorImplementation = new CameraDetectorExecutorImplementation { ServerContext = this.serverContext };
    }

    [Test]
    public void Insert_WhenNotInsertable_Throws()
    {
      // The chain is stubbed with the camera name and the argument "insert", and that is where the
      // executor's lookup is expected to land.
      this.serverContext.GetDependency<Servers.Implementation.Detectors.ICameraProvider>().GetCamera(this.cameraName).AsOmpCameraDetector("insert").Properties.Insertable.Returns(false);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.cameraDetectorExecutorImplementation.Insert(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Camera is not insertable.");
    }

    [Test]
    public void Retract_WhenNotInsertable_Throws()
    {
      // Retract is refused by the same insertable flag as Insert and gives the same message, "not
      // insertable" rather than "not retractable".
      this.serverContext.GetDependency<Servers.Implementation.Detectors.ICameraProvider>().GetCamera(this.cameraName).AsOmpCameraDetector("retract").Properties.Insertable.ReturnsForAnyArgs(false);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.cameraDetectorExecutorImplementation.Retract(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Camera is not insertable.");
    }

    private CameraDetectorExecutorImplementation cameraDetectorExecutorImplementation = null!;
    private IApplicationServerContext serverContext = null!;
    /// <summary>
    /// The handle is built from this same name, so GetCamera is stubbed with exactly the name the
    /// executor receives.
    /// </summary>
    private readonly string cameraName = "Camera";
    private CameraDetectorHandle CreateHandle() => new(cameraName);
  }
}
