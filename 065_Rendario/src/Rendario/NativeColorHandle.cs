/*
 * Base class that owns a pointer to a native color passed in by a derived constructor. GetInstance
 * hands the pointer back, and Dispose deletes the color and clears the field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Rendario
{
namespace EmdFileStorageNet
{
	public class NativeColorHandle : IDisposable
	{
		private unsafe Rendario.EmdFileStorage.Color* m_instance;

		private unsafe void ReleaseInstance()
		{
			Module1.delete(this.m_instance, 3);
			// Once cleared, GetInstance returns null.
			this.m_instance = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Both branches release, so the outcome is the same whatever disposing is.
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
		/// Stores the pointer as given, with no null check.
		/// </summary>
		protected unsafe NativeColorHandle(Rendario.EmdFileStorage.Color* instance)
		{
			this.m_instance = instance;
		}

		protected unsafe Rendario.EmdFileStorage.Color* GetInstance()
		{
			return this.m_instance;
		}
	}
}
}
