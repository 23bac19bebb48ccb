// Stand-in for the vendor's converter of generated (COM) metadata to quantified metadata,
// Rendario.Common.Metadata.MetadataQuantifiedConverters.FromComMetadata (outside code, not here):
// converts the detectors and the binary result.
using System.Linq;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata.MetadataQuantifiedConverters.FromComMetadata
{
	public static class FromComMetadataToMetadataQuantifiedConverter
	{
		public static MetadataQuantified ToMetadataQuantified(this IMetadata metadata)
		{
			var metadataQuantified = new MetadataQuantified();
			var binaryResult = metadata.BinaryResult;
			metadataQuantified.BinaryResult.Detector = binaryResult?.Detector?.Value;
			var pixelSize = binaryResult?.PixelSize?.Value;
			if (pixelSize != null)
			{
				metadataQuantified.BinaryResult.PixelSize = new Point<Quantity>(
					new Quantity(pixelSize.width, new Unit(binaryResult.PixelUnitX?.Value ?? "m", binaryResult.PixelUnitXPrefixPower?.Value ?? 0)),
					new Quantity(pixelSize.height, new Unit(binaryResult.PixelUnitY?.Value ?? "m", binaryResult.PixelUnitYPrefixPower?.Value ?? 0)));
			}
			foreach (var detector in metadata.Detectors?.ToList() ?? Enumerable.Empty<IMetadataDetector>().ToList())
			{
				if (detector is IImagingDetector)
				{
					metadataQuantified.Detectors.Add(new ImagingDetectorQuantified { DetectorName = detector.DetectorName, DetectorType = "ImagingDetector" });
				}
				else if (detector is IAnalyticalDetector analytical)
				{
					metadataQuantified.Detectors.Add(new AnalyticalDetectorQuantified { DetectorName = analytical.DetectorName, DetectorType = "AnalyticalDetector", Dispersion = new ElectronVolt(analytical.Dispersion) });
				}
			}
			return metadataQuantified;
		}
	}
}
