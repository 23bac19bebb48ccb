/*
 * Exposes focus, defocus and defocus reset, routing each call to the STEM or TEM value on the
 * focus interface. The choice is made fresh on every access from the column's current operating
 * mode, so the same property can address a different value after a mode change. Only the setters
 * translate COMException into ApplicationServerException; getters and ResetDefocus pass errors
 * through unchanged.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Upc.Interface;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using System;
using System.Runtime.InteropServices;

namespace BrimeTor.Servers.Implementation.Optics
{
    public class FocusController : IFocusController
    {
        private readonly IColumn ompColumn;
        private readonly IFocus upcFocus;

        public FocusController(IColumn ompColumn, IFocus upcFocus)
        {
            this.ompColumn = ompColumn;
            this.upcFocus = upcFocus;
        }

        public double Focus
        {
            // In scanning mode this returns the STEM objective focus; in every other mode it
            // returns the TEM focus in metres.
            get => IsOpticalModeStem() ? upcFocus.StemObjectiveFocus : upcFocus.TemFocusInMeters;

            set
            {
                TrySetUpcValue(() =>
                {
                    if (IsOpticalModeStem())
                        upcFocus.StemObjectiveFocus = value;
                    else
                        upcFocus.TemFocusInMeters = value;
                }, nameof(Focus));
            }
        }

        public double Defocus
        {
            get => IsOpticalModeStem() ? upcFocus.StemObjectiveDefocus : upcFocus.TemDefocus;

            set
            {
                // The mode check sits inside the lambda, so it is evaluated under the same try
                // block as the write.
                TrySetUpcValue(() =>
                {
                    if (IsOpticalModeStem())
                        upcFocus.StemObjectiveDefocus = value;
                    else
                        upcFocus.TemDefocus = value;
                }, nameof(Defocus));
            }
        }

        public void ResetDefocus()
        {
            if (IsOpticalModeStem())
            {
                upcFocus.ResetStemObjectiveDefocus();
            }
            else
            {
                upcFocus.ResetTemDefocus();
            }
        }

        /// <summary>
        /// Only ColumnOperatingMode.Scanning counts as STEM; every other operating mode is treated
        /// as TEM.
        /// </summary>
        private bool IsOpticalModeStem()
        {
            return ompColumn.Mode.ColumnOperatingMode == ColumnOperatingMode.Scanning;
        }

        private void TrySetUpcValue(Action valueSetAction, string valueName)
        {
            try
            {
                valueSetAction();
            }
            catch (COMException)
            {
                // The original COMException is not attached as the inner exception; only the value
                // name appears in the message.
                throw new ApplicationServerException($"{valueName} value couldn't be set. Value is possibly outside of limits.");
            }
        }
    }
}
