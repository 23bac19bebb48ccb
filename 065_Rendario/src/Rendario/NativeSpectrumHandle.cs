/*
 * Base class holding a pointer to a native spectrum, set by a derived constructor and returned by
 * GetInstance for SpectrumWrapperNet's native calls. Dispose calls ReleaseInstance whether or not
 * it comes from the public Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Rendario
{
namespace EmdFileStorageNet
{
	public partial class NativeSpectrumHandle : IDisposable
	{
		/// <summary>
		/// Native spectrum owned by this handle; ReleaseInstance releases it on Dispose.
		/// </summary>
		private unsafe Rendario.EmdFileStorage.SpectrumWrapper* m_instance;

		protected unsafe Rendario.EmdFileStorage.SpectrumWrapper* GetInstance()
		{
			return this.m_instance;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseInstance();
			}
			else
			{
				this.ReleaseInstance();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Stores the pointer as given, with no null check, so GetInstance can return null.
		/// </summary>
		protected unsafe NativeSpectrumHandle(Rendario.EmdFileStorage.SpectrumWrapper* instance)
		{
			this.m_instance = instance;
		}
	}
}
}
