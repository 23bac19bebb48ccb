// Stand-in for the vendor's XML serialization of quantified metadata,
// Rendario.Common.Metadata.Interfaces.Quantified (outside code, not here): writes the sections that
// are set as one XML document, quantities with their value and unit.
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata.Interfaces.Quantified
{
	public static class MetadataQuantifiedSerializer
	{
		public static string Serialize(this IMetadataQuantified metadata)
		{
			var core = metadata.Core == null ? null : new XElement("Core",
				new XElement("Guid", metadata.Core.Guid),
				new XElement("ApplicationSoftware", metadata.Core.ApplicationSoftware),
				new XElement("ApplicationSoftwareVersion", metadata.Core.ApplicationSoftwareVersion));
			var optics = metadata.Optics == null ? null : new XElement("Optics",
				Quantity("BeamCurrent", metadata.Optics.BeamCurrent),
				Point("BeamShift", metadata.Optics.BeamShift),
				Point("ImageShift", metadata.Optics.ImageShift));
			var stage = metadata.StageSettings == null ? null : new XElement("StageSettings",
				new XElement("HolderType", metadata.StageSettings.HolderType),
				new XElement("StagePosition",
					Quantity("X", metadata.StageSettings.StagePosition.X),
					Quantity("Y", metadata.StageSettings.StagePosition.Y),
					Quantity("Z", metadata.StageSettings.StagePosition.Z),
					Quantity("AlphaTilt", metadata.StageSettings.StagePosition.Tilt?.Alpha),
					Quantity("BetaTilt", metadata.StageSettings.StagePosition.Tilt?.Beta),
					Quantity("Rotation", metadata.StageSettings.StagePosition.Rotation)));
			var binaryResult = metadata.BinaryResult == null ? null : new XElement("BinaryResult",
				new XElement("Detector", metadata.BinaryResult.Detector));
			var detectors = new XElement("Detectors", (metadata.Detectors ?? Enumerable.Empty<DetectorQuantified>()).Select(d =>
				new XElement("Detector", new XAttribute("Name", d.DetectorName ?? string.Empty), new XAttribute("Type", d.DetectorType ?? string.Empty))));
			var customProperties = new XElement("CustomProperties", (metadata.CustomProperties ?? Enumerable.Empty<CustomPropertyCollection>()).SelectMany(c =>
				c.CustomProperties.Select(p => new XElement("CustomProperty", new XAttribute("Scope", c.Scope), new XAttribute("Name", p.Name ?? string.Empty),
					new XAttribute("Type", p.Type), p.Value))));
			return new XElement("Metadata", core, optics, stage, binaryResult, detectors, customProperties).ToString(SaveOptions.DisableFormatting);
		}

		private static XElement Quantity(string name, Quantity quantity)
		{
			return quantity == null ? null : new XElement(name, new XAttribute("Unit", quantity.Unit), quantity.Value.ToString("R", CultureInfo.InvariantCulture));
		}

		private static XElement Point<T>(string name, Point<T>? point) where T : Quantity
		{
			return point == null ? null : new XElement(name, Quantity("X", point.Value.X), Quantity("Y", point.Value.Y));
		}
	}
}
