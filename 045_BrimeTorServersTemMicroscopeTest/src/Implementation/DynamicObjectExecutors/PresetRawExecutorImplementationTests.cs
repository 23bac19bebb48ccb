/*
 * Unit tests for the raw preset executor, which reads and writes a numeric value per lens type
 * named in the handle and reports limits taken from the X-lens alignments dependency. SetUp stubs
 * those limits as -1 to 1 and builds a new executor for each test. The tests cover the initial
 * value, a write followed by a read, the reported limits, and an unknown lens type.
 */
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;
using NSubstitute;
using NUnit.Framework;
using System;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.DynamicObjectExecutors
{
  [TestFixture]
  public class PresetRawExecutorImplementationTests
  {
    [SetUp]
    public void SetUp()
    {
      serverContext = Substitute.For<IApplicationServerContext>();
      var xLensAlignments = Substitute.For<IXLensAlignments>();
      // The executor's Limits_GET is expected to pass this range through unchanged, giving Min -1
      // and Max 1.
      xLensAlignments.PresetLimits.Returns(new Range<double>(-1, 1));
      serverContext.GetDependency<IXLensAlignments>().Returns(xLensAlignments);

      executorImplementation = new PresetRawExecutorImplementation { ServerContext = serverContext };
    }

    [Test]
    public void Value_GET_WhenCalled_ReturnsValue()
    {
      var handle = CreateHandle("X");
      var value = executorImplementation.Value_GET(handle);
      // A new executor reports 0 for lens type "X" before anything has been written.
      Assert.AreEqual(value, 0);
    }

    [Test]
    public void Value_SET_WhenCalled_SetsValue()
    {
      var handle = CreateHandle("X");
      // The value 1.0 sits exactly on the stubbed upper limit. Reading it back as 1 shows the
      // executor keeps the written value between calls on the same instance.
      executorImplementation.Value_SET(handle, 1.0);
      var value = executorImplementation.Value_GET(handle);
      Assert.AreEqual(1, value);
    }

    [Test]
    public void Limits_GET_WhenCalled_ReturnsLimits()
    {
      var handle = CreateHandle("X");
      var limits = executorImplementation.Limits_GET(handle);
      Assert.AreEqual(-1, limits.Min);
      Assert.AreEqual(1, limits.Max);
    }

    [TestCase("DefinitelyNotAHandle")]
    public void Value_GET_InvalidHandle_Throws(string handle)
    {
      // The interpolated string is NUnit's failure message for this assertion. Only the exception
      // type is checked, not the text the executor puts in the exception.
      Assert.Throws<NotSupportedException>(
        () => executorImplementation.Value_GET(CreateHandle(handle)),
        $"Lens type {handle} is not supported.");
    }

    private static PresetRawHandle CreateHandle(string type) => new(type);

    /// <summary>
    /// The field is typed as the executor interface, so the tests call it only through members that
    /// the interface declares.
    /// </summary>
    private IPresetRawExecutor executorImplementation = null!;
    private IApplicationServerContext serverContext = null!;
  }
}
