/*
 * Gets the acquisition object once at construction, then on each call reads its system state as
 * Rendario metadata.
 */
using System;
using BrimeTor.ComUtilities.Extensions;
using Iom4AcquisitionRCW;
using IomCoreRCW;
using Rendario.Common.gen;
using ISystemState = BrimeTor.Upc.Interface.ISystemState;

namespace BrimeTor.Upc.Implementation
{
    /// <inheritdoc />
    /// <summary>Reads system state from acquisition interface.</summary>
    public class SystemState : ISystemState
    {
        private readonly object acquisition;

        /// <inheritdoc />
        public SystemState(Instrument4Connection iomConnection)
        {
            if (iomConnection == null) throw new ArgumentNullException(nameof(iomConnection));

            // Stored as a plain object and converted to the ISystemState COM interface at each
            // call rather than here.
            acquisition = iomConnection.Instrument.As<IInstrument4_4>().Acquisition;
        }

        /// <inheritdoc />
        public Rendario.Common.gen.Metadata.IMetadata GetSystemState()
        {
            // Throws if the value is null or is not IMetadata, so callers never receive null.
            return acquisition.As<Iom4AcquisitionRCW.ISystemState>().SystemState as Rendario.Common.gen.Metadata.IMetadata 
                   ?? throw new InvalidOperationException("System state metadata could not be retrieved.");
        }
    }
}
