// Stand-in for the vendor's managed imaging pipeline, Rendario.Imaging.Pipeline (outside code, not
// here): a source that publishes data to the filter inputs connected to it. PipelineData is what
// travels: a STEM frame, a chunk of the EDS event stream, or a rendered spectrum, with metadata.
using System;
using System.Drawing;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.gen.Pipeline;

namespace Rendario.Imaging.Pipeline
{
	public class PipelineData
	{
		/// <summary>
		/// Word of the EDS event stream that ends a scan pixel; every other word is the bin (channel)
		/// of one counted X-ray.
		/// </summary>
		public const ushort GatePulse = 0xFFFF;

		public PipelineData(int frameIndex, IMetadata metadata)
		{
			FrameIndex = frameIndex;
			Metadata = metadata;
		}

		public int FrameIndex { get; }

		public IMetadata Metadata { get; }

		/// <summary>
		/// A STEM frame; valid only while it is being published.
		/// </summary>
		public RawImage Image { get; set; }

		/// <summary>
		/// 16-bit words in machine byte order, see GatePulse.
		/// </summary>
		public byte[] EventStream { get; set; }

		public int BinCount { get; set; }

		public double Dispersion { get; set; }

		/// <summary>
		/// Scan pixels of the frame the events belong to; empty for a spot acquisition.
		/// </summary>
		public Size ScanSize { get; set; }

		/// <summary>
		/// Pixels of the image that were scanned (a selected area); empty when all were.
		/// </summary>
		public Rectangle ScanArea { get; set; }

		public Rendario.Imaging.Spectrum.Spectrum Spectrum { get; set; }
	}

	public class PipelineSource : IPipelineSource
	{
		internal event Action<PipelineData> Published;

		public static PipelineSource FromIPipelineSource(IPipelineSource pipelineSource)
		{
			return pipelineSource as PipelineSource ?? throw new NotSupportedException("The pipeline source is not a pipeline output.");
		}

		public void Publish(PipelineData data)
		{
			Published?.Invoke(data);
		}

		internal static void ForEachEvent(PipelineData data, Action<int, int> countAtPixel)
		{
			int pixel = 0;
			for (int i = 0; i + 1 < data.EventStream.Length; i += 2)
			{
				ushort word = BitConverter.ToUInt16(data.EventStream, i);
				if (word == PipelineData.GatePulse)
					pixel++;
				else if (word < data.BinCount)
					countAtPixel(pixel, word);
			}
		}

		/// <summary>
		/// A new image of the part of the image inside the area given relative (0..1), clipped to
		/// the image.
		/// </summary>
		internal static RawImage Cut(RawImage image, float left, float top, float right, float bottom)
		{
			var size = image.Size;
			var area = Rectangle.FromLTRB((int)Math.Floor(left * size.Width), (int)Math.Floor(top * size.Height),
				(int)Math.Floor(right * size.Width), (int)Math.Floor(bottom * size.Height));
			area.Intersect(new Rectangle(Point.Empty, size));
			return Copy(image, area);
		}

		internal static RawImage Copy(RawImage image, Rectangle area)
		{
			var copy = new RawImage(new RawImage.DescriptorData(area.Size, image.Descriptor.Bits, image.Descriptor.Encoding), RawImage.Access.ReadWrite);
			for (int y = 0; y < area.Height; y++)
				for (int x = 0; x < area.Width; x++)
					copy.SetValue(x, y, image.GetValue(area.X + x, area.Y + y));
			return copy;
		}
	}

	public class PipelineInput : IPipelineInput
	{
		private readonly Action<PipelineData> receive;
		private PipelineSource source;

		internal PipelineInput(Action<PipelineData> receive)
		{
			this.receive = receive;
		}

		public void Connect(IPipelineSource pipelineSource)
		{
			Disconnect();
			source = PipelineSource.FromIPipelineSource(pipelineSource);
			source.Published += receive;
		}

		public void Disconnect()
		{
			if (source != null)
				source.Published -= receive;
			source = null;
		}
	}

	/// <summary>
	/// Keeps the last image, the last spectrum and the metadata of the last event stream chunk that
	/// reached it; the getters return copies that the caller owns.
	/// </summary>
	public class SnapshotFilter : IDisposable
	{
		private RawImage image;
		private IMetadata imageMetadata;
		private Rendario.Imaging.Spectrum.Spectrum spectrum;
		private IMetadata spectrumMetadata;
		private IMetadata spectrumStreamMetadata;

		public SnapshotFilter()
		{
			Input = new PipelineInput(Receive);
		}

		public PipelineInput Input { get; }

		public RawImage GetImage() => PipelineSource.Copy(image ?? throw new InvalidOperationException("No image was received."), new Rectangle(Point.Empty, image.Size));

		public IMetadata GetImageMetadata() => imageMetadata;

		public Rendario.Imaging.Spectrum.Spectrum GetSpectrum() => (spectrum ?? throw new InvalidOperationException("No spectrum was received.")).Clone();

		public IMetadata GetSpectrumMetadata() => spectrumMetadata;

		public IMetadata GetSpectrumStreamMetadata() => spectrumStreamMetadata;

		public void Dispose()
		{
			Input.Disconnect();
			image?.Dispose();
			spectrum?.Dispose();
		}

		private void Receive(PipelineData data)
		{
			if (data.Image != null)
			{
				image?.Dispose();
				image = PipelineSource.Copy(data.Image, new Rectangle(Point.Empty, data.Image.Size));
				imageMetadata = data.Metadata;
			}
			if (data.Spectrum != null)
			{
				spectrum?.Dispose();
				spectrum = data.Spectrum.Clone();
				spectrumMetadata = data.Metadata;
			}
			if (data.EventStream != null)
				spectrumStreamMetadata = data.Metadata;
		}
	}

	/// <summary>
	/// Renders the EDS events that reach it into one cumulative spectrum (UInt32 bins) and publishes
	/// it on Output after each chunk.
	/// </summary>
	public class StreamRenderFilter : IDisposable
	{
		private Rendario.Imaging.Spectrum.Spectrum spectrum;

		public StreamRenderFilter()
		{
			Input = new PipelineInput(Receive);
		}

		public PipelineInput Input { get; }

		public PipelineSource Output { get; } = new PipelineSource();

		public void Dispose()
		{
			Input.Disconnect();
			spectrum?.Dispose();
		}

		private void Receive(PipelineData data)
		{
			if (data.EventStream == null)
				return;
			spectrum = spectrum ?? new Rendario.Imaging.Spectrum.Spectrum(Rendario.Imaging.Spectrum.SpectrumEncoding.UInt32, data.BinCount,
				new Rendario.Imaging.Spectrum.SpectrumInfo(data.Dispersion, 0, 0, new Rendario.Imaging.Spectrum.EdxSpectrumAcquisitionInfo()));
			using (var bins = spectrum.GetDataAccess<uint>())
				PipelineSource.ForEachEvent(data, (pixel, bin) => bins[bin]++);
			Output.Publish(new PipelineData(data.FrameIndex, data.Metadata) { Spectrum = spectrum });
		}
	}
}
