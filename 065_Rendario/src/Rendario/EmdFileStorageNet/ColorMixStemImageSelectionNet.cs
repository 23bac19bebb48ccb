/*
 * Pairs an EmdGroup with an image output and a color; the color getter returns the cached value,
 * which stays null until first set.
 */
using System.Runtime.CompilerServices;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// Returns the image output given at construction.
	/// </summary>
	public class ColorMixStemImageSelectionNet : IColorMixStemImageSelectionNet
	{
		private unsafe IColorMixStemImageSelection* m_ptr;

		private IImageOutputNet imageOutput;

		private readonly EmdGroup group;

		private IColorNet color;

		internal ColorMixStemImageSelectionNet(EmdGroup group, IImageOutputNet imageOutput)
		{
			this.group = group;
			this.imageOutput = imageOutput;
		}

		public virtual IColorNet IColor
		{
			get
			{
				return this.color;
			}
			set
			{
				// Writes to the group first, so if WriteColor throws, the cached color keeps its
				// old value.
				ColorMixNet.WriteColor(this.group, value);
				this.color = value;
			}
		}

		public virtual IImageOutputNet ImageOutput
		{
			get
			{
				return this.imageOutput;
			}
		}
	}
}
