/*
 * Stores five stigmator settings as 2D points. Each setter clamps X and Y separately into -1 to 1
 * before storing, so out-of-range input is trimmed rather than refused. The settings do not affect
 * each other.
 */
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc
{
    public class StigmatorsRaw : IStigmatorsRaw
    {
        private readonly Range<double> opticUnitRange = new Range<double>(-1.0, 1.0);

        /// <summary>
        /// The X stigmator is reported as present, and XStigmator is stored and clamped like the
        /// other four.
        /// </summary>
        public bool XStigmatorAvailable => true;

        private Point objective = new Point(0, 0);
        private Point gun = new Point(0, 0);
        private Point condenser = new Point(0, 0);
        private Point diffraction = new Point(0, 0);
        private Point x = new Point(0, 0);

        public Point ObjectiveStigmator
        {
            get => objective;
            // For example, (0.2, -3) is stored as (0.2, -1).
            set => objective = value.Clip(opticUnitRange);
        }

        public Point GunStigmator
        {
            get => gun;
            set => gun = value.Clip(opticUnitRange);
        }

        public Point CondenserStigmator
        {
            get => condenser;
            set => condenser = value.Clip(opticUnitRange);
        }

        public Point DiffractionStigmator
        {
            get => diffraction;
            set => diffraction = value.Clip(opticUnitRange);
        }

        public Point XStigmator
        {
            get => x;
            set => x = value.Clip(opticUnitRange);
        }
    }
}
