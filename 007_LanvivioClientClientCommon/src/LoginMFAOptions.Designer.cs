namespace Lanvivio.Client.ClientCommon
{
    partial class LoginMFAOptions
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginMFAOptions));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnVerify3 = new System.Windows.Forms.Button();
            this.btnVerify2 = new System.Windows.Forms.Button();
            this.pnlOktaVerify = new System.Windows.Forms.Panel();
            this.btnOktaNext = new System.Windows.Forms.Button();
            this.pnlSMSVerify = new System.Windows.Forms.Panel();
            this.linkResend = new System.Windows.Forms.LinkLabel();
            this.lblDidntGetSMS = new System.Windows.Forms.Label();
            this.btnSMSNext = new System.Windows.Forms.Button();
            this.txtSMSVerification = new System.Windows.Forms.TextBox();
            this.lblSMSVerificationCode = new System.Windows.Forms.Label();
            this.lblSMSDesc = new System.Windows.Forms.Label();
            this.lblSMSBack = new System.Windows.Forms.LinkLabel();
            this.lblOktaBack = new System.Windows.Forms.LinkLabel();
            this.txtOktaVerification = new System.Windows.Forms.TextBox();
            this.lblOktaVerificationCode = new System.Windows.Forms.Label();
            this.lblOktaVerifyDesc = new System.Windows.Forms.Label();
            this.btnVerify1 = new System.Windows.Forms.Button();
            this.lblVerifyDesc = new System.Windows.Forms.Label();
            this.lblVerifyHeader = new System.Windows.Forms.Label();
            this.pnlOtherVerify = new System.Windows.Forms.Panel();
            this.btnOtherNext = new System.Windows.Forms.Button();
            this.txtOtherVerification = new System.Windows.Forms.TextBox();
            this.lblOtherVerificationCode = new System.Windows.Forms.Label();
            this.lblOthersDesc2 = new System.Windows.Forms.Label();
            this.lblOthersDesc = new System.Windows.Forms.Label();
            this.lblOthersBack = new System.Windows.Forms.LinkLabel();
            this.pnlMain.SuspendLayout();
            this.pnlOktaVerify.SuspendLayout();
            this.pnlSMSVerify.SuspendLayout();
            this.pnlOtherVerify.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnVerify3);
            this.pnlMain.Controls.Add(this.btnVerify2);
            this.pnlMain.Controls.Add(this.btnVerify1);
            this.pnlMain.Controls.Add(this.lblVerifyDesc);
            this.pnlMain.Location = new System.Drawing.Point(12, 60);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(344, 230);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.Visible = false;
            // 
            // btnVerify3
            // 
            this.btnVerify3.Location = new System.Drawing.Point(8, 162);
            this.btnVerify3.Name = "btnVerify3";
            this.btnVerify3.Size = new System.Drawing.Size(330, 54);
            this.btnVerify3.TabIndex = 10;
            this.btnVerify3.Text = "Get a code from your preferred authenticator";
            this.btnVerify3.UseVisualStyleBackColor = true;
            this.btnVerify3.Click += new System.EventHandler(this.btnVerify3_Click);
            // 
            // btnVerify2
            // 
            this.btnVerify2.Location = new System.Drawing.Point(8, 102);
            this.btnVerify2.Name = "btnVerify2";
            this.btnVerify2.Size = new System.Drawing.Size(330, 54);
            this.btnVerify2.TabIndex = 9;
            this.btnVerify2.Text = "Text (SMS) a code to +00******0000";
            this.btnVerify2.UseVisualStyleBackColor = true;
            this.btnVerify2.Click += new System.EventHandler(this.btnVerify2_Click);
            // 
            // pnlOktaVerify
            // 
            this.pnlOktaVerify.Controls.Add(this.btnOktaNext);
            this.pnlOktaVerify.Controls.Add(this.lblOktaBack);
            this.pnlOktaVerify.Controls.Add(this.txtOktaVerification);
            this.pnlOktaVerify.Controls.Add(this.lblOktaVerificationCode);
            this.pnlOktaVerify.Controls.Add(this.lblOktaVerifyDesc);
            this.pnlOktaVerify.Location = new System.Drawing.Point(10, 62);
            this.pnlOktaVerify.Name = "pnlOktaVerify";
            this.pnlOktaVerify.Size = new System.Drawing.Size(344, 230);
            this.pnlOktaVerify.TabIndex = 8;
            this.pnlOktaVerify.Visible = false;
            // 
            // btnOktaNext
            // 
            this.btnOktaNext.Location = new System.Drawing.Point(13, 188);
            this.btnOktaNext.Name = "btnOktaNext";
            this.btnOktaNext.Size = new System.Drawing.Size(75, 33);
            this.btnOktaNext.TabIndex = 18;
            this.btnOktaNext.Text = "Next";
            this.btnOktaNext.UseVisualStyleBackColor = true;
            this.btnOktaNext.Click += new System.EventHandler(this.btnOktaNext_Click);
            // 
            // pnlSMSVerify
            // 
            this.pnlSMSVerify.Controls.Add(this.linkResend);
            this.pnlSMSVerify.Controls.Add(this.lblDidntGetSMS);
            this.pnlSMSVerify.Controls.Add(this.btnSMSNext);
            this.pnlSMSVerify.Controls.Add(this.txtSMSVerification);
            this.pnlSMSVerify.Controls.Add(this.lblSMSVerificationCode);
            this.pnlSMSVerify.Controls.Add(this.lblSMSDesc);
            this.pnlSMSVerify.Controls.Add(this.lblSMSBack);
            this.pnlSMSVerify.Location = new System.Drawing.Point(12, 60);
            this.pnlSMSVerify.Name = "pnlSMSVerify";
            this.pnlSMSVerify.Size = new System.Drawing.Size(344, 269);
            this.pnlSMSVerify.TabIndex = 23;
            this.pnlSMSVerify.Visible = false;
            // 
            // linkResend
            // 
            this.linkResend.AutoSize = true;
            this.linkResend.Location = new System.Drawing.Point(180, 237);
            this.linkResend.Name = "linkResend";
            this.linkResend.Size = new System.Drawing.Size(65, 20);
            this.linkResend.TabIndex = 29;
            this.linkResend.TabStop = true;
            this.linkResend.Text = "Resend";
            this.linkResend.Visible = false;
            this.linkResend.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResend_LinkClicked);
            // 
            // lblDidntGetSMS
            // 
            this.lblDidntGetSMS.AutoSize = true;
            this.lblDidntGetSMS.ForeColor = System.Drawing.Color.DarkGray;
            this.lblDidntGetSMS.Location = new System.Drawing.Point(9, 237);
            this.lblDidntGetSMS.Name = "lblDidntGetSMS";
            this.lblDidntGetSMS.Size = new System.Drawing.Size(152, 20);
            this.lblDidntGetSMS.TabIndex = 28;
            this.lblDidntGetSMS.Text = "Didn\'t get the SMS?";
            this.lblDidntGetSMS.Visible = false;
            // 
            // btnSMSNext
            // 
            this.btnSMSNext.Location = new System.Drawing.Point(13, 188);
            this.btnSMSNext.Name = "btnSMSNext";
            this.btnSMSNext.Size = new System.Drawing.Size(75, 33);
            this.btnSMSNext.TabIndex = 27;
            this.btnSMSNext.Text = "Next";
            this.btnSMSNext.UseVisualStyleBackColor = true;
            this.btnSMSNext.Click += new System.EventHandler(this.btnSMSNext_Click);
            // 
            // txtSMSVerification
            // 
            this.txtSMSVerification.Location = new System.Drawing.Point(13, 143);
            this.txtSMSVerification.MaxLength = 6;
            this.txtSMSVerification.Name = "txtSMSVerification";
            this.txtSMSVerification.Size = new System.Drawing.Size(123, 26);
            this.txtSMSVerification.TabIndex = 26;
            this.txtSMSVerification.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSMSVerification_KeyPress);
            // 
            // lblSMSVerificationCode
            // 
            this.lblSMSVerificationCode.AutoSize = true;
            this.lblSMSVerificationCode.Location = new System.Drawing.Point(9, 111);
            this.lblSMSVerificationCode.Name = "lblSMSVerificationCode";
            this.lblSMSVerificationCode.Size = new System.Drawing.Size(127, 20);
            this.lblSMSVerificationCode.TabIndex = 25;
            this.lblSMSVerificationCode.Text = "Verification code";
            // 
            // lblSMSDesc
            // 
            this.lblSMSDesc.Location = new System.Drawing.Point(9, 48);
            this.lblSMSDesc.Name = "lblSMSDesc";
            this.lblSMSDesc.Size = new System.Drawing.Size(327, 54);
            this.lblSMSDesc.TabIndex = 24;
            this.lblSMSDesc.Text = "Check your mobile device. We have sent a code to +00 XXXXX X0000.";
            // 
            // lblSMSBack
            // 
            this.lblSMSBack.AutoSize = true;
            this.lblSMSBack.Location = new System.Drawing.Point(9, 10);
            this.lblSMSBack.Name = "lblSMSBack";
            this.lblSMSBack.Size = new System.Drawing.Size(181, 20);
            this.lblSMSBack.TabIndex = 23;
            this.lblSMSBack.TabStop = true;
            this.lblSMSBack.Text = "< Back to Previous Page";
            this.lblSMSBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSMSBack_LinkClicked);
            // 
            // lblOktaBack
            // 
            this.lblOktaBack.AutoSize = true;
            this.lblOktaBack.Location = new System.Drawing.Point(9, 6);
            this.lblOktaBack.Name = "lblOktaBack";
            this.lblOktaBack.Size = new System.Drawing.Size(181, 20);
            this.lblOktaBack.TabIndex = 17;
            this.lblOktaBack.TabStop = true;
            this.lblOktaBack.Text = "< Back to Previous Page";
            this.lblOktaBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOktaBack_LinkClicked);
            // 
            // txtOktaVerification
            // 
            this.txtOktaVerification.Location = new System.Drawing.Point(13, 146);
            this.txtOktaVerification.MaxLength = 6;
            this.txtOktaVerification.Name = "txtOktaVerification";
            this.txtOktaVerification.Size = new System.Drawing.Size(123, 26);
            this.txtOktaVerification.TabIndex = 16;
            this.txtOktaVerification.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOktaVerification_KeyPress);
            // 
            // lblOktaVerificationCode
            // 
            this.lblOktaVerificationCode.AutoSize = true;
            this.lblOktaVerificationCode.Location = new System.Drawing.Point(9, 113);
            this.lblOktaVerificationCode.Name = "lblOktaVerificationCode";
            this.lblOktaVerificationCode.Size = new System.Drawing.Size(127, 20);
            this.lblOktaVerificationCode.TabIndex = 15;
            this.lblOktaVerificationCode.Text = "Verification code";
            // 
            // lblOktaVerifyDesc
            // 
            this.lblOktaVerifyDesc.Location = new System.Drawing.Point(9, 46);
            this.lblOktaVerifyDesc.Name = "lblOktaVerifyDesc";
            this.lblOktaVerifyDesc.Size = new System.Drawing.Size(327, 54);
            this.lblOktaVerifyDesc.TabIndex = 14;
            this.lblOktaVerifyDesc.Text = "Enter the 6-digit verification code provided by Okta Verify App on your phone";
            // 
            // btnVerify1
            // 
            this.btnVerify1.Location = new System.Drawing.Point(8, 42);
            this.btnVerify1.Name = "btnVerify1";
            this.btnVerify1.Size = new System.Drawing.Size(330, 54);
            this.btnVerify1.TabIndex = 8;
            this.btnVerify1.Text = "Get a code from Okta Verify";
            this.btnVerify1.UseVisualStyleBackColor = true;
            this.btnVerify1.Click += new System.EventHandler(this.btnVerify1_Click);
            // 
            // lblVerifyDesc
            // 
            this.lblVerifyDesc.AutoSize = true;
            this.lblVerifyDesc.Location = new System.Drawing.Point(4, 8);
            this.lblVerifyDesc.Name = "lblVerifyDesc";
            this.lblVerifyDesc.Size = new System.Drawing.Size(253, 20);
            this.lblVerifyDesc.TabIndex = 7;
            this.lblVerifyDesc.Text = "How should we verify your identity?";
            // 
            // lblVerifyHeader
            // 
            this.lblVerifyHeader.AutoSize = true;
            this.lblVerifyHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVerifyHeader.Location = new System.Drawing.Point(15, 19);
            this.lblVerifyHeader.Name = "lblVerifyHeader";
            this.lblVerifyHeader.Size = new System.Drawing.Size(195, 25);
            this.lblVerifyHeader.TabIndex = 7;
            this.lblVerifyHeader.Text = "Verify Your Identity";
            // 
            // pnlOtherVerify
            // 
            this.pnlOtherVerify.Controls.Add(this.btnOtherNext);
            this.pnlOtherVerify.Controls.Add(this.txtOtherVerification);
            this.pnlOtherVerify.Controls.Add(this.lblOtherVerificationCode);
            this.pnlOtherVerify.Controls.Add(this.lblOthersDesc2);
            this.pnlOtherVerify.Controls.Add(this.lblOthersDesc);
            this.pnlOtherVerify.Controls.Add(this.lblOthersBack);
            this.pnlOtherVerify.Location = new System.Drawing.Point(10, 60);
            this.pnlOtherVerify.Name = "pnlOtherVerify";
            this.pnlOtherVerify.Size = new System.Drawing.Size(344, 347);
            this.pnlOtherVerify.TabIndex = 24;
            this.pnlOtherVerify.Visible = false;
            // 
            // btnOtherNext
            // 
            this.btnOtherNext.Location = new System.Drawing.Point(10, 302);
            this.btnOtherNext.Name = "btnOtherNext";
            this.btnOtherNext.Size = new System.Drawing.Size(75, 33);
            this.btnOtherNext.TabIndex = 29;
            this.btnOtherNext.Text = "Next";
            this.btnOtherNext.UseVisualStyleBackColor = true;
            this.btnOtherNext.Click += new System.EventHandler(this.btnOtherNext_Click);
            // 
            // txtOtherVerification
            // 
            this.txtOtherVerification.Location = new System.Drawing.Point(10, 258);
            this.txtOtherVerification.MaxLength = 6;
            this.txtOtherVerification.Name = "txtOtherVerification";
            this.txtOtherVerification.Size = new System.Drawing.Size(123, 26);
            this.txtOtherVerification.TabIndex = 28;
            this.txtOtherVerification.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOtherVerification_KeyPress);
            // 
            // lblOtherVerificationCode
            // 
            this.lblOtherVerificationCode.AutoSize = true;
            this.lblOtherVerificationCode.Location = new System.Drawing.Point(6, 228);
            this.lblOtherVerificationCode.Name = "lblOtherVerificationCode";
            this.lblOtherVerificationCode.Size = new System.Drawing.Size(127, 20);
            this.lblOtherVerificationCode.TabIndex = 27;
            this.lblOtherVerificationCode.Text = "Verification code";
            // 
            // lblOthersDesc2
            // 
            this.lblOthersDesc2.Location = new System.Drawing.Point(6, 111);
            this.lblOthersDesc2.Name = "lblOthersDesc2";
            this.lblOthersDesc2.Size = new System.Drawing.Size(327, 110);
            this.lblOthersDesc2.TabIndex = 26;
            this.lblOthersDesc2.Text = "- Microsoft Authenticator\r\n- Google Authenticator\r\n- OneLogin\r\n- Authy\r\n- LastPass Authenticator";
            // 
            // lblOthersDesc
            // 
            this.lblOthersDesc.Location = new System.Drawing.Point(6, 48);
            this.lblOthersDesc.Name = "lblOthersDesc";
            this.lblOthersDesc.Size = new System.Drawing.Size(327, 54);
            this.lblOthersDesc.TabIndex = 25;
            this.lblOthersDesc.Text = "Enter the 6-digit verification code provided by your preferred authenticator. Works with:";
            // 
            // lblOthersBack
            // 
            this.lblOthersBack.AutoSize = true;
            this.lblOthersBack.Location = new System.Drawing.Point(6, 10);
            this.lblOthersBack.Name = "lblOthersBack";
            this.lblOthersBack.Size = new System.Drawing.Size(181, 20);
            this.lblOthersBack.TabIndex = 24;
            this.lblOthersBack.TabStop = true;
            this.lblOthersBack.Text = "< Back to Previous Page";
            this.lblOthersBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOthersBack_LinkClicked);
            // 
            // LoginMFAOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 421);
            this.Controls.Add(this.pnlOktaVerify);
            this.Controls.Add(this.pnlSMSVerify);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlOtherVerify);
            this.Controls.Add(this.lblVerifyHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginMFAOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Verification";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LoginMFAOptions_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlOktaVerify.ResumeLayout(false);
            this.pnlOktaVerify.PerformLayout();
            this.pnlSMSVerify.ResumeLayout(false);
            this.pnlSMSVerify.PerformLayout();
            this.pnlOtherVerify.ResumeLayout(false);
            this.pnlOtherVerify.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnVerify3;
        private System.Windows.Forms.Button btnVerify2;
        private System.Windows.Forms.Button btnVerify1;
        private System.Windows.Forms.Label lblVerifyDesc;
        private System.Windows.Forms.Label lblVerifyHeader;
        private System.Windows.Forms.Panel pnlOktaVerify;
        private System.Windows.Forms.Button btnOktaNext;
        private System.Windows.Forms.LinkLabel lblOktaBack;
        private System.Windows.Forms.TextBox txtOktaVerification;
        private System.Windows.Forms.Label lblOktaVerificationCode;
        private System.Windows.Forms.Label lblOktaVerifyDesc;
        private System.Windows.Forms.Panel pnlSMSVerify;
        private System.Windows.Forms.Button btnSMSNext;
        private System.Windows.Forms.TextBox txtSMSVerification;
        private System.Windows.Forms.Label lblSMSVerificationCode;
        private System.Windows.Forms.Label lblSMSDesc;
        private System.Windows.Forms.LinkLabel lblSMSBack;
        private System.Windows.Forms.Panel pnlOtherVerify;
        private System.Windows.Forms.Button btnOtherNext;
        private System.Windows.Forms.TextBox txtOtherVerification;
        private System.Windows.Forms.Label lblOtherVerificationCode;
        private System.Windows.Forms.Label lblOthersDesc2;
        private System.Windows.Forms.Label lblOthersDesc;
        private System.Windows.Forms.LinkLabel lblOthersBack;
        private System.Windows.Forms.LinkLabel linkResend;
        private System.Windows.Forms.Label lblDidntGetSMS;
    }
}
