/*
 * Shows the WPF wait cursor over the whole application from construction until disposal, for use
 * in a using block. Dispose clears the override to null rather than restoring any earlier one, so
 * disposing an inner WaitCursor also ends an outer one.
 */
using System;
using System.Windows.Input;

namespace BrimeTor.TestsRunnerUI.Tools
{
    public class WaitCursor : IDisposable
    {
        public WaitCursor()
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        void IDisposable.Dispose()
        {
            Mouse.OverrideCursor = null;
        }
    }
}
