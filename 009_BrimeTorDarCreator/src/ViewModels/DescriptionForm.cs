/*
 * Builds a fixed-size dialog in code with a label, a multiline text box and OK and Cancel buttons;
 * the caller shows it and reads Description after OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrimeTor.DarCreator.ViewModels
{
    /// <summary>
    /// Asks the user to describe the problem; OK returns DialogResult.OK with the text in Description.
    /// </summary>
    public class DescriptionForm : Form
    {
        private readonly TextBox textBoxDescription;

        public DescriptionForm()
        {
            var label = new Label { Text = "Please describe the problem:", Location = new Point(12, 12), AutoSize = true };
            textBoxDescription = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 36), Size = new Size(440, 140) };
            // The buttons line up with the text box's right edge at 12 + 440 = 452: Cancel spans
            // 377 to 452, and OK ends at 371, 6 pixels before it.
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(296, 188), Size = new Size(75, 27) };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(377, 188), Size = new Size(75, 27) };

            Text = $"{Program.ApplicationName} - Problem Description";
            ClientSize = new Size(464, 227);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            // Enter and Escape close the dialog as OK and Cancel; Enter in the text box presses
            // OK, since the box does not accept returns.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { label, textBoxDescription, buttonOk, buttonCancel });
        }

        public string Description => textBoxDescription.Text;
    }
}
