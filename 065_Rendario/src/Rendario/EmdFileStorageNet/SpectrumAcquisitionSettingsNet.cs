/*
 * Owns a native spectrum acquisition settings object. It is built in three ways: constructed in
 * place in a block from Module1.@new, copied the same way from another instance, or adopted from
 * an existing pointer. Dispose destroys and deletes it, then clears the pointer. BinCount reads
 * and writes go straight to the native object and throw once the pointer is null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Rendario.Common;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	public class SpectrumAcquisitionSettingsNet : ISpectrumAcquisitionSettingsNet, IDisposable
	{
		private unsafe SpectrumAcquisitionSettings* ptr;

		public virtual unsafe int BinCount
		{
			get
			{
				SpectrumAcquisitionSettings* settingsPtr = this.ptr;
				// The pointer is null after ReleaseNative, or when allocation returned null.
				if (settingsPtr == null)
				{
					throw new Exception("Accessing already disposed object.");
				}
				else
				{
					int num = Module1.GetAcquisitionBinCount(settingsPtr);
					GC.KeepAlive(this);
					return num;
				}
			}
			set
			{
				SpectrumAcquisitionSettings* settingsPtr = this.ptr;
				if (settingsPtr == null)
				{
					throw new Exception("Accessing already disposed object.");
				}
				else
				{
					Module1.SetAcquisitionBinCount(settingsPtr, value);
					GC.KeepAlive(this);
				}
			}
		}

		public virtual unsafe SpectrumAcquisitionSettings* NativePtr
		{
			get
			{
				return this.ptr;
			}
		}

		public unsafe SpectrumAcquisitionSettingsNet()
		{
			this.ptr = null;
			// The same size, 24, is passed to delete in the finally and in ReleaseNative.
			SpectrumAcquisitionSettings* allocated = (SpectrumAcquisitionSettings*)Module1.@new(24);
			bool constructed = false;
			SpectrumAcquisitionSettings* settings;
			try
			{
				if (allocated != null)
				{
					settings = Module1.ConstructSpectrumAcquisitionSettings(allocated);
				}
				else
				{
					// A null allocation leaves the object with a null pointer, so BinCount then
					// throws.
					settings = null;
				}
				// Set only after the native constructor returns, so if it throws, the finally
				// frees the raw block and the exception propagates.
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(allocated, 24);
				}
			}
			this.ptr = settings;
			GC.KeepAlive(this);
		}

		public unsafe SpectrumAcquisitionSettingsNet(SpectrumAcquisitionSettingsNet other)
		{
			SpectrumAcquisitionSettings* allocated = (SpectrumAcquisitionSettings*)Module1.@new(24);
			bool constructed = false;
			SpectrumAcquisitionSettings* settings;
			try
			{
				if (allocated != null)
				{
					// A null other throws when other.ptr is read inside the try, after allocation,
					// so the finally still frees the block.
					settings = Module1.ConstructSpectrumAcquisitionSettings(allocated, Module1.ojh(other.ptr));
				}
				else
				{
					settings = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(allocated, 24);
				}
			}
			this.ptr = settings;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Takes ownership of settings: Dispose will destroy it and delete it with size 24.
		/// </summary>
		public unsafe SpectrumAcquisitionSettingsNet(SpectrumAcquisitionSettings* settings)
		{
			this.ptr = settings;
			if (settings == null)
			{
				throw new Exception("Invalid pointer to SpectrumAcquisitionSettings");
			}
		}

		private unsafe void ReleaseNative()
		{
			SpectrumAcquisitionSettings* settingsPtr = this.ptr;
			if (settingsPtr != null)
			{
				Module1.DestroySpectrumAcquisitionSettings(settingsPtr);
				Module1.delete(settingsPtr, 24);
			}
			// Clearing the pointer makes a second Dispose do nothing and makes BinCount throw
			// afterwards.
			this.ptr = null;
		}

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
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
