namespace Lanvivio.ConfigManagerUI.Views
{
    partial class ProxySettingView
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
            this.AuthenticationTypePanel = new System.Windows.Forms.Panel();
            this.textBoxProxyPassword = new System.Windows.Forms.TextBox();
            this.AuthenticatedProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.textBoxProxyID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.UnAuthenticatedProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.ProxyTypePanel = new System.Windows.Forms.Panel();
            this.ntlmProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.basicProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.lblProxySettings = new System.Windows.Forms.Label();
            this.PortLabel = new System.Windows.Forms.Label();
            this.PacFileTextBox = new System.Windows.Forms.TextBox();
            this.PortTextBox = new System.Windows.Forms.TextBox();
            this.ProxyLabel = new System.Windows.Forms.Label();
            this.ProxyTextBox = new System.Windows.Forms.TextBox();
            this.ManualProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.pacFileUrlRadioButton = new System.Windows.Forms.RadioButton();
            this.UseIESettingsRadioButton = new System.Windows.Forms.RadioButton();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.AuthenticationTypePanel.SuspendLayout();
            this.ProxyTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // AuthenticationTypePanel
            // 
            this.AuthenticationTypePanel.Controls.Add(this.textBoxProxyPassword);
            this.AuthenticationTypePanel.Controls.Add(this.AuthenticatedProxyRadioButton);
            this.AuthenticationTypePanel.Controls.Add(this.textBoxProxyID);
            this.AuthenticationTypePanel.Controls.Add(this.label2);
            this.AuthenticationTypePanel.Controls.Add(this.UnAuthenticatedProxyRadioButton);
            this.AuthenticationTypePanel.Controls.Add(this.label1);
            this.AuthenticationTypePanel.Location = new System.Drawing.Point(14, 157);
            this.AuthenticationTypePanel.Margin = new System.Windows.Forms.Padding(4);
            this.AuthenticationTypePanel.Name = "AuthenticationTypePanel";
            this.AuthenticationTypePanel.Size = new System.Drawing.Size(395, 98);
            this.AuthenticationTypePanel.TabIndex = 44;
            // 
            // textBoxProxyPassword
            // 
            this.textBoxProxyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxProxyPassword.Enabled = false;
            this.textBoxProxyPassword.Location = new System.Drawing.Point(113, 70);
            this.textBoxProxyPassword.Name = "textBoxProxyPassword";
            this.textBoxProxyPassword.PasswordChar = '*';
            this.textBoxProxyPassword.Size = new System.Drawing.Size(227, 20);
            this.textBoxProxyPassword.TabIndex = 48;
            this.textBoxProxyPassword.UseSystemPasswordChar = true;
            // 
            // AuthenticatedProxyRadioButton
            // 
            this.AuthenticatedProxyRadioButton.AutoSize = true;
            this.AuthenticatedProxyRadioButton.Location = new System.Drawing.Point(5, 20);
            this.AuthenticatedProxyRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.AuthenticatedProxyRadioButton.Name = "AuthenticatedProxyRadioButton";
            this.AuthenticatedProxyRadioButton.Size = new System.Drawing.Size(91, 17);
            this.AuthenticatedProxyRadioButton.TabIndex = 1;
            this.AuthenticatedProxyRadioButton.Text = "Authenticated";
            this.AuthenticatedProxyRadioButton.UseVisualStyleBackColor = true;
            this.AuthenticatedProxyRadioButton.CheckedChanged += new System.EventHandler(this.AuthenticatedProxyRadioButton_CheckedChanged);
            // 
            // textBoxProxyID
            // 
            this.textBoxProxyID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxProxyID.Enabled = false;
            this.textBoxProxyID.Location = new System.Drawing.Point(113, 44);
            this.textBoxProxyID.Name = "textBoxProxyID";
            this.textBoxProxyID.Size = new System.Drawing.Size(227, 20);
            this.textBoxProxyID.TabIndex = 47;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "Proxy ID:";
            // 
            // UnAuthenticatedProxyRadioButton
            // 
            this.UnAuthenticatedProxyRadioButton.AutoSize = true;
            this.UnAuthenticatedProxyRadioButton.Checked = true;
            this.UnAuthenticatedProxyRadioButton.Location = new System.Drawing.Point(5, 4);
            this.UnAuthenticatedProxyRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.UnAuthenticatedProxyRadioButton.Name = "UnAuthenticatedProxyRadioButton";
            this.UnAuthenticatedProxyRadioButton.Size = new System.Drawing.Size(108, 17);
            this.UnAuthenticatedProxyRadioButton.TabIndex = 0;
            this.UnAuthenticatedProxyRadioButton.TabStop = true;
            this.UnAuthenticatedProxyRadioButton.Text = "Un Authenticated";
            this.UnAuthenticatedProxyRadioButton.UseVisualStyleBackColor = true;
            this.UnAuthenticatedProxyRadioButton.CheckedChanged += new System.EventHandler(this.UnAuthenticatedProxyRadioButton_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "Proxy Password:";
            // 
            // ProxyTypePanel
            // 
            this.ProxyTypePanel.Controls.Add(this.ntlmProxyRadioButton);
            this.ProxyTypePanel.Controls.Add(this.basicProxyRadioButton);
            this.ProxyTypePanel.Location = new System.Drawing.Point(178, 90);
            this.ProxyTypePanel.Margin = new System.Windows.Forms.Padding(4);
            this.ProxyTypePanel.Name = "ProxyTypePanel";
            this.ProxyTypePanel.Size = new System.Drawing.Size(221, 29);
            this.ProxyTypePanel.TabIndex = 43;
            // 
            // ntlmProxyRadioButton
            // 
            this.ntlmProxyRadioButton.AutoSize = true;
            this.ntlmProxyRadioButton.Location = new System.Drawing.Point(120, 4);
            this.ntlmProxyRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.ntlmProxyRadioButton.Name = "ntlmProxyRadioButton";
            this.ntlmProxyRadioButton.Size = new System.Drawing.Size(55, 17);
            this.ntlmProxyRadioButton.TabIndex = 23;
            this.ntlmProxyRadioButton.Text = "NTLM";
            this.ntlmProxyRadioButton.UseVisualStyleBackColor = true;
            // 
            // basicProxyRadioButton
            // 
            this.basicProxyRadioButton.AutoSize = true;
            this.basicProxyRadioButton.Checked = true;
            this.basicProxyRadioButton.Location = new System.Drawing.Point(22, 4);
            this.basicProxyRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.basicProxyRadioButton.Name = "basicProxyRadioButton";
            this.basicProxyRadioButton.Size = new System.Drawing.Size(51, 17);
            this.basicProxyRadioButton.TabIndex = 22;
            this.basicProxyRadioButton.TabStop = true;
            this.basicProxyRadioButton.Text = "Basic";
            this.basicProxyRadioButton.UseVisualStyleBackColor = true;
            // 
            // lblProxySettings
            // 
            this.lblProxySettings.AutoSize = true;
            this.lblProxySettings.Location = new System.Drawing.Point(11, 5);
            this.lblProxySettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProxySettings.Name = "lblProxySettings";
            this.lblProxySettings.Size = new System.Drawing.Size(77, 13);
            this.lblProxySettings.TabIndex = 42;
            this.lblProxySettings.Text = "Proxy Settings:";
            // 
            // PortLabel
            // 
            this.PortLabel.AutoSize = true;
            this.PortLabel.Location = new System.Drawing.Point(276, 130);
            this.PortLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Size = new System.Drawing.Size(29, 13);
            this.PortLabel.TabIndex = 40;
            this.PortLabel.Text = "Port:";
            // 
            // PacFileTextBox
            // 
            this.PacFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PacFileTextBox.Location = new System.Drawing.Point(31, 66);
            this.PacFileTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.PacFileTextBox.Name = "PacFileTextBox";
            this.PacFileTextBox.Size = new System.Drawing.Size(372, 20);
            this.PacFileTextBox.TabIndex = 39;
            this.PacFileTextBox.TextChanged += new System.EventHandler(this.PacFileTextBox_TextChanged);
            // 
            // PortTextBox
            // 
            this.PortTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PortTextBox.Location = new System.Drawing.Point(330, 127);
            this.PortTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.PortTextBox.Name = "PortTextBox";
            this.PortTextBox.Size = new System.Drawing.Size(79, 20);
            this.PortTextBox.TabIndex = 38;
            this.PortTextBox.TextChanged += new System.EventHandler(this.PortTextBox_TextChanged);
            this.PortTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PortTextBox_KeyPress);
            // 
            // ProxyLabel
            // 
            this.ProxyLabel.AutoSize = true;
            this.ProxyLabel.Location = new System.Drawing.Point(28, 129);
            this.ProxyLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ProxyLabel.Name = "ProxyLabel";
            this.ProxyLabel.Size = new System.Drawing.Size(36, 13);
            this.ProxyLabel.TabIndex = 41;
            this.ProxyLabel.Text = "Proxy:";
            // 
            // ProxyTextBox
            // 
            this.ProxyTextBox.Location = new System.Drawing.Point(90, 127);
            this.ProxyTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.ProxyTextBox.Name = "ProxyTextBox";
            this.ProxyTextBox.Size = new System.Drawing.Size(185, 20);
            this.ProxyTextBox.TabIndex = 37;
            this.ProxyTextBox.TextChanged += new System.EventHandler(this.ProxyTextBox_TextChanged);
            // 
            // ManualProxyRadioButton
            // 
            this.ManualProxyRadioButton.AutoSize = true;
            this.ManualProxyRadioButton.Location = new System.Drawing.Point(14, 94);
            this.ManualProxyRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.ManualProxyRadioButton.Name = "ManualProxyRadioButton";
            this.ManualProxyRadioButton.Size = new System.Drawing.Size(133, 17);
            this.ManualProxyRadioButton.TabIndex = 36;
            this.ManualProxyRadioButton.Text = "Manual Proxy Settings:";
            this.ManualProxyRadioButton.UseVisualStyleBackColor = true;
            this.ManualProxyRadioButton.CheckedChanged += new System.EventHandler(this.ManualProxyRadioButton_CheckedChanged);
            // 
            // pacFileUrlRadioButton
            // 
            this.pacFileUrlRadioButton.AutoSize = true;
            this.pacFileUrlRadioButton.Location = new System.Drawing.Point(14, 41);
            this.pacFileUrlRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.pacFileUrlRadioButton.Name = "pacFileUrlRadioButton";
            this.pacFileUrlRadioButton.Size = new System.Drawing.Size(192, 17);
            this.pacFileUrlRadioButton.TabIndex = 35;
            this.pacFileUrlRadioButton.Text = "Automatic proxy configuration URL:";
            this.pacFileUrlRadioButton.UseVisualStyleBackColor = true;
            this.pacFileUrlRadioButton.CheckedChanged += new System.EventHandler(this.pacFileUrlRadioButton_CheckedChanged);
            // 
            // UseIESettingsRadioButton
            // 
            this.UseIESettingsRadioButton.AutoSize = true;
            this.UseIESettingsRadioButton.Checked = true;
            this.UseIESettingsRadioButton.Location = new System.Drawing.Point(14, 22);
            this.UseIESettingsRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.UseIESettingsRadioButton.Name = "UseIESettingsRadioButton";
            this.UseIESettingsRadioButton.Size = new System.Drawing.Size(261, 17);
            this.UseIESettingsRadioButton.TabIndex = 34;
            this.UseIESettingsRadioButton.TabStop = true;
            this.UseIESettingsRadioButton.Text = "Use Internet Explorer Settings (recommend option)";
            this.UseIESettingsRadioButton.UseVisualStyleBackColor = true;
            this.UseIESettingsRadioButton.CheckedChanged += new System.EventHandler(this.UseIESettingsRadioButton_CheckedChanged);
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // ProxySettingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.AuthenticationTypePanel);
            this.Controls.Add(this.ProxyTypePanel);
            this.Controls.Add(this.lblProxySettings);
            this.Controls.Add(this.PortLabel);
            this.Controls.Add(this.PacFileTextBox);
            this.Controls.Add(this.PortTextBox);
            this.Controls.Add(this.ProxyLabel);
            this.Controls.Add(this.ProxyTextBox);
            this.Controls.Add(this.ManualProxyRadioButton);
            this.Controls.Add(this.pacFileUrlRadioButton);
            this.Controls.Add(this.UseIESettingsRadioButton);
            this.Name = "ProxySettingView";
            this.Size = new System.Drawing.Size(446, 259);
            this.Load += new System.EventHandler(this.ProxySettingView_Load);
            this.AuthenticationTypePanel.ResumeLayout(false);
            this.AuthenticationTypePanel.PerformLayout();
            this.ProxyTypePanel.ResumeLayout(false);
            this.ProxyTypePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel AuthenticationTypePanel;
        private System.Windows.Forms.RadioButton AuthenticatedProxyRadioButton;
        private System.Windows.Forms.RadioButton UnAuthenticatedProxyRadioButton;
        private System.Windows.Forms.Panel ProxyTypePanel;
        private System.Windows.Forms.RadioButton ntlmProxyRadioButton;
        private System.Windows.Forms.RadioButton basicProxyRadioButton;
        private System.Windows.Forms.Label lblProxySettings;
        private System.Windows.Forms.Label PortLabel;
        private System.Windows.Forms.TextBox PacFileTextBox;
        private System.Windows.Forms.TextBox PortTextBox;
        private System.Windows.Forms.Label ProxyLabel;
        private System.Windows.Forms.TextBox ProxyTextBox;
        private System.Windows.Forms.RadioButton ManualProxyRadioButton;
        private System.Windows.Forms.RadioButton pacFileUrlRadioButton;
        private System.Windows.Forms.RadioButton UseIESettingsRadioButton;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.TextBox textBoxProxyPassword;
        private System.Windows.Forms.TextBox textBoxProxyID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
