using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Upc.Interface;

namespace BrimeTor.Servers._TemMicroscope._Optics._Focusing._Stem {
    /// <summary>
    /// Forwards Focus, Defocus and ResetDefocus to the StemObjective members of IFocus, fetched
    /// from the microscope UPC on each access; values are neither converted nor range-checked here.
    /// </summary>
    internal class ObjectiveImplementation : ImplementationBase, IObjectiveImplementation {
        private IFocus UpcFocus { get { return ServerContext.MicroscopeUpc.GetInterface<IFocus>(); } }

        public double Focus {
            get {
                return UpcFocus.StemObjectiveFocus;
            }
            set {
                UpcFocus.StemObjectiveFocus = value;
            }
        }

        public double Defocus {
            get {
                return UpcFocus.StemObjectiveDefocus;
            }
            set {
                UpcFocus.StemObjectiveDefocus = value;
            }
        }

        public void ResetDefocus() {
            UpcFocus.ResetStemObjectiveDefocus();
        }
    }
}
