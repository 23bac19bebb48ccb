// Stand-in for the vendor's quantified metadata, Rendario.Common.Metadata and
// Rendario.Common.Metadata.Interfaces.Quantified (outside code, not here): plain holders of what is
// set. A new MetadataQuantified has empty sections, custom properties and detectors, never null.
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata.Interfaces.Quantified
{
	public interface IMetadataQuantified
	{
		CoreQuantified Core { get; set; }

		OpticsQuantified Optics { get; set; }

		StageSettingsQuantified StageSettings { get; set; }

		BinaryResultQuantified BinaryResult { get; set; }

		List<CustomPropertyCollection> CustomProperties { get; }

		List<DetectorQuantified> Detectors { get; }
	}
}

namespace Rendario.Common.Metadata
{
	public class MetadataQuantified : IMetadataQuantified
	{
		public CoreQuantified Core { get; set; }

		public OpticsQuantified Optics { get; set; } = new OpticsQuantified();

		public StageSettingsQuantified StageSettings { get; set; } = new StageSettingsQuantified();

		public BinaryResultQuantified BinaryResult { get; set; } = new BinaryResultQuantified();

		public List<CustomPropertyCollection> CustomProperties { get; } = new List<CustomPropertyCollection>();

		public List<DetectorQuantified> Detectors { get; } = new List<DetectorQuantified>();
	}

	public class CoreQuantified
	{
		public Guid Guid { get; set; }

		public string ApplicationSoftware { get; set; }

		public string ApplicationSoftwareVersion { get; set; }
	}

	public class OpticsQuantified
	{
		public Current BeamCurrent { get; set; }

		public Point<Length>? BeamShift { get; set; }

		public Point<Length>? ImageShift { get; set; }
	}

	public class BinaryResultQuantified
	{
		public virtual string Detector { get; set; }

		public virtual Point<Quantity>? PixelSize { get; set; }
	}

	public struct TiltQuantified
	{
		public TiltQuantified(Angle alpha, Angle beta)
		{
			Alpha = alpha;
			Beta = beta;
		}

		public Angle Alpha { get; set; }

		public Angle Beta { get; set; }
	}

	/// <summary>
	/// Stage position; a value, so a changed copy must be written back.
	/// </summary>
	public struct StagePositionQuantified
	{
		public StagePositionQuantified(Length x, Length y, Length z, Angle rotation)
		{
			X = x;
			Y = y;
			Z = z;
			Tilt = null;
			Rotation = rotation;
		}

		public StagePositionQuantified(Length x, Length y, Length z, Angle alpha, Angle beta, Angle rotation)
			: this(x, y, z, rotation)
		{
			Tilt = new TiltQuantified(alpha, beta);
		}

		public Length X { get; set; }

		public Length Y { get; set; }

		public Length Z { get; set; }

		public TiltQuantified? Tilt { get; set; }

		public Angle Rotation { get; set; }
	}

	public class StageSettingsQuantified
	{
		public StageSettingsQuantified()
		{
		}

		public StageSettingsQuantified(StagePositionQuantified stagePosition)
		{
			StagePosition = stagePosition;
		}

		public string HolderType { get; set; }

		public StagePositionQuantified StagePosition { get; set; }
	}

	public enum RawDatatype
	{
		RawDatatype_StringPtr = 0,
		RawDatatype_Int32 = 1,
		RawDatatype_Double = 2
	}

	/// <summary>
	/// Named value; a value, so a changed copy must be written back into its list.
	/// </summary>
	public struct CustomProperty
	{
		public CustomProperty(string name, string value, RawDatatype type = RawDatatype.RawDatatype_StringPtr)
		{
			Name = name;
			Value = value;
			Type = type;
		}

		public CustomProperty(string name, int value)
			: this(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture), RawDatatype.RawDatatype_Int32)
		{
		}

		public string Name { get; set; }

		public string Value { get; set; }

		public RawDatatype Type { get; set; }
	}

	public class CustomPropertyCollection
	{
		public CustomPropertyCollection(string scope)
		{
			Scope = scope;
		}

		public string Scope { get; }

		public List<CustomProperty> CustomProperties { get; } = new List<CustomProperty>();
	}

	public abstract class DetectorQuantified
	{
		public string DetectorName { get; set; }

		public string DetectorType { get; set; }
	}

	public class ImagingDetectorQuantified : DetectorQuantified
	{
	}

	public class AnalyticalDetectorQuantified : DetectorQuantified
	{
		public bool Inserted { get; set; }

		public bool Enabled { get; set; }

		public ElectronVolt Dispersion { get; set; }

		public Frequency InputCountRate { get; set; }

		public Frequency OutputCountRate { get; set; }

		public Time RealTime { get; set; }

		public Time LiveTime { get; set; }
	}

	public static class MetadataQuantifiedExtensions
	{
		/// <summary>
		/// Returns the custom property collection of the empty scope, or null.
		/// </summary>
		public static CustomPropertyCollection GetCustomPropertiesCollection(this IMetadataQuantified metadata)
		{
			return metadata.CustomProperties?.FirstOrDefault(c => c.Scope == string.Empty);
		}

		/// <summary>
		/// Returns the custom property collection of the empty scope, adding it when missing.
		/// </summary>
		public static CustomPropertyCollection GetOrCreateCustomPropertiesCollection(this IMetadataQuantified metadata)
		{
			var collection = metadata.GetCustomPropertiesCollection();
			if (collection == null)
			{
				collection = new CustomPropertyCollection(string.Empty);
				metadata.CustomProperties.Add(collection);
			}
			return collection;
		}

		/// <summary>
		/// Returns the named property of the empty scope's collection, or null.
		/// </summary>
		public static CustomProperty? GetCustomProperty(this IMetadataQuantified metadata, string name)
		{
			var property = metadata.GetCustomPropertiesCollection()?.CustomProperties.FirstOrDefault(p => p.Name == name);
			return property?.Name == name ? property : null;
		}
	}
}
