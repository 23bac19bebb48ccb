using System.Windows.Forms;

namespace BrimeTor.DarCreator.ViewModels
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonCreateReport = new System.Windows.Forms.Button();
            this.buttonExpandOptions = new System.Windows.Forms.Button();
            this.labelProgressText = new System.Windows.Forms.Label();
            this.panelGreyStrip = new System.Windows.Forms.Panel();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.panelGreyStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(11, 111);
            this.progressBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(540, 25);
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // buttonCreateReport
            // 
            this.buttonCreateReport.Location = new System.Drawing.Point(197, 86);
            this.buttonCreateReport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCreateReport.Name = "buttonCreateReport";
            this.buttonCreateReport.Size = new System.Drawing.Size(165, 39);
            this.buttonCreateReport.TabIndex = 0;
            this.buttonCreateReport.Text = "Create Report";
            this.buttonCreateReport.UseVisualStyleBackColor = true;
            this.buttonCreateReport.Click += new System.EventHandler(this.ButtonCreateReport_Click);
            // 
            // buttonExpandOptions
            // 
            this.buttonExpandOptions.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonExpandOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonExpandOptions.FlatAppearance.BorderSize = 0;
            this.buttonExpandOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExpandOptions.Image = global::BrimeTor.DarCreator.Properties.Resources.Down;
            this.buttonExpandOptions.Location = new System.Drawing.Point(8, 5);
            this.buttonExpandOptions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonExpandOptions.Name = "buttonExpandOptions";
            this.buttonExpandOptions.Size = new System.Drawing.Size(120, 25);
            this.buttonExpandOptions.TabIndex = 0;
            this.buttonExpandOptions.Text = "  Advanced";
            this.buttonExpandOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonExpandOptions.UseVisualStyleBackColor = false;
            this.buttonExpandOptions.Click += new System.EventHandler(this.ButtonExpandOptions_Click);
            // 
            // labelProgressText
            // 
            this.labelProgressText.AutoSize = true;
            this.labelProgressText.Location = new System.Drawing.Point(9, 84);
            this.labelProgressText.Name = "labelProgressText";
            this.labelProgressText.Size = new System.Drawing.Size(85, 17);
            this.labelProgressText.TabIndex = 2;
            this.labelProgressText.Text = "Progress text";
            this.labelProgressText.Visible = false;
            // 
            // panelGreyStrip
            // 
            this.panelGreyStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.panelGreyStrip.Controls.Add(this.buttonExpandOptions);
            this.panelGreyStrip.Location = new System.Drawing.Point(0, 156);
            this.panelGreyStrip.Name = "panelGreyStrip";
            this.panelGreyStrip.Size = new System.Drawing.Size(564, 34);
            this.panelGreyStrip.TabIndex = 3;
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.Location = new System.Drawing.Point(9, 111);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(58, 17);
            this.linkLabel.TabIndex = 4;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "linkLabel";
            this.linkLabel.Visible = false;
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::BrimeTor.DarCreator.Properties.Resources.Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(563, 190);
            this.Controls.Add(this.linkLabel);
            this.Controls.Add(this.panelGreyStrip);
            this.Controls.Add(this.labelProgressText);
            this.Controls.Add(this.buttonCreateReport);
            this.Controls.Add(this.progressBar);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrimeTor Diagnostic Report";
            this.panelGreyStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonExpandOptions;
        private System.Windows.Forms.Button buttonCreateReport;
        private ProgressBar progressBar;
        private Label labelProgressText;
        private Panel panelGreyStrip;
        private LinkLabel linkLabel;
    }
}
