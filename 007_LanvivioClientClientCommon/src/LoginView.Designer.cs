namespace Lanvivio.Client.ClientCommon
{
    partial class LoginView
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
            this.lblLoginText = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.btnProxyOptions = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.grpProxy = new System.Windows.Forms.GroupBox();
            this.rbUseIEProxy = new System.Windows.Forms.RadioButton();
            this.rbUsePacFile = new System.Windows.Forms.RadioButton();
            this.txtPacFileUrl = new System.Windows.Forms.TextBox();
            this.rbManualProxy = new System.Windows.Forms.RadioButton();
            this.lblProxy = new System.Windows.Forms.Label();
            this.txtProxy = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.chkBasicProxy = new System.Windows.Forms.CheckBox();
            this.chkNTLMProxy = new System.Windows.Forms.CheckBox();
            this.pnlProxyAuth = new System.Windows.Forms.Panel();
            this.rbUnauthenticatedProxy = new System.Windows.Forms.RadioButton();
            this.rbAuthenticatedProxy = new System.Windows.Forms.RadioButton();
            this.lblProxyId = new System.Windows.Forms.Label();
            this.txtProxyId = new System.Windows.Forms.TextBox();
            this.lblProxyPassword = new System.Windows.Forms.Label();
            this.txtProxyPassword = new System.Windows.Forms.TextBox();
            this.btnSaveProxy = new System.Windows.Forms.Button();
            this.grpProxy.SuspendLayout();
            this.pnlProxyAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLoginText
            // 
            this.lblLoginText.Location = new System.Drawing.Point(12, 9);
            this.lblLoginText.Size = new System.Drawing.Size(396, 30);
            this.lblLoginText.TabIndex = 0;
            this.lblLoginText.Text = "Your User ID";
            this.lblLoginText.Name = "lblLoginText";
            // 
            // lblError
            // 
            this.lblError.Location = new System.Drawing.Point(12, 42);
            this.lblError.Size = new System.Drawing.Size(396, 30);
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.TabIndex = 1;
            this.lblError.Text = "";
            this.lblError.Name = "lblError";
            // 
            // btnProxyOptions
            // 
            this.btnProxyOptions.Location = new System.Drawing.Point(12, 78);
            this.btnProxyOptions.Size = new System.Drawing.Size(150, 23);
            this.btnProxyOptions.TabIndex = 2;
            this.btnProxyOptions.Text = "Expand Proxy Options";
            this.btnProxyOptions.Name = "btnProxyOptions";
            this.btnProxyOptions.Click += new System.EventHandler(this.btnProxyOptions_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(252, 78);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(333, 78);
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "Login";
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // grpProxy
            // 
            this.grpProxy.Controls.Add(this.rbUseIEProxy);
            this.grpProxy.Controls.Add(this.rbUsePacFile);
            this.grpProxy.Controls.Add(this.txtPacFileUrl);
            this.grpProxy.Controls.Add(this.rbManualProxy);
            this.grpProxy.Controls.Add(this.lblProxy);
            this.grpProxy.Controls.Add(this.txtProxy);
            this.grpProxy.Controls.Add(this.lblPort);
            this.grpProxy.Controls.Add(this.txtPort);
            this.grpProxy.Controls.Add(this.chkBasicProxy);
            this.grpProxy.Controls.Add(this.chkNTLMProxy);
            this.grpProxy.Controls.Add(this.pnlProxyAuth);
            this.grpProxy.Controls.Add(this.lblProxyId);
            this.grpProxy.Controls.Add(this.txtProxyId);
            this.grpProxy.Controls.Add(this.lblProxyPassword);
            this.grpProxy.Controls.Add(this.txtProxyPassword);
            this.grpProxy.Controls.Add(this.btnSaveProxy);
            this.grpProxy.Location = new System.Drawing.Point(12, 110);
            this.grpProxy.Size = new System.Drawing.Size(396, 292);
            this.grpProxy.Visible = false;
            this.grpProxy.TabIndex = 5;
            this.grpProxy.Name = "grpProxy";
            // 
            // rbUseIEProxy
            // 
            this.rbUseIEProxy.Location = new System.Drawing.Point(10, 18);
            this.rbUseIEProxy.Size = new System.Drawing.Size(370, 17);
            this.rbUseIEProxy.Checked = true;
            this.rbUseIEProxy.TabIndex = 6;
            this.rbUseIEProxy.Text = "Use IE proxy";
            this.rbUseIEProxy.Name = "rbUseIEProxy";
            this.rbUseIEProxy.CheckedChanged += new System.EventHandler(this.ProxyOption_CheckedChanged);
            // 
            // rbUsePacFile
            // 
            this.rbUsePacFile.Location = new System.Drawing.Point(10, 41);
            this.rbUsePacFile.Size = new System.Drawing.Size(114, 17);
            this.rbUsePacFile.TabIndex = 7;
            this.rbUsePacFile.Text = "Use PAC File";
            this.rbUsePacFile.Name = "rbUsePacFile";
            this.rbUsePacFile.CheckedChanged += new System.EventHandler(this.ProxyOption_CheckedChanged);
            // 
            // txtPacFileUrl
            // 
            this.txtPacFileUrl.Location = new System.Drawing.Point(130, 39);
            this.txtPacFileUrl.Size = new System.Drawing.Size(250, 20);
            this.txtPacFileUrl.TabIndex = 8;
            this.txtPacFileUrl.Name = "txtPacFileUrl";
            // 
            // rbManualProxy
            // 
            this.rbManualProxy.Location = new System.Drawing.Point(10, 64);
            this.rbManualProxy.Size = new System.Drawing.Size(370, 17);
            this.rbManualProxy.TabIndex = 9;
            this.rbManualProxy.Text = "Manual Proxy Setting";
            this.rbManualProxy.Name = "rbManualProxy";
            this.rbManualProxy.CheckedChanged += new System.EventHandler(this.ProxyOption_CheckedChanged);
            // 
            // lblProxy
            // 
            this.lblProxy.Location = new System.Drawing.Point(28, 90);
            this.lblProxy.Size = new System.Drawing.Size(46, 13);
            this.lblProxy.TabIndex = 10;
            this.lblProxy.Text = "URL: *";
            this.lblProxy.Name = "lblProxy";
            // 
            // txtProxy
            // 
            this.txtProxy.Location = new System.Drawing.Point(80, 87);
            this.txtProxy.Size = new System.Drawing.Size(150, 20);
            this.txtProxy.TabIndex = 11;
            this.txtProxy.Name = "txtProxy";
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(240, 90);
            this.lblPort.Size = new System.Drawing.Size(46, 13);
            this.lblPort.TabIndex = 12;
            this.lblPort.Text = "Port: *";
            this.lblPort.Name = "lblPort";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(290, 87);
            this.txtPort.Size = new System.Drawing.Size(90, 20);
            this.txtPort.TabIndex = 13;
            this.txtPort.Name = "txtPort";
            // 
            // chkBasicProxy
            // 
            this.chkBasicProxy.Location = new System.Drawing.Point(28, 113);
            this.chkBasicProxy.Size = new System.Drawing.Size(352, 17);
            this.chkBasicProxy.TabIndex = 14;
            this.chkBasicProxy.Text = "Basic Authentication Proxy";
            this.chkBasicProxy.Name = "chkBasicProxy";
            // 
            // chkNTLMProxy
            // 
            this.chkNTLMProxy.Location = new System.Drawing.Point(28, 136);
            this.chkNTLMProxy.Size = new System.Drawing.Size(352, 17);
            this.chkNTLMProxy.TabIndex = 15;
            this.chkNTLMProxy.Text = "NTLM";
            this.chkNTLMProxy.Name = "chkNTLMProxy";
            // 
            // pnlProxyAuth
            // 
            this.pnlProxyAuth.Controls.Add(this.rbUnauthenticatedProxy);
            this.pnlProxyAuth.Controls.Add(this.rbAuthenticatedProxy);
            this.pnlProxyAuth.Location = new System.Drawing.Point(10, 159);
            this.pnlProxyAuth.Size = new System.Drawing.Size(376, 44);
            this.pnlProxyAuth.TabIndex = 16;
            this.pnlProxyAuth.Name = "pnlProxyAuth";
            // 
            // rbUnauthenticatedProxy
            // 
            this.rbUnauthenticatedProxy.Location = new System.Drawing.Point(0, 0);
            this.rbUnauthenticatedProxy.Size = new System.Drawing.Size(370, 17);
            this.rbUnauthenticatedProxy.Checked = true;
            this.rbUnauthenticatedProxy.TabIndex = 17;
            this.rbUnauthenticatedProxy.Text = "Unauthenticated Proxy";
            this.rbUnauthenticatedProxy.Name = "rbUnauthenticatedProxy";
            this.rbUnauthenticatedProxy.CheckedChanged += new System.EventHandler(this.ProxyOption_CheckedChanged);
            // 
            // rbAuthenticatedProxy
            // 
            this.rbAuthenticatedProxy.Location = new System.Drawing.Point(0, 23);
            this.rbAuthenticatedProxy.Size = new System.Drawing.Size(370, 17);
            this.rbAuthenticatedProxy.TabIndex = 18;
            this.rbAuthenticatedProxy.Text = "Authenticated Proxy";
            this.rbAuthenticatedProxy.Name = "rbAuthenticatedProxy";
            this.rbAuthenticatedProxy.CheckedChanged += new System.EventHandler(this.ProxyOption_CheckedChanged);
            // 
            // lblProxyId
            // 
            this.lblProxyId.Location = new System.Drawing.Point(28, 212);
            this.lblProxyId.Size = new System.Drawing.Size(116, 13);
            this.lblProxyId.TabIndex = 19;
            this.lblProxyId.Text = "Proxy ID: *";
            this.lblProxyId.Name = "lblProxyId";
            // 
            // txtProxyId
            // 
            this.txtProxyId.Location = new System.Drawing.Point(150, 209);
            this.txtProxyId.Size = new System.Drawing.Size(230, 20);
            this.txtProxyId.TabIndex = 20;
            this.txtProxyId.Name = "txtProxyId";
            // 
            // lblProxyPassword
            // 
            this.lblProxyPassword.Location = new System.Drawing.Point(28, 238);
            this.lblProxyPassword.Size = new System.Drawing.Size(116, 13);
            this.lblProxyPassword.TabIndex = 21;
            this.lblProxyPassword.Text = "Proxy Password: *";
            this.lblProxyPassword.Name = "lblProxyPassword";
            // 
            // txtProxyPassword
            // 
            this.txtProxyPassword.Location = new System.Drawing.Point(150, 235);
            this.txtProxyPassword.Size = new System.Drawing.Size(230, 20);
            this.txtProxyPassword.PasswordChar = '*';
            this.txtProxyPassword.TabIndex = 22;
            this.txtProxyPassword.Name = "txtProxyPassword";
            // 
            // btnSaveProxy
            // 
            this.btnSaveProxy.Location = new System.Drawing.Point(305, 261);
            this.btnSaveProxy.Size = new System.Drawing.Size(75, 23);
            this.btnSaveProxy.TabIndex = 23;
            this.btnSaveProxy.Text = "Save";
            this.btnSaveProxy.Name = "btnSaveProxy";
            this.btnSaveProxy.Click += new System.EventHandler(this.btnSaveProxy_Click);
            // 
            // LoginView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 113);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Lanvivio.Client.ClientCommon.Properties.Resource.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log in";
            this.Controls.Add(this.grpProxy);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnProxyOptions);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblLoginText);
            this.Name = "LoginView";
            this.Load += new System.EventHandler(this.LoginView_Load);
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            this.pnlProxyAuth.ResumeLayout(false);
            this.pnlProxyAuth.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblLoginText;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Button btnProxyOptions;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.GroupBox grpProxy;
        private System.Windows.Forms.RadioButton rbUseIEProxy;
        private System.Windows.Forms.RadioButton rbUsePacFile;
        private System.Windows.Forms.TextBox txtPacFileUrl;
        private System.Windows.Forms.RadioButton rbManualProxy;
        private System.Windows.Forms.Label lblProxy;
        private System.Windows.Forms.TextBox txtProxy;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.CheckBox chkBasicProxy;
        private System.Windows.Forms.CheckBox chkNTLMProxy;
        private System.Windows.Forms.Panel pnlProxyAuth;
        private System.Windows.Forms.RadioButton rbUnauthenticatedProxy;
        private System.Windows.Forms.RadioButton rbAuthenticatedProxy;
        private System.Windows.Forms.Label lblProxyId;
        private System.Windows.Forms.TextBox txtProxyId;
        private System.Windows.Forms.Label lblProxyPassword;
        private System.Windows.Forms.TextBox txtProxyPassword;
        private System.Windows.Forms.Button btnSaveProxy;
    }
}
