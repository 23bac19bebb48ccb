// Stand-in for the vendor's acquisition tasks, Rendario.Applications.Common.Tasks (outside code, not
// here): camera and STEM imaging tasks that run on the instrument the vendor's libraries work on
// (OmpFactory.Instrument unless one is given), their factory and settings. An acquired image is a
// Rendario.Imaging.AdornedImage whose metadata names the detector and holds the stage position.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.Common.Omp.Base;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
	public enum AccuracyLevel
	{
		Coarse = 0,
		Fine = 1,
		UltraFine = 2
	}

	public class TaskFailedException : Exception
	{
		public TaskFailedException(string message) : base(message)
		{
		}

		public TaskFailedException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	public interface IImagingTask
	{
		void Execute();

		/// <summary>
		/// The image of the last Execute, or null before it.
		/// </summary>
		MicroscopeImage Image { get; }
	}

	public interface ICcdImagingTask : IImagingTask
	{
		Acquisition AcquisitionSettings { get; set; }
	}

	public interface IAcquireFlucamImageTask : IImagingTask
	{
		IFlucamAcqParams AcqParams { get; set; }

		double ExposureTime { get; set; }
	}

	public interface IRasterScanParams
	{
		double DwellTime { get; }

		int Binning { get; }

		/// <summary>
		/// Edge of the square image in pixels; 0 means the maximum scan resolution divided by the
		/// binning.
		/// </summary>
		int ImageSize { get; }

		RectangleF? AreaToScan { get; }

		/// <summary>
		/// Segments to scan per detector name; a detector without an entry is scanned whole.
		/// </summary>
		IReadOnlyDictionary<string, IReadOnlyCollection<string>> SegmentsToScan { get; }
	}

	public class RasterScanParams : IRasterScanParams
	{
		public RasterScanParams(double dwellTime, int binning, int imageSize, RectangleF? areaToScan = null, Dictionary<string, IReadOnlyCollection<string>> segmentsToScan = null)
		{
			DwellTime = dwellTime;
			Binning = binning;
			ImageSize = imageSize;
			AreaToScan = areaToScan;
			SegmentsToScan = segmentsToScan ?? new Dictionary<string, IReadOnlyCollection<string>>();
		}

		public double DwellTime { get; }

		public int Binning { get; }

		public int ImageSize { get; }

		public RectangleF? AreaToScan { get; }

		public IReadOnlyDictionary<string, IReadOnlyCollection<string>> SegmentsToScan { get; }
	}

	public interface IAcquireStemImageTask : IImagingTask
	{
		ScanningDetector ScanningDetector { get; set; }

		IRasterScanParams RasterScanParams { get; set; }
	}

	public interface IAcquireStemImageFromMultipleDetectorsTask
	{
		bool BlankBeamAfterAcquisition { get; set; }

		IEnumerable<ScanningDetector> ScanningDetectors { get; set; }

		IEnumerable<IPixelatingDetector> PixelatingDetectors { get; set; }

		IRasterScanParams RasterScanParams { get; set; }

		void Execute();

		/// <summary>
		/// Images of the last Execute by detector name, or "detector.segment" for a segment.
		/// </summary>
		Dictionary<string, MicroscopeImage> ImageDictionary { get; }
	}

	public interface IAcquireImageTaskFactory
	{
		ICcdImagingTask CreateAcquireImageTask();

		IAcquireStemImageTask CreateAcquireStemImageTask();

		IAcquireStemImageFromMultipleDetectorsTask CreateAcquireStemImageFromMultipleDetectorsTask();
	}

	/// <summary>
	/// Creates acquisition tasks on the given instrument; with null they use OmpFactory.Instrument
	/// at the time they run.
	/// </summary>
	public class AcquireImageTaskFactory : IAcquireImageTaskFactory
	{
		private readonly IInstrument instrument;

		public AcquireImageTaskFactory(IInstrument instrument, IAcquisition acquisition)
		{
			this.instrument = instrument;
		}

		public ICcdImagingTask CreateAcquireImageTask() => new AcquireImageTask(instrument);

		public IAcquireStemImageTask CreateAcquireStemImageTask() => new AcquireStemImageTask(instrument);

		public IAcquireStemImageFromMultipleDetectorsTask CreateAcquireStemImageFromMultipleDetectorsTask() => new AcquireStemImageFromMultipleDetectorsTask(instrument);
	}

	public abstract class AcquisitionTaskBase
	{
		private readonly IInstrument instrument;

		protected AcquisitionTaskBase(IInstrument instrument)
		{
			this.instrument = instrument;
		}

		protected IInstrument Instrument => instrument ?? OmpFactory.Instrument ?? throw new InvalidOperationException("No instrument is available.");

		protected AdornedImage CreateImage(RawImage rawImage, string detectorName)
		{
			var metadata = new MetadataQuantified();
			metadata.BinaryResult.Detector = detectorName;
			metadata.Detectors.Add(new ImagingDetectorQuantified { DetectorName = detectorName });
			var position = Instrument.Column.Stage.Position;
			metadata.StageSettings.StagePosition = new StagePositionQuantified(new Length(position.X), new Length(position.Y), new Length(position.Z),
				new Angle(position.A), new Angle(position.B), new Angle(0));
			return new AdornedImage(rawImage, metadata);
		}

		/// <summary>
		/// A size x size STEM frame, cut to the area to scan (relative) when one is given.
		/// </summary>
		protected RawImage AcquireStemImage(ScanningDetector detector, int size, IRasterScanParams rasterScanParams)
		{
			var image = Instrument.Acquisition.AcquireStemImage(detector, new Size(size, size), rasterScanParams.DwellTime);
			if (rasterScanParams.AreaToScan == null)
				return image;
			using (image)
				return Algorithms.ImageProcessing.CutSelectedArea(image, rasterScanParams.AreaToScan.Value);
		}

		/// <summary>
		/// Edge of a square STEM image: the given size, or the largest scan resolution divided by
		/// the binning.
		/// </summary>
		protected int GetStemImageSize(IRasterScanParams rasterScanParams)
		{
			if (rasterScanParams.ImageSize != 0)
				return rasterScanParams.ImageSize;
			var maximum = (int)Instrument.Scan.GetSupportedScanningResolutions().Max(resolution => resolution.X);
			return maximum / Math.Max(1, rasterScanParams.Binning);
		}
	}

	/// <summary>
	/// Acquires one camera frame with the acquisition settings.
	/// </summary>
	public class AcquireImageTask : AcquisitionTaskBase, ICcdImagingTask
	{
		public AcquireImageTask(IInstrument instrument) : base(instrument)
		{
		}

		public Acquisition AcquisitionSettings { get; set; }

		public MicroscopeImage Image { get; private set; }

		public void Execute()
		{
			var settings = AcquisitionSettings ?? throw new InvalidOperationException("Acquisition settings are not set.");
			Image = CreateImage(Instrument.Acquisition.AcquireImage(settings), settings.Camera?.Name);
		}
	}

	/// <summary>
	/// Acquires one frame of the instrument's FluCam.
	/// </summary>
	public class AcquireFlucamImageTask : AcquisitionTaskBase, IAcquireFlucamImageTask
	{
		public AcquireFlucamImageTask() : base(null)
		{
		}

		public IFlucamAcqParams AcqParams { get; set; }

		public double ExposureTime { get; set; }

		public MicroscopeImage Image { get; private set; }

		public void Execute()
		{
			var flucam = Instrument.Acquisition.FindFluCam() ?? throw new TaskFailedException("The instrument has no FluCam.");
			var readout = AcqParams?.Readout ?? throw new InvalidOperationException("Acquisition parameters are not set.");
			var camera = new Camera
			{
				Name = flucam.Name,
				ExposureTime = ExposureTime,
				Binning = new Point((int)readout.Binning.X, (int)readout.Binning.Y),
				ReadoutArea = readout.Area
			};
			Image = CreateImage(Instrument.Acquisition.AcquireImage(new Acquisition { Camera = camera }), flucam.Name);
		}
	}

	/// <summary>
	/// Scans one STEM image, square or of the area to scan, with one scanning detector.
	/// </summary>
	public class AcquireStemImageTask : AcquisitionTaskBase, IAcquireStemImageTask
	{
		public AcquireStemImageTask(IInstrument instrument) : base(instrument)
		{
		}

		public ScanningDetector ScanningDetector { get; set; }

		public IRasterScanParams RasterScanParams { get; set; }

		public MicroscopeImage Image { get; private set; }

		public void Execute()
		{
			var detector = ScanningDetector ?? throw new InvalidOperationException("Scanning detector is not set.");
			var scanParams = RasterScanParams ?? throw new InvalidOperationException("Raster scan parameters are not set.");
			int size = GetStemImageSize(scanParams);
			Image = CreateImage(AcquireStemImage(detector, size, scanParams), detector.Name);
		}
	}

	/// <summary>
	/// Scans one STEM image per scanning detector, or per requested segment of it. Pixelating
	/// detectors keep their data themselves; they are only checked to be operational.
	/// </summary>
	public class AcquireStemImageFromMultipleDetectorsTask : AcquisitionTaskBase, IAcquireStemImageFromMultipleDetectorsTask
	{
		public AcquireStemImageFromMultipleDetectorsTask(IInstrument instrument) : base(instrument)
		{
		}

		public bool BlankBeamAfterAcquisition { get; set; }

		public IEnumerable<ScanningDetector> ScanningDetectors { get; set; }

		public IEnumerable<IPixelatingDetector> PixelatingDetectors { get; set; }

		public IRasterScanParams RasterScanParams { get; set; }

		public Dictionary<string, MicroscopeImage> ImageDictionary { get; private set; }

		public void Execute()
		{
			var scanParams = RasterScanParams ?? throw new InvalidOperationException("Raster scan parameters are not set.");
			int size = GetStemImageSize(scanParams);
			var images = new Dictionary<string, MicroscopeImage>();
			foreach (var detector in ScanningDetectors ?? Enumerable.Empty<ScanningDetector>())
			{
				if (scanParams.SegmentsToScan.TryGetValue(detector.Name, out var segments))
				{
					foreach (var segment in segments)
					{
						var key = detector.Name + "." + segment;
						images[key] = CreateImage(AcquireStemImage(detector, size, scanParams), detector.Name);
					}
				}
				else
				{
					images[detector.Name] = CreateImage(AcquireStemImage(detector, size, scanParams), detector.Name);
				}
			}
			foreach (var pixelatingDetector in PixelatingDetectors ?? Enumerable.Empty<IPixelatingDetector>())
			{
				if (!pixelatingDetector.Operational)
					throw new AcquisitionException($"Pixelating detector '{pixelatingDetector.Name}' is not operational.");
			}
			ImageDictionary = images;
		}
	}

	public enum DiagnosticSaveStrategy
	{
		DiagnosticSaveAlways = 0,
		SaveAll = DiagnosticSaveAlways,
		DiagnosticSaveOnFailureOnly = 1,
		SaveOnErrorOnly = DiagnosticSaveOnFailureOnly
	}

	/// <summary>
	/// Where and when a task saves the images it worked on.
	/// </summary>
	public class DiagnosticDataSettings
	{
		public DiagnosticSaveStrategy DiagnosticSaveStrategy { get; set; }

		public string Directory { get; set; }

		public ImageSaver.ImageFileFormat ImageFileFormat { get; set; }
	}
}

namespace Rendario.Applications.Common.Tasks.ImageSaver
{
	public enum ImageFileFormat
	{
		ImageFileFormatTiff = 0,
		Tiff = ImageFileFormatTiff,
		ImageFileFormatRaw = 1,
		Raw16Bit = ImageFileFormatRaw,
		ImageFileFormatPng = 2,
		Png = ImageFileFormatPng
	}
}
