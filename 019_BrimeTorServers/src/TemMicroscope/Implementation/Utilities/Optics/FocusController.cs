/*
 * Exposes focus and defocus, routing every read, write and reset to the STEM or TEM variant of the
 * focus interface according to the column operating mode at the moment of the call. Setters run
 * through TrySetUpcValue, which turns a COMException into an ApplicationServerException naming the
 * value; reads and ResetDefocus are not wrapped.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using BrimeTor.Upc.Interfaces;
using System;
using System.Runtime.InteropServices;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Optics
{
    public class FocusController : IFocusController
    {
        private readonly IColumn ompColumn;
        private readonly IFocus upcFocus;

        public FocusController(
            IColumn ompColumn,
            IFocus upcFocus)
        {
            this.ompColumn = ompColumn;
            this.upcFocus = upcFocus;
        }

        public double Focus
        {
            // Focus is passed in meters in both modes; because the mode is checked on each call,
            // switching modes between a read and a write changes which focus is touched.
            get => IsOpticalModeStem() ? upcFocus.GetStemFocusInMeters() : upcFocus.GetTemFocusInMeters();
            set => TrySetUpcValue(() =>
            {
                if (IsOpticalModeStem())
                {
                    upcFocus.SetStemFocusInMeters(value);
                }
                else
                {
                    upcFocus.SetTemFocusInMeters(value);
                }
            }, "Focus");
        }

        public double Defocus
        {
            get => IsOpticalModeStem() ? upcFocus.GetStemDefocus() : upcFocus.GetTemDefocus();
            set => TrySetUpcValue(() =>
            {
                if (IsOpticalModeStem())
                {
                    upcFocus.SetStemDefocus(value);
                }
                else
                {
                    upcFocus.SetTemDefocus(value);
                }
            }, "Defocus");
        }

        public void ResetDefocus()
        {
            if (IsOpticalModeStem())
            {
                upcFocus.ResetStemDefocus();
            }
            else
            {
                upcFocus.ResetTemDefocus();
            }
        }

        private bool IsOpticalModeStem()
        {
            // Any operating mode other than Stem counts as TEM here.
            return ompColumn.Mode.ColumnOperatingMode == ColumnOperatingMode.Stem;
        }

        private void TrySetUpcValue(Action valueSetAction, string valueName)
        {
            try
            {
                // Only COMException is translated; other exceptions pass through unchanged, and a
                // null action does nothing.
                valueSetAction?.Invoke();
            }
            catch (COMException)
            {
                throw new ApplicationServerException($"{valueName} value couldn't be set. " +
                                                     $"Value is possibly outside of limits.");
            }
        }
    }
}
