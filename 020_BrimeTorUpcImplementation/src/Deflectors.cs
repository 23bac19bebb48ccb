using System;
using System.Runtime.InteropServices;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;
using Rendario.Common.gen;
using IomCoreRCW;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;
using static BrimeTor.ComUtilities.Extensions.ComExtensions;

namespace BrimeTor.Upc.Implementation
{
    /// <summary>
    /// Implementation of deflectors.
    /// </summary>
    public class Deflectors : OpticsBase, IDeflectors
    {
        private IDeflectorCollection2 DeflectorCollection => Optics.Deflectors.As<IDeflectorCollection2>();
        /// <summary>
        /// Each access fetches the collection and the deflector again over COM; nothing is cached.
        /// </summary>
        private IGunDcDeflector2 GunDcDeflector => DeflectorCollection[enDeflector.eDeflectorGunDc].As<IGunDcDeflector2>();
        private IBeamDcDeflector3 BeamDcDeflector => DeflectorCollection[enDeflector.eDeflectorBeamDc].As<IBeamDcDeflector3>();
        private IImageDcDeflector3 ImageDcDeflector => DeflectorCollection[enDeflector.eDeflectorImageDc].As<IImageDcDeflector3>();
        private IXDcDeflector2 XDcDeflector => DeflectorCollection[enDeflector.eDeflectorX].As<IXDcDeflector2>();

        /// <summary>
        /// Logical gun alignments are reached through the gun-specific alignment interface, then
        /// its DC part.
        /// </summary>
        private IDcDeflectorAlignments3 GunDcDeflectorAlignments =>
            GunDcDeflector.Alignments.As<IGunDcDeflectorAlignments3>().DcDeflectorAlignments.As<IDcDeflectorAlignments3>();
        private IDcDeflectorAlignments3 BeamDcDeflectorAlignments =>
            BeamDcDeflector.Alignments.As<IBeamDcDeflectorAlignments3>().DcDeflectorAlignments.As<IDcDeflectorAlignments3>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Deflectors"/> class.
        /// </summary>
        /// <param name="iomConnection">The connection to the TEM</param>
        public Deflectors(Instrument4Connection iomConnection)
            : base(iomConnection)
        {
        }

        /// <summary>
        /// Gets or sets the beam tilt deflector setting after logical adjustments.
        /// </summary>
        public Point BeamTiltLogical
        {
            // Reads return a Point; writes go through TrySetValue, so an out-of-range value gives
            // NotSupportedException rather than COMException.
            get => BeamDcDeflectorAlignments.Tilt.ToPoint();
            set => TrySetValue(() => BeamDcDeflectorAlignments.Tilt = value.ToCoordinateFloat());
        }

        /// <summary>
        /// The lambda is Func only so that the assignment expression can be its body; the returned
        /// value is discarded. CallerMemberName fills in the property name for the message.
        /// </summary>
        private static void TrySetValue(Func<CoordinateFloat> deflectorSetFunc, [System.Runtime.CompilerServices.CallerMemberName] string valueName = "")
        {
            try
            {
                deflectorSetFunc.Invoke();
            }
            catch (COMException ex)
            {
                // Any COMException is reported as out of range, whatever its cause, and the
                // original is kept as the inner exception.
                throw new NotSupportedException($"{valueName} didn't change. The value is probably out of range.", ex);
            }
        }

        /// <summary>
        /// Gets or sets the final beam shift. After setting the beam shift, the shift is transformed according to current calibrations (the beam shift is logical => it is distributed to mechanical deflectors).
        /// </summary>
        public Point BeamShift
        {
            get => BeamDcDeflector.Shift.ToPoint();
            // Shift is the calibrated value, while BeamShiftLogical writes RawShift, so the two
            // can differ for the same deflector.
            set => TrySetValue(() => BeamDcDeflector.Shift = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets or sets the raw beam shift.
        /// </summary>
        public Point BeamShiftLogical
        {
            get => BeamDcDeflector.RawShift.ToPoint();
            set => TrySetValue(() => BeamDcDeflector.RawShift = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets or sets the gun tilt deflector setting after logical adjustments.
        /// </summary>
        public Point GunTiltLogical
        {
            get => GunDcDeflectorAlignments.Tilt.ToPoint();
            set => TrySetValue(() => GunDcDeflectorAlignments.Tilt = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets or sets the gun shift deflector setting after logical adjustments.
        /// </summary>
        public Point GunShiftLogical
        {
            get => GunDcDeflectorAlignments.Shift.ToPoint();
            set => TrySetValue(() => GunDcDeflectorAlignments.Shift = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets or sets the tilt of the final image.
        /// </summary>
        public Point ImageTilt
        {
            get => ImageDcDeflector.Tilt.ToPoint();
            set => TrySetValue(() => ImageDcDeflector.Tilt = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets or sets the raw tilt of the final image.
        /// </summary>
        public Point ImageTiltLogical
        {
            get => ImageDcDeflector.RawTilt.ToPoint();
            set => TrySetValue(() => ImageDcDeflector.RawTilt = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets or sets the shift of the final image.
        /// </summary>
        public Point ImageShift
        {
            get => ImageDcDeflector.Shift.ToPoint();
            set => TrySetValue(() => ImageDcDeflector.Shift = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets or sets the raw shift of the final image.
        /// </summary>
        public Point ImageShiftLogical
        {
            get => ImageDcDeflector.RawShift.ToPoint();
            set => TrySetValue(() => ImageDcDeflector.RawShift = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets or sets the X deflector tilt setting.
        /// </summary>
        public Point XTilt
        {
            get => XDcDeflector.Tilt.ToPoint();
            set => TrySetValue(() => XDcDeflector.Tilt = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets or sets the X deflector shift setting.
        /// </summary>
        public Point XShift
        {
            get => XDcDeflector.Shift.ToPoint();
            set => TrySetValue(() => XDcDeflector.Shift = value.ToCoordinateFloat());
        }

        /// <summary>
        /// Gets a value indicating whether the XDcDeflector is readable.
        /// </summary>
        public bool XDeflectorAvailable
        {
            // Only COM and NotSupported failures count as unavailable; any other exception still
            // propagates.
            get
            {
                try
                {
                    // The deflector is resolved through the As cast; a failing cast throws and
                    // lands in the handlers below.
                    return XDcDeflector != null;
                }
                catch (COMException)
                {
                    return false;
                }
                catch (NotSupportedException)
                {
                    return false;
                }
            }
        }
    }
}
