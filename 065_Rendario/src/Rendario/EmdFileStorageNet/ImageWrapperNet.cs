/*
 * Reads width, height and pixel format from a native image wrapper through Module1 calls,
 * converting the format to its managed enum, and releases the native side on Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	public partial class ImageWrapperNet : IDisposable
	{
		private unsafe ImageWrapper* ptr;

		public unsafe ImageWrapper* NativeWrapperPtr
		{
			get
			{
				return this.ptr;
			}
		}

		public unsafe Int32 Width
		{
			get
			{
				Int32 num = Module1.GetImageWidth(this.ptr);
				// Keeps this reachable until the native read that uses its pointer has finished.
				GC.KeepAlive(this);
				return num;
			}
		}

		public unsafe Int32 Height
		{
			get
			{
				Int32 num = Module1.GetImageHeight(this.ptr);
				GC.KeepAlive(this);
				return num;
			}
		}

		public unsafe ImagePixelFormatNet PixelFormat
		{
			get
			{
				// Reads the native format, then maps it to the managed enum.
				ImagePixelFormatNet imagePixelFormatNet = Module1.ToManagedPixelFormat(Module1.GetImagePixelFormat(this.ptr));
				GC.KeepAlive(this);
				return imagePixelFormatNet;
			}
		}

		/// <summary>
		/// Both branches call ReleaseNative, so a call with disposing false releases the native
		/// side the same way.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseNative();
			}
			else
			{
				this.ReleaseNative();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Dispose has already released the native side, so finalization is suppressed.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
