// Stand-in for the vendor's managed spectrum, Rendario.Imaging.Spectrum (outside code, not here): a
// spectrum of BinCount bins of one unsigned encoding, held in unmanaged memory.
using System;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.Spectrum
{
	/// <summary>
	/// Callers spell the members three ways; the spellings of one encoding are aliases.
	/// </summary>
	public enum SpectrumEncoding
	{
		SpectrumEncodingUnknown = 0,
		UInt8 = 1,
		uint8 = UInt8,
		SpectrumEncodingUint8 = UInt8,
		UInt16 = 2,
		uint16 = UInt16,
		SpectrumEncodingUint16 = UInt16,
		UInt32 = 3,
		uint32 = UInt32,
		SpectrumEncodingUint32 = UInt32
	}

	public class EdxSpectrumAcquisitionInfo
	{
	}

	/// <summary>
	/// Energy scale of a spectrum: bin i is at Offset + (i - StartChannel) * Dispersion eV.
	/// </summary>
	public class SpectrumInfo
	{
		public SpectrumInfo(double dispersion, double offset, double startChannel, EdxSpectrumAcquisitionInfo acquisitionInfo)
		{
			Dispersion = dispersion;
			Offset = offset;
			StartChannel = startChannel;
			AcquisitionInfo = acquisitionInfo;
		}

		public double Dispersion { get; }

		public double Offset { get; }

		public double StartChannel { get; }

		public EdxSpectrumAcquisitionInfo AcquisitionInfo { get; }
	}

	public class Spectrum : IDisposable
	{
		private IntPtr data;

		public Spectrum(SpectrumEncoding encoding, int binCount, SpectrumInfo info)
		{
			if (BytesPerBin(encoding) == 0)
				throw new NotSupportedException($"Spectrum encoding {encoding} is not supported.");
			Encoding = encoding;
			BinCount = binCount;
			Info = info;
			int length = Math.Max(1, binCount * BytesPerBin(encoding));
			data = Marshal.AllocHGlobal(length);
			for (int i = 0; i < length; i++)
				Marshal.WriteByte(data, i, 0);
		}

		public SpectrumEncoding Encoding { get; }

		public int BinCount { get; }

		public SpectrumInfo Info { get; }

		/// <summary>
		/// Read and write access to the bins as T, whose size must be the encoding's bin size.
		/// </summary>
		public DataAccess<T> GetDataAccess<T>() where T : struct
		{
			if (data == IntPtr.Zero)
				throw new ObjectDisposedException(nameof(Spectrum));
			if (Marshal.SizeOf<T>() != BytesPerBin(Encoding))
				throw new InvalidOperationException($"{typeof(T).Name} does not match the spectrum encoding {Encoding}.");
			return new DataAccess<T>(this);
		}

		/// <summary>
		/// A new spectrum with the same bins and scale.
		/// </summary>
		public Spectrum Clone()
		{
			var copy = new Spectrum(Encoding, BinCount, Info);
			for (int i = 0; i < BinCount * BytesPerBin(Encoding); i++)
				Marshal.WriteByte(copy.data, i, Marshal.ReadByte(data, i));
			return copy;
		}

		public void Dispose()
		{
			if (data != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(data);
				data = IntPtr.Zero;
			}
			GC.SuppressFinalize(this);
		}

		~Spectrum()
		{
			if (data != IntPtr.Zero)
				Marshal.FreeHGlobal(data);
		}

		private static int BytesPerBin(SpectrumEncoding encoding)
		{
			switch (encoding)
			{
				case SpectrumEncoding.UInt8: return 1;
				case SpectrumEncoding.UInt16: return 2;
				case SpectrumEncoding.UInt32: return 4;
				default: return 0;
			}
		}

		public class DataAccess<T> : IDisposable where T : struct
		{
			private readonly Spectrum spectrum;
			private readonly int size = Marshal.SizeOf<T>();

			internal DataAccess(Spectrum spectrum)
			{
				this.spectrum = spectrum;
			}

			public T this[int bin]
			{
				get => Marshal.PtrToStructure<T>(Address(bin));
				set => Marshal.StructureToPtr(value, Address(bin), false);
			}

			public void Dispose()
			{
			}

			private IntPtr Address(int bin)
			{
				if (bin < 0 || bin >= spectrum.BinCount)
					throw new ArgumentOutOfRangeException(nameof(bin), bin, "No such bin.");
				return spectrum.data + bin * size;
			}
		}
	}
}
