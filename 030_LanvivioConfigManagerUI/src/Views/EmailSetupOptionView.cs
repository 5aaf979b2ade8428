/*
 * A user control for the SMTP mail settings: server address, port, sender address and optional
 * login credentials. Each setting is a property that reads or writes its text box directly. On
 * Load the control creates an EmailSetupOptionsPresenter for itself and the main options
 * presenter. The sender and user-id boxes set a flag on every text change. When focus leaves an
 * edited box, the control raises NewFromEmail or NewCredEmail with a fresh StatusEventArgs.
 * Whatever Message the handlers leave in those args is then shown as an error icon beside that
 * box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;


namespace Lanvivio.ConfigManagerUI.Views
{
    /// <summary>
    /// class EmailSetupOptionView
    /// </summary>
    public class EmailSetupOptionView : UserControl, IEmailSetupOptionsView
    {
        #region Private members
        /// <summary>
        /// Null until Load fires, so Presenter returns null before the control is first shown.
        /// </summary>
        private EmailSetupOptionsPresenter m_presenter;
        /// <summary>
        /// Kept only so the Load handler can pass it to the child presenter.
        /// </summary>
        private MainOptionsPresenter m_mainPresenter;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.Label TitleLabel;
        private Label labelSMTPPort;
        private Label labelSMTPServer;
        private Label labelUserPass;
        private Label labelUserAcct;
        private TextBox textCredPass;
        private TextBox textCredUser;
        private TextBox textSMTPPort;
        private TextBox textSMTPServer;
        private GroupBox groupCreds;
        private TextBox textSendFrom;
        private Label labelSendFrom;
        /// <summary>
        /// Set by any change to the sender text, including assignment through SendFrom, and read
        /// when that box loses focus.
        /// </summary>
        private bool fromChanged = false;
        /// <summary>
        /// Same role as fromChanged, for the credential user-id box.
        /// </summary>
        private bool credIdChanged = false;
        #endregion
        #region events raised
        /// <summary>
        /// Raised when an edited sender box loses focus; the view reads the args' Message back
        /// after the call.
        /// </summary>
        public event EventHandler<StatusEventArgs> NewFromEmail;
        public event EventHandler<StatusEventArgs> NewCredEmail;
        public event System.EventHandler InvalidSettings;
        #endregion
        #region Constructor(s)
        public EmailSetupOptionView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            this.InitializeComponent();
            // Runs after InitializeComponent so the resource strings replace the designer
            // captions.
            TitleLabel.Text = Resources.ESOV_Title;
            labelSMTPServer.Text = Resources.ESOV_SMTPServer;
            labelSMTPPort.Text = Resources.ESOV_SMTPPort;
            labelSendFrom.Text = Resources.ESOV_SendFrom;
            groupCreds.Text = Resources.ESOV_CredGroup;
            labelUserAcct.Text = Resources.ESOV_UserId;
            labelUserPass.Text = Resources.ESOV_UserPass;
        }
        #endregion

        #region delegate event handlers

        private void EmailSetupOptionView_Load(object sender, System.EventArgs e)
        {
            // Load fires when the control is first shown, so the presenter receives the finished
            // view and the main presenter kept from the constructor.
            m_presenter = new EmailSetupOptionsPresenter(this, m_mainPresenter);
        }
        #endregion

        #region members of IEmailSetupOptionsView
        /// <summary>
        /// property SmtpServer
        /// </summary>
        public string SmtpServer
        {
            get { return textSMTPServer.Text; }
            set { textSMTPServer.Text = value; }
        }

        /// <summary>
        /// property SmtpPort
        /// </summary>
        public int SmtpPort
        {
            // Any text Convert.ToInt32 rejects comes back as 0 instead of throwing. That includes
            // "25a", an empty box, or a number past Int32.MaxValue, while "587" gives 587.
            get { try { return Convert.ToInt32(textSMTPPort.Text); } catch { return 0; } }
            // Writes the decimal form, so a port of 0 shows as "0" in the box.
            set { textSMTPPort.Text = value.ToString(); }
        }
        /// <summary>
        /// property SendFrom
        /// </summary>
        public string SendFrom
        {
            get { return textSendFrom.Text; }
            set { textSendFrom.Text = value; }
        }

        /// <summary>
        /// property SmtpUser
        /// </summary>
        public string SmtpUser
        {
            get { return textCredUser.Text; }
            set { textCredUser.Text = value; }
        }
        /// <summary>
        /// property SmtpPassword
        /// </summary>
        public string SmtpPassword
        {
            // UseSystemPasswordChar only masks what is drawn; this property reads and writes the
            // actual characters.
            get { return textCredPass.Text; }
            set { textCredPass.Text = value; }
        }
        /// <summary>
        /// property ViewName
        /// </summary>
        public string ViewName { get { return Resources.SMTPSetupOptions; } }
        /// <summary>
        /// property Presenter
        /// </summary>
        public Lanvivio.ConfigManagerUI.Presenters.BaseConfigPresenter Presenter { get { return this.m_presenter; } }
        /// <summary>
        /// check if any validation errors are present
        /// </summary>
        public string ValidationErrors { get { return String.Empty; } }
        #endregion
        #region delegate event handlers
        private void textSendFrom_TextChanged(object sender, EventArgs e)
        {
            // Any edit, typed or assigned, marks the sender address for checking on the next
            // Leave.
            fromChanged = true;
        }

        private void textSendFrom_Leave(object sender, EventArgs e)
        {
            // Nothing is raised unless the text changed and a handler is subscribed; otherwise any
            // existing error icon stays as it is.
            if (fromChanged && NewFromEmail != null)
            {
                StatusEventArgs _args = new StatusEventArgs();
                // The text box, not the view, is passed as sender here.
                this.NewFromEmail.Invoke(sender, _args);
                // An empty Message clears the icon for this box, so an accepted address removes an
                // earlier error.
                OptionsErrorProvider.SetError(this.textSendFrom, _args.Message);
            }
        }

        private void textCredUser_TextChanged(object sender, EventArgs e)
        {
            // Any edit marks the user id for checking on the next Leave.
            credIdChanged = true;
        }

        private void textCredUser_Leave(object sender, EventArgs e)
        {
            // Mirrors the sender-address check, but raises NewCredEmail for the credential user
            // id.
            if (credIdChanged && NewCredEmail != null)
            {
                StatusEventArgs _args = new StatusEventArgs();
                this.NewCredEmail.Invoke(sender, _args);
                // The handler's Message is shown beside the user-id box; an empty one clears the
                // icon there.
                OptionsErrorProvider.SetError(this.textCredUser, _args.Message);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // The ErrorProvider was created inside components, so it is disposed along with
                // it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // TitleLabel
            // 
            this.TitleLabel.Location = new System.Drawing.Point(50, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(301, 13);
            this.TitleLabel.TabIndex = 3;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSMTPServer
            // 
            this.labelSMTPServer.AutoSize = true;
            this.labelSMTPServer.Location = new System.Drawing.Point(32, 34);
            this.labelSMTPServer.Name = "labelSMTPServer";
            this.labelSMTPServer.Size = new System.Drawing.Size(115, 13);
            this.labelSMTPServer.TabIndex = 4;
            this.labelSMTPServer.Text = "SMTP Server Address:";
            // 
            // labelSMTPPort
            // 
            this.labelSMTPPort.AutoSize = true;
            this.labelSMTPPort.Location = new System.Drawing.Point(32, 75);
            this.labelSMTPPort.Name = "labelSMTPPort";
            this.labelSMTPPort.Size = new System.Drawing.Size(63, 13);
            this.labelSMTPPort.TabIndex = 5;
            this.labelSMTPPort.Text = "Server Port:";
            // 
            // labelUserAcct
            // 
            this.labelUserAcct.AutoSize = true;
            this.labelUserAcct.Location = new System.Drawing.Point(26, 19);
            this.labelUserAcct.Name = "labelUserAcct";
            this.labelUserAcct.Size = new System.Drawing.Size(44, 13);
            this.labelUserAcct.TabIndex = 2;
            this.labelUserAcct.Text = "User Id:";
            // 
            // labelUserPass
            // 
            this.labelUserPass.AutoSize = true;
            this.labelUserPass.Location = new System.Drawing.Point(26, 59);
            this.labelUserPass.Name = "labelUserPass";
            this.labelUserPass.Size = new System.Drawing.Size(81, 13);
            this.labelUserPass.TabIndex = 3;
            this.labelUserPass.Text = "User Password:";
            // 
            // textSMTPServer
            // 
            this.textSMTPServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.textSMTPServer.Location = new System.Drawing.Point(35, 49);
            this.textSMTPServer.Name = "textSMTPServer";
            this.textSMTPServer.Size = new System.Drawing.Size(326, 20);
            this.textSMTPServer.TabIndex = 0;
            // 
            // textSMTPPort
            // 
            this.textSMTPPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.textSMTPPort.Location = new System.Drawing.Point(35, 90);
            this.textSMTPPort.Name = "textSMTPPort";
            this.textSMTPPort.Size = new System.Drawing.Size(70, 20);
            this.textSMTPPort.TabIndex = 1;
            // 
            // textCredUser
            // 
            this.textCredUser.AcceptsReturn = true;
            this.textCredUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.textCredUser.Location = new System.Drawing.Point(29, 34);
            this.textCredUser.Name = "textCredUser";
            this.textCredUser.Size = new System.Drawing.Size(193, 20);
            this.textCredUser.TabIndex = 0;
            this.textCredUser.TextChanged += new System.EventHandler(this.textCredUser_TextChanged);
            this.textCredUser.Leave += new System.EventHandler(this.textCredUser_Leave);
            // 
            // textCredPass
            // 
            this.textCredPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.textCredPass.Location = new System.Drawing.Point(29, 74);
            this.textCredPass.Name = "textCredPass";
            this.textCredPass.PasswordChar = '*';
            this.textCredPass.Size = new System.Drawing.Size(193, 20);
            this.textCredPass.TabIndex = 1;
            this.textCredPass.UseSystemPasswordChar = true;
            // 
            // groupCreds
            // 
            this.groupCreds.Controls.Add(this.textCredPass);
            this.groupCreds.Controls.Add(this.labelUserAcct);
            this.groupCreds.Controls.Add(this.textCredUser);
            this.groupCreds.Controls.Add(this.labelUserPass);
            this.groupCreds.Location = new System.Drawing.Point(35, 168);
            this.groupCreds.Name = "groupCreds";
            this.groupCreds.Size = new System.Drawing.Size(326, 102);
            this.groupCreds.TabIndex = 7;
            this.groupCreds.TabStop = false;
            this.groupCreds.Text = "Credentials (leave empty to use default credentials)";
            // 
            // labelSendFrom
            // 
            this.labelSendFrom.AutoSize = true;
            this.labelSendFrom.Location = new System.Drawing.Point(32, 117);
            this.labelSendFrom.Name = "labelSendFrom";
            this.labelSendFrom.Size = new System.Drawing.Size(90, 13);
            this.labelSendFrom.TabIndex = 6;
            this.labelSendFrom.Text = "Send EMail From:";
            // 
            // textSendFrom
            // 
            this.textSendFrom.Location = new System.Drawing.Point(35, 133);
            this.textSendFrom.Name = "textSendFrom";
            this.textSendFrom.Size = new System.Drawing.Size(164, 20);
            this.textSendFrom.TabIndex = 2;
            this.textSendFrom.TextChanged += new System.EventHandler(this.textSendFrom_TextChanged);
            this.textSendFrom.Leave += new System.EventHandler(this.textSendFrom_Leave);
            // 
            // EmailSetupOptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textSendFrom);
            this.Controls.Add(this.labelSendFrom);
            this.Controls.Add(this.groupCreds);
            this.Controls.Add(this.textSMTPPort);
            this.Controls.Add(this.textSMTPServer);
            this.Controls.Add(this.labelSMTPPort);
            this.Controls.Add(this.labelSMTPServer);
            this.Controls.Add(this.TitleLabel);
            this.Name = "EmailSetupOptionView";
            this.Size = new System.Drawing.Size(400, 275);
            this.Load += new System.EventHandler(this.EmailSetupOptionView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.groupCreds.ResumeLayout(false);
            this.groupCreds.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
