/*
 * Keeps TEM and STEM focus and defocus values in independent fields, with no coupling between
 * them. Every setter first calls CheckValueLimits, which throws a COMException for a value outside
 * the shared focus range, so a rejected set leaves the old value in place. The reset methods write
 * zero directly, without the check.
 */
using System;
using BrimeTor.Upc.Interface;
using System.Runtime.InteropServices;
using BrimeTor.TemCommon.Primitives;


namespace BrimeTor.Upc.Offline
{
	public class Focus : IFocus
	{
		private double temFocusInMeters;
		private double stemObjectiveFocusInMeters;
		private double temDefocus;
		private double stemObjectiveDefocus;
		private double stemIntensityFocusInMeters;
		private double stemIntensityDefocus;

		/// <summary>
		/// Shared limits -1e-3 to 1e-4 for every focus and defocus value; the range is asymmetric,
		/// so 5e-4 is rejected while -5e-4 is accepted.
		/// </summary>
		private readonly Range<double> focusRange = new Range<double>(-1.0 / 1000, 1.0 / 10000);

		private void CheckValueLimits(double value)
		{
			if (!focusRange.ContainsValue(value))
				throw new COMException("Value is outside of range.");
		}

		public double TemFocusInMeters
		{
			get { return temFocusInMeters; }
			set
			{
				CheckValueLimits(value);
				temFocusInMeters = value;
			}
		}

		  public  double TemDefocus
		{
			get { return temDefocus; }
			set
			{
				CheckValueLimits(value);
				temDefocus = value;
			}
		}

		public void ResetTemDefocus()
		{
			// Zero lies inside the focus range, so the reset value would also pass the setter's
			// check.
			temDefocus = 0.0;
		}

		public  double StemObjectiveFocus
		{
			get { return stemObjectiveFocusInMeters; }
			set
			{
				CheckValueLimits(value);
				stemObjectiveFocusInMeters = value;
			}
		}

		  public  double StemObjectiveDefocus
		{
			get { return stemObjectiveDefocus; }
			set
			{
				CheckValueLimits(value);
				stemObjectiveDefocus = value;
			}
		}

		public void ResetStemObjectiveDefocus()
		{
			stemObjectiveDefocus = 0.0;
		}

		public  double StemIntensityFocus
		{
			get { return stemIntensityFocusInMeters; }
			set
			{
				CheckValueLimits(value);
				stemIntensityFocusInMeters = value;
			}
		}

		  public  double StemIntensityDefocus
		{
			get { return stemIntensityDefocus; }
			set
			{
				CheckValueLimits(value);
				stemIntensityDefocus = value;
			}
		}

		public void ResetStemIntensityDefocus()
		{
			stemIntensityDefocus = 0.0;
		}
	}
}
