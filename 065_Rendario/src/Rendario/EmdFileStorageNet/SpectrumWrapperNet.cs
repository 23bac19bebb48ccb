/*
 * Wraps a native spectrum that Module1.NewSpectrum creates from an encoding, a bin count and raw
 * bytes, and that NativeSpectrumHandle owns. The encoding is mapped before the base constructor
 * runs, so an invalid one throws before any native spectrum exists. Accessors read back the
 * encoding, bin count, sizes and a managed copy of the bytes. The static helpers map between
 * managed and native encodings and throw ArgumentException for anything but the four known ones.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	public class SpectrumWrapperNet : NativeSpectrumHandle
	{
		/// <summary>
		/// Holds a copy of the encoded spectrum bytes.
		/// </summary>
		public unsafe SpectrumWrapperNet(SpectrumEncodingNet encoding, int binCount, byte[] data)
			: base(Module1.NewSpectrum(convertEncodingFromNet(encoding), binCount, data))
		{
		}

		public virtual unsafe SpectrumEncodingNet GetSpectrumEncoding()
		{
			SpectrumEncodingNet spectrumEncodingNet;
			// Same mapping as ConvertEncodingToNet; a native value outside the four known
			// encodings throws ArgumentException.
			SpectrumEncoding encoding = Module1.GetSpectrumEncoding(this.GetNative());
			if (encoding == SpectrumEncoding.FLOAT32)
			{
				spectrumEncodingNet = SpectrumEncodingNet.Float32;
			}
			else if (encoding == SpectrumEncoding.UINT8)
			{
				spectrumEncodingNet = SpectrumEncodingNet.UInt8;
			}
			else if (encoding == SpectrumEncoding.UINT16)
			{
				spectrumEncodingNet = SpectrumEncodingNet.UInt16;
			}
			else if (encoding != SpectrumEncoding.UINT32)
			{
				throw new ArgumentException("Invalid encoding");
			}
			else
			{
				spectrumEncodingNet = SpectrumEncodingNet.UInt32;
			}
			GC.KeepAlive(this);
			return spectrumEncodingNet;
		}

		public virtual unsafe byte[] GetData()
		{
			SpectrumWrapper* wrapper = this.GetNative();
			byte* data = (byte*)Module1.GetSpectrumData(wrapper);
			// The array length and the copy length both come from the encoded size, so the copy
			// fills the array exactly.
			byte[] array = new byte[Module1.GetSpectrumEncodedSize(wrapper)];
			int encodedSize = Module1.GetSpectrumEncodedSize(wrapper);
			IntPtr intPtr = new IntPtr(data);
			// Copies native memory into a new managed array, so changing the returned array leaves
			// the native spectrum untouched.
			Marshal.Copy(intPtr, array, 0, encodedSize);
			// Keeps this reachable until the copy from its native data has finished.
			GC.KeepAlive(this);
			return array;
		}

		public virtual unsafe int GetBinCount()
		{
			int binCount = Module1.GetSpectrumBinCount(this.GetNative());
			GC.KeepAlive(this);
			return binCount;
		}

		public virtual unsafe int GetEncodedSize()
		{
			int encodedSize = Module1.GetSpectrumEncodedSize(this.GetNative());
			GC.KeepAlive(this);
			return encodedSize;
		}

		public virtual unsafe int Size()
		{
			int num = Module1.GetSpectrumSize(this.GetNative());
			GC.KeepAlive(this);
			return num;
		}

		public virtual unsafe SpectrumWrapper* GetNative()
		{
			return this.GetInstance();
		}

		public static SpectrumEncodingNet ConvertEncodingToNet(Rendario.EmdFileStorage.SpectrumEncoding encoding)
		{
			if (encoding == SpectrumEncoding.FLOAT32)
			{
				return SpectrumEncodingNet.Float32;
			}
			else if (encoding == SpectrumEncoding.UINT8)
			{
				return SpectrumEncodingNet.UInt8;
			}
			else if (encoding == SpectrumEncoding.UINT16)
			{
				return SpectrumEncodingNet.UInt16;
			}
			else if (encoding != SpectrumEncoding.UINT32)
			{
				throw new ArgumentException("Invalid encoding");
			}
			else
			{
				return SpectrumEncodingNet.UInt32;
			}
		}

		/// <summary>
		/// Used by the constructor; ArgumentException here stops construction before NewSpectrum is
		/// called.
		/// </summary>
		private static SpectrumEncoding convertEncodingFromNet(SpectrumEncodingNet encoding)
		{
			if (encoding == SpectrumEncodingNet.Float32)
			{
				return SpectrumEncoding.FLOAT32;
			}
			else if (encoding == SpectrumEncodingNet.UInt8)
			{
				return SpectrumEncoding.UINT8;
			}
			else if (encoding == SpectrumEncodingNet.UInt16)
			{
				return SpectrumEncoding.UINT16;
			}
			else if (encoding != SpectrumEncodingNet.UInt32)
			{
				throw new ArgumentException("Invalid encoding");
			}
			else
			{
				return SpectrumEncoding.UINT32;
			}
		}
	}
}
