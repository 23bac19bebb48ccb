using System;
using System.Runtime.InteropServices;
using Rendario.EmdFileStorage;

/// <summary>
/// Managed bodies of the native calls the C++/CLI layer makes on its value types (image, spectrum, acquisition
/// settings, colour) and on the native heap. The value types keep their native sizes; the fields below lay out
/// their contents.
/// </summary>
internal partial class Module1
{
	private struct ImageFields
	{
		public int Width;
		public int Height;
		public ImagePixelFormat PixelFormat;
		public IntPtr Data;
	}

	private struct SpectrumFields
	{
		public SpectrumEncoding Encoding;
		public int BinCount;
		public IntPtr Data;
		public int Size;
	}

	internal static unsafe void* @new(ulong size)
	{
		return Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer();
	}

	internal static unsafe void delete(void* instance, ulong size)
	{
		Marshal.FreeHGlobal(new IntPtr(instance));
	}

	internal static unsafe void FreeBuffer(void* buffer)
	{
		Marshal.FreeHGlobal(new IntPtr(buffer));
	}

	/// <summary>
	/// Constructs an image over data the caller owns; the image does not copy or free it.
	/// </summary>
	internal static unsafe ImageWrapper* ConstructImage(ImageWrapper* image, int width, int height, ImagePixelFormat pixelFormat, IntPtr data)
	{
		*(ImageFields*)image = new ImageFields { Width = width, Height = height, PixelFormat = pixelFormat, Data = data };
		return image;
	}

	internal static unsafe int GetImageWidth(ImageWrapper* image)
	{
		return ((ImageFields*)image)->Width;
	}

	internal static unsafe int GetImageHeight(ImageWrapper* image)
	{
		return ((ImageFields*)image)->Height;
	}

	internal static unsafe ImagePixelFormat GetImagePixelFormat(ImageWrapper* image)
	{
		return ((ImageFields*)image)->PixelFormat;
	}

	internal static unsafe void* GetImageData(ImageWrapper* image)
	{
		return ((ImageFields*)image)->Data.ToPointer();
	}

	/// <summary>
	/// Allocates a spectrum holding its own copy of the encoded bytes.
	/// </summary>
	internal static unsafe SpectrumWrapper* NewSpectrum(SpectrumEncoding encoding, int binCount, byte[] data)
	{
		SpectrumWrapper* spectrum = (SpectrumWrapper*)@new(24);
		IntPtr copy = Marshal.AllocHGlobal(Math.Max(1, data.Length));
		Marshal.Copy(data, 0, copy, data.Length);
		*(SpectrumFields*)spectrum = new SpectrumFields { Encoding = encoding, BinCount = binCount, Data = copy, Size = data.Length };
		return spectrum;
	}

	/// <summary>
	/// Bytes the bins take in their encoding.
	/// </summary>
	internal static unsafe int GetSpectrumSize(SpectrumWrapper* spectrum)
	{
		SpectrumFields* fields = (SpectrumFields*)spectrum;
		return fields->BinCount * (fields->Encoding == SpectrumEncoding.UINT8 ? 1 : fields->Encoding == SpectrumEncoding.UINT16 ? 2 : 4);
	}

	/// <summary>
	/// Bytes of the encoded data held.
	/// </summary>
	internal static unsafe int GetSpectrumEncodedSize(SpectrumWrapper* spectrum)
	{
		return ((SpectrumFields*)spectrum)->Size;
	}

	internal static unsafe int GetSpectrumBinCount(SpectrumWrapper* spectrum)
	{
		return ((SpectrumFields*)spectrum)->BinCount;
	}

	internal static unsafe void* GetSpectrumData(SpectrumWrapper* spectrum)
	{
		return ((SpectrumFields*)spectrum)->Data.ToPointer();
	}

	internal static unsafe SpectrumEncoding GetSpectrumEncoding(SpectrumWrapper* spectrum)
	{
		return ((SpectrumFields*)spectrum)->Encoding;
	}

	/// <summary>
	/// Frees the spectrum's data; the caller frees the spectrum itself.
	/// </summary>
	internal static unsafe void FreeSpectrumData(SpectrumWrapper* spectrum)
	{
		Marshal.FreeHGlobal(((SpectrumFields*)spectrum)->Data);
	}

	internal static unsafe SpectrumAcquisitionSettings* ConstructSpectrumAcquisitionSettings(SpectrumAcquisitionSettings* settings)
	{
		*settings = default(SpectrumAcquisitionSettings);
		return settings;
	}

	internal static unsafe SpectrumAcquisitionSettings* ConstructSpectrumAcquisitionSettings(SpectrumAcquisitionSettings* settings, SpectrumAcquisitionSettings* other)
	{
		*settings = *other;
		return settings;
	}

	internal static unsafe SpectrumAcquisitionSettings* ojh(SpectrumAcquisitionSettings* settings)
	{
		return settings;
	}

	internal static unsafe void DestroySpectrumAcquisitionSettings(SpectrumAcquisitionSettings* settings)
	{
	}

	internal static unsafe int GetAcquisitionBinCount(SpectrumAcquisitionSettings* settings)
	{
		return *(int*)settings;
	}

	internal static unsafe void SetAcquisitionBinCount(SpectrumAcquisitionSettings* settings, int binCount)
	{
		*(int*)settings = binCount;
	}

	internal static unsafe Rendario.EmdFileStorage.Color* NewColor(System.Drawing.Color color)
	{
		Rendario.EmdFileStorage.Color* native = (Rendario.EmdFileStorage.Color*)@new(3);
		*native = new Rendario.EmdFileStorage.Color { R = color.R, G = color.G, B = color.B };
		return native;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ColorEquals(Rendario.EmdFileStorage.Color* color, Rendario.EmdFileStorage.Color* other)
	{
		return color->R == other->R && color->G == other->G && color->B == other->B;
	}
}
