/*
 * Unit tests for the EDS detector executor. Both insert and retract must throw the same "not
 * insertable" error when the detector's IsRetractable flag is false. The detector is reached
 * through the context's EDS detector provider, which NSubstitute creates automatically. Each test
 * stubs the flag for the detector named "Eds" and calls the executor with a handle of that name.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.DynamicObjectExecutors
{
  [TestFixture]
  public class EdsDetectorExecutorImplementationTests
  {
    [SetUp]
    public void SetUp()
    {
      this.serverContext = Substitute.For<IApplicationServerContext>();
      this.edsDetectorExecutorImplementation = new EdsDetectorExecutorImplementation { ServerContext = this.serverContext };
    }

    [Test]
    public void Insert_WhenNotInsertable_Throws()
    {
      // The flag is named IsRetractable, yet the expected message speaks of insertability, so
      // changing either wording breaks these assertions.
      this.serverContext.GetDependency<Servers.Implementation.Detectors.IEdsDetectorProvider>().GetEdsDetector(this.edsDetectorName).IsRetractable.Returns(false);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.edsDetectorExecutorImplementation.Insert(CreateHandle()));

      Assert.AreEqual(exception?.Message, "EDS detector is not insertable.");
    }

    [Test]
    public void Retract_WhenNotInsertable_Throws()
    {
      // Retract uses the same flag and the same message as Insert.
      this.serverContext.GetDependency<Servers.Implementation.Detectors.IEdsDetectorProvider>().GetEdsDetector(this.edsDetectorName).IsRetractable.Returns(false);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.edsDetectorExecutorImplementation.Retract(CreateHandle()));

      Assert.AreEqual(exception?.Message, "EDS detector is not insertable.");
    }

    private EdsDetectorExecutorImplementation edsDetectorExecutorImplementation = null!;
    private IApplicationServerContext serverContext = null!;
    /// <summary>
    /// This name is shared by the provider stub and the handle, so the executor's lookup hits the
    /// stubbed detector.
    /// </summary>
    private readonly string edsDetectorName = "Eds";
    private EdsDetectorHandle CreateHandle() => new(edsDetectorName);
  }
}
