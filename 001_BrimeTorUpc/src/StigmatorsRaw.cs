/*
 * Exposes raw stigmator outputs of the instrument optics as Point values. Each property access
 * looks the stigmator up again in the COM stigmator collection and casts it to the low-level
 * interface, converting between Point and the COM coordinate type on the way. A failed lookup
 * surfaces as NotImplementedException. XStigmatorAvailable catches that, along with any other
 * exception, to decide whether the X stigmator exists.
 */
using System;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;
using IomCoreRCW;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;

namespace BrimeTor.Upc
{
    public class StigmatorsRaw : OpticsBase, IStigmatorsRaw
    {
        public StigmatorsRaw(Instrument4Connection iomConnection) : base(iomConnection)
        {
        }

        private IStigmatorCollection StigmatorCollection => Optics.Stigmators.As<IStigmatorCollection>();

        /// <summary>
        /// Each of these resolves its stigmator on every access, so a getter and a setter each
        /// perform their own collection lookup.
        /// </summary>
        private IStigmatorLowLevel ObjectiveLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_OL);
        private IStigmatorLowLevel GunLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_IL);
        private IStigmatorLowLevel CondenserLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_CS);
        private IStigmatorLowLevel DiffractionLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_Diffraction);
        private IStigmatorLowLevel XLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_Unspecified7);

        public Point ObjectiveStigmator
        {
            get => ObjectiveLowLevel.RawOutputValue.ToPoint();
            set => ObjectiveLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        public Point GunStigmator
        {
            get => GunLowLevel.RawOutputValue.ToPoint();
            set => GunLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        public Point CondenserStigmator
        {
            get => CondenserLowLevel.RawOutputValue.ToPoint();
            set => CondenserLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        public Point DiffractionStigmator
        {
            get => DiffractionLowLevel.RawOutputValue.ToPoint();
            set => DiffractionLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        public Point XStigmator
        {
            get => XLowLevel.RawOutputValue.ToPoint();
            set => XLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        /// <summary>
        /// Reading XLowLevel forces the lookup, and any exception from it, not only the translated
        /// COMException, yields false. Nothing is cached, so each get repeats the lookup.
        /// </summary>
        public bool XStigmatorAvailable
        {
            get
            {
                try
                {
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
        /// Turns a COMException from the collection indexer or the cast into
        /// NotImplementedException carrying only the COM message. Callers therefore see a missing
        /// stigmator as unsupported rather than as a COM failure.
        /// </summary>
        private IStigmatorLowLevel GetStigmatorFromCollection(enStigmator stigmator)
        {
            try
            {
                return StigmatorCollection[stigmator].As<IStigmatorLowLevel>();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new NotImplementedException(e.Message);
            }
        }
    }
}
