namespace Lanvivio.ConfigManagerUI.Views
{
    partial class EmailSetupOptionView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.TitleLabel = new System.Windows.Forms.Label();
            this.labelSMTPServer = new System.Windows.Forms.Label();
            this.labelSMTPPort = new System.Windows.Forms.Label();
            this.labelUserAcct = new System.Windows.Forms.Label();
            this.labelUserPass = new System.Windows.Forms.Label();
            this.textSMTPServer = new System.Windows.Forms.TextBox();
            this.textSMTPPort = new System.Windows.Forms.TextBox();
            this.textCredUser = new System.Windows.Forms.TextBox();
            this.textCredPass = new System.Windows.Forms.TextBox();
            this.groupCreds = new System.Windows.Forms.GroupBox();
            this.labelSendFrom = new System.Windows.Forms.Label();
            this.textSendFrom = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.groupCreds.SuspendLayout();
            this.SuspendLayout();
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkRate = 0;
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TitleLabel.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.ForeColor = System.Drawing.Color.Black;
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(576, 37);
            this.TitleLabel.TabIndex = 3;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSMTPServer
            // 
            this.labelSMTPServer.AutoSize = true;
            this.labelSMTPServer.ForeColor = System.Drawing.Color.Black;
            this.labelSMTPServer.Location = new System.Drawing.Point(37, 63);
            this.labelSMTPServer.Name = "labelSMTPServer";
            this.labelSMTPServer.Size = new System.Drawing.Size(122, 16);
            this.labelSMTPServer.TabIndex = 4;
            this.labelSMTPServer.Text = "SMTP Server Address:";
            // 
            // labelSMTPPort
            // 
            this.labelSMTPPort.AutoSize = true;
            this.labelSMTPPort.ForeColor = System.Drawing.Color.Black;
            this.labelSMTPPort.Location = new System.Drawing.Point(37, 120);
            this.labelSMTPPort.Name = "labelSMTPPort";
            this.labelSMTPPort.Size = new System.Drawing.Size(69, 16);
            this.labelSMTPPort.TabIndex = 5;
            this.labelSMTPPort.Text = "Server Port:";
            // 
            // labelUserAcct
            // 
            this.labelUserAcct.AutoSize = true;
            this.labelUserAcct.ForeColor = System.Drawing.Color.Black;
            this.labelUserAcct.Location = new System.Drawing.Point(30, 29);
            this.labelUserAcct.Name = "labelUserAcct";
            this.labelUserAcct.Size = new System.Drawing.Size(48, 16);
            this.labelUserAcct.TabIndex = 2;
            this.labelUserAcct.Text = "User Id:";
            // 
            // labelUserPass
            // 
            this.labelUserPass.AutoSize = true;
            this.labelUserPass.ForeColor = System.Drawing.Color.Black;
            this.labelUserPass.Location = new System.Drawing.Point(30, 87);
            this.labelUserPass.Name = "labelUserPass";
            this.labelUserPass.Size = new System.Drawing.Size(90, 16);
            this.labelUserPass.TabIndex = 3;
            this.labelUserPass.Text = "User Password:";
            // 
            // textSMTPServer
            // 
            this.textSMTPServer.BackColor = System.Drawing.Color.White;
            this.textSMTPServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textSMTPServer.ForeColor = System.Drawing.Color.Black;
            this.textSMTPServer.Location = new System.Drawing.Point(41, 81);
            this.textSMTPServer.Name = "textSMTPServer";
            this.textSMTPServer.Size = new System.Drawing.Size(490, 22);
            this.textSMTPServer.TabIndex = 0;
            // 
            // textSMTPPort
            // 
            this.textSMTPPort.BackColor = System.Drawing.Color.White;
            this.textSMTPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textSMTPPort.ForeColor = System.Drawing.Color.Black;
            this.textSMTPPort.Location = new System.Drawing.Point(41, 138);
            this.textSMTPPort.Name = "textSMTPPort";
            this.textSMTPPort.Size = new System.Drawing.Size(191, 22);
            this.textSMTPPort.TabIndex = 1;
            // 
            // textCredUser
            // 
            this.textCredUser.AcceptsReturn = true;
            this.textCredUser.BackColor = System.Drawing.Color.White;
            this.textCredUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textCredUser.ForeColor = System.Drawing.Color.Black;
            this.textCredUser.Location = new System.Drawing.Point(34, 48);
            this.textCredUser.Name = "textCredUser";
            this.textCredUser.Size = new System.Drawing.Size(236, 22);
            this.textCredUser.TabIndex = 0;
            this.textCredUser.TextChanged += new System.EventHandler(this.textCredUser_TextChanged);
            this.textCredUser.Leave += new System.EventHandler(this.textCredUser_Leave);
            // 
            // textCredPass
            // 
            this.textCredPass.BackColor = System.Drawing.Color.White;
            this.textCredPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textCredPass.ForeColor = System.Drawing.Color.Black;
            this.textCredPass.Location = new System.Drawing.Point(34, 105);
            this.textCredPass.Name = "textCredPass";
            this.textCredPass.PasswordChar = '*';
            this.textCredPass.Size = new System.Drawing.Size(236, 22);
            this.textCredPass.TabIndex = 1;
            this.textCredPass.UseSystemPasswordChar = true;
            // 
            // groupCreds
            // 
            this.groupCreds.Controls.Add(this.textCredPass);
            this.groupCreds.Controls.Add(this.labelUserAcct);
            this.groupCreds.Controls.Add(this.textCredUser);
            this.groupCreds.Controls.Add(this.labelUserPass);
            this.groupCreds.ForeColor = System.Drawing.Color.Black;
            this.groupCreds.Location = new System.Drawing.Point(41, 262);
            this.groupCreds.Name = "groupCreds";
            this.groupCreds.Size = new System.Drawing.Size(490, 149);
            this.groupCreds.TabIndex = 7;
            this.groupCreds.TabStop = false;
            this.groupCreds.Text = "Credentials (leave empty to use default credentials)";
            // 
            // labelSendFrom
            // 
            this.labelSendFrom.AutoSize = true;
            this.labelSendFrom.ForeColor = System.Drawing.Color.Black;
            this.labelSendFrom.Location = new System.Drawing.Point(37, 181);
            this.labelSendFrom.Name = "labelSendFrom";
            this.labelSendFrom.Size = new System.Drawing.Size(98, 16);
            this.labelSendFrom.TabIndex = 6;
            this.labelSendFrom.Text = "Send EMail From:";
            // 
            // textSendFrom
            // 
            this.textSendFrom.BackColor = System.Drawing.Color.White;
            this.textSendFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textSendFrom.ForeColor = System.Drawing.Color.Black;
            this.textSendFrom.Location = new System.Drawing.Point(41, 200);
            this.textSendFrom.Name = "textSendFrom";
            this.textSendFrom.Size = new System.Drawing.Size(270, 22);
            this.textSendFrom.TabIndex = 2;
            this.textSendFrom.TextChanged += new System.EventHandler(this.textSendFrom_TextChanged);
            this.textSendFrom.Leave += new System.EventHandler(this.textSendFrom_Leave);
            // 
            // EmailSetupOptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.textSendFrom);
            this.Controls.Add(this.labelSendFrom);
            this.Controls.Add(this.groupCreds);
            this.Controls.Add(this.textSMTPPort);
            this.Controls.Add(this.textSMTPServer);
            this.Controls.Add(this.labelSMTPPort);
            this.Controls.Add(this.labelSMTPServer);
            this.Controls.Add(this.TitleLabel);
            this.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EmailSetupOptionView";
            this.Size = new System.Drawing.Size(576, 451);
            this.Load += new System.EventHandler(this.EmailSetupOptionView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.groupCreds.ResumeLayout(false);
            this.groupCreds.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Label labelSMTPPort;
        private System.Windows.Forms.Label labelSMTPServer;
        private System.Windows.Forms.Label labelUserPass;
        private System.Windows.Forms.Label labelUserAcct;
        private System.Windows.Forms.TextBox textCredPass;
        private System.Windows.Forms.TextBox textCredUser;
        private System.Windows.Forms.TextBox textSMTPPort;
        private System.Windows.Forms.TextBox textSMTPServer;
        private System.Windows.Forms.GroupBox groupCreds;
        private System.Windows.Forms.TextBox textSendFrom;
        private System.Windows.Forms.Label labelSendFrom;
    }
}
