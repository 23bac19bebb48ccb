// Stand-in for the vendor's OMP interfaces of scanning, STEM detector contexts and the SuperX EDS
// and EELS detectors, Rendario.Applications.Common.Omp.Interface (outside code, not here), with the
// members the spectroscopy parts call. Spellings of the same value are aliases.
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Common.gen;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.gen.Scanning;

namespace Rendario.Applications.Common.Omp.Interface
{
	public enum SuperXType
	{
		G1 = 0,
		/// <summary>
		/// Segments that can be read out one by one.
		/// </summary>
		XBowtie = 1,
		G2 = XBowtie
	}

	public enum StemDetectorBitDepth
	{
		Depth8Bit = 8,
		StemDetectorBitDepth_16bit = 16
	}

	/// <summary>
	/// A detector set up for a scan; disposing it releases the set-up.
	/// </summary>
	public interface IScanningDetectorContext : IDisposable
	{
		IPipelineSource Output { get; }
	}

	public interface IStemDetectorContext : IScanningDetectorContext
	{
		StemDetectorBitDepth BitDepth { get; set; }
	}

	public interface IStemDetectorSegmentContext
	{
		string Name { get; }

		bool IsEnabled { get; }

		void Enable();

		void Disable();
	}

	public interface IMultiSegmentStemDetectorContext : IStemDetectorContext
	{
		IEnumerable<IStemDetectorSegmentContext> SegmentContexts { get; }
	}

	public interface IMultiSegmentStemDetector : IStemDetector
	{
		Detector Id { get; }

		IEnumerable<IStemDetectorSegment> Segments { get; }

		IMultiSegmentStemDetectorContext CreateMultiSegmentContext();
	}

	public partial interface ISuperXSegment
	{
		int SegmentId { get; }

		/// <summary>
		/// Counts per second reaching and leaving the segment's pulse processor.
		/// </summary>
		int InputCountRate { get; }

		int OutputCountRate { get; }
	}

	public interface ISuperXSegmentContext
	{
		ISuperXSegment Segment { get; }

		bool IsEnabled { get; }

		void Enable();

		void Disable();

		/// <summary>
		/// Events of this segment only.
		/// </summary>
		IPipelineSource Output { get; }
	}

	/// <summary>
	/// Output carries the events of all enabled segments. Setting a dispersion or shaping time the
	/// detector does not offer throws ArgumentException.
	/// </summary>
	public interface ISuperXDetectorContext : IScanningDetectorContext
	{
		double Dispersion { get; set; }

		double ShapingTime { get; set; }

		int BinCount { get; }

		IEnumerable<ISuperXSegmentContext> SegmentContexts { get; }
	}

	public interface IEdxStopCriterion
	{
	}

	public class EdxRealTimeCriterion : IEdxStopCriterion
	{
		/// <summary>
		/// Seconds of acquisition.
		/// </summary>
		public double RealTime { get; set; }
	}

	public class EdxLiveTimeCriterion : IEdxStopCriterion
	{
		/// <summary>
		/// Seconds the pulse processors were ready to count.
		/// </summary>
		public double LiveTime { get; set; }
	}

	public class EdxDetectorException : Exception
	{
		public EdxDetectorException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// A spot acquisition of the contexts added, until the stop criterion is met.
	/// </summary>
	public interface IEdxTask : IDisposable
	{
		ICollection<ISuperXDetectorContext> EdxDetectorContexts { get; }

		IEdxStopCriterion StopCriterion { get; set; }

		void Start();

		void Wait();
	}

	public partial interface ISuperXDetector : IDetector
	{
		SuperXType SuperXType { get; }

		bool IsRetractable { get; }

		DetectorInsertionState InsertionState { get; }

		void Insert();

		double[] ShapingTimes { get; }

		double[] Dispersions { get; }

		int[] BinCounts { get; }

		IEnumerable<ISuperXSegment> Segments { get; }

		ISuperXDetectorContext CreateContext();

		IEdxTask CreateTask();
	}

	public interface IEelsDetector : IDetector
	{
		/// <summary>
		/// The IOM acquisition object of the spectrometer (Iom4AcquisitionRCW).
		/// </summary>
		object IOMSource { get; }
	}


	/// <summary>
	/// A pattern, its end and the detectors it feeds.
	/// </summary>
	public interface IScanParameters : IDisposable
	{
		ICollection<IScanningDetectorContext> ScanningDetectorContexts { get; }

		void SetScanPattern(RasterScan pattern);

		void SetEndPosition(ScanPosition endPosition);
	}

	/// <summary>
	/// A scan. With software synchronization it pauses after each frame: Synchronize waits for the
	/// pause, Continue ends it. With alternating scans added, it scans them in turn, one frame each,
	/// until the scans with an end position are done.
	/// </summary>
	public interface IScanTask : IScanParameters
	{
		void Start();

		void Wait();

		void Abort();

		bool IsRunning();

		bool IsIdle();

		void Synchronize();

		void Continue();

		void AddAlternatingScan(IScanParameters scanParameters);

		IScanParameters ActiveAlternatingScan { get; }

		/// <summary>
		/// Transformation from the pattern to the field (relative units), applied to what is scanned
		/// next.
		/// </summary>
		TransformationMatrix2D GetScanTransformation();

		void SetScanTransformation(TransformationMatrix2D transformation);
	}

	public interface IMetadataConverterHelper
	{
		/// <summary>
		/// Whether metadata conversion goes through OMP.
		/// </summary>
		bool ConvertMetadata { get; }

		void AddParametersBeforeMetadataConversion(IMetadata metadata);

		void AddMissingParameters(MetadataQuantified metadataQuantified);
	}
}

namespace Rendario.Applications.Common.Omp.Interface.HelperClasses
{
	public static class SuperXSupport
	{
		public static IEnumerable<ISuperXDetector> SuperXDetectors(IDetectors detectors)
		{
			return detectors.EdxDetectors.ToList();
		}
	}
}
