using System;

using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	/// <summary>
	/// The simulated X lens preset, kept within [-1, 1]; a value outside is refused and the
	/// previous one is kept.
	/// </summary>
	public class XLensAlignments: IXLensAlignments
	{
		public double PresetRaw
		{
			get => presetRaw;
			set
			{
				if (!PresetLimits.ContainsValue(value))
					throw new ArgumentOutOfRangeException(nameof(value), "LensAlignment value is out of range.");
				presetRaw = value;
			}
		}

		public Range<double> PresetLimits { get; } = new Range<double>(-1, 1);

		public bool IsAvailable => true;

		private double presetRaw;
	}
}
