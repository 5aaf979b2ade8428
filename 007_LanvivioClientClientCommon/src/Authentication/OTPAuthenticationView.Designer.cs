namespace Lanvivio.Client.ClientCommon.Authentication
{
    partial class OTPAuthenticationView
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
            if (disposing && components != null)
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
            this.InfoLabel = new System.Windows.Forms.Label();
            this.VerifyButton = new System.Windows.Forms.Button();
            this.IDidNotReceiveThePasswordLinkLabel = new System.Windows.Forms.LinkLabel();
            this.RequestAnotherPasswordGroupBox = new System.Windows.Forms.GroupBox();
            this.RequestAnotherOneLinkLabel = new System.Windows.Forms.LinkLabel();
            this.StillNotReceivedLabel = new System.Windows.Forms.Label();
            this.FewMinutesToSendThePasswordLabel = new System.Windows.Forms.Label();
            this.NewPasswordSentlabel = new System.Windows.Forms.Label();
            this.CodeLabel = new System.Windows.Forms.Label();
            this.CodeTextBox = new System.Windows.Forms.TextBox();
            this.BackButton = new System.Windows.Forms.Button();
            this.RequestAnotherPasswordGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // InfoLabel
            // 
            this.InfoLabel.Location = new System.Drawing.Point(12, 7);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(317, 44);
            this.InfoLabel.TabIndex = 6;
            this.InfoLabel.Text = "A one-time code has been sent to *** ***{0}. Please enter the code here.";
            // 
            // VerifyButton
            // 
            this.VerifyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.VerifyButton.Location = new System.Drawing.Point(257, 220);
            this.VerifyButton.Name = "VerifyButton";
            this.VerifyButton.Size = new System.Drawing.Size(75, 23);
            this.VerifyButton.TabIndex = 5;
            this.VerifyButton.Text = "VERIFY";
            this.VerifyButton.UseVisualStyleBackColor = true;
            this.VerifyButton.Click += new System.EventHandler(this.VerifyButton_Click);
            // 
            // IDidNotReceiveThePasswordLinkLabel
            // 
            this.IDidNotReceiveThePasswordLinkLabel.AutoSize = true;
            this.IDidNotReceiveThePasswordLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.IDidNotReceiveThePasswordLinkLabel.Location = new System.Drawing.Point(11, 88);
            this.IDidNotReceiveThePasswordLinkLabel.Name = "IDidNotReceiveThePasswordLinkLabel";
            this.IDidNotReceiveThePasswordLinkLabel.Size = new System.Drawing.Size(128, 13);
            this.IDidNotReceiveThePasswordLinkLabel.TabIndex = 2;
            this.IDidNotReceiveThePasswordLinkLabel.TabStop = true;
            this.IDidNotReceiveThePasswordLinkLabel.Text = "I did not receive the code";
            this.IDidNotReceiveThePasswordLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.IDidNotReceiveThePasswordLinkLabel_LinkClicked);
            // 
            // RequestAnotherPasswordGroupBox
            // 
            this.RequestAnotherPasswordGroupBox.Controls.Add(this.RequestAnotherOneLinkLabel);
            this.RequestAnotherPasswordGroupBox.Controls.Add(this.StillNotReceivedLabel);
            this.RequestAnotherPasswordGroupBox.Controls.Add(this.FewMinutesToSendThePasswordLabel);
            this.RequestAnotherPasswordGroupBox.Location = new System.Drawing.Point(15, 108);
            this.RequestAnotherPasswordGroupBox.Name = "RequestAnotherPasswordGroupBox";
            this.RequestAnotherPasswordGroupBox.Size = new System.Drawing.Size(317, 78);
            this.RequestAnotherPasswordGroupBox.TabIndex = 1;
            this.RequestAnotherPasswordGroupBox.TabStop = false;
            this.RequestAnotherPasswordGroupBox.Visible = false;
            // 
            // RequestAnotherOneLinkLabel
            // 
            this.RequestAnotherOneLinkLabel.AutoSize = true;
            this.RequestAnotherOneLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.RequestAnotherOneLinkLabel.Location = new System.Drawing.Point(8, 56);
            this.RequestAnotherOneLinkLabel.Name = "RequestAnotherOneLinkLabel";
            this.RequestAnotherOneLinkLabel.Size = new System.Drawing.Size(107, 13);
            this.RequestAnotherOneLinkLabel.TabIndex = 6;
            this.RequestAnotherOneLinkLabel.TabStop = true;
            this.RequestAnotherOneLinkLabel.Text = "Request another one";
            this.RequestAnotherOneLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RequestAnotherOneLinkLabel_LinkClicked);
            // 
            // StillNotReceivedLabel
            // 
            this.StillNotReceivedLabel.AutoSize = true;
            this.StillNotReceivedLabel.Location = new System.Drawing.Point(6, 36);
            this.StillNotReceivedLabel.Name = "StillNotReceivedLabel";
            this.StillNotReceivedLabel.Size = new System.Drawing.Size(163, 13);
            this.StillNotReceivedLabel.TabIndex = 4;
            this.StillNotReceivedLabel.Text = "Still have not received the code?";
            // 
            // FewMinutesToSendThePasswordLabel
            // 
            this.FewMinutesToSendThePasswordLabel.Location = new System.Drawing.Point(5, 11);
            this.FewMinutesToSendThePasswordLabel.Name = "FewMinutesToSendThePasswordLabel";
            this.FewMinutesToSendThePasswordLabel.Size = new System.Drawing.Size(312, 25);
            this.FewMinutesToSendThePasswordLabel.TabIndex = 5;
            this.FewMinutesToSendThePasswordLabel.Text = "Your email provider may take a few minutes to send the code.";
            // 
            // NewPasswordSentlabel
            // 
            this.NewPasswordSentlabel.AutoSize = true;
            this.NewPasswordSentlabel.Location = new System.Drawing.Point(15, 195);
            this.NewPasswordSentlabel.Name = "NewPasswordSentlabel";
            this.NewPasswordSentlabel.Size = new System.Drawing.Size(58, 13);
            this.NewPasswordSentlabel.TabIndex = 0;
            this.NewPasswordSentlabel.Text = "Code sent.";
            this.NewPasswordSentlabel.Visible = false;
            // 
            // CodeLabel
            // 
            this.CodeLabel.AutoSize = true;
            this.CodeLabel.Location = new System.Drawing.Point(12, 49);
            this.CodeLabel.Name = "CodeLabel";
            this.CodeLabel.Size = new System.Drawing.Size(32, 13);
            this.CodeLabel.TabIndex = 7;
            this.CodeLabel.Text = "Code";
            // 
            // CodeTextBox
            // 
            this.CodeTextBox.Location = new System.Drawing.Point(14, 65);
            this.CodeTextBox.Name = "CodeTextBox";
            this.CodeTextBox.PasswordChar = '*';
            this.CodeTextBox.Size = new System.Drawing.Size(315, 20);
            this.CodeTextBox.TabIndex = 8;
            // 
            // BackButton
            // 
            this.BackButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BackButton.Location = new System.Drawing.Point(14, 220);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(75, 23);
            this.BackButton.TabIndex = 9;
            this.BackButton.Text = "Back";
            this.BackButton.UseVisualStyleBackColor = true;
            // 
            // OTPAuthenticationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 246);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.CodeTextBox);
            this.Controls.Add(this.CodeLabel);
            this.Controls.Add(this.NewPasswordSentlabel);
            this.Controls.Add(this.RequestAnotherPasswordGroupBox);
            this.Controls.Add(this.IDidNotReceiveThePasswordLinkLabel);
            this.Controls.Add(this.VerifyButton);
            this.Controls.Add(this.InfoLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = global::Lanvivio.Client.ClientCommon.Properties.Resource.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OTPAuthenticationView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AuthenticationView";
            this.RequestAnotherPasswordGroupBox.ResumeLayout(false);
            this.RequestAnotherPasswordGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.Button VerifyButton;
        private System.Windows.Forms.LinkLabel IDidNotReceiveThePasswordLinkLabel;
        private System.Windows.Forms.GroupBox RequestAnotherPasswordGroupBox;
        private System.Windows.Forms.Label StillNotReceivedLabel;
        private System.Windows.Forms.Label FewMinutesToSendThePasswordLabel;
        private System.Windows.Forms.Label NewPasswordSentlabel;
        private System.Windows.Forms.Label CodeLabel;
        private System.Windows.Forms.TextBox CodeTextBox;
        private System.Windows.Forms.LinkLabel RequestAnotherOneLinkLabel;
        private System.Windows.Forms.Button BackButton;
    }
}
