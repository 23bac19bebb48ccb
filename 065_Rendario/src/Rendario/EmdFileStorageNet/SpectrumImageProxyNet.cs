/*
 * Stores a native spectrum image proxy pointer as given, with no null check.
 */
using System.Runtime.CompilerServices;
using Rendario.Common.Metadata;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	public partial class SpectrumImageProxyNet : ISpectrumImageProxyNet
	{
		private unsafe ISpectrumImageProxy* ptr;

		public unsafe SpectrumImageProxyNet(ISpectrumImageProxy* proxy)
		{
			this.ptr = proxy;
		}
	}
}
