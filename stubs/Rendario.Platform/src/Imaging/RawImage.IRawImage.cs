// Stand-in for the vendor's Rendario.Imaging.RawImage (outside code, not here): the managed image
// is also a generated IRawImage of one channel.
using Rendario.Imaging.gen;

namespace Rendario.Imaging
{
	public partial class RawImage : IRawImage
	{
		RawImageDescriptor IRawImage.Descriptor
		{
			get
			{
				var descriptor = new RawImageDescriptorClass { Width = Descriptor.Width, Height = Descriptor.Height, Channels = 1 };
				descriptor.set_Bits(0, Descriptor.Bits);
				descriptor.set_Encoding(0, Descriptor.Encoding == Encoding.Signed ? RawImageEncoding.REI_SIGNED
					: Descriptor.Encoding == Encoding.Float ? RawImageEncoding.REI_FLOAT : RawImageEncoding.REI_UNSIGNED);
				return descriptor;
			}
		}

		IRawImageDataAccess IRawImage.GetReadAccess() => GetReadAccess<byte>();
	}
}
