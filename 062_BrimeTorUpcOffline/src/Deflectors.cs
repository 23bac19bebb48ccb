/*
 * Simulates deflector settings as points held in memory. Beam shift, image tilt and image shift
 * each keep a physical value and a logical value in -1..1, and setting either one rescales into
 * the other through LinearScaler, so the pair stays consistent. Beam tilt is range-checked but has
 * no physical twin, while gun and X values are stored as given. A point the range does not contain
 * is silently ignored, leaving the previous value and throwing nothing.
 */
using System;

using BrimeTor.Upc.Interface;
using BrimeTor.TemCommon.Primitives;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class Deflectors : IDeflectors
	{
		public Point BeamTiltLogical
		{
			get => beamTilt;
			set
			{
				// An out-of-range tilt leaves the stored tilt unchanged, with no exception.
				if (beamTiltRange.ContainsPoint(value))
					beamTilt = value;
			}
		}

		private Point beamTilt = new Point(0, 0);
		private readonly Range<double> beamTiltRange = new Range<double>(-1, 1);

		public Point BeamShift
		{
			get => beamShift;
			set
			{
				if (beamShiftRange.ContainsPoint(value))
				{
					beamShift = value;
					// Example: a shift with X of 200e-6 maps to logical 0.5, since scale is 2 /
					// 800e-6 = 2500 and (200e-6 + 400e-6) * 2500 - 1 = 0.5.
					beamShiftLogical = LinearScaler.ScalePoint(value, beamShiftRange, beamShiftLogicalRange);
				}
			}
		}

		private Point beamShift = new Point(0, 0);
		/// <summary>
		/// Physical beam shift limits of ±400e-6 on each axis; logical 1 corresponds to 400e-6.
		/// </summary>
		private readonly Range<double> beamShiftRange = new Range<double>(-400.0 / 1000 / 1000, 400.0 / 1000 / 1000);

		public Point BeamShiftLogical
		{
			get => beamShiftLogical;
			set
			{
				if (beamShiftLogicalRange.ContainsPoint(value))
				{
					beamShiftLogical = value;
					beamShift = LinearScaler.ScalePoint(value, beamShiftLogicalRange, beamShiftRange);
				}
			}
		}

		private Point beamShiftLogical = new Point(0, 0);
		private readonly Range<double> beamShiftLogicalRange = new Range<double>(-1, 1);

		/// <summary>
		/// Gun tilt and shift take any value, with no range check or clipping.
		/// </summary>
		public Point GunTiltLogical { get; set; } = new Point(0, 0);
		public Point GunShiftLogical { get; set; } = new Point(0, 0);

		public Point ImageTilt
		{
			get => imageTilt;
			set
			{
				if (imageTiltRange.ContainsPoint(value))
				{
					imageTilt = value;
					// Example: a tilt with X of 0.2 gives logical (0.2 + 0.4) * 2.5 - 1 = 0.5,
					// since scale is 2 / 0.8.
					imageTiltLogical = LinearScaler.ScalePoint(value, imageTiltRange, imageTiltLogicalRange);
				}
			}
		}

		private Point imageTilt = new Point(0, 0);
		private readonly Range<double> imageTiltRange = new Range<double>(-400.0 / 1000, 400.0 / 1000);

		public Point ImageTiltLogical
		{
			get => imageTiltLogical;
			set
			{
				if (imageTiltLogicalRange.ContainsPoint(value))
				{
					imageTiltLogical = value;
					imageTilt = LinearScaler.ScalePoint(value, imageTiltLogicalRange, imageTiltRange);
				}
			}
		}

		private Point imageTiltLogical = new Point(0, 0);
		private readonly Range<double> imageTiltLogicalRange = new Range<double>(-1, 1);

		public Point ImageShift
		{
			get => imageShift;
			set
			{
				if (imageShiftRange.ContainsPoint(value))
				{
					imageShift = value;
					imageShiftLogical = LinearScaler.ScalePoint(value, imageShiftRange, imageShiftLogicalRange);
				}
			}
		}

		private Point imageShift = new Point(0, 0);
		/// <summary>
		/// Image shift spans ±10e-6, so logical 1 maps to 10e-6 and logical -0.5 to -5e-6.
		/// </summary>
		private readonly Range<double> imageShiftRange = new Range<double>(-10.0 / 1000 / 1000, 10.0 / 1000 / 1000);

		public Point ImageShiftLogical
		{
			get => imageShiftLogical;
			set
			{
				if (imageShiftLogicalRange.ContainsPoint(value))
				{
					imageShiftLogical = value;
					imageShift = LinearScaler.ScalePoint(value, imageShiftLogicalRange, imageShiftRange);
				}
			}
		}

		private Point imageShiftLogical = new Point(0, 0);
		private readonly Range<double> imageShiftLogicalRange = new Range<double>(-1, 1);

		/// <summary>
		/// X shift and tilt, like the gun values, are stored without any range check.
		/// </summary>
		public Point XShift { get; set; } = new Point(0, 0);
		public Point XTilt { get; set; } = new Point(0, 0);

		public bool XDeflectorAvailable => true;
	}
}
