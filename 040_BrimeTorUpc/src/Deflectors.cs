/*
 * Keeps beam, gun and image deflector settings in memory as 2D points. Most settings are
 * range-checked on assignment: if the X or Y of a point falls outside its range, the point is
 * dropped without error and the old value stays. Beam shift, image tilt and image shift each have
 * a physical value and a logical value in -1 to 1. Setting either value rewrites the other through
 * LinearScaler, so the two stay in step. Gun tilt and gun shift accept any point.
 */
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc
{
    public class Deflectors : IDeflectors
    {
        private Point beamTilt = new Point(0.0, 0.0);
        private readonly Range<double> beamTiltRange = new Range<double>(-1.0, 1.0);

        private Point beamShift = new Point(0.0, 0.0);
        /// <summary>
        /// These are the physical beam-shift limits, mapped onto beamShiftLogicalRange. For
        /// example, a shift of (2E-4, 0) gives a logical value of (0.5, 0): the scale is 2 / 8E-4 =
        /// 2500, and (2E-4 + 4E-4) * 2500 - 1 = 0.5.
        /// </summary>
        private readonly Range<double> beamShiftRange = new Range<double>(-4E-4, 4E-4);

        private Point beamShiftLogical = new Point(0.0, 0.0);
        private readonly Range<double> beamShiftLogicalRange = new Range<double>(-1.0, 1.0);

        public Point GunTilt { get; set; } = new Point(0.0, 0.0);
        public Point GunShift { get; set; } = new Point(0.0, 0.0);

        private Point imageTilt = new Point(0.0, 0.0);
        private readonly Range<double> imageTiltRange = new Range<double>(-0.4, 0.4);

        private Point imageTiltLogical = new Point(0.0, 0.0);
        private readonly Range<double> imageTiltLogicalRange = new Range<double>(-1.0, 1.0);

        private Point imageShift = new Point(0.0, 0.0);
        private readonly Range<double> imageShiftRange = new Range<double>(-0.00001, 0.00001);

        private Point imageShiftLogical = new Point(0.0, 0.0);
        private readonly Range<double> imageShiftLogicalRange = new Range<double>(-1.0, 1.0);

        /// <summary>
        /// Beam tilt has no logical twin, and an out-of-range point is ignored rather than clipped.
        /// </summary>
        public Point BeamTilt
        {
            get => beamTilt;
            set
            {
                if (PointExtensions.InRange(value, beamTiltRange))
                {
                    beamTilt = value;
                }
            }
        }

        public Point BeamShift
        {
            get => beamShift;
            set
            {
                if (PointExtensions.InRange(value, beamShiftRange))
                {
                    beamShift = value;
                    beamShiftLogical = LinearScaler.ScalePoint(value, beamShiftRange, beamShiftLogicalRange);
                }
            }
        }

        /// <summary>
        /// This is the inverse path of BeamShift: a logical (0.5, 0) converts back to a physical
        /// (2E-4, 0).
        /// </summary>
        public Point BeamShiftLogical
        {
            get => beamShiftLogical;
            set
            {
                if (PointExtensions.InRange(value, beamShiftLogicalRange))
                {
                    beamShiftLogical = value;
                    beamShift = LinearScaler.ScalePoint(value, beamShiftLogicalRange, beamShiftRange);
                }
            }
        }

        /// <summary>
        /// The tilt range of -0.4 to 0.4 maps onto -1 to 1, so a tilt of 0.2 becomes a logical 0.5.
        /// </summary>
        public Point ImageTilt
        {
            get => imageTilt;
            set
            {
                if (PointExtensions.InRange(value, imageTiltRange))
                {
                    imageTilt = value;
                    imageTiltLogical = LinearScaler.ScalePoint(value, imageTiltRange, imageTiltLogicalRange);
                }
            }
        }

        public Point ImageTiltLogical
        {
            get => imageTiltLogical;
            set
            {
                if (PointExtensions.InRange(value, imageTiltLogicalRange))
                {
                    imageTiltLogical = value;
                    imageTilt = LinearScaler.ScalePoint(value, imageTiltLogicalRange, imageTiltRange);
                }
            }
        }

        /// <summary>
        /// Image shift has the narrowest physical range, ±1E-5, so tiny values cover the full
        /// logical scale: 5E-6 becomes a logical 0.5, since (5E-6 + 1E-5) * 1E5 - 1 = 0.5.
        /// </summary>
        public Point ImageShift
        {
            get => imageShift;
            set
            {
                if (PointExtensions.InRange(value, imageShiftRange))
                {
                    imageShift = value;
                    imageShiftLogical = LinearScaler.ScalePoint(value, imageShiftRange, imageShiftLogicalRange);
                }
            }
        }

        public Point ImageShiftLogical
        {
            get => imageShiftLogical;
            set
            {
                if (PointExtensions.InRange(value, imageShiftLogicalRange))
                {
                    imageShiftLogical = value;
                    imageShift = LinearScaler.ScalePoint(value, imageShiftLogicalRange, imageShiftRange);
                }
            }
        }
    }
}
