// Stand-in for the vendor's generated pipeline filters, Rendario.Imaging.gen.Pipeline and
// Rendario.Imaging.gen.RIA (outside code, not here): filters connected to a detector output that
// quantify EDS events into a spectrum image or a spectrum, crop images, hand out the data as it
// arrives, and measure the shift of each image against the first.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Rendario.Common.gen;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.gen.RIA;
using Rendario.Imaging.gen.Spectrum;
using Rendario.Imaging.Pipeline;

namespace Rendario.Imaging.gen.RIA
{
	public interface IShiftResult
	{
		/// <summary>
		/// Shift in pixels of the image against the reference image.
		/// </summary>
		float dx { get; }

		float dy { get; }

		/// <summary>
		/// 0 (no match) to 1 (perfect match).
		/// </summary>
		float Confidence { get; }
	}
}

namespace Rendario.Imaging.gen.Pipeline
{
	/// <summary>
	/// An output of a detector context or a filter.
	/// </summary>
	public interface IPipelineSource
	{
	}

	public interface IPipelineInput
	{
		void Connect(IPipelineSource pipelineSource);
	}

	public enum ImageRegistrationMethod
	{
		Phase = 0
	}

	public interface IEdxQuantificationFilter
	{
		IPipelineInput Input { get; }
	}

	public interface EdxQuantificationFilter : IEdxQuantificationFilter
	{
		/// <summary>
		/// The spectrum image of all events received, frames summed; null before the first.
		/// </summary>
		ICompressedSpectrumImage SpectrumImage { get; }
	}

	public class EdxQuantificationFilterClass : EdxQuantificationFilter
	{
		private CompressedSpectrumImageClass spectrumImage;

		public EdxQuantificationFilterClass()
		{
			Input = new PipelineInput(Receive);
		}

		public IPipelineInput Input { get; }

		public ICompressedSpectrumImage SpectrumImage => spectrumImage;

		private void Receive(PipelineData data)
		{
			if (data.EventStream == null || data.ScanSize.IsEmpty)
				return;
			var size = data.ScanSize;
			spectrumImage = spectrumImage ?? new CompressedSpectrumImageClass(size.Width, size.Height, data.BinCount);
			PipelineSource.ForEachEvent(data, (pixel, bin) =>
			{
				pixel %= size.Width * size.Height;
				spectrumImage.AddCount(pixel % size.Width, pixel / size.Width, bin);
			});
		}
	}

	public interface IEdxSpectrumQuantificationFilter
	{
		IPipelineInput Input { get; }
	}

	public interface EdxSpectrumQuantificationFilter : IEdxSpectrumQuantificationFilter
	{
		/// <summary>
		/// Copy of the sum spectrum of all events received (UInt32 bins).
		/// </summary>
		Rendario.Imaging.Spectrum.Spectrum GetSpectrum();

		IMetadata GetSpectrumMetadata();
	}

	public class EdxSpectrumQuantificationFilterClass : EdxSpectrumQuantificationFilter
	{
		private readonly StreamRenderFilter renderFilter = new StreamRenderFilter();
		private readonly SnapshotFilter snapshotFilter = new SnapshotFilter();

		public EdxSpectrumQuantificationFilterClass()
		{
			snapshotFilter.Input.Connect(renderFilter.Output);
		}

		public IPipelineInput Input => renderFilter.Input;

		public Rendario.Imaging.Spectrum.Spectrum GetSpectrum() => snapshotFilter.GetSpectrum();

		public IMetadata GetSpectrumMetadata() => snapshotFilter.GetSpectrumMetadata();
	}

	public interface CutFilter
	{
		IPipelineInput Input { get; }

		/// <summary>
		/// Part of each image that is passed on, relative (0..1).
		/// </summary>
		RectangleFloat CutRelative { get; set; }

		IPipelineSource Output { get; }
	}

	public class CutFilterClass : CutFilter
	{
		private readonly PipelineSource output = new PipelineSource();

		public CutFilterClass()
		{
			Input = new PipelineInput(Receive);
		}

		public IPipelineInput Input { get; }

		public RectangleFloat CutRelative { get; set; }

		public IPipelineSource Output => output;

		private void Receive(PipelineData data)
		{
			if (data.Image == null || CutRelative == null)
			{
				output.Publish(data);
				return;
			}
			using (var cut = PipelineSource.Cut(data.Image, CutRelative.left, CutRelative.top, CutRelative.right, CutRelative.bottom))
				output.Publish(new PipelineData(data.FrameIndex, data.Metadata) { Image = cut });
		}
	}

	public interface IDataAccessFilter
	{
		IPipelineInput Input { get; }
	}

	public delegate void DataAccessFilterEventHandler(PipelineData data);

	public interface DataAccessFilter : IDataAccessFilter
	{
		/// <summary>
		/// Raised for every piece of data that reaches the filter; the data is valid only during the
		/// call.
		/// </summary>
		event DataAccessFilterEventHandler DataReceived;

