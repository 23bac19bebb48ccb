using System.Runtime.CompilerServices;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// Returns the stored image output; this class never sets it.
	/// </summary>
	public class ColorMixStemImageSelectionNet : IColorMixStemImageSelectionNet
	{
		private unsafe IColorMixStemImageSelection* m_ptr;

		private IImageOutputNet imageOutput;

		public virtual IImageOutputNet ImageOutput
		{
			get
			{
				return this.imageOutput;
			}
		}
	}
}
