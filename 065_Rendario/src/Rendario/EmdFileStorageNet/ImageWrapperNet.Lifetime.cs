using System;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	public partial class ImageWrapperNet
	{
		/// <summary>
		/// Wraps width x height pixels at data, which the caller owns and keeps valid while the image is used.
		/// </summary>
		public unsafe ImageWrapperNet(int width, int height, ImagePixelFormatNet pixelFormat, IntPtr data)
		{
			ImagePixelFormat nativePixelFormat = Module1.ToNativePixelFormat(pixelFormat);
			this.ptr = Module1.ConstructImage((ImageWrapper*)Module1.@new(32), width, height, nativePixelFormat, data);
		}

		private unsafe void ReleaseNative()
		{
			if (this.ptr != null)
			{
				Module1.delete(this.ptr, 32);
				this.ptr = null;
			}
		}
	}
}
