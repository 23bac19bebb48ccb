/*
 * Wraps the Windows API Code Pack taskbar progress calls so that they do nothing when the OS major
 * version is 5 or lower. The version check runs once and is cached in a nullable field, so later
 * calls only read the stored result.
 */
using Microsoft.WindowsAPICodePack.Taskbar;
using System;

namespace BrimeTor.TestsRunnerUI.Tools
{
    public class TaskbarButton
    {
        public static void SetProgressState(TaskbarProgressBarState state)
        {
            if (!IsFeatureAvailable()) return;

            TaskbarManager.Instance.SetProgressState(state);
        }

        public static void SetProgressValue(int value, int max)
        {
            if (!IsFeatureAvailable()) return;

            TaskbarManager.Instance.SetProgressValue(value, max);
        }

        private static bool? isFeatureAvailable = null;
        private static bool IsFeatureAvailable()
        {
            if (!isFeatureAvailable.HasValue)
            {
                OperatingSystem os = Environment.OSVersion;
                isFeatureAvailable = os.Version.Major > 5;
            }
            return isFeatureAvailable.Value;
        }
    }
}
