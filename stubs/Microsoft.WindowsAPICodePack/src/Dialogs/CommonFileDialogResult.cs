// Stand-in for CommonFileDialogResult of the Windows API Code Pack (same values).
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        Ok = 1,
        Cancel = 2
    }
}
