/*
 * Main window that hands user actions to a view model and shows the state the view model reports
 * back. Button and link clicks call the view model's commands. The view model in turn calls
 * UpdateState, UpdateProgress and UpdateTargetFileLink to drive the Ready, Running and Finished
 * layouts. An OptionsPanel below the grey strip is shown or hidden by resizing the form, and it
 * supplies the destination folder and logs-since time for each run.
 */
using BrimeTor.DarCreator.Engines;
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrimeTor.DarCreator.ViewModels
{
    public partial class MainForm : Form
    {
        private IMainFormViewModel vm;
        private OptionsPanel optionsPanel;

        private Image imageExpand;
        private Image imageCollapse;
        private bool optionsExpanded;

        /// <summary>
        /// Form height before the options panel is ever shown; ExpandOptions uses it as the base
        /// for both toggled heights.
        /// </summary>
        private int heightCollapsed;

        public MainForm(Parameters parameters)
        {
            InitializeComponent();
            // BeginInvoke needs a window handle, so the handle is forced here for the deferred
            // AutoRun call below.
            CreateHandle();

            vm = new MainFormViewModel(this);

            optionsPanel = new OptionsPanel(parameters.TargetDirectory);
            optionsPanel.Visible = false;
            // The panel starts hidden; its properties are read even while it is collapsed.
            optionsPanel.CreateControl();
            Controls.Add(optionsPanel);

            imageExpand = Resources.Down;
            imageCollapse = Resources.Up;

            Text = $"{vm.ProductName} Diagnostic Report";

            // Captured before the panel is made visible, so this is the collapsed height.
            heightCollapsed = Size.Height;

            UpdateState(State.Ready);

            if (parameters.AutoRun)
            {
                // Deferred to the message loop so report creation, which may close the form in
                // silent mode, runs only after the constructor returns and Application.Run is
                // pumping.
                BeginInvoke(new Action(() =>
                {
                    AutoRun(parameters.Description, parameters.OutputFileName, parameters.Silent);
                }));
            }
        }

        private void AutoRun(string description, string outputFileName, bool silent)
        {
            // Unlike the button, this path forwards description, file name and silent flag; a null
            // description without -Silent still opens the description dialog.
            vm.CommandCreateReport(optionsPanel.DestinationPath, optionsPanel.LogsSince, description, outputFileName, silent);
        }

        private void ButtonExpandOptions_Click(object sender, EventArgs e)
        {
            ExpandOptions(!optionsExpanded);
        }

        /// <summary>
        /// Grows the form by the panel's height and docks the panel at the bottom of the new client
        /// area. For example, with a 79-pixel panel the form becomes 79 pixels taller and the
        /// panel's top sits 79 pixels above the client bottom.
        /// </summary>
        private void ExpandOptions(bool expand)
        {
            if (expand)
            {
                buttonExpandOptions.Image = imageCollapse;

                Height = heightCollapsed + optionsPanel.Height;
                // Uses ClientSize after the Height change above, so the order of these two lines
                // matters.
                optionsPanel.Location = new Point(0, ClientSize.Height - optionsPanel.Height);
                optionsPanel.Visible = true;
            }
            else
            {
                buttonExpandOptions.Image = imageExpand;

                Height = heightCollapsed;
                optionsPanel.Visible = false;
            }

            optionsExpanded = expand;
        }

        private void ButtonCreateReport_Click(object sender, EventArgs e)
        {
            // Passes no description, so the view model always asks for one in a dialog on this
            // path.
            vm.CommandCreateReport(optionsPanel.DestinationPath, optionsPanel.LogsSince);
        }

        public void UpdateProgress(int progress, string text)
        {
            // ProgressBar rejects values outside 0 to Maximum with ArgumentOutOfRangeException;
            // Running sets Maximum to 100.
            progressBar.Value = progress;
            labelProgressText.Text = text;
        }

        /// <summary>
        /// Each state sets the visibility of the button, bar, label and link. Any other enum value
        /// leaves the controls untouched.
        /// </summary>
        public void UpdateState(State state)
        {
            switch (state)
            {
                case State.Ready:
                    buttonCreateReport.Visible = true;
                    progressBar.Visible = false;

                    labelProgressText.Visible = false;
                    linkLabel.Visible = false;
                    progressBar.Visible = false;

                    optionsPanel.Enabled = true;

                    break;

                case State.Running:
                    buttonCreateReport.Visible = false;

                    // Resets the bar for a new run, so a repeated run starts from zero.
                    progressBar.Value = 0;
                    progressBar.Maximum = 100;

                    progressBar.Visible = true;
                    labelProgressText.Text = "";
                    labelProgressText.Visible = true;

                    optionsPanel.Enabled = false;

                    break;

                case State.Finished:
                    buttonCreateReport.Visible = false;
                    progressBar.Visible = false;

                    linkLabel.Visible = true;
                    labelProgressText.Text = "Diagnostic report successfully created.";

                    labelProgressText.Visible = true;

                    // Options are re-enabled after a successful run, so another report can be made
                    // with new settings.
                    optionsPanel.Enabled = true;

                    break;

                default:
                    break;
            }
        }

        public void UpdateTargetFileLink(string pathOutputFile)
        {
            // Display only; the link click opens the path stored in the view model, not this text.
            linkLabel.Text = pathOutputFile;
        }

        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            vm.CommandOpenDarDirectory();
        }
    }
}
