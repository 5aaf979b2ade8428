using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Client.WSBClientV2.Properties;
using System.Collections.Generic;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.Utilities;
using DevExpress.XtraEditors;

namespace Lanvivio.Client.WSBClientV2.Auto_Updater
{
    public class AutoUpdateNew : XtraForm
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdateNew));
            this.labelMessage = new DevExpress.XtraEditors.LabelControl();
            this.skipVersionButton = new DevExpress.XtraEditors.SimpleButton();
            this.remindMeButton = new DevExpress.XtraEditors.SimpleButton();
            this.installButton = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelVersions = new DevExpress.XtraEditors.LabelControl();
            this.labelReleaseNotes = new DevExpress.XtraEditors.LabelControl();
            this.labelNote = new DevExpress.XtraEditors.LabelControl();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.ucShowReleaseNote1 = new UCShowReleaseNote();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AllowHtmlString = true;
            this.labelMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMessage.Appearance.Options.UseFont = true;
            this.labelMessage.Appearance.Options.UseTextOptions = true;
            this.labelMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMessage.Location = new System.Drawing.Point(60, 13);
            this.labelMessage.Margin = new System.Windows.Forms.Padding(4);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(371, 17);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "A new version of Lanvivio Designer is available!";
            // 
            // skipVersionButton
            // 
            this.skipVersionButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.skipVersionButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.skipVersionButton.Location = new System.Drawing.Point(9, 402);
            this.skipVersionButton.Margin = new System.Windows.Forms.Padding(4);
            this.skipVersionButton.Name = "skipVersionButton";
            this.skipVersionButton.Size = new System.Drawing.Size(111, 28);
            this.skipVersionButton.TabIndex = 7;
            this.skipVersionButton.Text = "Don’t show again";
            this.skipVersionButton.Click += new System.EventHandler(this.skipVersionButton_Click);
            // 
            // remindMeButton
            // 
            this.remindMeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.remindMeButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.remindMeButton.Location = new System.Drawing.Point(519, 402);
            this.remindMeButton.Margin = new System.Windows.Forms.Padding(4);
            this.remindMeButton.Name = "remindMeButton";
            this.remindMeButton.Size = new System.Drawing.Size(112, 28);
            this.remindMeButton.TabIndex = 8;
            this.remindMeButton.Text = "Remind me later";
            // 
            // installButton
            // 
            this.installButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.installButton.Location = new System.Drawing.Point(639, 402);
            this.installButton.Margin = new System.Windows.Forms.Padding(4);
            this.installButton.Name = "installButton";
            this.installButton.Size = new System.Drawing.Size(105, 28);
            this.installButton.TabIndex = 0;
            this.installButton.Text = "Install Update";
            this.installButton.Click += new System.EventHandler(this.installButton_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(9, 4);
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new System.Drawing.Size(43, 42);
            this.pictureEdit1.TabIndex = 10;

            // 
            // labelVersions
            // 
            this.labelVersions.AllowHtmlString = true;
            this.labelVersions.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labelVersions.Appearance.Options.UseFont = true;
            this.labelVersions.Appearance.Options.UseTextOptions = true;
            this.labelVersions.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelVersions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelVersions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelVersions.Location = new System.Drawing.Point(9, 54);
            this.labelVersions.Margin = new System.Windows.Forms.Padding(4);
            this.labelVersions.Name = "labelVersions";
            this.labelVersions.Size = new System.Drawing.Size(732, 17);
            this.labelVersions.TabIndex = 11;
            this.labelVersions.Text = "DALVIRIA {0} is now available (you have {1}). Would you like to download it now?";
            // 
            // labelReleaseNotes
            // 
            this.labelReleaseNotes.AllowHtmlString = true;
            this.labelReleaseNotes.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelReleaseNotes.Appearance.Options.UseFont = true;
            this.labelReleaseNotes.Appearance.Options.UseTextOptions = true;
            this.labelReleaseNotes.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelReleaseNotes.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelReleaseNotes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelReleaseNotes.Location = new System.Drawing.Point(9, 79);
            this.labelReleaseNotes.Margin = new System.Windows.Forms.Padding(4);
            this.labelReleaseNotes.Name = "labelReleaseNotes";
            this.labelReleaseNotes.Size = new System.Drawing.Size(422, 16);
            this.labelReleaseNotes.TabIndex = 12;
            this.labelReleaseNotes.Text = "Release notes:";
            // 
            // labelNote
            // 
            this.labelNote.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labelNote.Appearance.Options.UseFont = true;
            this.labelNote.Appearance.Options.UseTextOptions = true;
            this.labelNote.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelNote.Location = new System.Drawing.Point(9, 373);
            this.labelNote.Margin = new System.Windows.Forms.Padding(4);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(732, 25);
            this.labelNote.TabIndex = 14;
            this.labelNote.Text = "Note: Doing this will shutdown Lanvivio Designer, and you will have to launch i" +
    "t again from the Desktop or Start Menu.";
            // 
            // elementHost1
            // 
            this.elementHost1.Font = new System.Drawing.Font("Tahoma", 12F);
            this.elementHost1.Location = new System.Drawing.Point(9, 102);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(732, 264);
            this.elementHost1.TabIndex = 13;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.ucShowReleaseNote1;
            // 
            // AutoUpdateNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(749, 443);
            this.ControlBox = false;
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.elementHost1);
            this.Controls.Add(this.labelReleaseNotes);
            this.Controls.Add(this.labelVersions);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.installButton);
            this.Controls.Add(this.remindMeButton);
            this.Controls.Add(this.skipVersionButton);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdateNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Software Update";
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Appearance.Options.UseFont = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Dictionary<string, List<string>> releaseNotes;
        private bool _DontRemind = false;
        private LabelControl labelMessage;
        private SimpleButton skipVersionButton;
        private SimpleButton remindMeButton;
        private SimpleButton installButton;
        private PictureEdit pictureEdit1;
        private LabelControl labelVersions;
        private LabelControl labelReleaseNotes;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private LabelControl labelNote;
        private UCShowReleaseNote ucShowReleaseNote1;

        public AutoUpdateNew(AutoUpdate.AutoUpdater updater, bool showDonotRemindMe)
        {
            InitializeComponent();

            this.Text = string.Format(Resources.AUF_AutoUpdateTitle, ILResources.ILWorkspaceBuilder);
            labelMessage.Text = "<b>" + Resources.AUF_message + "</b>";
            labelReleaseNotes.Text = "<b>" + Resources.AUF_ReleaseNotesMessage + "</b>";
            remindMeButton.Text = Resources.AUF_RemindMeLater;
            installButton.Text = Resources.AUF_InstallUpdate;
            skipVersionButton.Text = Resources.AUF_DontShowAgain;
            labelNote.Text = Resources.AUF_NewAutoUpdate_Note;
            string Msg = string.Format(Resources.AUF_VersionMessage, updater.UpdateVersion, CommonUtilities.GetProductVersion());
            if (!string.IsNullOrEmpty(CommonUtilities.LastSupportedVersion))
            {


                string message = updater.GetUpdateMessage(AutoUpdate.UpdateMessageType.OldVersionNotSupportAnymore);
                if (message != null)
                {
                    pictureEdit1.Image = SystemIcons.Warning.ToBitmap();
                    labelVersions.Text = message;
                }
                else
                {
                    pictureEdit1.Image = SystemIcons.Information.ToBitmap();
                    labelVersions.Text = Msg;
                }


            }
            else
            {
                pictureEdit1.Image = SystemIcons.Information.ToBitmap();
                labelVersions.Text = Msg;
            }
            this.skipVersionButton.Visible = showDonotRemindMe;

            releaseNotes = updater.GetReleaseNotes();
            ucShowReleaseNote1.SetReleaseNotes(releaseNotes);
        }

        public bool DontRemind
        {
            get { return _DontRemind; }
            set { _DontRemind = value; }
        }

        private void skipVersionButton_Click(object sender, EventArgs e)
        {
            _DontRemind = true;
        }

        private void installButton_Click(object sender, EventArgs e)
        {
            ILCLogging.HandleLogging("Enter into btnYes_Click", LogMessageType.Information, LogMessagePriority.Normal);
            ILCLogging.HandleLogging("Use has.NET Framework 4.6.2:" + CommonUtilities.IsDotNetFrameWork462OrLaterVersionInstalled().ToString(), LogMessageType.Information, LogMessagePriority.Normal);

            this.DialogResult = ILMessageBox.Show(string.Concat(Resources.AUF_AppCloseTitle, Environment.NewLine, Environment.NewLine, Resources.AUF_AppCloseText), ILResources.ILWorkspaceBuilder, MessageBoxButtons.YesNo, MessageBoxIcon.Question, new string[] { Resources.AUF_Continue, Resources.AUF_Cancel });
        }

    }
}
