// Stand-in for the vendor's Rendario.Imaging.RawImage (outside code, not here): an image that holds
// its pixels in one unmanaged, tightly packed buffer (row after row, Bits/8 bytes per pixel).
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Rendario.Imaging
{
	public partial class RawImage : IDisposable
	{
		public enum Encoding
		{
			Unsigned = 0,
			Mono = Unsigned,
			Signed = 1,
			Float = 2,
			Rgb = 3,
			ColorRgb = Rgb,
			Bgr = 4,
			Emi = Bgr
		}

		public enum Access
		{
			Read = 0,
			ReadWrite = 1
		}

		public class DescriptorData
		{
			public DescriptorData(Size size, int bits, Encoding encoding)
			{
				Size = size;
				Bits = bits;
				Encoding = encoding;
			}

			public DescriptorData(int width, int height, int bits, Encoding encoding)
				: this(new Size(width, height), bits, encoding)
			{
			}

			public Size Size { get; }

			public int Width => Size.Width;

			public int Height => Size.Height;

			public int Bits { get; }

			public Encoding Encoding { get; }
		}

		/// <summary>
		/// Accessor over the pixel buffer; Ptr(row) points at the first pixel of that row.
		/// </summary>
		public class DataAccess<T> : IDisposable, Rendario.Imaging.gen.IRawImageDataAccess
		{
			private readonly RawImage image;

			internal DataAccess(RawImage image)
			{
				this.image = image;
			}

			public IntPtr Ptr(int row)
			{
				image.CheckNotDisposed();
				return image.buffer + row * image.Stride;
			}

			public void Dispose()
			{
			}
		}

		private IntPtr buffer;

		public RawImage(DescriptorData descriptor, Access access)
		{
			if (descriptor.Bits <= 0 || descriptor.Bits % 8 != 0)
				throw new NotSupportedException($"{descriptor.Bits} bits per pixel are not supported.");
			Descriptor = descriptor;
			ImageAccess = access;
			int length = Stride * descriptor.Height;
			buffer = Marshal.AllocHGlobal(Math.Max(length, 1));
			for (int i = 0; i < length; i++)
				Marshal.WriteByte(buffer, i, 0);
		}

		public RawImage(int width, int height, Encoding encoding, int bits, Access access)
			: this(new DescriptorData(width, height, bits, encoding), access)
		{
		}

		public DescriptorData Descriptor { get; }

		public Access ImageAccess { get; }

		public Size Size => Descriptor.Size;

		internal int BytesPerPixel => Descriptor.Bits / 8;

		internal int Stride => Descriptor.Width * BytesPerPixel;

		public DataAccess<T> GetReadAccess<T>()
		{
			CheckNotDisposed();
			return new DataAccess<T>(this);
		}

		public DataAccess<T> GetWriteAccess<T>()
		{
			CheckNotDisposed();
			if (ImageAccess != Access.ReadWrite)
				throw new InvalidOperationException("The image is read-only.");
			return new DataAccess<T>(this);
		}

		/// <summary>
		/// Lowest and highest value a pixel of this image can hold.
		/// </summary>
		internal void GetValueRange(out double min, out double max)
		{
			int bits = Descriptor.Bits;
			if (Descriptor.Encoding == Encoding.Float)
			{
				min = double.MinValue;
				max = double.MaxValue;
			}
			else if (Descriptor.Encoding == Encoding.Signed)
			{
				min = -Math.Pow(2d, bits - 1);
				max = Math.Pow(2d, bits - 1) - 1;
			}
			else
			{
				min = 0;
				max = Math.Pow(2d, bits) - 1;
			}
		}

		internal double GetValue(int x, int y)
		{
			CheckNotDisposed();
			IntPtr p = buffer + y * Stride + x * BytesPerPixel;
			bool signed = Descriptor.Encoding == Encoding.Signed;
			switch (Descriptor.Bits)
			{
				case 8: return signed ? (sbyte)Marshal.ReadByte(p) : Marshal.ReadByte(p);
				case 16: return signed ? Marshal.ReadInt16(p) : (ushort)Marshal.ReadInt16(p);
				case 32:
					if (Descriptor.Encoding == Encoding.Float) return BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(p)), 0);
					return signed ? Marshal.ReadInt32(p) : (uint)Marshal.ReadInt32(p);
				case 64: return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(p));
				default: return Marshal.ReadByte(p);
			}
		}

		/// <summary>
		/// Writes a value, rounded and clamped to what the pixel type holds.
		/// </summary>
		internal void SetValue(int x, int y, double value)
		{
			CheckNotDisposed();
			GetValueRange(out double min, out double max);
			if (Descriptor.Encoding != Encoding.Float)
				value = Math.Round(value);
			value = Math.Max(min, Math.Min(max, value));
			IntPtr p = buffer + y * Stride + x * BytesPerPixel;
			bool signed = Descriptor.Encoding == Encoding.Signed;
			switch (Descriptor.Bits)
			{
				case 8: Marshal.WriteByte(p, signed ? (byte)(sbyte)value : (byte)value); break;
				case 16: Marshal.WriteInt16(p, signed ? (short)value : (short)(ushort)value); break;
				case 32:
					if (Descriptor.Encoding == Encoding.Float) Marshal.WriteInt32(p, BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0));
					else Marshal.WriteInt32(p, signed ? (int)value : (int)(uint)value);
					break;
				case 64: Marshal.WriteInt64(p, BitConverter.DoubleToInt64Bits(value)); break;
				default:
					for (int i = 0; i < BytesPerPixel; i++)
						Marshal.WriteByte(p, i, (byte)value);
					break;
			}
		}

		internal void CheckNotDisposed()
		{
			if (buffer == IntPtr.Zero)
				throw new ObjectDisposedException(nameof(RawImage));
		}

		public void Dispose()
		{
			if (buffer != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(buffer);
				buffer = IntPtr.Zero;
			}
			GC.SuppressFinalize(this);
		}

		~RawImage()
		{
			if (buffer != IntPtr.Zero)
				Marshal.FreeHGlobal(buffer);
		}
	}
}
