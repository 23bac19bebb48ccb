/*
 * Tests BiPrism for rotation access, recovery and enabling, with behaviour driven by the state its
 * IBiprism substitute reports. Each test builds BiPrism from a name, that substitute and a
 * configuration service with a 5 s timeout.
 */
using System;
using BrimeTor.Servers.Implementation.Optics.BiPrisms;
using BrimeTor.Servers.Implementation.Services;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Optics.BiPrisms
{
	public class BiPrismTests
	{
		private IBiprism ompBiPrism;
		private IConfigurationService configurationService;

		[SetUp]
		public void SetUp()
		{
			ompBiPrism = Substitute.For<IBiprism>();
			configurationService = Substitute.For<IConfigurationService>();
			configurationService.BiPrismTimeout.Returns(TimeSpan.FromSeconds(5));
		}
		
		[Test]
		public void GetRotation_RotationNotAvailable_Throws()
		{
			ompBiPrism.IsMotorizedRotationAvailable.Returns(false);
			var biPrism = new BiPrism("name", ompBiPrism, configurationService);
			// The assignment makes the lambda evaluate the Rotation getter, which must throw when
			// motorized rotation is reported unavailable.
			var exception = Assert.Throws<InvalidOperationException>(() => { var rotation = biPrism.Rotation; });
			Assert.AreEqual("BiPrism rotation is not available.", exception.Message);
		}

		[Test]
		public void Enable_EventNotReceived_Throws()
		{
			var biPrism = new BiPrism("name", ompBiPrism, configurationService);
			// A state stuck at Recovering, with nothing else changing on the substitute, should
			// make Recover give up with TimeoutException.
			ompBiPrism.State.Returns(BiprismState.Recovering);
			var exception = Assert.Throws<TimeoutException>(() => biPrism.Recover());
			Assert.AreEqual("BiPrism did not recover in time.", exception.Message);
		}

		[Test]
		public void Enable_WhenAlreadyEnabled_DoesntCallOmp()
		{

			var biPrism = new BiPrism("name", ompBiPrism, configurationService);
			ompBiPrism.State.Returns(BiprismState.Enabled);

			biPrism.Enable();

			// The Enabled state should let Enable return without this call, and only a call with
			// the argument true is checked.
			ompBiPrism.DidNotReceive().Enable(true);
		}
	}
}
