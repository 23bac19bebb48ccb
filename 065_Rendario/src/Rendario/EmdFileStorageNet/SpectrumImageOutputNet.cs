using Rendario.EmdFileStorage;
using System.Runtime.CompilerServices;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// Returns the stored proxy as is; this class never assigns imageProxy.
	/// </summary>
	public class SpectrumImageOutputNet : ISpectrumImageOutputNet
	{
		private unsafe ISpectrumImageOutput* ptr;

		private ISpectrumImageProxyNet imageProxy;

		public virtual ISpectrumImageProxyNet SpectrumImageProxy
		{
			get
			{
				return this.imageProxy;
			}
		}
	}
}
