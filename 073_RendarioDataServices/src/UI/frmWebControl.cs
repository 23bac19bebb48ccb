/*
 * A tool-window dialog that hosts a WebBrowser on a Data Services web page and closes itself when
 * the page asks it to. The constructors build the target URL, either from the configured server
 * plus a message page for an exception or from a given URL with a Win=True query flag, and the
 * Load handler loads it. Before each later navigation the form reads a hidden page element named
 * ctl00_txtClose; a true value cancels the navigation and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Rendario.DataServices.Types;
using System.Text;

namespace Rendario.DataServices.UI
{
    internal class frmWebControl : Form
    {
        private IContainer components;
        private WebBrowser wBrowser;
        private Panel pnlButtons;
        private Button button2;
        private Button button1;

        /// <summary>
        /// Url for the ASPX pages that control this form
        /// </summary>
        private StringBuilder baseUrl
        {
            get
            {
                // The URL is built only once: after the first call, or after the Uri constructor
                // fills _baseUrl, the stored builder is returned as it is and the config is not
                // read again.
                if (_baseUrl.Length > 0)
                {
                    return _baseUrl;
                }

                string serverAddress = DSSettingsConfigSection.Instance.ServerAddress;
                if (string.IsNullOrEmpty(serverAddress) || serverAddress == "local")
                {
                    serverAddress = "localhost";
                }
                _baseUrl = new StringBuilder("http://" + serverAddress + "/DS/");
                
                return _baseUrl;
            }
        }

        private StringBuilder _baseUrl = new StringBuilder();

        #region Constructors
        public frmWebControl(DSException exception)
        {
            InitializeComponent();
            baseUrl.AppendFormat("Message.aspx?ex={0}", exception.Message);
        }

        public frmWebControl(Uri url)
        {
            InitializeComponent();

            _baseUrl.Remove(0, _baseUrl.Length);
            _baseUrl.Append(url.AbsoluteUri);
            baseUrl.Append(baseUrl.ToString().Contains("?") ? "&Win=True" : "?Win=True");
        }
        #endregion

        #region Events
        private void frmWebControl_Load(object sender, EventArgs e)
        {
            // Sizes the form to 80% of the primary working area with a 10% offset, so a 1920x1040
            // area gives 1536x832 at left 192, top 104.
            Height = (int)(Screen.PrimaryScreen.WorkingArea.Height * .8);
            Width = (int)(Screen.PrimaryScreen.WorkingArea.Width * .8);
            Top = (int)(Screen.PrimaryScreen.WorkingArea.Height * .1);
            Left = (int)(Screen.PrimaryScreen.WorkingArea.Width * .1);
            BringToFront();

            wBrowser.Url = new Uri(baseUrl.ToString());
        }

        private void wBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!closeForm)
            {
                return;
            }

            // Cancelling stops the browser from leaving the page before the form closes.
            e.Cancel = true;
            // ReSharper disable RedundantNameQualifier
            this.SuspendLayout();
            // ReSharper restore RedundantNameQualifier
            Close();
        }
        #endregion

        #region Properties
        private bool closeForm
        {
            set { wBrowser.Document.GetElementById("ctl00_txtClose").SetAttribute("Value", value.ToString(CultureInfo.InvariantCulture)); }
            get
            {
                bool tempClose = false;
                if (wBrowser.Document == null)
                {
                    return false;
                }
                var closeElement = wBrowser.Document.GetElementById("ctl00_txtClose");
                if (closeElement == null)
                {
                    return false;
                }
                // A missing document, a missing element, or an attribute that is not "true" or
                // "false" (in any case) all read as false.
                bool.TryParse(closeElement.GetAttribute("Value"), out tempClose);
                return tempClose;
            }
        }
        #endregion

        #region Methods
        public void button1_Click(object sender, EventArgs e)
        { }
        public void button2_Click(object sender, EventArgs e)
        { }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// The button panel is hidden, so the browser filling the form is the only visible control;
        /// script errors and the context menu are suppressed.
        /// </summary>
        private void InitializeComponent()
        {
            this.wBrowser = new System.Windows.Forms.WebBrowser();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // wBrowser
            // 
            this.wBrowser.AllowWebBrowserDrop = false;
            this.wBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wBrowser.IsWebBrowserContextMenuEnabled = false;
            this.wBrowser.Location = new System.Drawing.Point(0, 0);
            this.wBrowser.MinimumSize = new System.Drawing.Size(200, 200);
            this.wBrowser.Name = "wBrowser";
            this.wBrowser.ScriptErrorsSuppressed = true;
            this.wBrowser.Size = new System.Drawing.Size(594, 452);
            this.wBrowser.TabIndex = 0;
            this.wBrowser.Url = new System.Uri("", System.UriKind.Relative);
            this.wBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.wBrowser_Navigating);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlButtons.CausesValidation = false;
            this.pnlButtons.Controls.Add(this.button2);
            this.pnlButtons.Controls.Add(this.button1);
            this.pnlButtons.Location = new System.Drawing.Point(0, 411);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(594, 41);
            this.pnlButtons.TabIndex = 2;
            this.pnlButtons.Visible = false;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(196)))), ((int)(((byte)(223)))));
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Location = new System.Drawing.Point(315, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(150, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(196)))), ((int)(((byte)(223)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(125, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmWebControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(248)))), ((int)(((byte)(236)))));
            this.ClientSize = new System.Drawing.Size(594, 452);
            this.Controls.Add(this.wBrowser);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWebControl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmWebControl_Load);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
