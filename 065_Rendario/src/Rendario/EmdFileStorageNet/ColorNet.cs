/*
 * Wraps a native color from Module1.NewColor that NativeColorHandle owns. The color is read back
 * as a System.Drawing.Color and compared either on red, green and blue or through the native
 * compare.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.EmdFileStorageNet
{
	public class ColorNet : NativeColorHandle, IColorNet
	{
		public unsafe ColorNet(System.Drawing.Color color)
			: base(Module1.NewColor(color))
		{
		}

		public virtual unsafe System.Drawing.Color Color
		{
			get
			{
				Rendario.EmdFileStorage.Color* instance = this.GetNativeColor();
				// The three-argument FromArgb sets alpha to 255, so the result is always opaque.
				return System.Drawing.Color.FromArgb(instance->R, instance->G, instance->B);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Equals(System.Drawing.Color color)
		{
			System.Drawing.Color own = this.Color;
			// Alpha is ignored, so a half-transparent red equals an opaque red.
			return own.R == color.R && own.G == color.G && own.B == color.B;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Equals(IColorNet color)
		{
			Rendario.EmdFileStorage.Color* instance = this.GetNativeColor();
			bool flag = Module1.ColorEquals(instance, color.GetNativeColor());
			// Keeps this reachable until the native compare using its pointer has returned.
			GC.KeepAlive(this);
			return flag;
		}

		public virtual unsafe Rendario.EmdFileStorage.Color* GetNativeColor()
		{
			return this.GetInstance();
		}
	}
}
