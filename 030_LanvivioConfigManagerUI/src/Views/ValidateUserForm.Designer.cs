namespace Lanvivio.ConfigManagerUI.Views
{
    partial class ValidateUserForm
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.labelUserID = new System.Windows.Forms.Label();
            this.textUserID = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.btnValidate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkDMSAdminUser = new System.Windows.Forms.CheckBox();
            this.pictureBoxDMSInfo = new System.Windows.Forms.PictureBox();
            this.panelValidateUser = new System.Windows.Forms.Panel();
            this.panelSSOSetting = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.pictureBoxSSODMSInfo = new System.Windows.Forms.PictureBox();
            this.checkBoxDMSAdminUser = new System.Windows.Forms.CheckBox();
            this.textCertificatePassword = new System.Windows.Forms.TextBox();
            this.labelCertificatePassword = new System.Windows.Forms.Label();
            this.labelCertificate = new System.Windows.Forms.Label();
            this.buttonCerificatePath = new System.Windows.Forms.Button();
            this.labelCertificatePath = new System.Windows.Forms.Label();
            this.textCertificateInUse = new System.Windows.Forms.TextBox();
            this.labelCertificateInUse = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSSOValidate = new System.Windows.Forms.Button();
            this.textSSOUserID = new System.Windows.Forms.TextBox();
            this.textIssuer = new System.Windows.Forms.TextBox();
            this.labelIssuer = new System.Windows.Forms.Label();
            this.dmstoolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialogCertificate = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogCertificate = new System.Windows.Forms.OpenFileDialog();
            this.lblWarning = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDMSInfo)).BeginInit();
            this.panelValidateUser.SuspendLayout();
            this.panelSSOSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSSODMSInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelUserID
            // 
            this.labelUserID.AutoSize = true;
            this.labelUserID.Location = new System.Drawing.Point(32, 24);
            this.labelUserID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserID.Name = "labelUserID";
            this.labelUserID.Size = new System.Drawing.Size(68, 20);
            this.labelUserID.TabIndex = 4;
            this.labelUserID.Text = "User ID:";
            // 
            // textUserID
            // 
            this.textUserID.Location = new System.Drawing.Point(33, 48);
            this.textUserID.Margin = new System.Windows.Forms.Padding(4);
            this.textUserID.Name = "textUserID";
            this.textUserID.ReadOnly = true;
            this.textUserID.Size = new System.Drawing.Size(336, 26);
            this.textUserID.TabIndex = 3;
            this.textUserID.TabStop = false;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(32, 98);
            this.labelPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(82, 20);
            this.labelPassword.TabIndex = 5;
            this.labelPassword.Text = "Password:";
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(32, 123);
            this.textPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(331, 26);
            this.textPassword.TabIndex = 0;
            this.textPassword.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // btnValidate
            // 
            this.btnValidate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnValidate.Enabled = false;
            this.btnValidate.Location = new System.Drawing.Point(72, 250);
            this.btnValidate.Margin = new System.Windows.Forms.Padding(4);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(112, 34);
            this.btnValidate.TabIndex = 1;
            this.btnValidate.Text = "Validate";
            this.btnValidate.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(213, 250);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 34);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // chkDMSAdminUser
            // 
            this.chkDMSAdminUser.AutoSize = true;
            this.chkDMSAdminUser.Location = new System.Drawing.Point(36, 180);
            this.chkDMSAdminUser.Margin = new System.Windows.Forms.Padding(4);
            this.chkDMSAdminUser.Name = "chkDMSAdminUser";
            this.chkDMSAdminUser.Size = new System.Drawing.Size(152, 24);
            this.chkDMSAdminUser.TabIndex = 6;
            this.chkDMSAdminUser.Text = "Dms Admin user";
            this.chkDMSAdminUser.UseVisualStyleBackColor = true;
            // 
            // pictureBoxDMSInfo
            // 
            this.pictureBoxDMSInfo.Image = Lanvivio.ConfigManagerUI.Properties.Resources.question_mark_15x15;
            this.pictureBoxDMSInfo.Location = new System.Drawing.Point(318, 180);
            this.pictureBoxDMSInfo.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxDMSInfo.Name = "pictureBoxDMSInfo";
            this.pictureBoxDMSInfo.Size = new System.Drawing.Size(28, 26);
            this.pictureBoxDMSInfo.TabIndex = 7;
            this.pictureBoxDMSInfo.TabStop = false;
            this.pictureBoxDMSInfo.MouseLeave += new System.EventHandler(this.pictureBoxDMSInfo_MouseLeave);
            this.pictureBoxDMSInfo.MouseHover += new System.EventHandler(this.pictureBoxDMSInfo_MouseHover);
            // 
            // panelValidateUser
            // 
            this.panelValidateUser.Controls.Add(this.btnValidate);
            this.panelValidateUser.Controls.Add(this.panelSSOSetting);
            this.panelValidateUser.Controls.Add(this.labelUserID);
            this.panelValidateUser.Controls.Add(this.pictureBoxDMSInfo);
            this.panelValidateUser.Controls.Add(this.textUserID);
            this.panelValidateUser.Controls.Add(this.chkDMSAdminUser);
            this.panelValidateUser.Controls.Add(this.labelPassword);
            this.panelValidateUser.Controls.Add(this.btnCancel);
            this.panelValidateUser.Controls.Add(this.textPassword);
            this.panelValidateUser.Location = new System.Drawing.Point(4, 79);
            this.panelValidateUser.Margin = new System.Windows.Forms.Padding(4);
            this.panelValidateUser.Name = "panelValidateUser";
            this.panelValidateUser.Size = new System.Drawing.Size(440, 568);
            this.panelValidateUser.TabIndex = 8;
            // 
            // panelSSOSetting
            // 
            this.panelSSOSetting.Controls.Add(this.buttonCancel);
            this.panelSSOSetting.Controls.Add(this.pictureBoxSSODMSInfo);
            this.panelSSOSetting.Controls.Add(this.checkBoxDMSAdminUser);
            this.panelSSOSetting.Controls.Add(this.textCertificatePassword);
            this.panelSSOSetting.Controls.Add(this.labelCertificatePassword);
            this.panelSSOSetting.Controls.Add(this.labelCertificate);
            this.panelSSOSetting.Controls.Add(this.buttonCerificatePath);
            this.panelSSOSetting.Controls.Add(this.labelCertificatePath);
            this.panelSSOSetting.Controls.Add(this.textCertificateInUse);
            this.panelSSOSetting.Controls.Add(this.labelCertificateInUse);
            this.panelSSOSetting.Controls.Add(this.label1);
            this.panelSSOSetting.Controls.Add(this.buttonSSOValidate);
            this.panelSSOSetting.Controls.Add(this.textSSOUserID);
            this.panelSSOSetting.Controls.Add(this.textIssuer);
            this.panelSSOSetting.Controls.Add(this.labelIssuer);
            this.panelSSOSetting.Location = new System.Drawing.Point(0, 0);
            this.panelSSOSetting.Margin = new System.Windows.Forms.Padding(4);
            this.panelSSOSetting.Name = "panelSSOSetting";
            this.panelSSOSetting.Size = new System.Drawing.Size(440, 525);
            this.panelSSOSetting.TabIndex = 10;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(231, 450);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 34);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // pictureBoxSSODMSInfo
            // 
            this.pictureBoxSSODMSInfo.Image = Lanvivio.ConfigManagerUI.Properties.Resources.question_mark_15x15;
            this.pictureBoxSSODMSInfo.Location = new System.Drawing.Point(362, 396);
            this.pictureBoxSSODMSInfo.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxSSODMSInfo.Name = "pictureBoxSSODMSInfo";
            this.pictureBoxSSODMSInfo.Size = new System.Drawing.Size(28, 26);
            this.pictureBoxSSODMSInfo.TabIndex = 15;
            this.pictureBoxSSODMSInfo.TabStop = false;
            this.pictureBoxSSODMSInfo.MouseLeave += new System.EventHandler(this.pictureBoxSSODMSInfo_MouseLeave);
            this.pictureBoxSSODMSInfo.MouseHover += new System.EventHandler(this.pictureBoxSSODMSInfo_MouseHover);
            // 
            // checkBoxDMSAdminUser
            // 
            this.checkBoxDMSAdminUser.AutoSize = true;
            this.checkBoxDMSAdminUser.Location = new System.Drawing.Point(36, 396);
            this.checkBoxDMSAdminUser.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxDMSAdminUser.Name = "checkBoxDMSAdminUser";
            this.checkBoxDMSAdminUser.Size = new System.Drawing.Size(155, 24);
            this.checkBoxDMSAdminUser.TabIndex = 14;
            this.checkBoxDMSAdminUser.Text = "Dms Admin User";
            this.checkBoxDMSAdminUser.UseVisualStyleBackColor = true;
            this.checkBoxDMSAdminUser.CheckedChanged += new System.EventHandler(this.checkBoxDMSAdminUser_CheckedChanged);
            // 
            // textCertificatePassword
            // 
            this.textCertificatePassword.Location = new System.Drawing.Point(36, 345);
            this.textCertificatePassword.Margin = new System.Windows.Forms.Padding(4);
            this.textCertificatePassword.MaxLength = 20;
            this.textCertificatePassword.Name = "textCertificatePassword";
            this.textCertificatePassword.PasswordChar = '*';
            this.textCertificatePassword.Size = new System.Drawing.Size(360, 26);
            this.textCertificatePassword.TabIndex = 13;
            this.textCertificatePassword.TextChanged += new System.EventHandler(this.textCertificatePassword_TextChanged);
            // 
            // labelCertificatePassword
            // 
            this.labelCertificatePassword.AutoSize = true;
            this.labelCertificatePassword.Location = new System.Drawing.Point(34, 321);
            this.labelCertificatePassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCertificatePassword.Name = "labelCertificatePassword";
            this.labelCertificatePassword.Size = new System.Drawing.Size(158, 20);
            this.labelCertificatePassword.TabIndex = 12;
            this.labelCertificatePassword.Text = "Certificate Password:";
            // 
            // labelCertificate
            // 
            this.labelCertificate.Location = new System.Drawing.Point(182, 198);
            this.labelCertificate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCertificate.Name = "labelCertificate";
            this.labelCertificate.Size = new System.Drawing.Size(190, 30);
            this.labelCertificate.TabIndex = 11;
            this.labelCertificate.Text = "No File Chosen";
            // 
            // buttonCerificatePath
            // 
            this.buttonCerificatePath.Location = new System.Drawing.Point(34, 192);
            this.buttonCerificatePath.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCerificatePath.Name = "buttonCerificatePath";
            this.buttonCerificatePath.Size = new System.Drawing.Size(124, 34);
            this.buttonCerificatePath.TabIndex = 10;
            this.buttonCerificatePath.Text = "Choose File";
            this.buttonCerificatePath.UseVisualStyleBackColor = true;
            this.buttonCerificatePath.Click += new System.EventHandler(this.buttonCerificatePath_Click);
            // 
            // labelCertificatePath
            // 
            this.labelCertificatePath.AutoSize = true;
            this.labelCertificatePath.Location = new System.Drawing.Point(34, 170);
            this.labelCertificatePath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCertificatePath.Name = "labelCertificatePath";
            this.labelCertificatePath.Size = new System.Drawing.Size(122, 20);
            this.labelCertificatePath.TabIndex = 9;
            this.labelCertificatePath.Text = "Certificate Path:";
            // 
            // textCertificateInUse
            // 
            this.textCertificateInUse.Location = new System.Drawing.Point(36, 272);
            this.textCertificateInUse.Margin = new System.Windows.Forms.Padding(4);
            this.textCertificateInUse.Name = "textCertificateInUse";
            this.textCertificateInUse.ReadOnly = true;
            this.textCertificateInUse.Size = new System.Drawing.Size(360, 26);
            this.textCertificateInUse.TabIndex = 6;
            // 
            // labelCertificateInUse
            // 
            this.labelCertificateInUse.AutoSize = true;
            this.labelCertificateInUse.Location = new System.Drawing.Point(34, 248);
            this.labelCertificateInUse.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCertificateInUse.Name = "labelCertificateInUse";
            this.labelCertificateInUse.Size = new System.Drawing.Size(131, 20);
            this.labelCertificateInUse.TabIndex = 7;
            this.labelCertificateInUse.Text = "Certificate in use:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "User ID:";
            // 
            // buttonSSOValidate
            // 
            this.buttonSSOValidate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSSOValidate.Enabled = false;
            this.buttonSSOValidate.Location = new System.Drawing.Point(80, 450);
            this.buttonSSOValidate.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSSOValidate.Name = "buttonSSOValidate";
            this.buttonSSOValidate.Size = new System.Drawing.Size(112, 34);
            this.buttonSSOValidate.TabIndex = 1;
            this.buttonSSOValidate.Text = "Validate";
            this.buttonSSOValidate.UseVisualStyleBackColor = true;
            this.buttonSSOValidate.Click += new System.EventHandler(this.buttonSSOValidate_Click);
            // 
            // textSSOUserID
            // 
            this.textSSOUserID.Location = new System.Drawing.Point(34, 44);
            this.textSSOUserID.Margin = new System.Windows.Forms.Padding(4);
            this.textSSOUserID.Name = "textSSOUserID";
            this.textSSOUserID.ReadOnly = true;
            this.textSSOUserID.Size = new System.Drawing.Size(361, 26);
            this.textSSOUserID.TabIndex = 3;
            this.textSSOUserID.TabStop = false;
            // 
            // textIssuer
            // 
            this.textIssuer.Location = new System.Drawing.Point(34, 118);
            this.textIssuer.Margin = new System.Windows.Forms.Padding(4);
            this.textIssuer.MaxLength = 20;
            this.textIssuer.Name = "textIssuer";
            this.textIssuer.Size = new System.Drawing.Size(361, 26);
            this.textIssuer.TabIndex = 0;
            this.textIssuer.TextChanged += new System.EventHandler(this.textIssuer_TextChanged);
            // 
            // labelIssuer
            // 
            this.labelIssuer.AutoSize = true;
            this.labelIssuer.Location = new System.Drawing.Point(34, 93);
            this.labelIssuer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIssuer.Name = "labelIssuer";
            this.labelIssuer.Size = new System.Drawing.Size(57, 20);
            this.labelIssuer.TabIndex = 5;
            this.labelIssuer.Text = "Issuer:";
            // 
            // saveFileDialogCertificate
            // 
            this.saveFileDialogCertificate.DefaultExt = "p12";
            // 
            // lblWarning
            // 
            this.lblWarning.BackColor = System.Drawing.Color.LemonChiffon;
            this.lblWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWarning.Location = new System.Drawing.Point(0, 0);
            this.lblWarning.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblWarning.Size = new System.Drawing.Size(1232, 70);
            this.lblWarning.TabIndex = 11;
            this.lblWarning.Text = "Please consider using Client Id / Secret based authentication for better performa" +
    "nce. Contact Lanvivio Support for setup.";
            // 
            // ValidateUserForm
            // 
            this.AcceptButton = this.btnValidate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1232, 884);
            this.ControlBox = false;
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.panelValidateUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ValidateUserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Validate User";
            this.Load += new System.EventHandler(this.ValidateUserForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDMSInfo)).EndInit();
            this.panelValidateUser.ResumeLayout(false);
            this.panelValidateUser.PerformLayout();
            this.panelSSOSetting.ResumeLayout(false);
            this.panelSSOSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSSODMSInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        private System.Windows.Forms.Label labelUserID;
        private System.Windows.Forms.TextBox textUserID;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkDMSAdminUser;
        private System.Windows.Forms.PictureBox pictureBoxDMSInfo;
        private System.Windows.Forms.Panel panelValidateUser;
        private System.Windows.Forms.Panel panelSSOSetting;
        private System.Windows.Forms.TextBox textCertificatePassword;
        private System.Windows.Forms.Label labelCertificatePassword;
        private System.Windows.Forms.Label labelCertificate;
        private System.Windows.Forms.Label labelCertificatePath;
        private System.Windows.Forms.TextBox textCertificateInUse;
        private System.Windows.Forms.Label labelCertificateInUse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSSOValidate;
        private System.Windows.Forms.TextBox textSSOUserID;
        private System.Windows.Forms.TextBox textIssuer;
        private System.Windows.Forms.Label labelIssuer;
        private System.Windows.Forms.PictureBox pictureBoxSSODMSInfo;
        private System.Windows.Forms.CheckBox checkBoxDMSAdminUser;
        private System.Windows.Forms.ToolTip dmstoolTip1;
        private System.Windows.Forms.Button buttonCerificatePath;
        private System.Windows.Forms.SaveFileDialog saveFileDialogCertificate;
        private System.Windows.Forms.OpenFileDialog openFileDialogCertificate;
        private System.Windows.Forms.Label lblWarning;
    }
}
