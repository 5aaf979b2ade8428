/*
 * Runs the multi-factor step of login as a small wizard. The user picks one of up to three methods
 * (an Okta Verify code, an SMS code or another authenticator's code) and then types a 6-digit
 * code. The list constructor localizes all texts, assigns the configured methods to the option
 * buttons, and creates the presenter. On Load the choice panel is shown. A button's Tag picks
 * which code panel to show, and choosing SMS also sends a challenge and starts a resend timer.
 * Each Next button asks the presenter for a verify URL, passes it to ProviderCallback, stores the
 * result in AuthTokens, and closes the form on success.
 */
using Lanvivio.Client.ClientCommon.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lanvivio.Client.ClientCommon
{
    public partial class LoginMFAOptions : Form
    {
        /// <summary>
        /// Every challenge, code check and provider callback in this form goes through this object.
        /// Both constructors create it after the controls exist.
        /// </summary>
        private LoginMFAOptionsPresenter presenter;
        public bool ShowOktaVerify
        {
            get;
            set;
        }

        public bool ShowSMSVerify
        {
            get;
            set;
        }

        public bool ShowOthersVerify
        {
            get;
            set;
        }

        /// <summary>
        /// Set by the Next handlers from the presenter's ProviderCallback result. Success means a
        /// non-null tuple with a non-empty Item1. It stays null until a code has been verified, and
        /// the resend timer's tick relies on that null to tell that verification is still pending.
        /// </summary>
        public System.Tuple<String, String> AuthTokens
        {
            get;
            set;
        }

        /// <summary>
        /// A new Timer is created on each start. The tick handler stops it and drops the reference,
        /// so each start yields one tick.
        /// </summary>
        Timer smsResendTimer;
        /// <summary>
        /// Counts successful resends since the SMS panel was last opened. It is reset to 0 there
        /// and compared against 3 in the tick handler.
        /// </summary>
        int resendSMSShownCount = 0;

        /// <summary>
        /// Skips SetupVerifyButtons, so the three option buttons keep their designer texts and get
        /// no Tag. The presenter is created without method lists or token.
        /// </summary>
        public LoginMFAOptions()
        {
            InitializeComponent();
            InitializeResources();
            this.presenter = new LoginMFAOptionsPresenter(this);
        }

        /// <summary>
        /// InitializeComponent must run first because the later calls use the controls it creates.
        /// Tags are assigned before the presenter exists, so anything that later reads them through
        /// SetSMSLabels finds them set.
        /// </summary>
        public LoginMFAOptions(List<Tuple<string, string>> oktaProp, List<Tuple<string, string>> smsProp, List<Tuple<string, string>> othersProp, string jwtToken)
        {

            InitializeComponent();
            InitializeResources();

            SetupVerifyButtons(oktaProp, smsProp, othersProp);

            this.presenter = new LoginMFAOptionsPresenter(this, oktaProp, smsProp, othersProp, jwtToken);
            
        }

        /// <summary>
        /// Set the verify buttons depending on the configured authentication methods that the user has
        /// </summary>
        /// <param name="oktaProp"></param>
        /// <param name="smsProp"></param>
        /// <param name="othersProp"></param>
        private void SetupVerifyButtons(List<Tuple<string, string>> oktaProp, List<Tuple<string, string>> smsProp, List<Tuple<string, string>> othersProp)
        {
            // Each configured method takes the first free button, in the fixed order okta, sms,
            // others. Example: an empty okta list plus non-empty sms and others lists gives
            // btnVerify1 = sms, btnVerify2 = others, and btnVerify3 unused.
            bool button1Used = false;
            bool button2Used = false;
            bool button3Used = false;

            // A null or empty list means the user has not configured that method, and no button is
            // assigned to it.
            if (oktaProp != null && oktaProp.Count > 0)
            {
                if (!button1Used)
                {
                    button1Used = true;
                    btnVerify1.Text = Properties.Resource.LMFAO_BtnOKTAVerify;
                    btnVerify1.Tag = "okta";
                }
                else if (!button2Used)
                {
                    button2Used = true;
                    btnVerify2.Text = Properties.Resource.LMFAO_BtnOKTAVerify;
                    btnVerify2.Tag = "okta";
                }
                else if (!button3Used)
                {
                    button3Used = true;
                    btnVerify3.Text = Properties.Resource.LMFAO_BtnOKTAVerify;
                    btnVerify3.Tag = "okta";
                }
            }

            if (smsProp != null && smsProp.Count > 0)
            {
                if (!button1Used)
                {
                    button1Used = true;
                    btnVerify1.Text = Properties.Resource.LMFAO_BtnSMSVerify;
                    btnVerify1.Tag = "sms";
                }
                else if (!button2Used)
                {
                    button2Used = true;
                    btnVerify2.Text = Properties.Resource.LMFAO_BtnSMSVerify;
                    btnVerify2.Tag = "sms";
                }
                else if (!button3Used)
                {
                    button3Used = true;
                    btnVerify3.Text = Properties.Resource.LMFAO_BtnSMSVerify;
                    btnVerify3.Tag = "sms";
                }
            }

            if (othersProp != null && othersProp.Count > 0)
            {
                if (!button1Used)
                {
                    button1Used = true;
                    btnVerify1.Text = Properties.Resource.LMFAO_BtnOthersVerify;
                    btnVerify1.Tag = "others";
                }
                else if (!button2Used)
                {
                    button2Used = true;
                    btnVerify2.Text = Properties.Resource.LMFAO_BtnOthersVerify;
                    btnVerify2.Tag = "others";
                }
                else if (!button3Used)
                {
                    button3Used = true;
                    btnVerify3.Text = Properties.Resource.LMFAO_BtnOthersVerify;
                    btnVerify3.Tag = "others";
                }
            }

            // Only buttons that received a method are shown. An unassigned button keeps its
            // designer text and has no Tag.
            this.btnVerify1.Visible = button1Used;
            this.btnVerify2.Visible = button2Used;
            this.btnVerify3.Visible = button3Used;
        }

        /// <summary>
        /// Localization
        /// </summary>
        private void InitializeResources()
        {
            // Replaces every designer text with a resource string. lblSMSDesc gets the raw SMS
            // description here, and SetSMSLabels may later replace it with a version formatted
            // with the phone.
            this.Text = Properties.Resource.LMFAO_Title;
            this.lblVerifyHeader.Text = Properties.Resource.LMFAO_VerifyHeader;
            this.lblVerifyDesc.Text = Properties.Resource.LMFAO_VerifyDesc;
            this.lblOktaBack.Text = Properties.Resource.LMFAO_LinkPrevPage;
            this.lblOktaVerifyDesc.Text = Properties.Resource.LMFAO_OKTAVerifyDesc;
            this.lblOktaVerificationCode.Text = Properties.Resource.LMFAO_LblVerificationCode;
            this.btnOktaNext.Text = Properties.Resource.LMFAO_BtnNext;
            this.lblSMSBack.Text = Properties.Resource.LMFAO_LinkPrevPage;
            this.lblSMSDesc.Text = Properties.Resource.LMFAO_SMSDesc;
            this.lblSMSVerificationCode.Text = Properties.Resource.LMFAO_LblVerificationCode;
            this.btnSMSNext.Text = Properties.Resource.LMFAO_BtnNext;
            this.lblDidntGetSMS.Text = Properties.Resource.LMFAO_DidntGetSMS;
            this.linkResend.Text = Properties.Resource.LMFAO_LinkResend;
            this.lblOthersBack.Text = Properties.Resource.LMFAO_LinkPrevPage;
            this.lblOthersDesc.Text = Properties.Resource.LMFAO_OthersDesc;
            this.lblOthersDesc2.Text = Properties.Resource.LMFAO_OthersDesc2;
            this.lblOtherVerificationCode.Text = Properties.Resource.LMFAO_LblVerificationCode;
            this.btnOtherNext.Text = Properties.Resource.LMFAO_BtnNext;
        }

        /// <summary>
        /// Set the SMS labels in all occurences with the phone number
        /// </summary>
        /// <param name="phone"></param>
        public void SetSMSLabels(string phone)
        {
            // A null or empty phone leaves every label as it was.
            if (!String.IsNullOrEmpty(phone))
            {
                // Tags are compared case-insensitively, and only the first button tagged sms is
                // updated. The button resource is used as a format string with the phone as its
                // first argument. The same is done for the SMS panel description below.
                if (String.Compare(btnVerify1.Tag.ToString(), "sms", true) == 0)
                {
                    btnVerify1.Text = String.Format(Properties.Resource.LMFAO_BtnSMSVerify, phone);
                }
                else if (String.Compare(btnVerify2.Tag.ToString(), "sms", true) == 0)
                {
                    btnVerify2.Text = String.Format(Properties.Resource.LMFAO_BtnSMSVerify, phone);
                }
                else if (String.Compare(btnVerify3.Tag.ToString(), "sms", true) == 0)
                {
                    btnVerify3.Text = String.Format(Properties.Resource.LMFAO_BtnSMSVerify, phone);
                }
                this.lblSMSDesc.Text = String.Format(Properties.Resource.LMFAO_SMSDesc, phone);
            }
        }                

        /// <summary>
        /// Navigate to Main panel from oktaverify
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblOktaBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ShowMainPanel();
        }
        /// <summary>
        /// Display the Main Panel
        /// </summary>
        private void ShowMainPanel()
        {
            // All four panels sit at nearly the same location and overlap. Hiding the other three
            // and bringing this one to the front makes sure that only the choice panel is seen.
            this.pnlOktaVerify.Visible = false;
            this.pnlOtherVerify.Visible = false;
            this.pnlSMSVerify.Visible = false;
            this.pnlMain.BringToFront();
            this.pnlMain.Visible = true; 
        }
        /// <summary>
        /// Navigate to Main panel from Others
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblOthersBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ShowMainPanel();
        }

        /// <summary>
        /// Navigate to Main panel from sms
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSMSBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ShowMainPanel();
        }

        /// <summary>
        /// okta verify input, numbers only
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtOktaVerification_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the key handled drops any character that is neither a digit nor a control
            // character, while Backspace still works. Together with the designer's MaxLength of 6,
            // this limits typed input to at most six digits.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Others config input, numbers only
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtOtherVerification_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// sms passcode must only be numbers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSMSVerification_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The designer leaves all four panels hidden, so without this call the form would open
        /// showing only the header.
        /// </summary>
        private void LoginMFAOptions_Load(object sender, EventArgs e)
        {
            this.ShowMainPanel();
        }
        /// <summary>
        /// Okta specific UI
        /// </summary>
        private void ProcessOktaVerify()
        {
            // Only switches panels. No challenge is sent for this method, because the code comes
            // from the app.
            this.pnlMain.Visible = false;
            this.pnlOtherVerify.Visible = false;
            this.pnlSMSVerify.Visible = false;
            this.pnlOktaVerify.BringToFront();
            this.pnlOktaVerify.Visible = true;
        }

        /// <summary>
        /// SMS MFA specific UI
        /// </summary>
        private void ProcessSMSVerify()
        {
            this.pnlMain.Visible = false;
            this.pnlOtherVerify.Visible = false;
            this.pnlOktaVerify.Visible = false;
            this.pnlSMSVerify.BringToFront();
            this.pnlSMSVerify.Visible = true;


            // A challenge is sent every time the SMS panel is opened, including after going back
            // and choosing SMS again. On failure the panel stays visible with a message box, and
            // no timer is started, so the resend link never appears. On success the resend count
            // starts over at 0.
            if (!this.presenter.SMSChallenge())
            {
                MessageBox.Show("Could not send SMS", this.Text);
            }
            else
            {
                this.smsResendTimer = null;
                this.resendSMSShownCount = 0;
                this.StartSMSResendTimer();
            }
        }
        /// <summary>
        /// Others mfa specific UI
        /// </summary>
        private void ProcessOthersVerify()
        {
            this.pnlMain.Visible = false;
            this.pnlOktaVerify.Visible = false;
            this.pnlSMSVerify.Visible = false;
            this.pnlOtherVerify.BringToFront();
            this.pnlOtherVerify.Visible = true;
        }

        private void btnVerify1_Click(object sender, EventArgs e)
        {
            // The Tag set by SetupVerifyButtons decides which panel opens.
            this.ProcessVerificationOptions(btnVerify1.Tag.ToString());
        }

        private void btnVerify2_Click(object sender, EventArgs e)
        {
            this.ProcessVerificationOptions(btnVerify2.Tag.ToString());
        }

        private void btnVerify3_Click(object sender, EventArgs e)
        {
            this.ProcessVerificationOptions(btnVerify3.Tag.ToString());
        }

        /// <summary>
        /// Display verification screen depending on the selection of user
        /// </summary>
        /// <param name="tag"></param>
        private void ProcessVerificationOptions(string tag)
        {
            // Tags are compared case-insensitively. A tag matching none of the three values does
            // nothing.
            if (String.Compare(tag, "okta", true) == 0)
            {
                this.ProcessOktaVerify();
            }
            else if (String.Compare(tag, "sms", true) == 0)
            {
                this.ProcessSMSVerify();
            }
            else if (String.Compare(tag, "others", true) == 0)
            {
                this.ProcessOthersVerify();
            }
        }
        /// <summary>
        /// display a resend link after x amnt of secs
        /// </summary>
        private void StartSMSResendTimer()
        {
            // Interval is 60,000 ms, so the resend link can appear one minute after a send. This
            // is a Windows Forms timer, so Tick runs on the UI thread and may touch controls
            // directly.
            this.smsResendTimer = new Timer
            {
                Interval = 1000 * 60,
                Enabled = true
            };
            this.smsResendTimer.Tick += SmsResendTimer_Tick;
            this.smsResendTimer.Start();
        }
        /// <summary>
        /// Sms resend tick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmsResendTimer_Tick(object sender, EventArgs e)
        {
            // Does nothing once tokens exist. Otherwise it stops and discards the timer, so each
            // start produces at most one reveal.
            if (this.AuthTokens == null)
            {
                if (this.smsResendTimer != null)
                {
                    this.smsResendTimer.Stop();
                    this.smsResendTimer = null;
                }
                // The link is offered while the count is 0 to 3. Example: the first send leaves
                // the count at 0 and the link appears. Resends raise it to 1, 2, 3 and the link
                // appears each time. The fourth resend makes it 4, and the next tick hides both
                // label and link.
                if (resendSMSShownCount <= 3)
                {
                    this.lblDidntGetSMS.Text = Properties.Resource.LMFAO_DidntGetSMS;
                    this.lblDidntGetSMS.Visible = true;
                    this.linkResend.Text = Properties.Resource.LMFAO_LinkResend;
                    this.linkResend.Visible = true;
                }
                else
                {
                    this.lblDidntGetSMS.Visible = false;
                    this.linkResend.Visible = false;
                }
            }

        }

        /// <summary>
        /// Okta next button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOktaNext_Click(object sender, EventArgs e)
        {
            // Exactly six characters are required. Anything shorter, or an empty box, shows a
            // validation error and the form stays open. If the presenter returns an empty URL,
            // nothing is shown and the user may try again.
            if (!String.IsNullOrEmpty(txtOktaVerification.Text) && txtOktaVerification.Text.Length == 6)
            {

                var verifyUrl = this.presenter.OktaVerify(txtOktaVerification.Text);
                if (!String.IsNullOrEmpty(verifyUrl))
                {
                    // The result is stored before it is checked, so a failed callback still leaves
                    // its value in AuthTokens when the error box closes the form.
                    this.AuthTokens = this.presenter.ProviderCallback(verifyUrl);
                    if ((this.AuthTokens != null) && (!String.IsNullOrEmpty(this.AuthTokens.Item1)))
                    {
                        this.Close();
                    }
                    else
                    {
                        this.ShowErrorAndClose(Properties.Resource.LMFAO_AuthenticateError);
                    }
                }
            }
            else
            {
                this.ShowError(Properties.Resource.LMFAO_VerifyCodeValidation);
            }
        }

        /// <summary>
        /// OTHER configs next button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOtherNext_Click(object sender, EventArgs e)
        {
            // Same sequence as the Okta Next button, but the code is checked through the
            // presenter's OthersVerify.
            if (!String.IsNullOrEmpty(txtOtherVerification.Text) && txtOtherVerification.Text.Length == 6)
            {

                var verifyUrl = this.presenter.OthersVerify(txtOtherVerification.Text);
                if (!String.IsNullOrEmpty(verifyUrl))
                {
                    this.AuthTokens = this.presenter.ProviderCallback(verifyUrl);
                    if ((this.AuthTokens != null) && (!String.IsNullOrEmpty(this.AuthTokens.Item1)))
                    {
                        this.Close();
                    }
                    else
                    {
                        this.ShowErrorAndClose(Properties.Resource.LMFAO_AuthenticateError);
                    }
                }
            }
            else
            {
                this.ShowError(Properties.Resource.LMFAO_VerifyCodeValidation);
            }
        }

        /// <summary>
        /// SMS next button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSMSNext_Click(object sender, EventArgs e)
        {
            // Same sequence as the Okta Next button, but the code is checked through the
            // presenter's SMSVerify. A successful close leaves AuthTokens set, so any pending tick
            // does nothing.
            if (!String.IsNullOrEmpty(txtSMSVerification.Text) && txtSMSVerification.Text.Length == 6)
            {

                var verifyUrl = this.presenter.SMSVerify(txtSMSVerification.Text);
                if (!String.IsNullOrEmpty(verifyUrl))
                {
                    this.AuthTokens = this.presenter.ProviderCallback(verifyUrl);
                    if ((this.AuthTokens != null) && (!String.IsNullOrEmpty(this.AuthTokens.Item1)))
                    {
                        this.Close();
                    }
                    else
                    {
                        this.ShowErrorAndClose(Properties.Resource.LMFAO_AuthenticateError);
                    }
                }
            }
            else
            {
                this.ShowError(Properties.Resource.LMFAO_VerifyCodeValidation);
            }
        }

        /// <summary>
        /// resend SMS passcode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkResend_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A failed resend shows an error and leaves the link visible, the count unchanged and
            // no timer running, so the user can click again. A successful resend clears the code
            // box and hides the link until the next 60-second tick. The label stays visible with
            // the code-sent text appended.
            if (!this.presenter.SMSChallenge())
            {
                this.ShowError(Properties.Resource.LMFAO_GenerateVerificationCodeError);
            }
            else
            {
                this.resendSMSShownCount++;
                this.txtSMSVerification.Text = "";
                this.txtSMSVerification.Focus();
                this.linkResend.Visible = false;
                lblDidntGetSMS.Text = Properties.Resource.LMFAO_DidntGetSMS + " " + Properties.Resource.LMFAO_CodeSent;
                this.StartSMSResendTimer();
            }
        }

        /// <summary>
        /// Shows a modal error and then closes the form. ShowError below shows the same box but
        /// leaves the form open so the user can retry.
        /// </summary>
        public void ShowErrorAndClose(string errorMessage)
        {
            MessageBox.Show(errorMessage, Properties.Resource.ILLanvivio, MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.Close();

        }
        public void ShowError(string errorMessage)
        {
            MessageBox.Show(errorMessage, Properties.Resource.ILLanvivio, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }
}
