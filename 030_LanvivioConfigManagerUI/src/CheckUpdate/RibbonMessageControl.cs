/*
 * Shows one warning line with an optional Upgrade link and a close button, docked across the
 * owner's width. The owner sets the text and link visibility and handles CloseButtonClick. The
 * link starts the updater with elevation, and any failure to start it goes to the shared exception
 * handler.
 */
namespace Lanvivio.MELTEVEL.CheckUpdate.UserControls
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.ConfigManagerUI.Properties;

    /// <summary>
    /// Strip under the settings that carries one warning, an optional Upgrade link and a close
    /// button. Closing only raises CloseButtonClick; the owner hides the strip.
    /// </summary>
    public class RibbonMessageControl : UserControl
    {
        private Label labelMessage;
        private LinkLabel linkUpgrade;
        private Button btnClose;

        public event EventHandler CloseButtonClick;

        public RibbonMessageControl()
        {
            this.InitializeComponent();
            // This must follow InitializeComponent, which creates the link; it replaces the
            // designer's fixed "Upgrade" text with the localized resource.
            linkUpgrade.Text = Resources.MOV_Upgrade;
        }

        public bool ShowUpgradeLink
        {
            get { return linkUpgrade.Visible; }
            set { linkUpgrade.Visible = value; }
        }

        public void SetWarningMessage(string message)
        {
            labelMessage.Text = message;
        }

        /// <summary>
        /// Starts the updater the same way as the start-up check does when an update is required.
        /// </summary>
        private void linkUpgrade_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The runas verb with UseShellExecute asks Windows to start the executable
                // elevated, with startDownload as its command line; the executable is named
                // without a path.
                ProcessStartInfo proc = new ProcessStartInfo("MELTEVELUpdateUIV2.exe")
                {
                    Verb = "runas",
                    UseShellExecute = true,
                    Arguments = "startDownload"
                };
                Process.Start(proc);
            }
            catch (Exception ex)
            {
                // A declined elevation prompt or a missing executable makes Process.Start throw,
                // and the error is handled here rather than leaving the click handler.
                ILCException.HandleException(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing, because the strip never hides itself.
            if (CloseButtonClick != null)
            {
                CloseButtonClick(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.linkUpgrade = new LinkLabel();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Padding = new Padding(6, 0, 0, 0);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // linkUpgrade
            // 
            this.linkUpgrade.Dock = DockStyle.Right;
            this.linkUpgrade.Name = "linkUpgrade";
            this.linkUpgrade.Size = new Size(70, 50);
            this.linkUpgrade.TabIndex = 1;
            this.linkUpgrade.TabStop = true;
            this.linkUpgrade.Text = "Upgrade";
            this.linkUpgrade.TextAlign = ContentAlignment.MiddleCenter;
            this.linkUpgrade.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkUpgrade_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(30, 50);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "X";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // RibbonMessageControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.linkUpgrade);
            this.Controls.Add(this.btnClose);
            this.Name = "RibbonMessageControl";
            this.Size = new Size(756, 50);
            this.ResumeLayout(false);
        }
    }
}
