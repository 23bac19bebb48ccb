/*
 * Passes TEM and STEM focus reads and writes straight to the instrument's focus objects. The TEM
 * methods use the TEM focus interface, while the STEM methods act on the objective focus of the
 * STEM focus interface. Both interfaces are fetched again from the inherited Optics on each call,
 * so no values are cached here.
 */
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Interfaces;
using IomCoreRCW;
using IomOpticsRCW;

namespace BrimeTor.Upc
{
    public class Focus : OpticsBase, IFocus
    {
        public Focus(Instrument4Connection iomConnection) : base(iomConnection)
        {
        }

        private ITemFocus3 TemFocus => Optics.TemFocus.As<ITemFocus3>();

        private IStemFocus3 StemFocus => Optics.StemFocus.As<IStemFocus3>();

        public double GetTemFocusInMeters()
        {
            return TemFocus.GetFocusInMeters();
        }

        public void SetTemFocusInMeters(double value)
        {
            TemFocus.SetFocusInMeters(value);
        }

        /// <summary>
        /// Focus in meters and defocus are separate members on the instrument, and this class does
        /// no conversion between them.
        /// </summary>
        public double GetTemDefocus()
        {
            return TemFocus.GetDefocus();
        }

        public void SetTemDefocus(double value)
        {
            TemFocus.SetDefocus(value);
        }

        public void ResetTemDefocus()
        {
            TemFocus.ResetDefocus();
        }

        public double GetStemFocusInMeters()
        {
            return StemFocus.GetObjectiveFocusInMeters();
        }

        public void SetStemFocusInMeters(double value)
        {
            StemFocus.SetObjectiveFocusInMeters(value);
        }

        public double GetStemDefocus()
        {
            return StemFocus.GetObjectiveDefocus();
        }

        public void SetStemDefocus(double value)
        {
            StemFocus.SetObjectiveDefocus(value);
        }

        public void ResetStemDefocus()
        {
            StemFocus.ResetObjectiveDefocus();
        }
    }
}
