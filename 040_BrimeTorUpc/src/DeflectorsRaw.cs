/*
 * Stores eight raw deflector settings as 2D points in optic units. Unlike Deflectors, it does not
 * reject out-of-range input. Each setter clamps X and Y separately into -1 to 1 and stores the
 * result, so every stored point lies inside that range. The settings are independent of each other
 * and of Deflectors.
 */
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc
{
    public class DeflectorsRaw : IDeflectorsRaw
    {
        /// <summary>
        /// Every setter shares this range. For example, assigning (1.5, -0.3) stores (1.0, -0.3).
        /// </summary>
        private readonly Range<double> opticUnitRange = new Range<double>(-1.0, 1.0);

        /// <summary>
        /// The X deflector is reported as present, and XUpper and XLower behave like the other
        /// pairs.
        /// </summary>
        public bool XDeflectorAvailable => true;

        private Point beamUpper = new Point(0.0, 0.0);
        private Point beamLower = new Point(0.0, 0.0);
        private Point gunUpper = new Point(0.0, 0.0);
        private Point gunLower = new Point(0.0, 0.0);
        private Point imageUpper = new Point(0.0, 0.0);
        private Point imageLower = new Point(0.0, 0.0);
        private Point xUpper = new Point(0.0, 0.0);
        private Point xLower = new Point(0.0, 0.0);

        public Point BeamUpper
        {
            get => beamUpper;
            set => beamUpper = value.Clip(opticUnitRange);
        }

        public Point BeamLower
        {
            get => beamLower;
            set => beamLower = value.Clip(opticUnitRange);
        }

        public Point GunUpper
        {
            get => gunUpper;
            set => gunUpper = value.Clip(opticUnitRange);
        }

        public Point GunLower
        {
            get => gunLower;
            set => gunLower = value.Clip(opticUnitRange);
        }

        public Point ImageUpper
        {
            get => imageUpper;
            set => imageUpper = value.Clip(opticUnitRange);
        }

        public Point ImageLower
        {
            get => imageLower;
            set => imageLower = value.Clip(opticUnitRange);
        }

        public Point XUpper
        {
            get => xUpper;
            set => xUpper = value.Clip(opticUnitRange);
        }

        public Point XLower
        {
            get => xLower;
            set => xLower = value.Clip(opticUnitRange);
        }
    }
}
