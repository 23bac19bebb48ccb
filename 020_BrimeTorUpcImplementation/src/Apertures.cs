using System;
using System.ComponentModel;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Interface;
using IomBeamMaskRCW;
using IomCoreRCW;

namespace BrimeTor.Upc.Implementation
{
    /// <summary>
    /// Class for managing apertures.
    /// </summary>
    public class Apertures : IApertures
    {
        /// <summary>
        /// Held as the 3.1 column interface because BeamMask is read from it.
        /// </summary>
        private readonly IColumn3_1 column;

        /// <summary>
        /// Gets a value indicating whether the beam mask is available.
        /// </summary>
        public bool IsBeamMaskAvailable
        {
            get
            {
                // A missing beam mask can surface as a NullReferenceException from the COM chain,
                // which is treated as not available.
                try
                {
                    return column.BeamMask != null;
                }
                catch (NullReferenceException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Apertures"/> class.
        /// </summary>
        /// <param name="iomConnection">The connection to the TEM</param>
        public Apertures(Instrument4Connection iomConnection)
        {
            column = ((IInstrument4)((IInstrument4Connection)iomConnection).Instrument).Column.As<IColumn3_1>();
        }

        /// <summary>
        /// Retract the beam mask.
        /// </summary>            
        public void RetractBeamMask()
        {
            if (!IsBeamMaskAvailable)
            {
                throw new InvalidAsynchronousStateException("Beam mask is not available.");
            }

            // Disable then enable runs before the retract, so the mask is cycled even when it ends
            // up already retracted.
            var beamMask = column.BeamMask.As<IBeamMask>();

            beamMask.StartDisable();
            beamMask.WaitForDisable();

            beamMask.StartEnable();
            beamMask.WaitForEnable();

            // Removal runs only when the mask still reports not retracted after the enable cycle,
            // so calling this twice does not remove twice.
            if (!beamMask.IsRetracted)
            {
                beamMask.StartRemove();
                beamMask.WaitForRemove();
            }
        }
    }
}
