/*
 * Reads and writes the monochromator shift and focus through the OMP monochromator on the column
 * source, scaling X and turning OMP failures into ApplicationServerException. Each setter writes
 * first, routes any MonochromatorException to HandleOmpException, then reads the value back and
 * passes the requested and read-back values to ValueChangeChecker.CheckValueHasChanged.
 */
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Validation;
using BrimeTor.Servers.TemMicroscope;
using Exceptions = Rendario.Applications.Common.Omp.Interface.Exceptions;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class MonochromatorImplementation : ImplementationBase, IMonochromatorImplementation
    {
        /// <summary>
        /// The chain is walked again on every access rather than cached.
        /// </summary>
        private Rendario.Applications.Common.Omp.Interface.IMonochromator OmpMonochromator => ServerContext.MicroscopeOmp.Column.Source.Monochromator;

        /// <summary>
        /// X is divided by 1000 when written to the OMP and multiplied by 1000 when read back. For
        /// example, an OMP user shift of 0.002 reads as 2.0, and writing 2.0 sends 0.002. Y passes
        /// through unscaled.
        /// </summary>
        private const double XScaleFactor = 1000.0;

        private const uint E_FAIL = 0x80004005;

        public Point Shift
        {
            get { return new Point(OmpMonochromator.ShiftOffsetX.UserShift * XScaleFactor, OmpMonochromator.ShiftOffsetY.UserShift); }
            set
            {
                // A null X keeps the current X. The getter's already scaled X is divided back, so
                // the OMP gets its own value again. A null Y likewise takes the current Y, and
                // GetValueOrDefault falls back to 0 when the current coordinate is null.
                double inputValueX = (value.X ?? Shift.X.GetValueOrDefault()) / XScaleFactor;
                try
                {
                    OmpMonochromator.SetUserShiftOffset(inputValueX, value.Y ?? Shift.Y.GetValueOrDefault());
                }
                catch (Exceptions.MonochromatorException e)
                {
                    HandleOmpException(e, "shift");
                }

                // Reached only if the write succeeded, because HandleOmpException always throws.
                ValueChangeChecker.CheckValueHasChanged(value, Shift, "Monochromator shift");
            }
        }

        public double Focus
        {
            get { return OmpMonochromator.Focus.UserFocus; }
            set
            {
                try
                {
                    OmpMonochromator.SetUserFocus(value);
                }
                catch (Exceptions.MonochromatorException e)
                {
                    HandleOmpException(e, "focus");
                }

                ValueChangeChecker.CheckValueHasChanged(value, Focus, "Monochromator focus");
            }
        }

        /// <summary>
        /// Always throws. The exact message check runs first and keeps the OMP message and inner
        /// exception. Otherwise an E_FAIL HRESULT gives a message naming the operation and hinting
        /// at range, and any other failure gives a plain message; these last two attach no inner
        /// exception.
        /// </summary>
        private void HandleOmpException(Exceptions.MonochromatorException e, string operation)
        {
            if (e.Message == "Monochromator is not available.")
            {
                throw new ApplicationServerException(e.Message, e);
            }

            if (e.GetHResult() == E_FAIL)
            {
                throw new ApplicationServerException(
                    "Monochromator " + operation + " didn't change. Either the monochromator is not currently available or the value is out of range.");
            }

            throw new ApplicationServerException("Monochromator " + operation + " didn't change.");
        }
    }
}
