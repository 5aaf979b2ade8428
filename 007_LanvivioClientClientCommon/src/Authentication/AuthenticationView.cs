using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon.Properties;
using Lanvivio.Common.Utilities;
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Lanvivio.Client.ClientCommon.Authentication
{
    public partial class AuthenticationView : Form, IAuthenticationView
    {
        /// <summary>
        ///     Presenter class
        /// </summary>
        private AuthenticationPresenter presenter;

        /// <summary>
        ///     Authentication action
        /// </summary>
        private AuthenticationAction currentAction;

        /// <summary>
        /// InitializeComponent must run before the presenter is created, because the presenter's
        /// constructor writes the workspace name, the question and the group visibility into the
        /// controls.
        /// </summary>
        public AuthenticationView()
        {
            InitializeComponent();
            InitResources();

            // After the presenter is created, the shared cancel flag left over from an earlier
            // dialog is cleared.
            presenter = new AuthenticationPresenter(this);

            // Default
            CommonData.Instance().IsCancelledAuthentication = false;
        }

        /// <summary>
        ///     Initialize translate UI
        /// </summary>
        private void InitResources()
        {

            // The resource lookups below then use the current thread's culture.
            Lanvivio.Client.ClientCommon.Properties.Resource.Culture = Thread.CurrentThread.CurrentCulture;
            Text = Resource.AV_Title;

            // Buttons
            AccessButton.Text = Resource.AV_Access;
            CancelButton.Text = Resource.AV_Cancel;

            // Security challenge
            ShowCharactersCheckBox.Text = Resource.AV_Show_Characters;

            // Otp authentication
            PasswordGroup.Text = Resource.AV_PasswordLabel;

        }

        /// <summary>
        ///     Process action event
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        ///     Request for process the command form the inside of the view
        /// </summary>
        private void RequestProcessAction()
        {
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        #region IAuthenticationView

        /// <summary>
        ///     The action that need to be operate
        /// </summary>
        public AuthenticationAction CurrentAction
        {
            get { return currentAction; }
            set
            {
                // Setting the action is what triggers processing. The setter raises ProcessAction
                // synchronously, even when the same value is set again, so validation has finished
                // before it returns.
                currentAction = value;
                RequestProcessAction();
            }
        }

        /// <summary>
        ///     Challenge's answer
        /// </summary>
        public string ChallengeAnswer
        {
            get { return ChallengeAnswerTextBox.Text; }
        }

        /// <summary>
        ///     Challenge's question
        /// </summary>
        public string ChallengeQuestion
        {
            // The question is shown as the caption of the challenge group box.
            set { ChallengeGroup.Text = value; }
        }

        /// <summary>
        ///     Input password
        /// </summary>
        public string InputPassword
        {
            get { return PassWordTextBox.Text; }
        }

        /// <summary>
        ///     Challenge authentication mode
        /// </summary>
        public bool ChallengeMode
        {
            set { ChallengeGroup.Visible = value; }
        }

        /// <summary>
        ///     Password authentication mode
        /// </summary>
        public bool PasswordMode
        {
            set { PasswordGroup.Visible = value; }
        }

        /// <summary>
        ///     Info label
        /// </summary>
        public string WorkspaceName
        {
            set { InfoLabel.Text = string.Format(Resource.AV_AuthenticationInfoLabel, value); }
        }

        /// <summary>
        ///     Shows the response error message
        /// </summary>
        /// <param name="errorcode"></param>
        public void ShowErrorMessage(string errorcode)
        {
            // The error code is used as the resource key, so each code the server returns needs a
            // matching string in Resource.
            ILWinMessageBox.Show(this, Resource.ResourceManager.GetString(errorcode), Resource.AV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion IAuthenticationView

        #region UI other Events

        /// <summary>
        ///     Flags to show passwords
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowCharactersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // '\0' shows the answer as plain text; '*' masks it again.
            ChallengeAnswerTextBox.PasswordChar = ShowCharactersCheckBox.Checked ? '\0' : '*';
        }

        #endregion UI other Events

        #region UI Event Handler

        /// <summary>
        ///     Accept button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccessButton_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.OK, so a modal dialog closes after this
            // handler whatever the result. A failed check is recorded in
            // CommonData.IsAuthenticationFailed.
            CurrentAction = AuthenticationAction.Apply;
        }

        /// <summary>
        ///     Cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.Cancel, so the dialog also closes.
            CommonData.Instance().IsCancelledAuthentication = true;
        }

        /// <summary>
        ///     Form Closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AuthenticationView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user-initiated close that no earlier handler cancelled counts as cancelling
            // authentication.
            if (e.CloseReason == CloseReason.UserClosing && !e.Cancel)
            {
                CommonData.Instance().IsCancelledAuthentication = true;
            }
        }

        #endregion UI Event Handler
    }
}
