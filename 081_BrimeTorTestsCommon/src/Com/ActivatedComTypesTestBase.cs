using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using NUnit.Framework;

namespace BrimeTor.Tests.Common.Com
{
	/// <summary>
	/// Base fixture of tests that create COM classes without registering them: on Windows it
	/// activates the test assembly's side-by-side manifest (&lt;assembly&gt;.manifest beside it) for the
	/// fixture's run. Where there is no manifest, or no Windows, the types are plain classes and
	/// nothing is activated.
	/// </summary>
	public abstract class ActivatedComTypesTestBase
	{
		private IntPtr activationContext = new IntPtr(-1);
		private IntPtr cookie;

		[OneTimeSetUp]
		public void ActivateComTypes()
		{
			var manifestPath = GetType().Assembly.Location + ".manifest";
			if (Environment.OSVersion.Platform != PlatformID.Win32NT || !File.Exists(manifestPath))
				return;

			var context = new ActCtx { cbSize = Marshal.SizeOf(typeof(ActCtx)), lpSource = manifestPath };
			activationContext = CreateActCtx(ref context);
			if (activationContext == new IntPtr(-1) || !ActivateActCtx(activationContext, out cookie))
				throw new Win32Exception(Marshal.GetLastWin32Error(), $"Activation context from '{manifestPath}' could not be activated.");
		}

		[OneTimeTearDown]
		public void DeactivateComTypes()
		{
			if (activationContext == new IntPtr(-1))
				return;

			DeactivateActCtx(0, cookie);
			ReleaseActCtx(activationContext);
			activationContext = new IntPtr(-1);
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct ActCtx
		{
			public int cbSize;
			public uint dwFlags;
			public string lpSource;
			public ushort wProcessorArchitecture;
			public ushort wLangId;
			public string lpAssemblyDirectory;
			public string lpResourceName;
			public string lpApplicationName;
			public IntPtr hModule;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern IntPtr CreateActCtx(ref ActCtx actctx);

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool ActivateActCtx(IntPtr hActCtx, out IntPtr lpCookie);

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool DeactivateActCtx(int dwFlags, IntPtr lpCookie);

		[DllImport("kernel32.dll")]
		private static extern void ReleaseActCtx(IntPtr hActCtx);
	}
}
