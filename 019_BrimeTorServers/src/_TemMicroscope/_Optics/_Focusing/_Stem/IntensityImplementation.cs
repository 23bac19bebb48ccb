/*
 * Backs STEM intensity focusing: Focus, Defocus and ResetDefocus forward straight to the
 * StemIntensity members of the IFocus interface on the microscope UPC. The interface is fetched
 * fresh on every access, so ServerContext must be set first, and values pass through unchecked.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Upc.Interface;

namespace BrimeTor.Servers._TemMicroscope._Optics._Focusing._Stem {
    internal class IntensityImplementation : ImplementationBase, IIntensityImplementation {
        private IFocus UpcFocus { get { return ServerContext.MicroscopeUpc.GetInterface<IFocus>(); } }

        public double Focus {
            get {
                return UpcFocus.StemIntensityFocus;
            }
            set {
                UpcFocus.StemIntensityFocus = value;
            }
        }

        public double Defocus {
            get {
                return UpcFocus.StemIntensityDefocus;
            }
            set {
                UpcFocus.StemIntensityDefocus = value;
            }
        }

        public void ResetDefocus() {
            UpcFocus.ResetStemIntensityDefocus();
        }
    }
}
