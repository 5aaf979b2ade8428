/*
 * Two Windows Forms dialogs for a one-time code. AdditionalInformationRequiredView lets the user
 * pick where the code goes, from masked phone entries and an optional email address.
 * OTPAuthenticationView collects the code. Each view creates a presenter with itself and reports
 * user choices by assigning CurrentAction, which raises ProcessAction for any subscriber. The
 * delivery-method view keeps the chosen target and a cancellation flag in the CommonData
 * singleton, and resets them when it is built and when it closes. Throughout, a value containing
 * '@' is treated as an email address, and any other value as digits shown after a "*** ***" mask.
 */
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lanvivio.Client.ClientCommon.Authentication
{
    public partial class OTPAuthenticationView : Form, IOTPAuthenticationView
    {
        #region Constructor

        private OTPAuthenticationPresenter presenter;
        private AuthenticationAction currentAction;

        /// <summary>
        /// mobileNumber is either an email address or the digits shown after the mask. It is stored
        /// before InitResources because the title and info text are chosen from it. The presenter
        /// is created last, once the controls and focus are set up.
        /// </summary>
        public OTPAuthenticationView(string mobileNumber)
        {
            InitializeComponent();

            MobileNumber = mobileNumber;
            InitResources();
            this.ActiveControl = CodeTextBox;
            presenter = new OTPAuthenticationPresenter(this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// An email address is shown in full, and anything else is prefixed with the mask. For
        /// example, "1234" is formatted into AV_OnetimeCodeInfoLabel as "*** ***1234". A null or
        /// empty value takes the phone branch and shows only the mask.
        /// </summary>
        private void InitResources()
        {
            // Culture is set on the resource class itself, not on this form, so every later lookup
            // through Resource uses this culture.
            Resource.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            if (!string.IsNullOrEmpty(this.MobileNumber) && this.MobileNumber.Contains("@"))
            {
                this.Text = Resource.AV_Title_VerifyEmailAddress;
                this.InfoLabel.Text = string.Format(Resource.AV_OnetimeCodeInfoLabel, MobileNumber);
            }
            else
            {
                this.Text = Resource.AV_Title_VerifyMobileNumber;
                this.InfoLabel.Text = string.Format(Resource.AV_OnetimeCodeInfoLabel, "*** ***" + MobileNumber);
            }
            this.VerifyButton.Text = Resource.AV_Verify;
            this.BackButton.Text = Resource.AV_Back;
            this.CodeLabel.Text = Resource.AV_CodeLabel;
            this.IDidNotReceiveThePasswordLinkLabel.Text = Resource.AV_IDidNotReceiveThePassword;
            
        }

        #endregion

        #region Implementation of IView

        #region Properties

        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// ProcessAction is raised only when at least one handler is attached. With no subscriber,
        /// an action is recorded but nothing reacts to it.
        /// </summary>
        private void RequestProcessAction()
        {
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The setter raises ProcessAction on every assignment, even when the value is unchanged.
        /// Assigning it is how the view reports a button or link action.
        /// </summary>
        public AuthenticationAction CurrentAction 
        {
            get
            {
                return this.currentAction;
            }
            set 
            {
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }

        /// <summary>
        /// The code box text is returned exactly as typed, with no trimming or validation.
        /// </summary>
        public string InputPassword
        {
            get {
                return CodeTextBox.Text;
            }
        }

        public bool PasswordMode { get; set; }

        #endregion

        /// <summary>
        /// Whatever errorcode is passed, the same localized incorrect-code message is shown, owned
        /// by this form.
        /// </summary>
        public void ShowErrorMessage(string errorcode)
        {
            ILWinMessageBox.Show(this, Resource.AV_PleaseReenterTheCode, Resource.AV_IncorrectCode, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Events

        /// <summary>
        /// The button also carries DialogResult.OK from the designer, so a modal dialog closes
        /// after this click.
        /// </summary>
        private void VerifyButton_Click(object sender, EventArgs e)
        {
            this.CurrentAction = AuthenticationAction.Apply;
        }

        public string MobileNumber { get; set; }

        /// <summary>
        /// Each click toggles the help group. Showing it picks email or phone wording from
        /// MobileNumber. Hiding it also hides the "code sent" label, so that label is not already
        /// visible when the group is shown again.
        /// </summary>
        private void IDidNotReceiveThePasswordLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!this.RequestAnotherPasswordGroupBox.Visible)
            {
                this.RequestAnotherPasswordGroupBox.Visible = true;
                if (!string.IsNullOrEmpty(this.MobileNumber) && this.MobileNumber.Contains("@"))
                {
                    FewMinutesToSendThePasswordLabel.Text = Resource.AV_FewMinutesToSendThePasswordToEmail;
                }
                else
                {
                    FewMinutesToSendThePasswordLabel.Text = Resource.AV_FewMinutesToSendThePassword;
                }
                StillNotReceivedLabel.Text = Resource.AV_StillNotReceivedLabel;
                RequestAnotherOneLinkLabel.Text = Resource.AV_RequestAnotherOne;
            }
            else
            {
                this.RequestAnotherPasswordGroupBox.Visible = false;
                this.NewPasswordSentlabel.Visible = false;
            }
        }

        /// <summary>
        /// The action is raised first and the "code sent" label is then shown, whatever the
        /// ProcessAction handlers did with the request.
        /// </summary>
        private void RequestAnotherOneLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.CurrentAction = AuthenticationAction.SendAnotherOne;
            this.NewPasswordSentlabel.Visible = true;
            this.NewPasswordSentlabel.Text = Resource.AV_NewPasswordSent;
        }

        #endregion
    }


    public partial class AdditionalInformationRequiredView : Form, IAdditionalInformationRequiredView
    {
        /// <summary>
        /// Set by the MobileNumbers setter and read by the Email setter. It stays 0 until a
        /// non-empty phone list is assigned.
        /// </summary>
        int MobileNumberCount;
        private string[] mobileNumbers;
        private string email;

        #region Constructor

        private AdditionalInformationRequiredPresenter presenter;
        private AuthenticationAction currentAction;

        /// <summary>
        /// Both CommonData flags are reset so a cancellation or second-pass state from an earlier
        /// dialog does not carry into this one.
        /// </summary>
        public AdditionalInformationRequiredView()
        {
            InitializeComponent();
            InitResources();
            presenter = new AdditionalInformationRequiredPresenter(this);
            CommonData.Instance().IsCanceledDeliveryMethod = false;
            CommonData.Instance().IsSecondTime = false;
        }
        #endregion

        #region Private Methods

        private void InitResources()
        {
            Resource.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            this.Text = Resource.AV_Title_AdditionalInformationRequired;
            this.AuthCodeLabel.Text = Resource.AV_AuthCodeLabel;
            this.SendCodeButton.Text = Resource.AV_SendCode;
            this.CancelButton.Text = Resource.AV_Cancel;
        }

        #endregion

        #region Implementation of IView

        #region Properties

        public event EventHandler<EventArgs> ProcessAction;

        private void RequestProcessAction()
        {
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        public AuthenticationAction CurrentAction
        {
            get
            {
                return this.currentAction;
            }
            set
            {
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }
        #endregion

        /// <summary>
        /// Does nothing in this view.
        /// </summary>
        public void ShowErrorMessage(string errorcode)
        {
        }
        #endregion

        #region Events

        /// <summary>
        /// The form is hidden first, then the first checked radio button in the panel is used. If
        /// none is checked, nothing is stored or raised.
        /// </summary>
        private void SendCodeButton_Click(object sender, EventArgs e)
        {
            this.Hide();
            RadioButton selectedRadioButton = FlowLayoutPanel.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            if (selectedRadioButton != null)
            {
                if(!string.IsNullOrEmpty(selectedRadioButton.Text) &&  selectedRadioButton.Text.Contains('@'))
                {
                    this.MobileNumber = selectedRadioButton.Text;
                }
                else
                {
                    // Phone radio text is "*** ***" plus the number, so it always has at least
                    // seven characters and the last four are the last four of the number. For
                    // example, "*** ***5678" becomes "5678".
                    this.MobileNumber = selectedRadioButton.Text.Substring(selectedRadioButton.Text.Length-4, 4).ToString();
                }
                CommonData.Instance().SelectedDeliveryModeValue = MobileNumber;
                // The field is set directly and the event is raised once. Assigning the
                // CurrentAction property would raise it as well.
                this.currentAction = AuthenticationAction.SendCode;
                RequestProcessAction();
            }
        }

        /// <summary>
        /// Marks the choice as cancelled and clears any selected target. FormClosing clears the
        /// target again when the form closes.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            CommonData.Instance().IsCanceledDeliveryMethod = true;
            CommonData.Instance().SelectedDeliveryModeValue = null;
        }

        /// <summary>
        /// Each non-null assignment appends one masked radio button per entry to the panel and does
        /// not remove buttons added before. Assigning null stores null but leaves existing buttons
        /// in place. An empty array leaves MobileNumberCount unchanged.
        /// </summary>
        public string[] MobileNumbers
        {
            get
            {
                return mobileNumbers;
            }
            set
            {
                mobileNumbers = value;
                if (value != null)
                {
                    for (int index = 0; index < value.Length; index++)
                    {
                        this.MobileNumberCount = value.Length;
                        RadioButton rb = new RadioButton();
                        rb.Text = "*** ***" + value[index];
                        rb.AutoSize = true;
                        rb.CheckedChanged += new EventHandler(Radio_CheckedChanged);
                        // The first entry is checked, as is any entry equal to the stored
                        // SelectedDeliveryModeValue. The handler is attached before Checked is
                        // set, so Radio_CheckedChanged runs for these buttons.
                        if (index == 0 || CommonData.Instance().SelectedDeliveryModeValue == value[index])
                            rb.Checked = true;
                        FlowLayoutPanel.Controls.Add(rb);
                    }
                }
            }
        }
        /// <summary>
        /// Acts only when a button becomes checked. Checking an email entry appends a Label with
        /// the not-secure warning, and checking a phone entry removes the first Label found in the
        /// panel.
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb != null && rb.Checked)
            {

                string radioValue = rb.Text;
                if (!string.IsNullOrEmpty(radioValue) && radioValue.Contains('@'))
                {
                    Label label = new Label();
                    label.Text = Resource.AV_EmailIsNotSecure;
                    label.AutoSize = true;
                    FlowLayoutPanel.Controls.Add(label);
                }
                else
                {
                    Label label = FlowLayoutPanel.Controls.OfType<Label>().FirstOrDefault();
                    if (FlowLayoutPanel.Controls.Contains(label))
                    {
                        FlowLayoutPanel.Controls.Remove(label);
                    }
                }
            }
        }
        public string MobileNumber { get; set; }

        /// <summary>
        /// Adds a single email radio button, 250 wide and tall enough to wrap long addresses. It is
        /// checked when no phone numbers were set before, or when it equals the stored
        /// SelectedDeliveryModeValue. Because it is added before being checked, its warning label
        /// is appended to the same panel.
        /// </summary>
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
                if (value != null)
                {
                    RadioButton rb = new RadioButton();
                    rb.Text = value;
                    rb.AutoSize = false;
                    rb.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
                    rb.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                    int height = EmailRadioButtonHeight(value.Length);
                    rb.MinimumSize = new Size(250, height);
                    rb.CheckedChanged += new EventHandler(Radio_CheckedChanged);
                    FlowLayoutPanel.Controls.Add(rb);
                    // The result depends on call order. If Email is assigned before MobileNumbers,
                    // the count is still 0 and the email entry is checked.
                    if (MobileNumberCount == 0)
                    {
                        rb.Checked = true;
                    }
                    if (value == CommonData.Instance().SelectedDeliveryModeValue)
                        rb.Checked = true;
                }
            }
        }

        /// <summary>
        /// Picks a height band from the text length: up to 35 characters gives 25, 36 to 70 gives
        /// 40, and more than 70 gives 50. For example, a 50-character address gets 40.
        /// </summary>
        private int EmailRadioButtonHeight(int valueLength)
        {
            int height = 25;
            if (valueLength <= 35)
            {
                height = 25;
            }
            else if (valueLength > 35 && valueLength <= 70)
            {
                height = 40;
            }
            else if (valueLength > 70)
            {
                height = 50;

            }
            return height;
        }

        #endregion

        /// <summary>
        /// The selected target is cleared on every close. A value stored by SendCodeButton_Click is
        /// therefore only available to ProcessAction handlers that run before the form closes. The
        /// cancellation flag is set only for a user close that no other handler has already
        /// cancelled.
        /// </summary>
        private void AdditionalInformationRequiredView_FormClosing(object sender, FormClosingEventArgs e)
        {
            CommonData.Instance().SelectedDeliveryModeValue = null;
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && (!e.Cancel))
            {
                CommonData.Instance().IsCanceledDeliveryMethod = true;
            }
        }
    }
}
