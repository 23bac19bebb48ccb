/*
 * An immutable copy of a measured image shift: dx and dy plus a confidence value. The values are
 * taken from the COM IShiftResult at construction, so later reads never touch the COM object.
 */
using Rendario.Imaging.gen.RIA;

namespace BrimeTor.Libraries.Spectroscopy.Primitives
{
    public class ShiftResult
    {
        public float Dx { get; }
        public float Dy { get; }
        public float Confidence { get; }
        
        public ShiftResult(float dx, float dy, float confidence)
        {
            Dx = dx;
            Dy = dy;
            Confidence = confidence;
        }

        public ShiftResult(IShiftResult shiftResult) : this(shiftResult.dx, shiftResult.dy, shiftResult.Confidence)
        {
        }
    }
}
