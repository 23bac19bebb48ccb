// Stand-in for the vendor's Rendario.SharedObjects.MicroscopeImage and Rendario.Imaging.AdornedImage
// (outside code, not here): an acquired image and, for an adorned image, its metadata. Disposing it
// disposes the pixels.
using System;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;

namespace Rendario.SharedObjects
{
	public class MicroscopeImage : IDisposable
	{
		public MicroscopeImage(RawImage rawImage)
		{
			RawImage = rawImage;
		}

		public RawImage RawImage { get; }

		public void Dispose()
		{
			RawImage?.Dispose();
		}
	}
}

namespace Rendario.Imaging
{
	public class AdornedImage : SharedObjects.MicroscopeImage
	{
		public AdornedImage(RawImage rawImage, IMetadataQuantified metadata) : base(rawImage)
		{
			Metadata = metadata;
		}

		public IMetadataQuantified Metadata { get; }
	}
}
