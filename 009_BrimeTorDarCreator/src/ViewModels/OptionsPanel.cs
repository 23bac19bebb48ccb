/*
 * User control for the advanced report options: output folder and the earliest log time. MainForm
 * reads DestinationPath and LogsSince each time a report starts, so the values are taken as they
 * stand then. Choosing a folder through the dialog accepts it only after a write-access test.
 */
using System;
using System.Windows.Forms;

namespace BrimeTor.DarCreator.ViewModels
{
    public partial class OptionsPanel : UserControl
    {
        public OptionsPanel(string targetDirectory)
        {
            InitializeComponent();

            folderBrowserDialog.ShowNewFolderButton = true;

            dateTimePickerDate.Format = DateTimePickerFormat.Short;
            dateTimePickerTime.ShowUpDown = true;

            // Defaults to one hour before now; both pickers get the same value, and each shows
            // only its own part.
            dateTimePickerTime.Value = DateTime.Now.AddMinutes(-60);
            dateTimePickerDate.Value = dateTimePickerTime.Value;

            if (targetDirectory == null)
            {
                // A null target directory falls back to the Desktop folder.
                targetDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            textBoxFileDestination.Text = targetDirectory;
        }

        /// <summary>
        /// Raw text, which the user can type freely; the view model checks that the folder exists
        /// before a run.
        /// </summary>
        public string DestinationPath => textBoxFileDestination.Text;

        public DateTime LogsSince
        {
            get
            {
                var date = dateTimePickerDate.Value;
                var time = dateTimePickerTime.Value;

                // Joins the date picker's calendar day with the time picker's time of day, so day
                // D with 14:30 yields D at 14:30.
                var dateTime = date.Date + time.TimeOfDay;
                return dateTime;
            }
        }

        private void ButtonChooseDirectory_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Only a folder where a probe file can be created and deleted is accepted; otherwise
            // the previous path stays.
            var testAccess = Tools.DirectoryTools.TestDirectoryAccess(folderBrowserDialog.SelectedPath);
            if (testAccess)
            {
                textBoxFileDestination.Text = folderBrowserDialog.SelectedPath;
            }
            else
            {
                MessageBox.Show("Cannot save files to selected folder.", Program.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
