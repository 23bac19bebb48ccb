using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// Colour whose equality check is delegated to the native comparison.
	/// </summary>
	public class ColorNet : NativeColorHandle, IColorNet
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Equals(IColorNet color)
		{
			Rendario.EmdFileStorage.Color* instance = this.GetNativeColor();
			// The argument must not be null; its native pointer is used directly in the
			// comparison.
			bool flag = Module1.jlg(instance, color.GetNativeColor());
			GC.KeepAlive(this);
			return flag;
		}

		public virtual unsafe Rendario.EmdFileStorage.Color* GetNativeColor()
		{
			return this.GetInstance();
		}
	}
}
