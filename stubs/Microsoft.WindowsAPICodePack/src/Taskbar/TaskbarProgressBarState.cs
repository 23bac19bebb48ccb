// Stand-in for TaskbarProgressBarState of the Windows API Code Pack (same values).
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress = 0,
        Normal = 2
    }
}
