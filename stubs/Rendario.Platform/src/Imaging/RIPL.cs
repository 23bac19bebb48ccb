// Stand-in for the vendor's Rendario.Imaging.RIPL image processing library (outside code, not here):
// the drawing, arithmetic, filter, noise and recoding operations its callers use, done on the pixels.
using System;
using System.Drawing;

namespace Rendario.Imaging
{
	public class RIPL : IDisposable
	{
		public RIPL()
		{
			Basic = new BasicOperations();
			Filters = new FilterOperations();
			Noise = new NoiseOperations();
			Conversions = new ConversionOperations();
		}

		public BasicOperations Basic { get; }

		public FilterOperations Filters { get; }

		public NoiseOperations Noise { get; }

		public ConversionOperations Conversions { get; }

		public void Dispose()
		{
		}

		private static void CheckSameSize(RawImage source, RawImage destination)
		{
			if (source.Size != destination.Size)
				throw new ArgumentException("Source and destination images differ in size.");
		}

		private static void Map(RawImage source, RawImage destination, Func<double, double> operation)
		{
			CheckSameSize(source, destination);
			for (int y = 0; y < source.Size.Height; y++)
				for (int x = 0; x < source.Size.Width; x++)
					destination.SetValue(x, y, operation(source.GetValue(x, y)));
		}

		public class BasicOperations
		{
			/// <summary>
			/// Sets every pixel to the value.
			/// </summary>
			public void SetTo(RawImage image, double value)
			{
				SetTo(image, value, new Rectangle(Point.Empty, image.Size));
			}

			/// <summary>
			/// Sets the pixels inside the region (clipped to the image) to the value.
			/// </summary>
			public void SetTo(RawImage image, double value, Rectangle roi)
			{
				roi.Intersect(new Rectangle(Point.Empty, image.Size));
				for (int y = roi.Top; y < roi.Bottom; y++)
					for (int x = roi.Left; x < roi.Right; x++)
						image.SetValue(x, y, value);
			}

			/// <summary>
			/// destination = source / value
			/// </summary>
			public void Divide(RawImage source, double value, RawImage destination)
			{
				if (value == 0)
					throw new DivideByZeroException();
				Map(source, destination, v => source.Descriptor.Encoding == RawImage.Encoding.Float ? v / value : Math.Floor(v / value));
			}

			/// <summary>
			/// destination = value - source
			/// </summary>
			public void ReverseSubtract(RawImage source, double value, RawImage destination)
			{
				Map(source, destination, v => value - v);
			}
		}

		public class FilterOperations
		{
			/// <summary>
			/// Separable Gaussian blur with the given sigma; borders are clamped.
			/// </summary>
			public void Gauss(RawImage source, double sigma, RawImage destination)
			{
				CheckSameSize(source, destination);
				int radius = Math.Max(1, (int)Math.Ceiling(3 * sigma));
				double[] kernel = new double[2 * radius + 1];
				double sum = 0;
				for (int i = -radius; i <= radius; i++)
				{
					kernel[i + radius] = Math.Exp(-(i * i) / (2 * sigma * sigma));
					sum += kernel[i + radius];
				}
				for (int i = 0; i < kernel.Length; i++)
					kernel[i] /= sum;

				int width = source.Size.Width, height = source.Size.Height;
				double[] pixels = new double[width * height];
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
						pixels[y * width + x] = source.GetValue(x, y);
				double[] rows = new double[width * height];
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
					{
						double value = 0;
						for (int k = -radius; k <= radius; k++)
							value += kernel[k + radius] * pixels[y * width + Math.Max(0, Math.Min(width - 1, x + k))];
						rows[y * width + x] = value;
					}
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
					{
						double value = 0;
						for (int k = -radius; k <= radius; k++)
							value += kernel[k + radius] * rows[Math.Max(0, Math.Min(height - 1, y + k)) * width + x];
						destination.SetValue(x, y, value);
					}
			}
		}

		public class NoiseOperations
		{
			private readonly Random random = new Random();

			/// <summary>
			/// Adds zero-mean Gaussian noise with the given standard deviation.
			/// </summary>
			public void Gauss(RawImage source, double sigma, RawImage destination)
			{
				Map(source, destination, v =>
				{
					double u1 = 1.0 - random.NextDouble();
					double u2 = random.NextDouble();
					return v + sigma * Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
				});
			}
		}

		public class ConversionOperations
		{
			/// <summary>
			/// Returns a new image of the given descriptor holding the source's values (clamped to
			/// the new pixel type).
			/// </summary>
			public RawImage Recode(RawImage source, RawImage.DescriptorData descriptor)
			{
				var result = new RawImage(descriptor, RawImage.Access.ReadWrite);
				try
				{
					Map(source, result, v => v);
				}
				catch
				{
					result.Dispose();
					throw;
				}
				return result;
			}
		}
	}
}
