/*
 * Exposes TEM and STEM focus and defocus as properties over the focus objects taken from the
 * optics that OpticsBase provides. TEM values go straight to the TEM focus object. Each STEM
 * getter and setter wraps its COM call in a lambda and sends it through ComExceptionHandler.Handle
 * together with the calling property's name. Both focus objects are fetched again on every access
 * rather than cached.
 */
using BrimeTor.ComUtilities;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Interface;
using IomOpticsRCW;
using System;
using System.Runtime.CompilerServices;

namespace BrimeTor.Upc.Implementation
{
    /// <summary>
    /// Controls the electron-optics focus and defocus settings.
    /// </summary>
    public class Focus : OpticsBase, IFocus
    {
        const uint IncorrectOpticalModeResult = 0x8004FFFF;
        const uint OutOfRangeResult = 0x80004005;

        ///<inheritdoc/>
        public Focus(IomCoreRCW.Instrument4Connection iomConnection) : base(iomConnection)
        {
        }

        /// <summary>
        /// This is re-read from Optics on every use, so each call works against the current TEM
        /// focus object.
        /// </summary>
        private ITemFocus3 TemFocus => Optics.TemFocus.As<ITemFocus3>();

        private IStemFocus3 StemFocus => Optics.StemFocus.As<IStemFocus3>();
        
        ///<inheritdoc/>
        public void ResetTemDefocus()
        {
            // The three reset methods call the focus objects directly and bypass
            // ComExceptionHandler, unlike the STEM properties.
            TemFocus.ResetDefocus();
        }

        ///<inheritdoc/>
        public void ResetStemObjectiveDefocus()
        {
            StemFocus.ResetObjectiveDefocus();
        }

        ///<inheritdoc/>
        public void ResetStemIntensityDefocus()
        {
            StemFocus.ResetIntensityDefocus();
        }
        
        ///<inheritdoc/>
        public double TemFocusInMeters
        {
            get => TemFocus.GetFocusInMeters();
            set => TemFocus.SetFocusInMeters(value);
        }
        
        ///<inheritdoc/>
        public double TemDefocus
        {
            get => TemFocus.GetDefocus();
            set => TemFocus.SetDefocus(value);
        }

        ///<inheritdoc/>
        public double StemObjectiveFocus {
            // The lambda defers the COM call so that it runs inside the handler, and
            // CallerMemberName fills propertyName with "StemObjectiveFocus" here.
            get => TryGetFocusValue(() => StemFocus.GetObjectiveFocusInMeters());
            set => TrySetFocusValue(() => StemFocus.SetObjectiveFocusInMeters(value), value);
        }

        ///<inheritdoc/>
        public double StemObjectiveDefocus {
            get => TryGetFocusValue(() => StemFocus.GetObjectiveDefocus());
            set => TrySetFocusValue(() => StemFocus.SetObjectiveDefocus(value), value);
        }

        ///<inheritdoc/>
        public double StemIntensityFocus {
            get => TryGetFocusValue(() => StemFocus.GetIntensityFocusInMeters());
            set => TrySetFocusValue(() => StemFocus.SetIntensityFocusInMeters(value), value);
        }

        ///<inheritdoc/>
        public double StemIntensityDefocus {
            get => TryGetFocusValue(() => StemFocus.GetIntensityDefocus());
            set => TrySetFocusValue(() => StemFocus.SetIntensityDefocus(value), value);
        }

        /// <summary>
        /// The action runs only inside ComExceptionHandler.Handle. The compiler supplies
        /// propertyName, for example "StemIntensityDefocus" when this is called from that setter.
        /// </summary>
        private void TrySetFocusValue(Action setValue, double value, [CallerMemberName] string propertyName = "")
        {
            ComExceptionHandler.Handle(setValue, propertyName);
        }

        private double TryGetFocusValue(Func<double> getValue, [CallerMemberName] string propertyName = "")
        {
            return ComExceptionHandler.Handle(getValue, propertyName);
        }
    }
}
