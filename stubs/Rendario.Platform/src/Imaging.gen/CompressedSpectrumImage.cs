// Stand-in for the vendor's generated spectrum image, Rendario.Imaging.gen.Spectrum (outside code,
// not here): one EDS spectrum per scan pixel, kept sparse (only bins that counted).
using System.Collections.Generic;
using System.IO;
using Rendario.Applications.Common.Types;

namespace Rendario.Imaging.gen.Spectrum
{
	public interface ICompressedSpectrumImage
	{
		int Width { get; }

		int Height { get; }

		int BinCount { get; }

		/// <summary>
		/// Counts of one bin at one pixel.
		/// </summary>
		uint GetCount(int x, int y, int bin);

		/// <summary>
		/// Writes width, height and bin count (Int32 each), then per pixel, row by row, the number of
		/// bins that counted (Int32) followed by each such bin (UInt16) with its count (UInt32).
		/// </summary>
		void Serialize(ISequentialStream stream);
	}

	public class CompressedSpectrumImageClass : ICompressedSpectrumImage
	{
		private readonly SortedDictionary<int, uint>[] pixels;

		public CompressedSpectrumImageClass(int width, int height, int binCount)
		{
			Width = width;
			Height = height;
			BinCount = binCount;
			pixels = new SortedDictionary<int, uint>[width * height];
		}

		public int Width { get; }

		public int Height { get; }

		public int BinCount { get; }

		public void AddCount(int x, int y, int bin)
		{
			var pixel = pixels[y * Width + x] ?? (pixels[y * Width + x] = new SortedDictionary<int, uint>());
			pixel.TryGetValue(bin, out uint count);
			pixel[bin] = count + 1;
		}

		public uint GetCount(int x, int y, int bin)
		{
			var pixel = pixels[y * Width + x];
			return pixel != null && pixel.TryGetValue(bin, out uint count) ? count : 0;
		}

		public void Serialize(ISequentialStream stream)
		{
			using (var memory = new MemoryStream())
			using (var writer = new BinaryWriter(memory))
			{
				writer.Write(Width);
				writer.Write(Height);
				writer.Write(BinCount);
				foreach (var pixel in pixels)
				{
					writer.Write(pixel?.Count ?? 0);
					foreach (var bin in pixel ?? new SortedDictionary<int, uint>())
					{
						writer.Write((ushort)bin.Key);
						writer.Write(bin.Value);
					}
				}
				writer.Flush();
				stream.Write(memory.ToArray(), (int)memory.Length);
			}
		}
	}
}
