/*
 * Keeps a normalized value and a raw value for every LensType, both starting at zero. Setting
 * either value writes both through SetBothValues, where raw equals normalized times the lens's raw
 * maximum of 0.91. Normalized input beyond -1 to 1 is clamped, while raw input beyond -0.91 to
 * 0.91 is silently ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc
{
    public class Lenses : ILenses
    {
        /// <summary>
        /// Built once from every declared LensType; it seeds all three per-lens dictionaries.
        /// </summary>
        private static readonly List<LensType> lensList = Enum.GetValues(typeof(LensType)).Cast<LensType>().ToList();

        private readonly Dictionary<LensType, double> lensValue = lensList.ToDictionary(x => x, _ => 0.0);
        private readonly Dictionary<LensType, double> lensValueRaw = lensList.ToDictionary(x => x, _ => 0.0);

        private readonly Dictionary<LensType, Range<double>> lensLimitsRaw =
            lensList.ToDictionary(x => x, _ => new Range<double>(-0.91, 0.91));

        private readonly Range<double> valueLimits = new Range<double>(-1.0, 1.0);

        public List<LensType> GetLenses => lensList;

        public double GetValue(LensType lensName)
        {
            IsLensImplemented(lensName);
            return lensValue[lensName];
        }

        public void SetValue(LensType lensName, double value)
        {
            IsLensImplemented(lensName);
            // Out-of-range input is clamped rather than rejected: SetValue(2.0) stores 1.0 and a
            // raw value of 0.91.
            if (!valueLimits.ContainsValue(value))
            {
                if (value > valueLimits.Maximum)
                {
                    SetBothValues(lensName, valueLimits.Maximum, false);
                }
                else
                {
                    SetBothValues(lensName, valueLimits.Minimum, false);
                }
            }
            else
            {
                SetBothValues(lensName, value, false);
            }
        }

        public double GetValueRaw(LensType lensName)
        {
            IsLensImplemented(lensName);
            return lensValueRaw[lensName];
        }

        public void SetValueRaw(LensType lensName, double value)
        {
            IsLensImplemented(lensName);
            // An out-of-range raw value leaves both stored values untouched. SetValueRaw(0.455)
            // stores raw 0.455 and normalized 0.5.
            if (lensLimitsRaw[lensName].ContainsValue(value))
            {
                SetBothValues(lensName, value, true);
            }
        }

        /// <summary>
        /// Unlike the other accessors, this skips IsLensImplemented, so an undeclared lens surfaces
        /// as KeyNotFoundException.
        /// </summary>
        public Limits LimitsRaw(LensType lensName)
        {
            var limits = lensLimitsRaw[lensName];
            return new Limits(limits.Minimum, limits.Maximum);
        }

        /// <summary>
        /// Throws NotImplementedException for a number cast to LensType that the enum does not
        /// declare; every declared lens passes.
        /// </summary>
        private void IsLensImplemented(LensType lensName)
        {
            if (!GetLenses.Contains(lensName))
            {
                throw new System.NotImplementedException($"Lens {lensName} is not implemented.");
            }
        }

        /// <summary>
        /// The raw-to-normalized conversion divides by the raw maximum, so that bound must be
        /// nonzero.
        /// </summary>
        private void SetBothValues(LensType lensName, double value, bool raw)
        {
            if (!raw)
            {
                lensValue[lensName] = value;
                lensValueRaw[lensName] = value * lensLimitsRaw[lensName].Maximum;
            }
            else
            {
                lensValue[lensName] = value / lensLimitsRaw[lensName].Maximum;
                lensValueRaw[lensName] = value;
            }
        }
    }
}
