/*
 * Reads and writes the raw output value of each IOM stigmator as a Point, converting between the
 * IOM float coordinate and the UPC point. Each property call looks the stigmator up again in the
 * optics stigmator collection, so nothing is cached between calls. A stigmator the collection
 * cannot supply surfaces as NotImplementedException, and XStigmatorAvailable uses that lookup as a
 * probe.
 */
using System;
using System.Runtime.InteropServices;
using BrimeTor.ComUtilities.Extensions;
using IomCoreRCW;
using IomOpticsAlignmentsRCW;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.TemCommon.Primitives;
using IomOpticsRCW;

namespace BrimeTor.Upc.Implementation
{
    public class StigmatorsRaw: OpticsBase, IStigmatorsRaw
    {
        /// <inheritdoc />
        public StigmatorsRaw(Instrument4Connection iomConnection) : base(iomConnection) { }

        private  IStigmatorCollection StigmatorCollection => Optics.Stigmators.As<IStigmatorCollection>();

        /// <summary>
        /// Each of these is resolved anew on every access through GetStigmatorFromCollection, so
        /// each read or write goes to the current COM object.
        /// </summary>
        private IStigmatorLowLevel ObjectiveLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_Objective);
        private IStigmatorLowLevel GunLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_Gun);
        private IStigmatorLowLevel CondenserLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_Condenser);
        private IStigmatorLowLevel DiffractionLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_Diffraction);
        private IStigmatorLowLevel XLowLevel => GetStigmatorFromCollection(enStigmator.enStigmator_X);

        /// <inheritdoc />
        public Point ObjectiveStigmator
        {
            get => ObjectiveLowLevel.RawOutputValue.ToPoint();
            // The setter needs a non-null point, because ToCoordinateFloat reads its X and Y.
            set => ObjectiveLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        /// <inheritdoc />
        public Point GunStigmator
        {
            get => GunLowLevel.RawOutputValue.ToPoint();
            set => GunLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        /// <inheritdoc />
        public Point CondenserStigmator
        {
            get => CondenserLowLevel.RawOutputValue.ToPoint();
            set => CondenserLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        /// <inheritdoc />
        public Point DiffractionStigmator
        {
            get => this.DiffractionLowLevel.RawOutputValue.ToPoint();
            set => this.DiffractionLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        /// <inheritdoc />
        public Point XStigmator
        {
            get => this.XLowLevel.RawOutputValue.ToPoint();
            set => this.XLowLevel.RawOutputValue = value.ToCoordinateFloat();
        }

        /// <inheritdoc />
        public bool XStigmatorAvailable
        {
            get
            {
                // Only the lookup is tried. Any exception from it, not just a COM error, is
                // reported as unavailable.
                try
                {
                    // ReSharper disable once UnusedVariable
                    var dummy = XLowLevel;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        private IStigmatorLowLevel GetStigmatorFromCollection(enStigmator stigmator)
        {
            try
            {
                // Indexes the collection by the IOM stigmator kind and converts the entry to its
                // low-level interface.
                return StigmatorCollection[stigmator].As<IStigmatorLowLevel>();
            }
            catch (COMException ex)
            {
                // A COM failure is rethrown as NotImplementedException with the same message, so
                // callers of the Point properties see that type instead of COMException.
                throw new NotImplementedException(ex.Message);
            }
        }
    }
}
