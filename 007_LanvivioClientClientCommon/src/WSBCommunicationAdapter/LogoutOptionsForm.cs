using System;
using System.Windows.Forms;

namespace WSBCommunicationAdapter
{
    /// <summary>
    /// Asks whether to log out when the client closes. Yes logs out, No keeps the session and
    /// Cancel stops the close. The user may keep the choice and clear the remembered login.
    /// </summary>
    public partial class LogoutOptionsForm : Form
    {
        public LogoutOptionsForm()
        {
            InitializeComponent();
            ShowClearRememberSettings = false;
        }

        /// <summary>
        /// The question shown above the buttons.
        /// </summary>
        public string Message
        {
            set { lblMessage.Text = value; }
        }

        /// <summary>
        /// Offers to clear the remembered login together with the logout.
        /// </summary>
        public bool ShowClearRememberSettings
        {
            set
            {
                rbKeepRememberSettings.Visible = value;
                rbClearRememberSettings.Visible = value;
            }
        }

        /// <summary>
        /// Checked when the choice is to be used next time without asking.
        /// </summary>
        public CheckBox ChkRememberSettings
        {
            get { return chkRememberSettings; }
        }

        /// <summary>
        /// True when the offered option to clear the remembered login was chosen.
        /// </summary>
        public bool ClearRememberSettings
        {
            get { return rbClearRememberSettings.Visible && rbClearRememberSettings.Checked; }
        }
    }
}
