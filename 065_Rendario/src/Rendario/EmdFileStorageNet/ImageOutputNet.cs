using System.Runtime.CompilerServices;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// Returns the stored proxy; this class never sets it.
	/// </summary>
	public class ImageOutputNet : IImageOutputNet
	{
		private unsafe IImageOutput* ptr;

		private IImageSeriesProxyNet imageSeriesProxy;

		public virtual IImageSeriesProxyNet ImageSeriesProxy
		{
			get
			{
				return this.imageSeriesProxy;
			}
		}
	}
}
