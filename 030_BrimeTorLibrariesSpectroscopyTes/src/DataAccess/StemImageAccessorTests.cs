/*
 * Checks that building a StemImageAccessor with a scan area makes the filter factory create
 * exactly one cut filter for that area.
 */
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using Rendario.Imaging.gen.Pipeline;
using NSubstitute;
using NUnit.Framework;
using System.Drawing;

namespace BrimeTor.Libraries.Spectroscopy.Tests.DataAccess
{
	[TestFixture]
	public class StemImageAccessorTests
	{
		private IFilterFactory filterFactory;

		[SetUp]
		public void SetUp()
		{
			// A fresh substitute per test keeps Received counts from carrying over between tests.
			filterFactory = Substitute.For<IFilterFactory>();
		}

		private StemImageAccessor CreateStemImageAccessor(RectangleF? rectangleScanArea = null)
		{
			return new StemImageAccessor(Substitute.For<IPipelineSource>(), filterFactory, (string)null, rectangleScanArea);
		}

		[Test]
		public void CreateStemImageAccessor_CreatesCutFilterIfSelectedAreaIsUsed()
		{
			var region = new RectangleF(0, 0, 100, 100);

			CreateStemImageAccessor(region);

			// The source is matched with Arg.Any because the helper does not keep its substitute.
			filterFactory.Received(1).CreateCutFilter(Arg.Any<IPipelineSource>(), Arg.Is(region));
		}
	}
}
