/*
 * Reports that no beam mask exists; any request to retract one throws
 * InvalidAsynchronousStateException.
 */
using System.ComponentModel;
using BrimeTor.Upc.Interfaces;

namespace BrimeTor.Upc
{
    public class Apertures : IApertures
    {
        public bool IsBeamMaskAvailable => false;

        public void RetractBeamMask() =>
            throw new InvalidAsynchronousStateException("Beam mask is not available.");
    }
}
