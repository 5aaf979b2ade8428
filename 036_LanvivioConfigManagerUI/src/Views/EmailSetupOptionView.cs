/*
 * Edits SMTP delivery settings: server, port, sender address and optional credentials, each
 * exposed as a property backed by a text box. The presenter is created on Load from this view and
 * the main presenter. The sender and credential-user fields each set a flag on TextChanged. On
 * Leave, if the flag is set and a subscriber exists, the field raises NewFromEmail or NewCredEmail
 * with a fresh StatusEventArgs. Whatever Message the handlers leave in it is shown beside that
 * field by the error provider.
 */
using System;
using System.Windows.Forms;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class EmailSetupOptionView : UserControl, Interfaces.IEmailSetupOptionsView
    {
        #region Class Variables
        private EmailSetupOptionsPresenter m_presenter;
        private MainOptionsPresenter m_mainPresenter;

        /// <summary>
        /// Also set when code assigns SendFrom or SmtpUser, because those setters change the text
        /// and raise TextChanged.
        /// </summary>
        private bool fromChanged = false;
        private bool credIdChanged = false;
        #endregion

        #region Events

        public event EventHandler<StatusEventArgs> NewFromEmail;
        public event EventHandler<StatusEventArgs> NewCredEmail;
        public event EventHandler InvalidSettings;

        #endregion

        #region Construction

        public EmailSetupOptionView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            //initialize the view controls...
            InitializeComponent();

            TitleLabel.Text = Properties.Resources.ESOV_Title;
            labelSMTPServer.Text = Properties.Resources.ESOV_SMTPServer;
            labelSMTPPort.Text = Properties.Resources.ESOV_SMTPPort;
            labelSendFrom.Text = Properties.Resources.ESOV_SendFrom;
            groupCreds.Text = Properties.Resources.ESOV_CredGroup;
            labelUserAcct.Text = Properties.Resources.ESOV_UserId;
            labelUserPass.Text = Properties.Resources.ESOV_UserPass;
        }

        void EmailSetupOptionView_Load(object sender, EventArgs e)
        {
            m_presenter = new EmailSetupOptionsPresenter(this, m_mainPresenter);
        }

        #endregion /* construction */

        #region Properties

        public string SmtpServer
        {
            get { return textSMTPServer.Text; }
            set { textSMTPServer.Text = value; }
        }
        public int SmtpPort
        {
            // Any text Convert.ToInt32 rejects becomes 0: an empty box, "abc" or "99999999999"
            // (overflow) all give 0, while "70000" is returned unchanged because no port range is
            // applied here.
            get { try { return Convert.ToInt32(textSMTPPort.Text);} catch { return 0;}  }
            set { textSMTPPort.Text = value.ToString(); }
        }
        public string SendFrom
        {
            get { return textSendFrom.Text; }
            set { textSendFrom.Text = value; }
        }
        public string SmtpUser
        {
            get { return textCredUser.Text; }
            set { textCredUser.Text = value; }
        }
        public string SmtpPassword
        {
            get { return textCredPass.Text; }
            set { textCredPass.Text = value; }
        }        

        public string ViewName
        {
            get { return Properties.Resources.SMTPSetupOptions; }
        }

        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        public string ValidationErrors
        {
            get { return string.Empty; }
        }

        #endregion

        #region Event Processing
        private void textSendFrom_TextChanged(object sender, EventArgs e)
        {
            fromChanged = true;
        }

        private void textSendFrom_Leave(object sender, EventArgs e)
        {
            // The text box, not this view, is passed as sender. Handlers report problems by
            // setting Message on the shared StatusEventArgs.
            if (fromChanged && (NewFromEmail != null))
            {
                StatusEventArgs sea = new StatusEventArgs();
                this.NewFromEmail(sender, sea);
                // An empty message clears any earlier error icon on the field, so a corrected
                // address removes the marker.
                OptionsErrorProvider.SetError(this.textSendFrom, sea.Message);
            }
        }

        private void textCredUser_TextChanged(object sender, EventArgs e)
        {
            credIdChanged = true;
        }

        private void textCredUser_Leave(object sender, EventArgs e)
        {
            // Same pattern as the sender field, with the credential user id and the NewCredEmail
            // event.
            if (credIdChanged && (NewCredEmail != null))
            {
                StatusEventArgs sea = new StatusEventArgs();
                this.NewCredEmail(sender, sea);
                OptionsErrorProvider.SetError(this.textCredUser, sea.Message);
            }
        }
        #endregion /* event processing */
    }
}
