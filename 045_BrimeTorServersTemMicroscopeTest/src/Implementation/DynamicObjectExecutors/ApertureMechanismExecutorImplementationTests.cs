/*
 * Unit tests for the aperture mechanism executor. They check that its calls refuse to act on a
 * disabled, retracted or non-retractable mechanism, and how it handles a missing or ambiguous
 * aperture. Each test starts from the substitute mechanism built in SetUp, which the context
 * exposes through its column. The test then overrides one or two properties, calls a single
 * executor method with a handle for that mechanism, and compares the exception message word for
 * word or checks for a null result.
 */
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;
using System.Collections.Generic;
using Point = BrimeTor.Libraries.TemMicroscope.Structures.Point;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.DynamicObjectExecutors
{
  [TestFixture]
  public class ApertureMechanismExecutorImplementationTests
  {
    /// <summary>
    /// NUnit runs this before every test, so each test gets a fresh substitute, context and
    /// executor, and no stubbing carries over from one test to the next.
    /// </summary>
    [SetUp]
    public void SetUp()
    {
      // The default mechanism is adjustable, retracted and retractable with id 1. Tests that need
      // another state must stub it again before calling the executor, because a later Returns
      // replaces the earlier one.
      this.apertureMechanism = Substitute.For<IApertureMechanism>();
      this.apertureMechanism.Id.Returns((ApertureMechanismId)1);
      this.apertureMechanism.Type.Returns(ApertureMechanismType.Adjustable);
      this.apertureMechanism.State.Returns(ApertureMechanismState.Retracted);
      this.apertureMechanism.IsRetractable.Returns(true);
      this.serverContext = Substitute.For<IApplicationServerContext>();
      // NSubstitute fills in MicroscopeOmp and Column as automatic substitutes, so this single
      // chained call is enough for the executor to find the mechanism in the list.
      this.serverContext.MicroscopeOmp.Column.ApertureMechanisms.Returns(new List<IApertureMechanism> { this.apertureMechanism });
      // The executor gets its context through the ServerContext property and not a constructor
      // argument, so it must be set before any executor call.
      this.apertureMechanismExecutorImplementation = new ApertureMechanismExecutorImplementation { ServerContext = this.serverContext };
    }

    private static ApertureMechanismHandle CreateHandle()
    {
      // The handle string comes from the same id value, 1, that the substitute's Id returns, which
      // keeps the handle and the stubbed mechanism in step.
      return new ApertureMechanismHandle(((ApertureMechanismId)1).ToString());
    }

    [Test]
    public void Position_GET_WhenDisabled_Throws()
    {
      // Disabled overrides the retracted state from SetUp. The expected message shows that reading
      // the position checks this state before doing anything else.
      this.apertureMechanism.State.Returns(ApertureMechanismState.Disabled);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Position_GET(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is disabled.");
    }

    [Test]
    public void Position_GET_WhenRetracted_Throws()
    {
      // This repeats the SetUp default on purpose, so the test stays correct even if the default
      // state changes.
      this.apertureMechanism.State.Returns(ApertureMechanismState.Retracted);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Position_GET(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is retracted.");
    }

    [Test]
    public void Position_GET_WhenNoApertureSelected_ReturnsNull()
    {
      this.apertureMechanism.SelectedAperture.Returns((IAperture?)null);
      // Operative is set so that neither the disabled nor the retracted check fires. With no
      // selected aperture, the executor must return null here instead of throwing.
      this.apertureMechanism.State.Returns(ApertureMechanismState.Operative);

      Point? point = this.apertureMechanismExecutorImplementation.Position_GET(CreateHandle());

      Assert.AreEqual(null, point);
    }

    [Test]
    public void Insert_WhenNotRetractable_Throws()
    {
      // The state stays Retracted from SetUp, so the failure can only come from IsRetractable
      // being false.
      this.apertureMechanism.IsRetractable.Returns(false);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Insert(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is not retractable.");
    }

    [Test]
    public void Insert_WhenDisabled_Throws()
    {
      // IsRetractable stays true from SetUp, which isolates the disabled-state check for Insert.
      this.apertureMechanism.State.Returns(ApertureMechanismState.Disabled);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Insert(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is disabled.");
    }

    [Test]
    public void Retract_WhenNotRetractable_Throws()
    {
      // Retract shares Insert's retractability rule and gives the same message.
      this.apertureMechanism.IsRetractable.Returns(false);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Retract(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is not retractable.");
    }

    [Test]
    public void Retract_WhenDisabled_Throws()
    {
      this.apertureMechanism.State.Returns(ApertureMechanismState.Disabled);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Retract(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is disabled.");
    }

    [Test]
    public void InsertionState_WhenDisabled_Throws()
    {
      // Reading the insertion state is also refused for a disabled mechanism, even though it only
      // reads.
      this.apertureMechanism.State.Returns(ApertureMechanismState.Disabled);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.InsertionState_GET(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is disabled.");
    }

    [Test]
    public void SetPosition_WhenDisabled_Throws()
    {
      // Point (0, 0) is a placeholder target, since the disabled check is expected to fail before
      // the coordinates matter.
      this.apertureMechanism.State.Returns(ApertureMechanismState.Disabled);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Position_SET(CreateHandle(), new Point(0, 0)));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is disabled.");
    }

    [Test]
    public void SetPosition_WhenNoApertureSelected_Throws()
    {
      this.apertureMechanism.SelectedAperture.Returns((IAperture?)null);
      // Unlike Position_GET, which returns null in the same situation, setting a position with no
      // selected aperture is an error with its own message.
      this.apertureMechanism.State.Returns(ApertureMechanismState.Operative);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Position_SET(CreateHandle(), new Point(0, 0)));

      Assert.AreEqual(exception?.Message, "Aperture mechanism position could not be set. No aperture selected.");
    }

    [Test]
    public void ResetPosition_WhenDisabled_Throws()
    {
      // The method is named ResetPositions, in the plural, and follows the same disabled-state
      // rule as the other calls.
      this.apertureMechanism.State.Returns(ApertureMechanismState.Disabled);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.ResetPositions(CreateHandle()));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is disabled.");
    }

    [Test]
    public void GetAperture_WhenNoApertureSelected_ReturnsNull()
    {
      this.apertureMechanism.SelectedAperture.Returns((IAperture?)null);
      this.apertureMechanism.State.Returns(ApertureMechanismState.Operative);

      // The result is declared as a non-nullable Aperture, but the executor is expected to return
      // null when nothing is selected.
      Aperture aperture = this.apertureMechanismExecutorImplementation.Aperture_GET(CreateHandle());

      Assert.AreEqual(null, aperture);
    }

    [Test]
    public void SetAperture_WhenDisabled_Throws()
    {
      const string apertureName = "Aperture";

      // Only the state matters here, because the disabled check must fire before the name
      // "Aperture" is looked up.
      this.apertureMechanism.State.Returns(ApertureMechanismState.Disabled);

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Aperture_SET(CreateHandle(), new Aperture { Name = apertureName }));

      Assert.AreEqual(exception?.Message, "Aperture mechanism is disabled.");
    }

    [Test]
    public void SetAperture_WhenInvalid_Throws()
    {
      const string apertureName = "Aperture";
      const string unknownApertureName = "Bad aperture";

      // The state is left at Retracted from SetUp, and the expected message comes from the name
      // lookup. So selecting an aperture is not blocked by a retracted mechanism, and "Bad
      // aperture" simply matches none of the single-entry list.
      IAperture aperture = Substitute.For<IAperture>();
      aperture.Name.Returns(apertureName);
      this.apertureMechanism.Apertures.Returns(new List<IAperture> { aperture });

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Aperture_SET(CreateHandle(), new Aperture { Name = unknownApertureName }));

      Assert.AreEqual(exception?.Message, "Aperture select failed. Given aperture was not found.");
    }

    [Test]
    public void SetAperture_WhenMultipleHaveTheSameName_Throws()
    {
      const string apertureName = "Aperture";

      IAperture aperture = Substitute.For<IAperture>();
      aperture.Name.Returns(apertureName);
      // The same substitute is listed twice, so the name matches two entries. The executor must
      // count matches rather than take the first one, and report the ambiguity.
      this.apertureMechanism.Apertures.Returns(new List<IAperture> { aperture, aperture });

      ApplicationServerException exception =
        Assert.Throws<ApplicationServerException>(() => this.apertureMechanismExecutorImplementation.Aperture_SET(CreateHandle(), new Aperture { Name = apertureName }));

      Assert.AreEqual(exception?.Message, "Aperture select failed. Given name corresponds to multiple apertures.");
    }

    /// <summary>
    /// Each field is set to null! and then assigned in SetUp before every test.
    /// </summary>
    private ApertureMechanismExecutorImplementation apertureMechanismExecutorImplementation = null!;
    private IApplicationServerContext serverContext = null!;
    private IApertureMechanism apertureMechanism = null!;
  }
}
