using System;
using System.Runtime.InteropServices;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;
using IomCoreRCW;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;
using static BrimeTor.ComUtilities.Extensions.ComExtensions;

namespace BrimeTor.Upc.Implementation
{
    /// <summary>
    /// Implementation of raw deflectors.
    /// </summary>
    public class DeflectorsRaw : OpticsBase, IDeflectorsRaw
    {
        /// <summary>
        /// Low-level setters have no range wrapper, so a COM failure during the write propagates
        /// directly; only the lookup is translated.
        /// </summary>
        private IDeflectorCollection2 DeflectorCollection => Optics.Deflectors.As<IDeflectorCollection2>();        

        /// <summary>
        /// Every access goes back to the collection through GetDeflectorFromCollection, so a
        /// missing deflector fails on use with NotImplementedException.
        /// </summary>
        private IDcDeflectorLowLevel BeamLowLevel => GetDeflectorFromCollection(enDeflector.eDeflectorBeamDc);
        private IDcDeflectorLowLevel GunLowLevel => GetDeflectorFromCollection(enDeflector.eDeflectorGunDc);
        private IDcDeflectorLowLevel ImageLowLevel => GetDeflectorFromCollection(enDeflector.eDeflectorImageDc);
        private IDcDeflectorLowLevel XLowLevel => GetDeflectorFromCollection(enDeflector.eDeflectorX);

        /// <summary>
        /// Initializes a new instance of the <see cref="DeflectorsRaw"/> class.
        /// </summary>
        /// <param name="iomConnection">The connection to the TEM</param>
        public DeflectorsRaw(Instrument4Connection iomConnection)
            : base(iomConnection)
        {
        }

        /// <summary>
        /// Gets or sets the beam upper position.
        /// </summary>
        public Point BeamUpper
        {
            get => BeamLowLevel.RawOutputValueUpper.ToPoint();
            // Writes the raw output straight to hardware, skipping the calibration applied by
            // Deflectors.
            set => BeamLowLevel.RawOutputValueUpper = value.ToCoordinateFloat();
        }

        /// <summary>
        /// Gets or sets the beam lower position.
        /// </summary>
        public Point BeamLower
        {
            get => BeamLowLevel.RawOutputValueLower.ToPoint();
            set => BeamLowLevel.RawOutputValueLower = value.ToCoordinateFloat();
        }

        /// <summary>
        /// Gets or sets the gun upper position.
        /// </summary>
        public Point GunUpper
        {
            get => GunLowLevel.RawOutputValueUpper.ToPoint();
            set => GunLowLevel.RawOutputValueUpper = value.ToCoordinateFloat();
        }

        /// <summary>
        /// Gets or sets the gun lower position.
        /// </summary>
        public Point GunLower
        {
            get => GunLowLevel.RawOutputValueLower.ToPoint();
            set => GunLowLevel.RawOutputValueLower = value.ToCoordinateFloat();
        }

        /// <summary>
        /// Gets or sets the image upper position.
        /// </summary>
        public Point ImageUpper
        {
            get => ImageLowLevel.RawOutputValueUpper.ToPoint();
            set => ImageLowLevel.RawOutputValueUpper = value.ToCoordinateFloat();
        }

        /// <summary>
        /// Gets or sets the image lower position.
        /// </summary>
        public Point ImageLower
        {
            get => ImageLowLevel.RawOutputValueLower.ToPoint();
            set => ImageLowLevel.RawOutputValueLower = value.ToCoordinateFloat();
        }

        /// <summary>
        /// Gets or sets the Xupper position, only exists for TEM 3.8 and higher.
        /// </summary>
        public Point XUpper
        {
            get => XLowLevel.RawOutputValueUpper.ToPoint();
            set => XLowLevel.RawOutputValueUpper = value.ToCoordinateFloat();
        }

        /// <summary>
        /// Gets or sets the Xlower position, only exists for TEM 3.8 and higher.
        /// </summary>
        public Point XLower
        {
            get => XLowLevel.RawOutputValueLower.ToPoint();
            set => XLowLevel.RawOutputValueLower = value.ToCoordinateFloat();
        }

        /// <summary>
        /// Gets a value indicating whether the XDcDeflector is readable.
        /// </summary>
        public bool XDeflectorAvailable
        {
            get
            {
                try
                {
                    // The discard forces the lookup; any exception at all, not only COM errors,
                    // counts as unavailable.
                    _ = XLowLevel;

                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        private IDcDeflectorLowLevel GetDeflectorFromCollection(enDeflector deflector)
        {
            try
            {
                return DeflectorCollection[deflector].As<IDcDeflectorLowLevel>();
            }
            catch (COMException ex)
            {
                // Only the message is kept; the COMException is not attached as an inner
                // exception.
                throw new NotImplementedException(ex.Message);
            }
        }
    }
}
