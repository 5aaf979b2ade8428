/*
 * Shows a fixed-size modal dialog whose Yes, No and Cancel buttons each carry a DialogResult, so a
 * click closes the form with that result and needs no handler; Enter acts as Yes and Escape as
 * Cancel. The constructor fills the captions from resources and hides the keep/clear pair. A
 * caller sets Message, turns on ShowClearRememberSettings if it wants that choice, and reads
 * ClearRememberSettings and the check box after ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Client.SystemTray.Properties;

namespace WSBCommunicationAdapter
{
    /// <summary>
    /// Asks whether to log out. Yes and No close it with that result and Cancel keeps the
    /// application running; the user can remember the choice, and, when offered, clear the
    /// remembered sign-in.
    /// </summary>
    public class LogoutOptionsForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl labelMessage;
        private RadioButton radioKeepRemembered;
        private RadioButton radioClearRemembered;
        private DevExpress.XtraEditors.CheckEdit chkRememberSettings;
        private DevExpress.XtraEditors.SimpleButton btnYes;
        private DevExpress.XtraEditors.SimpleButton btnNo;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public LogoutOptionsForm()
        {
            // Must run before the caption assignments below, because it creates the controls they
            // write to.
            InitializeComponent();
            this.Text = Resources.LogoutTitle;
            // Each radio caption is the logout button text, a space, then the selection text.
            radioKeepRemembered.Text = Resources.LogoutBtn + " " + Resources.LogoutRememberSel;
            radioClearRemembered.Text = Resources.LogoutBtn + " " + Resources.LogoutClearRememberSel;
            btnYes.Text = Resources.YesBtn;
            btnNo.Text = Resources.NoBtn;
            btnCancel.Text = Resources.CancelBtn;
            // Hidden by default, so a caller that never opts in always gets false from
            // ClearRememberSettings.
            ShowClearRememberSettings = false;
        }

        public string Message
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        /// <summary>
        /// Shows the choice between keeping and clearing the remembered sign-in.
        /// </summary>
        public bool ShowClearRememberSettings
        {
            set
            {
                radioKeepRemembered.Visible = value;
                radioClearRemembered.Visible = value;
            }
        }

        /// <summary>
        /// Exposes the check box itself, so callers read Checked directly and can relabel its
        /// hard-coded caption.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit ChkRememberSettings
        {
            get { return chkRememberSettings; }
        }

        /// <summary>
        /// True when the clear choice was shown and taken.
        /// </summary>
        public bool ClearRememberSettings
        {
            // The keep option starts checked, so this is false unless the user moved the
            // selection.
            get { return radioClearRemembered.Visible && radioClearRemembered.Checked; }
        }

        private void InitializeComponent()
        {
            this.labelMessage = new DevExpress.XtraEditors.LabelControl();
            this.radioKeepRemembered = new System.Windows.Forms.RadioButton();
            this.radioClearRemembered = new System.Windows.Forms.RadioButton();
            this.chkRememberSettings = new DevExpress.XtraEditors.CheckEdit();
            this.btnYes = new DevExpress.XtraEditors.SimpleButton();
            this.btnNo = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(380, 80);
            this.labelMessage.TabIndex = 0;
            // 
            // radioKeepRemembered
            // 
            this.radioKeepRemembered.Checked = true;
            this.radioKeepRemembered.Location = new System.Drawing.Point(12, 98);
            this.radioKeepRemembered.Name = "radioKeepRemembered";
            this.radioKeepRemembered.Size = new System.Drawing.Size(380, 20);
            this.radioKeepRemembered.TabIndex = 1;
            this.radioKeepRemembered.TabStop = true;
            // 
            // radioClearRemembered
            // 
            this.radioClearRemembered.Location = new System.Drawing.Point(12, 122);
            this.radioClearRemembered.Name = "radioClearRemembered";
            this.radioClearRemembered.Size = new System.Drawing.Size(380, 20);
            this.radioClearRemembered.TabIndex = 2;
            // 
            // chkRememberSettings
            // 
            this.chkRememberSettings.Location = new System.Drawing.Point(10, 150);
            this.chkRememberSettings.Name = "chkRememberSettings";
            this.chkRememberSettings.Size = new System.Drawing.Size(380, 20);
            this.chkRememberSettings.TabIndex = 3;
            this.chkRememberSettings.Text = "Remember my choice";
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(155, 182);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 4;
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(236, 182);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(317, 182);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            // 
            // LogoutOptionsForm
            // 
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 217);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.radioKeepRemembered);
            this.Controls.Add(this.radioClearRemembered);
            this.Controls.Add(this.chkRememberSettings);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogoutOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
