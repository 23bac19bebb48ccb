/*
 * Stores TEM and STEM focus and defocus as four independent numbers. Each setter first checks the
 * value against one shared range and throws COMException if it falls outside, which leaves the
 * stored value unchanged. The resets write zero directly.
 */
using BrimeTor.Upc.Interfaces;

namespace BrimeTor.Upc
{
    public class Focus : IFocus
    {
        private double temFocusInMeters;
        private double temDefocus;

        private double stemFocusInMeters;
        private double stemDefocus;

        /// <summary>
        /// The range is inclusive and asymmetric: -0.0005 and 0.0001 are accepted, while 0.0002 is
        /// rejected. The same limits apply to both focus and defocus.
        /// </summary>
        private readonly Range<double> focusRange = new Range<double>(-0.001, 0.0001);

        public double GetTemFocusInMeters() => temFocusInMeters;

        public void SetTemFocusInMeters(double value)
        {
            CheckValueLimits(value);
            temFocusInMeters = value;
        }

        public double GetTemDefocus() => temDefocus;

        public void SetTemDefocus(double value)
        {
            CheckValueLimits(value);
            temDefocus = value;
        }

        /// <summary>
        /// Zero lies inside focusRange, so the reset needs no check.
        /// </summary>
        public void ResetTemDefocus() => temDefocus = 0;

        public double GetStemFocusInMeters() => stemFocusInMeters;

        public void SetStemFocusInMeters(double value)
        {
            CheckValueLimits(value);
            stemFocusInMeters = value;
        }

        public double GetStemDefocus() => stemDefocus;

        public void SetStemDefocus(double value)
        {
            CheckValueLimits(value);
            stemDefocus = value;
        }

        public void ResetStemDefocus() => stemDefocus = 0;

        private void CheckValueLimits(double value)
        {
            if (!focusRange.ContainsValue(value))
            {
                throw new System.Runtime.InteropServices.COMException("Value is outside of range.");
            }
        }
    }
}
