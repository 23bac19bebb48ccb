/*
 * Gives raw access to five stigmators, including an X stigmator, through the UPC IStigmatorsRaw
 * interface. It has none of the projector-mode checks, presence checks or -1 to 1 limits of
 * StigmatorsImplementation. Every access to UpcStigmatorsRaw first demands a valid internal
 * license and then fetches the interface again. Setters convert the Point with
 * PhysicalConverter.ToTemCommonPoint and write it. They then read the value back and hand the
 * requested and read-back points to ValueChangeChecker.CheckValueIsClipped.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Validation;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class StigmatorsRawImplementation : ImplementationBase, IStigmatorsRawImplementation
    {
        /// <summary>
        /// Each get runs the license check before the interface lookup, so an invalid license stops
        /// every raw read and write before hardware is touched.
        /// </summary>
        private BrimeTor.Upc.Interface.IStigmatorsRaw UpcStigmatorsRaw
        {
            get
            {
                ServerContext.GetDependency<ILicenseChecker>().ThrowIfNotValidInternalLicense();
                return ServerContext.MicroscopeUpc.GetInterface<BrimeTor.Upc.Interface.IStigmatorsRaw>();
            }
        }

        public Point ObjectiveStigmator
        {
            get { return PhysicalConverter.ToPoint(UpcStigmatorsRaw.ObjectiveStigmator); }
            set
            {
                // A setter reaches UpcStigmatorsRaw once for the write, again inside the lambda if
                // the converter calls it, and again for the read-back. Each of these runs its own
                // license check and lookup.
                UpcStigmatorsRaw.ObjectiveStigmator = PhysicalConverter.ToTemCommonPoint(value, () => UpcStigmatorsRaw.ObjectiveStigmator);
                // The read-back happens after the write, so the check compares the requested point
                // with what the stigmator holds afterwards.
                ValueChangeChecker.CheckValueIsClipped(value, PhysicalConverter.ToPoint(UpcStigmatorsRaw.ObjectiveStigmator), "Objective stigmator");
            }
        }

        public Point CondenserStigmator
        {
            get { return PhysicalConverter.ToPoint(UpcStigmatorsRaw.CondenserStigmator); }
            set
            {
                UpcStigmatorsRaw.CondenserStigmator = PhysicalConverter.ToTemCommonPoint(value, () => UpcStigmatorsRaw.CondenserStigmator);
                ValueChangeChecker.CheckValueIsClipped(value, PhysicalConverter.ToPoint(UpcStigmatorsRaw.CondenserStigmator), "Condenser stigmator");
            }
        }

        public Point DiffractionStigmator
        {
            get { return PhysicalConverter.ToPoint(UpcStigmatorsRaw.DiffractionStigmator); }
            set
            {
                UpcStigmatorsRaw.DiffractionStigmator = PhysicalConverter.ToTemCommonPoint(value, () => UpcStigmatorsRaw.DiffractionStigmator);
                ValueChangeChecker.CheckValueIsClipped(value, PhysicalConverter.ToPoint(UpcStigmatorsRaw.DiffractionStigmator), "Diffraction stigmator");
            }
        }

        public Point GunStigmator
        {
            get { return PhysicalConverter.ToPoint(UpcStigmatorsRaw.GunStigmator); }
            set
            {
                // The gun stigmator follows the same write-then-read-back sequence as the other
                // raw stigmators.
                UpcStigmatorsRaw.GunStigmator = PhysicalConverter.ToTemCommonPoint(value, () => UpcStigmatorsRaw.GunStigmator);
                ValueChangeChecker.CheckValueIsClipped(value, PhysicalConverter.ToPoint(UpcStigmatorsRaw.GunStigmator), "Gun stigmator");
            }
        }

        public Point XStigmator
        {
            get { return PhysicalConverter.ToPoint(UpcStigmatorsRaw.XStigmator); }
            set
            {
                UpcStigmatorsRaw.XStigmator = PhysicalConverter.ToTemCommonPoint(value, () => UpcStigmatorsRaw.XStigmator);
                // The X stigmator exists only on the raw interface and has no counterpart in
                // StigmatorsImplementation.
                ValueChangeChecker.CheckValueIsClipped(value, PhysicalConverter.ToPoint(UpcStigmatorsRaw.XStigmator), "X stigmator");
            }
        }
    }
}
