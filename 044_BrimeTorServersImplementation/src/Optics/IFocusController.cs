/*
 * Declares readable and writable focus and defocus values, plus a defocus reset.
 */
namespace BrimeTor.Servers.Implementation.Optics
{
    public interface IFocusController
    {
        double Focus { get; set; }
        double Defocus { get; set; }
        void ResetDefocus();
    }
}
