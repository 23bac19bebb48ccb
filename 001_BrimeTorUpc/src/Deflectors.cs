/*
 * Exposes the tilt and shift of the beam, gun and image DC deflectors as Point values. Every
 * property access walks from the inherited Optics object through the deflector collection and the
 * interface casts. Nothing is cached, so each read or write goes to the instrument. Reads convert
 * with ToPoint and writes convert with ToCoordinateFloat.
 */
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;
using IomCoreRCW;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;

namespace BrimeTor.Upc
{
    public class Deflectors : OpticsBase, IDeflectors
    {
        public Deflectors(Instrument4Connection iomConnection) : base(iomConnection)
        {
        }

        private IDeflectorCollection2 DeflectorCollection => Optics.Deflectors.As<IDeflectorCollection2>();

        /// <summary>
        /// Indexes the collection by the deflector enum value, then casts to the interface version
        /// that exposes Shift and RawShift.
        /// </summary>
        private IBeamDcDeflector3 BeamDcDeflector =>
            DeflectorCollection[enDeflector.enDEFLECTOR_BEAM_DC].As<IBeamDcDeflector3>();

        /// <summary>
        /// Beam tilt comes from the alignment sub-object of the beam deflector, not from the
        /// deflector itself.
        /// </summary>
        private IDcDeflectorAlignments3 BeamDcDeflectorAlignments =>
            BeamDcDeflector.Alignments.As<IBeamDcDeflectorAlignments3>().DcDeflectorAlignments.As<IDcDeflectorAlignments3>();

        private IImageDcDeflector3 ImageDcDeflector =>
            DeflectorCollection[enDeflector.enDEFLECTOR_IMAGE_DC].As<IImageDcDeflector3>();

        private IGunDcDeflector2 GunDcDeflector =>
            DeflectorCollection[enDeflector.enDEFLECTOR_GUN_DC].As<IGunDcDeflector2>();

        /// <summary>
        /// Gun tilt and gun shift both come from these alignments. Neither is read from the gun
        /// deflector directly.
        /// </summary>
        private IGunDcDeflectorAlignments2 GunDcDeflectorAlignments =>
            GunDcDeflector.Alignments.As<IGunDcDeflectorAlignments2>();

        public Point BeamTilt
        {
            get => BeamDcDeflectorAlignments.Tilt.ToPoint();
            set => BeamDcDeflectorAlignments.Tilt = value.ToCoordinateFloat();
        }

        public Point BeamShift
        {
            get => BeamDcDeflector.Shift.ToPoint();
            set => BeamDcDeflector.Shift = value.ToCoordinateFloat();
        }

        /// <summary>
        /// The Logical variants read and write the Raw members. BeamShift, ImageTilt and ImageShift
        /// use the plain members of the same deflector.
        /// </summary>
        public Point BeamShiftLogical
        {
            get => BeamDcDeflector.RawShift.ToPoint();
            set => BeamDcDeflector.RawShift = value.ToCoordinateFloat();
        }

        public Point GunTilt
        {
            get => GunDcDeflectorAlignments.Tilt.ToPoint();
            set => GunDcDeflectorAlignments.Tilt = value.ToCoordinateFloat();
        }

        public Point GunShift
        {
            get => GunDcDeflectorAlignments.Shift.ToPoint();
            set => GunDcDeflectorAlignments.Shift = value.ToCoordinateFloat();
        }

        public Point ImageTilt
        {
            get => ImageDcDeflector.Tilt.ToPoint();
            set => ImageDcDeflector.Tilt = value.ToCoordinateFloat();
        }

        public Point ImageTiltLogical
        {
            get => ImageDcDeflector.RawTilt.ToPoint();
            set => ImageDcDeflector.RawTilt = value.ToCoordinateFloat();
        }

        public Point ImageShift
        {
            get => ImageDcDeflector.Shift.ToPoint();
            set => ImageDcDeflector.Shift = value.ToCoordinateFloat();
        }

        public Point ImageShiftLogical
        {
            get => ImageDcDeflector.RawShift.ToPoint();
            set => ImageDcDeflector.RawShift = value.ToCoordinateFloat();
        }
    }
}
