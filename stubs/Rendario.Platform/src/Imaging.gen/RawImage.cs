// Stand-in for the vendor's generated imaging COM types, Rendario.Imaging.gen (IRawImage,
// RawImageDescriptor, RawImageDescriptorClass, RawImageEncoding, RawImageClass) (outside code, not
// here): an image described per channel by bits and encoding, its pixels in one unmanaged, tightly
// packed buffer (row after row). Spellings of the same encoding are aliases.
using System;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
	public enum RawImageEncoding
	{
		REI_UNSIGNED = 0,
		RawImageEncodingUnsigned = REI_UNSIGNED,
		REI_SIGNED = 1,
		RawImageEncodingSigned = REI_SIGNED,
		REI_FLOAT = 2,
		RawImageEncodingFloat = REI_FLOAT
	}

	public interface RawImageDescriptor
	{
		int Width { get; set; }

		int Height { get; set; }

		int Channels { get; set; }

		int get_Bits(int channel);

		void set_Bits(int channel, int bits);

		RawImageEncoding get_Encoding(int channel);

		void set_Encoding(int channel, RawImageEncoding encoding);
	}

	public class RawImageDescriptorClass : RawImageDescriptor
	{
		private int[] bits = new int[0];
		private RawImageEncoding[] encodings = new RawImageEncoding[0];

		public int Width { get; set; }

		public int Height { get; set; }

		/// <summary>
		/// Setting the channel count keeps the bits and encodings of the channels that remain.
		/// </summary>
		public int Channels
		{
			get => bits.Length;
			set
			{
				Array.Resize(ref bits, value);
				Array.Resize(ref encodings, value);
			}
		}

		public int get_Bits(int channel) => bits[channel];

		public void set_Bits(int channel, int value) => bits[channel] = value;

		public RawImageEncoding get_Encoding(int channel) => encodings[channel];

		public void set_Encoding(int channel, RawImageEncoding value) => encodings[channel] = value;
	}

	/// <summary>
	/// Read access to the pixels; Ptr(row) points at the first pixel of that row.
	/// </summary>
	public interface IRawImageDataAccess
	{
		IntPtr Ptr(int row);
	}

	public interface IRawImage
	{
		RawImageDescriptor Descriptor { get; }

		IRawImageDataAccess GetReadAccess();
	}

	/// <summary>
	/// A raw image that owns its pixel buffer, zeroed on creation.
	/// </summary>
	public class RawImageClass : IRawImage, IDisposable
	{
		private IntPtr buffer;

		public RawImageClass(RawImageDescriptor descriptor)
		{
			Descriptor = descriptor;
			int length = Stride * descriptor.Height;
			buffer = Marshal.AllocHGlobal(Math.Max(length, 1));
			Marshal.Copy(new byte[length], 0, buffer, length);
		}

		public RawImageDescriptor Descriptor { get; }

		/// <summary>
		/// Bytes of one row: the width times the bytes of all channels of a pixel.
		/// </summary>
		public int Stride
		{
			get
			{
				int bitsPerPixel = 0;
				for (int channel = 0; channel < Descriptor.Channels; channel++)
					bitsPerPixel += Descriptor.get_Bits(channel);
				return Descriptor.Width * bitsPerPixel / 8;
			}
		}

		public IRawImageDataAccess GetReadAccess()
		{
			if (buffer == IntPtr.Zero)
				throw new ObjectDisposedException(nameof(RawImageClass));
			return new DataAccess(this);
		}

		public void Dispose()
		{
			if (buffer != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(buffer);
				buffer = IntPtr.Zero;
			}
		}

		private class DataAccess : IRawImageDataAccess
		{
			private readonly RawImageClass image;

			public DataAccess(RawImageClass image)
			{
				this.image = image;
			}

			public IntPtr Ptr(int row) => image.buffer + row * image.Stride;
		}
	}
}
