// Stand-in for the vendor's generated metadata coclass and its parts, Rendario.Common.gen.Metadata
// (outside code, not here): detectors and the binary result, with the members the parts call.
// Optional values are held in MetadataValue<T>; null means "not set".
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Common.gen.Metadata
{
	public enum ImagingDetector_DarkGainCorrectionType
	{
		ImagingDetector_DarkGainCorrectionType_None = 0,
		ImagingDetector_DarkGainCorrectionType_Dark = 1,
		ImagingDetector_DarkGainCorrectionType_DarkGain = 2,
		KDarkGainCorrectionNotOffered = 3,
		KDarkGainCorrectionInvalid = 4
	}

	public class MetadataValue<T>
	{
		public MetadataValue(T value)
		{
			Value = value;
		}

		public T Value { get; set; }
	}

	public class SizeDouble
	{
		public double width;
		public double height;
	}

	public interface IMetadataDetector
	{
		string DetectorName { get; set; }
	}

	public interface IImagingDetector : IMetadataDetector
	{
		ImagingDetector_DarkGainCorrectionType DarkGainCorrectionType { get; set; }
	}

	public interface IAnalyticalDetector : IMetadataDetector
	{
		double Dispersion { get; set; }
	}

	public class ImagingDetector : IImagingDetector
	{
		public string DetectorName { get; set; }

		public ImagingDetector_DarkGainCorrectionType DarkGainCorrectionType { get; set; }
	}

	public class AnalyticalDetector : IAnalyticalDetector
	{
		public string DetectorName { get; set; }

		public double Dispersion { get; set; }
	}

	public class BinaryResult
	{
		public MetadataValue<string> Detector { get; set; }

		public MetadataValue<SizeDouble> PixelSize { get; set; }

		public MetadataValue<string> PixelUnitX { get; set; }

		public MetadataValue<string> PixelUnitY { get; set; }

		public MetadataValue<int> PixelUnitXPrefixPower { get; set; }

		public MetadataValue<int> PixelUnitYPrefixPower { get; set; }
	}

	public class MetadataClass : IMetadata
	{
		public IList<IMetadataDetector> Detectors { get; } = new List<IMetadataDetector>();

		public BinaryResult BinaryResult { get; set; } = new BinaryResult();

		/// <summary>
		/// Replaces this metadata with a copy of the other's detectors and binary result.
		/// </summary>
		public void CopyFrom(IMetadata metadata)
		{
			Detectors.Clear();
			foreach (var detector in metadata.Detectors ?? Enumerable.Empty<IMetadataDetector>())
			{
				Detectors.Add(detector is IImagingDetector imaging
					? new ImagingDetector { DetectorName = imaging.DetectorName, DarkGainCorrectionType = imaging.DarkGainCorrectionType }
					: detector is IAnalyticalDetector analytical
						? (IMetadataDetector)new AnalyticalDetector { DetectorName = analytical.DetectorName, Dispersion = analytical.Dispersion }
						: detector);
			}
			var binaryResult = metadata.BinaryResult;
			BinaryResult = binaryResult == null ? null : new BinaryResult
			{
				Detector = binaryResult.Detector,
				PixelSize = binaryResult.PixelSize == null ? null : new MetadataValue<SizeDouble>(new SizeDouble { width = binaryResult.PixelSize.Value.width, height = binaryResult.PixelSize.Value.height }),
				PixelUnitX = binaryResult.PixelUnitX,
				PixelUnitY = binaryResult.PixelUnitY,
				PixelUnitXPrefixPower = binaryResult.PixelUnitXPrefixPower,
				PixelUnitYPrefixPower = binaryResult.PixelUnitYPrefixPower
			};
		}
	}
}
