using System.Collections.Generic;
using System.Linq;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// The colour mix of an SI feature: the group ColorMix with one group per selection, an element (named by its
	/// symbol) or a STEM detector, whose image series is Stem/&lt;same name&gt;; and the spectrum image, Eds/SpectrumImage.
	/// Adding a selection that exists returns it.
	/// </summary>
	internal class ColorMixNet : IColorMixNet
	{
		private readonly EmdGroup feature;

		private readonly Dictionary<string, IColorMixSelectionNet> selections = new Dictionary<string, IColorMixSelectionNet>();

		public ColorMixNet(EmdGroup feature)
		{
			this.feature = feature;
		}

		public virtual ISpectrumImageOutputNet SpectrumImageOutput
		{
			get
			{
				return new SpectrumImageOutputNet(new SpectrumImageProxyNet(this.feature.Group("Eds", true).Group("SpectrumImage")));
			}
		}

		public virtual IColorMixElementalSelectionNet AddColorMixSelection(int element)
		{
			IColorMixElementalSelectionNet selection = this.GetColorMixSelection(element);
			if (selection == null)
			{
				selection = new ColorMixElementalSelectionNet(this.feature.Group("ColorMix"), element);
				this.selections.Add(selection.ElementName, selection);
			}
			return selection;
		}

		public virtual IColorMixStemImageSelectionNet AddColorMixSelection(SegmentedStemDetectorNet detector)
		{
			IColorMixStemImageSelectionNet selection = this.GetColorMixSelection(detector);
			if (selection == null)
			{
				string name = GetName(detector);
				IImageSeriesProxyNet series = new ImageSeriesProxyNet(this.feature.Group("Stem", true).Group(name));
				selection = new ColorMixStemImageSelectionNet(this.feature.Group("ColorMix").Group(name), new ImageOutputNet(series));
				this.selections.Add(name, selection);
			}
			return selection;
		}

		public virtual IColorMixStemImageSelectionNet AddColorMixSelection(StemDetectorNet detector)
		{
			return this.AddColorMixSelection(new SegmentedStemDetectorNet(detector));
		}

		public virtual IColorMixElementalSelectionNet GetColorMixSelection(int element)
		{
			return this.selections.Values.OfType<IColorMixElementalSelectionNet>().FirstOrDefault(s => s.AtomicNumber == element);
		}

		public virtual IColorMixStemImageSelectionNet GetColorMixSelection(SegmentedStemDetectorNet detector)
		{
			IColorMixSelectionNet selection;
			this.selections.TryGetValue(GetName(detector), out selection);
			return selection as IColorMixStemImageSelectionNet;
		}

		public virtual IColorMixStemImageSelectionNet GetColorMixSelection(StemDetectorNet detector)
		{
			return this.GetColorMixSelection(new SegmentedStemDetectorNet(detector));
		}

		public virtual IEnumerable<IColorMixElementalSelectionNet> GetElementalColorMixSelections()
		{
			return this.selections.Values.OfType<IColorMixElementalSelectionNet>().ToList();
		}

		/// <summary>
		/// Writes the colour as the selection group's three-byte RGB attribute Color.
		/// </summary>
		internal static unsafe void WriteColor(EmdGroup selection, IColorNet color)
		{
			System.Drawing.Color rgb = color.Color;
			byte* bytes = stackalloc byte[3];
			bytes[0] = rgb.R;
			bytes[1] = rgb.G;
			bytes[2] = rgb.B;
			selection.SetAttribute("Color", H5.NativeUInt8, 3, bytes);
		}

		/// <summary>
		/// The detector's name, followed for each segment by its index and polarity, e.g. DF4 or DF4_0+_2-.
		/// </summary>
		private static string GetName(SegmentedStemDetectorNet detector)
		{
			IEnumerable<string> segments = (detector.Segments ?? Enumerable.Empty<SegmentSettingsNet>()).Select(s =>
				"_" + s.Index + (Module1.ToNativeSegmentPolarity(s.Polarity) == SegmentPolarity.Positive ? "+" : "-"));
			return Module1.ToNativeStemDetector(detector.Name) + string.Concat(segments);
		}
	}
}
