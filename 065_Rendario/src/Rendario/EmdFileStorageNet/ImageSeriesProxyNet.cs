/*
 * Wraps a native image series proxy. It computes one image's byte size from width, height and
 * pixel format, taking bytes per pixel from a static table built once when the type initializes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rendario.Common.Metadata;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	public partial class ImageSeriesProxyNet : IImageSeriesProxyNet
	{
		private unsafe IImageSeriesProxy* ptr;

		private static Dictionary<ImagePixelFormatNet, UInt64> bytesPerPixelMap = InitializeImagePixelFormatMap();

		/// <summary>
		/// The null check comes after the store, but the throw means no object is returned for a
		/// null pointer.
		/// </summary>
		public unsafe ImageSeriesProxyNet(IImageSeriesProxy* wrapper)
		{
			this.ptr = wrapper;
			if (wrapper == null)
			{
				throw new Exception("Invalid pointer to IImageSeriesProxy");
			}
		}

		public virtual UInt64 GetImageSize()
		{
			// Example: a 512 by 512 Uint16 image is 262144 pixels times 2, giving 524288 bytes; an
			// unsupported format throws in GetBytesPerPixel.
			UInt64 width = (UInt64)(this.Width * this.Height);
			return this.GetBytesPerPixel() * width;
		}

		private UInt64 GetBytesPerPixel()
		{
			ImagePixelFormatNet pixelFormat = this.PixelFormat;
			UInt64 item;
			// Only Int16, Uint16, Float32, Int32 and Uint32 are supported; any other format throws.
			if (!ImageSeriesProxyNet.bytesPerPixelMap.ContainsKey(pixelFormat))
			{
				throw new Exception(string.Format("Unsupported PixelFormat: {0}", pixelFormat));
			}
			else
			{
				// The ContainsKey check above means this lookup always finds the format.
				item = ImageSeriesProxyNet.bytesPerPixelMap[pixelFormat];
				GC.KeepAlive(this);
				return item;
			}
		}

		private static Dictionary<ImagePixelFormatNet, UInt64> InitializeImagePixelFormatMap()
		{
			Dictionary<ImagePixelFormatNet, UInt64> imagePixelFormatNets = new Dictionary<ImagePixelFormatNet, UInt64>();
			// Bytes per pixel: 2 for the 16-bit integer formats and 4 for Float32, Int32 and Uint32.
			UInt64 num = 2;
			imagePixelFormatNets.Add(ImagePixelFormatNet.Int16, num);
			UInt64 num1 = 2;
			imagePixelFormatNets.Add(ImagePixelFormatNet.Uint16, num1);
			UInt64 num2 = 4;
			imagePixelFormatNets.Add(ImagePixelFormatNet.Float32, num2);
			UInt64 num3 = 4;
			imagePixelFormatNets.Add(ImagePixelFormatNet.Int32, num3);
			// Uint32 shares num3's value of 4 with Int32.
			imagePixelFormatNets.Add(ImagePixelFormatNet.Uint32, num3);
			return imagePixelFormatNets;
		}
	}
}
