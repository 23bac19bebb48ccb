/*
 * Reports whether the instrument column has a beam mask and retracts it. The constructor resolves
 * the column once and keeps it, and every later call reads the mask from that column again.
 */
using System.ComponentModel;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Interfaces;
using IomBeamMaskRCW;
using IomCoreRCW;

namespace BrimeTor.Upc
{
    public class Apertures : IApertures
    {
        private readonly IColumn3_1 column;

        public Apertures(Instrument4Connection iomConnection)
        {
            if (iomConnection == null)
            {
                throw new System.ArgumentNullException(nameof(iomConnection));
            }

            column = ((IInstrument4)iomConnection.Instrument).Column.As<IColumn3_1>();
        }

        public bool IsBeamMaskAvailable
        {
            get
            {
                try
                {
                    // A NullReferenceException while reading BeamMask counts the same as a null
                    // mask, so the property reports false instead of throwing.
                    return column.BeamMask != null;
                }
                catch (System.NullReferenceException)
                {
                    return false;
                }
            }
        }

        public void RetractBeamMask()
        {
            if (!IsBeamMaskAvailable)
            {
                throw new InvalidAsynchronousStateException("Beam mask is not available.");
            }

            var beamMask = column.BeamMask.As<IBeamMask>();

            // Each Start call is followed by its Wait, so disable, enable and remove run strictly
            // one after another. Removal runs only when the mask does not report itself retracted
            // after being enabled again.
            beamMask.StartDisable();
            beamMask.WaitForDisable();

            beamMask.StartEnable();
            beamMask.WaitForEnable();

            if (!beamMask.IsRetracted)
            {
                beamMask.StartRemove();
                beamMask.WaitForRemove();
            }
        }
    }
}
