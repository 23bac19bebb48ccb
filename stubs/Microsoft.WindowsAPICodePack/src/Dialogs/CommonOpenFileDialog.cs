// Stand-in for CommonOpenFileDialog of the Windows API Code Pack (Microsoft.WindowsAPICodePack.Shell),
// which is not served on NuGet: shows the Windows Forms folder or file dialog instead of the shell's
// common item dialog.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonOpenFileDialog
    {
        public bool IsFolderPicker { get; set; }

        public bool Multiselect { get; set; }

        public string InitialDirectory { get; set; }

        /// <summary>
        /// The chosen folder or (first) file.
        /// </summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = InitialDirectory })
                {
                    return Finish(dialog.ShowDialog(), dialog.SelectedPath);
                }
            }

            using (var dialog = new OpenFileDialog { Multiselect = Multiselect, InitialDirectory = InitialDirectory })
            {
                return Finish(dialog.ShowDialog(), dialog.FileName);
            }
        }

        private CommonFileDialogResult Finish(DialogResult dialogResult, string fileName)
        {
            if (dialogResult != DialogResult.OK)
            {
                return CommonFileDialogResult.Cancel;
            }

            FileName = fileName;
            return CommonFileDialogResult.Ok;
        }
    }
}
