/*
 * P/Invoke declarations into user32.dll for getting a window's system menu and inserting items
 * into it, with flag constants.
 */
using System;
using System.Runtime.InteropServices;

namespace BrimeTor.ServerHost.Utilities
{
	public static class Win32
	{
		public const int MF_SEPARATOR    = 0x00000800;
		public const int MF_BYPOSITION   = 0x00000400;
		public const int SM_SYSCOMMAND   = 0x0112;

		/// <summary>
		/// Passing bRevert as false returns the current menu handle for editing.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

		/// <summary>
		/// With MF_BYPOSITION, wPosition is a zero-based item index.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool InsertMenu(IntPtr hMenu, int wPosition, int wFlags, int wIDNewItem, string lpNewItem);
	}
}
