/*
 * Implemented by whatever the Updater calls on each pass of its background thread.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    internal interface IRefreshable
    {
        void Refresh();
    }
}
