/*
 * Simulates lens excitations for every LensType value, each held as a normalized value and a raw
 * value. Both setters go through SetBothValues, which derives one value from the other with the
 * lens's raw maximum, so the pair stays in step. Normalized input outside -1..1 is clamped to the
 * nearest bound, while raw input outside the lens's raw limits is silently dropped. Raw access
 * throws NotSupportedException for IntermediateIpu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;


namespace BrimeTor.Upc.Offline
{
	public class Lenses : ILenses
	{
		/// <summary>
		/// Built once from the enum, so every declared lens starts at zero and CheckLensImplemented
		/// fails only for values outside the enum's declared members.
		/// </summary>
		private static readonly List<LensType> LensList =
			Enum.GetValues(typeof(LensType))
				.Cast<LensType>()
				.ToList();

		private readonly Dictionary<LensType, double> lensValue = 
			LensList
				.ToDictionary(x => x, _ => 0.0);

		private readonly Dictionary<LensType, double> lensValueRaw =
			LensList
				.ToDictionary(x => x, _ => 0.0);

		/// <summary>
		/// Every lens gets raw limits of ±0.91, which also serve as the factor between normalized
		/// and raw values.
		/// </summary>
		private readonly Dictionary<LensType, Range<double>> lensLimitsRaw = 
			LensList
				.ToDictionary(x => x, _ => new Range<double>(-0.91, 0.91));

		private readonly Range<double> valueLimits = new Range<double>(-1, 1);

		public double GetValue(LensType lensName)
		{
			CheckLensImplemented(lensName);
			return lensValue[lensName];
		}

		public void SetValue(LensType lensName, double value)
		{
			CheckLensImplemented(lensName);

			if (!valueLimits.ContainsValue(value))
			{
				// Example: SetValue with 1.5 stores 1 and raw 0.91; with -2 it stores -1 and raw
				// -0.91.
				if (value > valueLimits.Maximum)
					SetBothValues(lensName, valueLimits.Maximum, false);
				else
					SetBothValues(lensName, valueLimits.Minimum, false);
			}
			else
			{
				SetBothValues(lensName, value, false);
			}
		}

		public double GetValueRaw(LensType lensName)
		{
			CheckLensImplemented(lensName);
			CheckLensSupportsRaw(lensName);

			return lensValueRaw[lensName];
		}

		public void SetValueRaw(LensType lensName, double value)
		{
			CheckLensImplemented(lensName);
			CheckLensSupportsRaw(lensName);

			// Out-of-range raw input is ignored with no exception, unlike the clamping in
			// SetValue.
			if (!lensLimitsRaw[lensName].ContainsValue(value))
				return;

			SetBothValues(lensName, value, true);
		}

		public Range<double> LimitsRaw(LensType lensName)
		{
			CheckLensImplemented(lensName);
			CheckLensSupportsRaw(lensName);

			return lensLimitsRaw[lensName];
		}

		public List<LensType> GetLenses
		{
			get { return LensList; }
		}

		private void CheckLensImplemented(LensType lensName)
		{
			if (!GetLenses.Contains(lensName))
				throw new NotImplementedException("Lens " + lensName + " is not implemented.");
		}

		private static void CheckLensSupportsRaw(LensType lensName)
		{
			if (lensName == LensType.IntermediateIpu)
				throw new NotSupportedException($"{lensName} doesn't support raw value.");
		}

		private void SetBothValues(LensType lensName, double value, bool raw)
		{
			if (!raw)
			{
				lensValue[lensName] = value;
				lensValueRaw[lensName] = value * lensLimitsRaw[lensName].Maximum;
			}
			else
			{
				// Example: raw 0.455 gives normalized 0.455 / 0.91 = 0.5.
				lensValue[lensName] = value / lensLimitsRaw[lensName].Maximum;
				lensValueRaw[lensName] = value;
			}
		}
	}
}
