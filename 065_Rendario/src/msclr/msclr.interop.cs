/*
 * Holds resources that must be freed after data goes to native code: a buffer released through
 * Module1.FreeBuffer, and a string copied to unmanaged UTF-16 memory whose pointer goes into the
 * caller's slot. A context disposes each IDisposable in its clean-up list. The buffer and string
 * classes free their memory for either disposing value, and the context does so only when
 * disposing is true.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr
{
	namespace interop
	{
		internal class context_node_base
		{
		    /// <summary>
		    /// A static flag shared by every subclass, set to true once at type load.
		    /// </summary>
		    public static bool _Needs_Context = true;
		}

		internal class NativeBufferHandle : context_node_base, IDisposable
		{
			private unsafe sbyte* _ptr;

			private unsafe void ReleaseBuffer()
			{
				Module1.FreeBuffer(this._ptr);
				GC.KeepAlive(this);
			}

			[HandleProcessCorruptedStateExceptions]
			protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					// Makes the same call as ReleaseBuffer, so both branches free _ptr.
					Module1.FreeBuffer(this._ptr);
					GC.KeepAlive(this);
				}
				else
				{
					this.ReleaseBuffer();
				}
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
		}

		internal class MarshalledString : context_node_base, IDisposable
		{
			private IntPtr _ip;

			public unsafe MarshalledString(char** _to_object, string _from_object)
			{
				// StringToHGlobalUni copies the string into unmanaged memory as UTF-16 with a
				// terminating null, and gives IntPtr.Zero for a null string.
				IntPtr intPtr = Marshal.StringToHGlobalUni(_from_object);
				this._ip = intPtr;
				*_to_object = (char*)this._ip.ToPointer();
				GC.KeepAlive(this);
			}

			private void shutdown_context()
			{
				// Skips the free when the pointer is IntPtr.Zero, as it is for a null string.
				if (!(this._ip == IntPtr.Zero))
				{
					Marshal.FreeHGlobal(this._ip);
				}
				GC.KeepAlive(this);
			}

			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					this.shutdown_context();
				}
				else
				{
					this.shutdown_context();
				}
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
		}

		internal class marshal_context : IDisposable
		{
			/// <summary>
			/// Entries are disposed in insertion order when the context is disposed, and entries
			/// that aren't IDisposable are skipped.
			/// </summary>
			internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

			private void ReleaseCleanUpList()
			{
				IDisposable disposable;
				LinkedList<object>.Enumerator enumerator = this._clean_up_list.GetEnumerator();
				// An empty list fails the first MoveNext, so nothing is disposed.
				if (enumerator.MoveNext())
				{
					do
					{
						disposable = (enumerator.Current as IDisposable);
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
					while (enumerator.MoveNext());
				}
				GC.KeepAlive(this);
			}

			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				// Only a true disposing releases the list; a false call leaves the entries
				// undisposed.
				if (disposing)
				{
					this.ReleaseCleanUpList();
				}
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
		}
	}
}
