/*
 * Tests that BiPrismsController, built over an IBiprisms substitute, rejects a lookup of a prism
 * name it does not know with ArgumentException.
 */
using System;
using BrimeTor.Servers.Implementation.Optics.BiPrisms;
using BrimeTor.Servers.Implementation.Services;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using NSubstitute;
using NSubstitute.Extensions;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Optics.BiPrisms
{
	[TestFixture]
	public class BiPrismsControllerTests
	{
		private IBiprisms biPrisms;
		private IConfigurationService configurationService;

		[SetUp]
		public void SetUp()
		{
			biPrisms = Substitute.For<IBiprisms>();
			configurationService = Substitute.For<IConfigurationService>();
			configurationService.BiPrismTimeout.Returns(TimeSpan.FromSeconds(5));

		}
		
		[Test]
		public void GetBiPrism_NonExistent_Throws()
		{
			var name = "nonexistent";
			var controller = new BiPrismsController(biPrisms);

			// No prisms are scripted on the substitute, so "nonexistent" has no match, and the
			// expected message must contain that name.
			var argEx = Assert.Throws<ArgumentException>(() => controller.GetBiPrism(name, configurationService));
			Assert.AreEqual($"BiPrism {name} name does not exist.", argEx.Message);
		}
	}
}
