// Stand-in for the vendor's generated scan pattern types, Rendario.Imaging.gen.Scanning (outside
// code, not here): a raster pattern of size x size pixels with its dwell time, an optional selected
// area (relative, 0..1) and its synchronization, and the position a scan ends at.
using Rendario.Common.gen;

namespace Rendario.Imaging.gen.Scanning
{
	public enum ScanSynchronizationType
	{
		NoSynchronization = 0,
		/// <summary>
		/// The scan pauses after each frame until software lets it continue.
		/// </summary>
		SWSynchronization = 1
	}

	public enum SynchronizationSourceType
	{
		Source1 = 1,
		Source6 = 6
	}

	public interface Size2DInt
	{
		int width { get; set; }

		int height { get; set; }
	}

	public class Size2DIntClass : Size2DInt
	{
		public int width { get; set; }

		public int height { get; set; }
	}

	public interface RasterScan
	{
		Size2DInt Size { get; }

		double DwellTime { get; }

		/// <summary>
		/// Part of the field that is scanned; null scans the whole field.
		/// </summary>
		RectangleFloat SelectedArea { get; set; }

		ScanSynchronizationType ScanSynchronization { get; set; }

		SynchronizationSourceType ScanSynchronizationSource { get; set; }
	}

	public class RasterScanClass : RasterScan
	{
		public RasterScanClass(Size2DInt size, double dwellTime)
		{
			Size = new Size2DIntClass { width = size.width, height = size.height };
			DwellTime = dwellTime;
		}

		public Size2DInt Size { get; }

		public double DwellTime { get; }

		public RectangleFloat SelectedArea { get; set; }

		public ScanSynchronizationType ScanSynchronization { get; set; }

		public SynchronizationSourceType ScanSynchronizationSource { get; set; } = SynchronizationSourceType.Source1;
	}

	public interface PatternFactory
	{
		RasterScan CreateRaster(Size2DInt size, double dwellTime);
	}

	public class PatternFactoryClass : PatternFactory
	{
		public RasterScan CreateRaster(Size2DInt size, double dwellTime)
		{
			return new RasterScanClass(size, dwellTime);
		}
	}

	public interface ScanPosition
	{
		/// <summary>
		/// Number of times the pattern is scanned before the scan ends.
		/// </summary>
		uint PatternRepeatCycle { get; set; }
	}

	public class ScanPositionClass : ScanPosition
	{
		public uint PatternRepeatCycle { get; set; }
	}
}
