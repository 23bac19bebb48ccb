// Stand-in for TaskbarManager of the Windows API Code Pack: there is no Windows taskbar button to
// draw on, so the progress state and value are only kept.
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        private TaskbarProgressBarState progressState;
        private int progressValue;
        private int progressMaximum;

        public static TaskbarManager Instance { get; } = new TaskbarManager();

        public void SetProgressState(TaskbarProgressBarState state)
        {
            progressState = state;
        }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            progressValue = currentValue;
            progressMaximum = maximumValue;
        }
    }
}
