/*
 * Holds an image series proxy passed to an internal constructor, so only this assembly creates
 * one, and exposes it read-only.
 */
using System.Runtime.CompilerServices;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// Returns the proxy given at construction.
	/// </summary>
	public class ImageOutputNet : IImageOutputNet
	{
		private unsafe IImageOutput* ptr;

		private IImageSeriesProxyNet imageSeriesProxy;

		internal ImageOutputNet(IImageSeriesProxyNet imageSeriesProxy)
		{
			this.imageSeriesProxy = imageSeriesProxy;
		}

		public virtual IImageSeriesProxyNet ImageSeriesProxy
		{
			get
			{
				return this.imageSeriesProxy;
			}
		}
	}
}
