namespace Lanvivio.Client.ClientCommon.Authentication
{
    partial class AuthenticationView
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
            this.ChallengeGroup = new System.Windows.Forms.GroupBox();
            this.ShowCharactersCheckBox = new System.Windows.Forms.CheckBox();
            this.ChallengeAnswerTextBox = new System.Windows.Forms.TextBox();
            this.PasswordGroup = new System.Windows.Forms.GroupBox();
            this.PassWordTextBox = new System.Windows.Forms.TextBox();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.AccessButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.ChallengeGroup.SuspendLayout();
            this.PasswordGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChallengeGroup
            // 
            this.ChallengeGroup.Controls.Add(this.ShowCharactersCheckBox);
            this.ChallengeGroup.Controls.Add(this.ChallengeAnswerTextBox);
            this.ChallengeGroup.Location = new System.Drawing.Point(12, 123);
            this.ChallengeGroup.Name = "ChallengeGroup";
            this.ChallengeGroup.Size = new System.Drawing.Size(234, 80);
            this.ChallengeGroup.TabIndex = 0;
            this.ChallengeGroup.TabStop = false;
            this.ChallengeGroup.Text = "Answer Below Challenge Question";
            // 
            // ShowCharactersCheckBox
            // 
            this.ShowCharactersCheckBox.AutoSize = true;
            this.ShowCharactersCheckBox.Location = new System.Drawing.Point(17, 62);
            this.ShowCharactersCheckBox.Name = "ShowCharactersCheckBox";
            this.ShowCharactersCheckBox.Size = new System.Drawing.Size(80, 17);
            this.ShowCharactersCheckBox.TabIndex = 1;
            this.ShowCharactersCheckBox.Text = "checkBox1";
            this.ShowCharactersCheckBox.UseVisualStyleBackColor = true;
            this.ShowCharactersCheckBox.CheckedChanged += new System.EventHandler(this.ShowCharactersCheckBox_CheckedChanged);
            // 
            // ChallengeAnswerTextBox
            // 
            this.ChallengeAnswerTextBox.Location = new System.Drawing.Point(17, 36);
            this.ChallengeAnswerTextBox.Name = "ChallengeAnswerTextBox";
            this.ChallengeAnswerTextBox.PasswordChar = '*';
            this.ChallengeAnswerTextBox.Size = new System.Drawing.Size(153, 20);
            this.ChallengeAnswerTextBox.TabIndex = 0;
            // 
            // PasswordGroup
            // 
            this.PasswordGroup.Controls.Add(this.PassWordTextBox);
            this.PasswordGroup.Location = new System.Drawing.Point(12, 67);
            this.PasswordGroup.Name = "PasswordGroup";
            this.PasswordGroup.Size = new System.Drawing.Size(226, 50);
            this.PasswordGroup.TabIndex = 1;
            this.PasswordGroup.TabStop = false;
            this.PasswordGroup.Text = "Provide One Time Password";
            // 
            // PassWordTextBox
            // 
            this.PassWordTextBox.Location = new System.Drawing.Point(17, 19);
            this.PassWordTextBox.Name = "PassWordTextBox";
            this.PassWordTextBox.PasswordChar = '*';
            this.PassWordTextBox.Size = new System.Drawing.Size(153, 20);
            this.PassWordTextBox.TabIndex = 0;
            // 
            // InfoLabel
            // 
            this.InfoLabel.Location = new System.Drawing.Point(12, 8);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(234, 56);
            this.InfoLabel.TabIndex = 2;
            this.InfoLabel.Text = "To access secure exchange. Please provide the following";
            // 
            // AccessButton
            // 
            this.AccessButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.AccessButton.Location = new System.Drawing.Point(171, 209);
            this.AccessButton.Name = "AccessButton";
            this.AccessButton.Size = new System.Drawing.Size(75, 23);
            this.AccessButton.TabIndex = 3;
            this.AccessButton.Text = "OK";
            this.AccessButton.UseVisualStyleBackColor = true;
            this.AccessButton.Click += new System.EventHandler(this.AccessButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(12, 209);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "CANCEL";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // AuthenticationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 238);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.AccessButton);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.PasswordGroup);
            this.Controls.Add(this.ChallengeGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = global::Lanvivio.Client.ClientCommon.Properties.Resource.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthenticationView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AuthenticationView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AuthenticationView_FormClosing);
            this.ChallengeGroup.ResumeLayout(false);
            this.ChallengeGroup.PerformLayout();
            this.PasswordGroup.ResumeLayout(false);
            this.PasswordGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox ChallengeGroup;
        private System.Windows.Forms.GroupBox PasswordGroup;
        private System.Windows.Forms.TextBox PassWordTextBox;
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.CheckBox ShowCharactersCheckBox;
        private System.Windows.Forms.TextBox ChallengeAnswerTextBox;
        private System.Windows.Forms.Button AccessButton;
        private System.Windows.Forms.Button CancelButton;
    }
}
