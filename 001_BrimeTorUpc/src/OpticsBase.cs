/*
 * Shared base for optics wrappers: the constructor rejects a null connection, walks Instrument,
 * Column and Optics once, and keeps the IOptics3 view for derived classes.
 */
using System;
using BrimeTor.ComUtilities.Extensions;
using IomCoreRCW;
using IomOpticsRCW;

namespace BrimeTor.Upc
{
    public abstract class OpticsBase
    {
        protected OpticsBase(Instrument4Connection iomConnection)
        {
            if (iomConnection == null)
            {
                throw new ArgumentNullException(nameof(iomConnection));
            }
            
            Optics = ((IInstrument4) iomConnection.Instrument).Column.Optics.As<IOptics3>();
        }

        protected IOptics3 Optics { get; }
    }
}
