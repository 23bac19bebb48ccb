/*
 * Gives direct access to eight raw deflector points (beam, gun, image and X, each with a lower and
 * an upper) through the microscope's IDeflectorsRaw interface. Every read or write first requires
 * a valid internal license. A write converts the requested Point, sends it, then reads the value
 * back. It passes both values with the property name to ValueChangeChecker, so any difference
 * between the requested and the applied value is handled by that checker.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Validation;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using BrimeTor.Upc.Interface;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class DeflectorsRawImplementation : ImplementationBase, IDeflectorsRawImplementation
    {
        /// <summary>
        /// Evaluated on every use, so one setter repeats the license check and the interface lookup
        /// for the write, for the read-back and whenever the conversion delegate is invoked.
        /// </summary>
        private IDeflectorsRaw UpcDeflectorsRaw
        {
            get
            {
                var licenseChecker = ServerContext.GetDependency<ILicenseChecker>();
                licenseChecker.ThrowIfNotValidInternalLicense();
                return ServerContext.MicroscopeUpc.GetInterface<IDeflectorsRaw>();
            }
        }

        public Point BeamLower
        {
            get => UpcDeflectorsRaw.BeamLower.ToPoint();
            set
            {
                // The delegate lets the conversion read the current hardware value if it needs
                // one; this setter does not call it directly.
                UpcDeflectorsRaw.BeamLower = value.ToTemCommonPoint(() => UpcDeflectorsRaw.BeamLower);
                // The read-back happens after the write, so the comparison is against what the
                // hardware kept, not against the request.
                ValueChangeChecker.CheckValueIsClipped(value, UpcDeflectorsRaw.BeamLower.ToPoint(), nameof(BeamLower));
            }
        }

        public Point BeamUpper
        {
            get => UpcDeflectorsRaw.BeamUpper.ToPoint();
            set
            {
                // Same write, read-back and clip check as BeamLower, applied to the upper beam
                // deflector.
                UpcDeflectorsRaw.BeamUpper = value.ToTemCommonPoint(() => UpcDeflectorsRaw.BeamUpper);
                ValueChangeChecker.CheckValueIsClipped(value, UpcDeflectorsRaw.BeamUpper.ToPoint(), nameof(BeamUpper));
            }
        }

        public Point GunLower
        {
            get => UpcDeflectorsRaw.GunLower.ToPoint();
            set
            {
                UpcDeflectorsRaw.GunLower = value.ToTemCommonPoint(() => UpcDeflectorsRaw.GunLower);
                ValueChangeChecker.CheckValueIsClipped(value, UpcDeflectorsRaw.GunLower.ToPoint(), nameof(GunLower));
            }
        }

        public Point GunUpper
        {
            get => UpcDeflectorsRaw.GunUpper.ToPoint();
            set
            {
                // The gun points here have no -1 to 1 limit or blanked-beam check, unlike the gun
                // properties of the non-raw deflectors.
                UpcDeflectorsRaw.GunUpper = value.ToTemCommonPoint(() => UpcDeflectorsRaw.GunUpper);
                ValueChangeChecker.CheckValueIsClipped(value, UpcDeflectorsRaw.GunUpper.ToPoint(), nameof(GunUpper));
            }
        }

        public Point ImageLower
        {
            get => UpcDeflectorsRaw.ImageLower.ToPoint();
            set
            {
                UpcDeflectorsRaw.ImageLower = value.ToTemCommonPoint(() => UpcDeflectorsRaw.ImageLower);
                ValueChangeChecker.CheckValueIsClipped(value, UpcDeflectorsRaw.ImageLower.ToPoint(), nameof(ImageLower));
            }
        }

        public Point ImageUpper
        {
            get => UpcDeflectorsRaw.ImageUpper.ToPoint();
            set
            {
                UpcDeflectorsRaw.ImageUpper = value.ToTemCommonPoint(() => UpcDeflectorsRaw.ImageUpper);
                ValueChangeChecker.CheckValueIsClipped(value, UpcDeflectorsRaw.ImageUpper.ToPoint(), nameof(ImageUpper));
            }
        }

        public Point XLower
        {
            get => UpcDeflectorsRaw.XLower.ToPoint();
            set
            {
                UpcDeflectorsRaw.XLower = value.ToTemCommonPoint(() => UpcDeflectorsRaw.XLower);
                ValueChangeChecker.CheckValueIsClipped(value, UpcDeflectorsRaw.XLower.ToPoint(), nameof(XLower));
            }
        }

        public Point XUpper
        {
            get => UpcDeflectorsRaw.XUpper.ToPoint();
            set
            {
                UpcDeflectorsRaw.XUpper = value.ToTemCommonPoint(() => UpcDeflectorsRaw.XUpper);
                ValueChangeChecker.CheckValueIsClipped(value, UpcDeflectorsRaw.XUpper.ToPoint(), nameof(XUpper));
            }
        }
    }
}
