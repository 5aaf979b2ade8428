namespace WSBCommunicationAdapter
{
    partial class LogoutOptionsForm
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.rbKeepRememberSettings = new System.Windows.Forms.RadioButton();
            this.rbClearRememberSettings = new System.Windows.Forms.RadioButton();
            this.chkRememberSettings = new System.Windows.Forms.CheckBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Size = new System.Drawing.Size(360, 60);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Are you sure you want to log out?";
            this.lblMessage.Name = "lblMessage";
            // 
            // rbKeepRememberSettings
            // 
            this.rbKeepRememberSettings.Location = new System.Drawing.Point(12, 75);
            this.rbKeepRememberSettings.Size = new System.Drawing.Size(360, 17);
            this.rbKeepRememberSettings.Checked = true;
            this.rbKeepRememberSettings.TabIndex = 1;
            this.rbKeepRememberSettings.Text = "... but keep your \"Remember\" setting.";
            this.rbKeepRememberSettings.Name = "rbKeepRememberSettings";
            // 
            // rbClearRememberSettings
            // 
            this.rbClearRememberSettings.Location = new System.Drawing.Point(12, 98);
            this.rbClearRememberSettings.Size = new System.Drawing.Size(360, 17);
            this.rbClearRememberSettings.TabIndex = 2;
            this.rbClearRememberSettings.Text = "... and clear your \"Remember\" setting.";
            this.rbClearRememberSettings.Name = "rbClearRememberSettings";
            // 
            // chkRememberSettings
            // 
            this.chkRememberSettings.Location = new System.Drawing.Point(12, 124);
            this.chkRememberSettings.Size = new System.Drawing.Size(360, 17);
            this.chkRememberSettings.TabIndex = 3;
            this.chkRememberSettings.Text = "Remember my choice";
            this.chkRememberSettings.Name = "chkRememberSettings";
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(135, 152);
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.TabIndex = 4;
            this.btnYes.Text = "Yes";
            this.btnYes.Name = "btnYes";
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(216, 152);
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.TabIndex = 5;
            this.btnNo.Text = "No";
            this.btnNo.Name = "btnNo";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 152);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            // 
            // LogoutOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 187);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Lanvivio.Client.ClientCommon.Properties.Resource.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log Out";
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.chkRememberSettings);
            this.Controls.Add(this.rbClearRememberSettings);
            this.Controls.Add(this.rbKeepRememberSettings);
            this.Controls.Add(this.lblMessage);
            this.Name = "LogoutOptionsForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.RadioButton rbKeepRememberSettings;
        private System.Windows.Forms.RadioButton rbClearRememberSettings;
        private System.Windows.Forms.CheckBox chkRememberSettings;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnCancel;
    }
}
