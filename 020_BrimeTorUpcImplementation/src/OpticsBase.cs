/*
 * Rejects a null connection, then resolves the column optics interface once from the instrument.
 * That interface is shared through the protected Optics property with every optics class derived
 * from this one.
 */
using BrimeTor.ComUtilities.Extensions;
using IomCoreRCW;
using IomOpticsRCW;
using System;

namespace BrimeTor.Upc.Implementation
{
    /// <summary>
    /// Base class giving access to the instrument optics.
    /// </summary>
    public abstract class OpticsBase
    {
        /// <inheritdoc/>
        protected OpticsBase(Instrument4Connection iomConnection)
        {
            if (iomConnection == null)
            {
                throw new ArgumentNullException(nameof(iomConnection));
            }

            Optics = ((IInstrument4)iomConnection.Instrument).Column.Optics.As<IOptics3>();
        }

        /// <inheritdoc/>
        protected IOptics3 Optics { get; }
    }
}
