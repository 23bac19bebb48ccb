/*
 * Holds a spectrum image proxy passed to an internal constructor and returns it through a
 * read-only property, with no native call.
 */
using Rendario.EmdFileStorage;
using System.Runtime.CompilerServices;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// Returns the proxy given at construction as is.
	/// </summary>
	public class SpectrumImageOutputNet : ISpectrumImageOutputNet
	{
		private unsafe ISpectrumImageOutput* ptr;

		private ISpectrumImageProxyNet imageProxy;

		internal SpectrumImageOutputNet(ISpectrumImageProxyNet imageProxy)
		{
			this.imageProxy = imageProxy;
		}

		public virtual ISpectrumImageProxyNet SpectrumImageProxy
		{
			get
			{
				return this.imageProxy;
			}
		}
	}
}