		/// <summary>
		/// Metadata of the last EDS event stream chunk received, or null.
		/// </summary>
		IMetadata GetLiveSpectrumStreamMetadata();
	}

	public class DataAccessFilterClass : DataAccessFilter
	{
		private IMetadata liveSpectrumStreamMetadata;

		public DataAccessFilterClass()
		{
			Input = new PipelineInput(Receive);
		}

		public IPipelineInput Input { get; }

		public event DataAccessFilterEventHandler DataReceived;

		public IMetadata GetLiveSpectrumStreamMetadata() => liveSpectrumStreamMetadata;

		private void Receive(PipelineData data)
		{
			if (data.EventStream != null)
				liveSpectrumStreamMetadata = data.Metadata;
			DataReceived?.Invoke(data);
		}
	}

	public interface IShiftMeasureFilter
	{
		IPipelineInput Input { get; }
	}

	public interface IShiftMeasurer
	{
		/// <summary>
		/// Shift of the image with the given index (in order of arrival) against the first image;
		/// a COMException when that image has not been measured.
		/// </summary>
		IShiftResult GetShiftResult(int frameIndex);
	}

	/// <summary>
	/// Measures each image against the first by normalized cross-correlation of the images binned by
	/// Binning, over shifts up to a quarter of the image.
	/// </summary>
	public class ShiftMeasureFilterClass : IShiftMeasureFilter, IShiftMeasurer
	{
		private readonly List<IShiftResult> results = new List<IShiftResult>();
		private double[,] reference;

		public ShiftMeasureFilterClass(ImageRegistrationMethod method, uint binning)
		{
			Method = method;
			Binning = (int)Math.Max(1, binning);
			Input = new PipelineInput(Receive);
		}

		public ImageRegistrationMethod Method { get; }

		public int Binning { get; }

		public IPipelineInput Input { get; }

		public IShiftResult GetShiftResult(int frameIndex)
		{
			if (frameIndex < 0 || frameIndex >= results.Count)
				throw new COMException($"No shift result for frame {frameIndex}.");
			return results[frameIndex];
		}

		private void Receive(PipelineData data)
		{
			if (data.Image == null)
				return;
			var image = Bin(data.Image, data.ScanArea.IsEmpty ? new Rectangle(Point.Empty, data.Image.Size) : data.ScanArea);
			reference = reference ?? image;
			results.Add(Measure(reference, image));
		}

		/// <summary>
		/// The scanned area of the image, binned.
		/// </summary>
		private double[,] Bin(RawImage image, Rectangle area)
		{
			int width = area.Width / Binning, height = area.Height / Binning;
			var binned = new double[width, height];
			for (int x = 0; x < width * Binning; x++)
				for (int y = 0; y < height * Binning; y++)
					binned[x / Binning, y / Binning] += image.GetValue(area.X + x, area.Y + y);
			return binned;
		}

		private ShiftResult Measure(double[,] first, double[,] image)
		{
			int width = Math.Min(first.GetLength(0), image.GetLength(0)), height = Math.Min(first.GetLength(1), image.GetLength(1));
			var best = new ShiftResult(0, 0, 0);
			for (int dx = -width / 4; dx <= width / 4; dx++)
			{
				for (int dy = -height / 4; dy <= height / 4; dy++)
				{
					double correlation = Correlate(first, image, dx, dy, width, height);
					if (correlation > best.Confidence)
						best = new ShiftResult(dx * Binning, dy * Binning, (float)correlation);
				}
			}
			return best;
		}

		/// <summary>
		/// Normalized cross-correlation of image(x + dx, y + dy) with first(x, y) over their overlap.
		/// </summary>
		private static double Correlate(double[,] first, double[,] image, int dx, int dy, int width, int height)
		{
			double n = 0, sumA = 0, sumB = 0, sumAA = 0, sumBB = 0, sumAB = 0;
			for (int x = Math.Max(0, -dx); x < Math.Min(width, width - dx); x++)
			{
				for (int y = Math.Max(0, -dy); y < Math.Min(height, height - dy); y++)
				{
					double a = first[x, y], b = image[x + dx, y + dy];
					n++;
					sumA += a;
					sumB += b;
					sumAA += a * a;
					sumBB += b * b;
					sumAB += a * b;
				}
			}
			double variance = (sumAA - sumA * sumA / n) * (sumBB - sumB * sumB / n);
			return variance <= 0 ? 0 : (sumAB - sumA * sumB / n) / Math.Sqrt(variance);
		}

		private class ShiftResult : IShiftResult
		{
			public ShiftResult(float dx, float dy, float confidence)
			{
				this.dx = dx;
				this.dy = dy;
				Confidence = confidence;
			}

			public float dx { get; }

			public float dy { get; }

			public float Confidence { get; }
		}
	}
}
