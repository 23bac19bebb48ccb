/*
 * Gives the raw upper and lower output values of the beam, gun, image and X DC deflectors as Point
 * values. Each property fetches its low-level interface from the deflector collection on every
 * access. A COM failure during that lookup surfaces as NotImplementedException.
 * XDeflectorAvailable probes the X deflector in the same way, so callers can test for it before
 * using XUpper or XLower.
 */
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;
using IomCoreRCW;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;
using System;
using System.Runtime.InteropServices;

namespace BrimeTor.Upc
{
    public class DeflectorsRaw : OpticsBase, IDeflectorsRaw
    {
        public DeflectorsRaw(Instrument4Connection iomConnection) : base(iomConnection)
        {
        }

        private IDeflectorCollection2 DeflectorCollection => Optics.Deflectors.As<IDeflectorCollection2>();

        private IDcDeflectorLowLevel BeamLowLevel => GetDeflectorFromCollection(enDeflector.enDEFLECTOR_BEAM_DC);

        private IDcDeflectorLowLevel GunLowLevel => GetDeflectorFromCollection(enDeflector.enDEFLECTOR_GUN_DC);

        private IDcDeflectorLowLevel ImageLowLevel => GetDeflectorFromCollection(enDeflector.enDEFLECTOR_IMAGE_DC);

        private IDcDeflectorLowLevel XLowLevel => GetDeflectorFromCollection(enDeflector.enDEFLECTOR_X_DC);

        /// <summary>
        /// Upper and Lower map to RawOutputValueUpper and RawOutputValueLower on the same low-level
        /// interface, one pair per deflector.
        /// </summary>
        public Point BeamUpper
        {
            get => BeamLowLevel.RawOutputValueUpper.ToPoint();
            set => BeamLowLevel.RawOutputValueUpper = value.ToCoordinateFloat();
        }

        public Point BeamLower
        {
            get => BeamLowLevel.RawOutputValueLower.ToPoint();
            set => BeamLowLevel.RawOutputValueLower = value.ToCoordinateFloat();
        }

        public Point GunUpper
        {
            get => GunLowLevel.RawOutputValueUpper.ToPoint();
            set => GunLowLevel.RawOutputValueUpper = value.ToCoordinateFloat();
        }

        public Point GunLower
        {
            get => GunLowLevel.RawOutputValueLower.ToPoint();
            set => GunLowLevel.RawOutputValueLower = value.ToCoordinateFloat();
        }

        public Point ImageUpper
        {
            get => ImageLowLevel.RawOutputValueUpper.ToPoint();
            set => ImageLowLevel.RawOutputValueUpper = value.ToCoordinateFloat();
        }

        public Point ImageLower
        {
            get => ImageLowLevel.RawOutputValueLower.ToPoint();
            set => ImageLowLevel.RawOutputValueLower = value.ToCoordinateFloat();
        }

        public Point XUpper
        {
            get => XLowLevel.RawOutputValueUpper.ToPoint();
            set => XLowLevel.RawOutputValueUpper = value.ToCoordinateFloat();
        }

        public Point XLower
        {
            get => XLowLevel.RawOutputValueLower.ToPoint();
            set => XLowLevel.RawOutputValueLower = value.ToCoordinateFloat();
        }

        public bool XDeflectorAvailable
        {
            get
            {
                try
                {
                    // The discard forces the lookup to run. The catch takes every exception type,
                    // so any failure reports false, not only the NotImplementedException from the
                    // lookup.
                    var _ = XLowLevel;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Only COMException is translated, and only its message is kept. Any other exception from
        /// the lookup or from the As cast propagates unchanged.
        /// </summary>
        private IDcDeflectorLowLevel GetDeflectorFromCollection(enDeflector deflector)
        {
            IDcDeflectorLowLevel lowLevel;
            try
            {
                lowLevel = DeflectorCollection[deflector].As<IDcDeflectorLowLevel>();
            }
            catch (COMException comException)
            {
                // Callers get this exception from any property whose deflector lookup fails, on
                // reads and on writes.
                throw new NotImplementedException(comException.Message);
            }

            return lowLevel;
        }
    }
}
