/*
 * Lets the user choose how a proxy is found (Internet Explorer settings, an automatic
 * configuration URL, or a manual host and port), whether it needs credentials, and Basic or NTLM,
 * and exposes each choice as a property for the presenter to read and set. Changes to the mode
 * radio buttons go through UpdateProxyOptionsVisibility, which enables or clears the dependent
 * fields and then settles the credential boxes. Mode, authentication and text changes rerun
 * ValidateProxySettings, whose error-provider messages ValidationErrors reads back. The presenter
 * is only created when the control loads, and LoadProxy is raised just after that.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using System;
using System.Windows.Forms;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class ProxySettingView : UserControl, IProxySettingsView
    {
        /// <summary>
        /// Set to true while the credential boxes are enabled and false when they are cleared;
        /// within this class it is only written, in UpdateProxyAutheticationVisibility.
        /// </summary>
        private bool proxyOptionsExpanded;
        public event EventHandler InvalidSettings;   
        private ProxySettingsPresenter m_presenter = null;
        private MainOptionsPresenter m_mainPresenter = null;
        private string m_viewTitle = System.String.Empty;
        // The following event is used by the clientcontroller for requesting for proxy settings.
        public event EventHandler<StatusEventArgs> LoadProxy;

        /// <summary>
        /// The main presenter is kept here because ProxySettingView_Load passes it on when it
        /// creates this view's own presenter.
        /// </summary>
        public ProxySettingView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            InitializeComponent();
            // Must follow InitializeComponent, so the resource strings replace the designer's
            // default captions and are not overwritten by them.
            InitializeLables();
        }
        
        #region Methods
        /// <summary>
        /// Only the first checked mode among IE, PAC URL and manual is applied; the final branch
        /// covers the case where all three have been unchecked through the property setters.
        /// </summary>
        public void UpdateProxyOptionsVisibility()
        {
            if(this.UseIESettingsRadioButton.Checked)
            {
                // The helper disables AuthenticationTypePanel, so the next lines re-enable it
                // afterwards; credentials can then still be entered with IE settings. Swapping
                // this order would leave the panel disabled.
                this.enableManualProxySettings(false);
                this.PacFileTextBox.Enabled = false;
               
                // Clearing the text raises PacFileTextBox_TextChanged and so revalidates, which
                // drops any stale error on the URL box.
                this.PacFileTextBox.Text = "";
                this.AuthenticationTypePanel.Enabled = true;
            }
            else if(this.pacFileUrlRadioButton.Checked)
            {
                // Same order as the IE branch: manual fields are disabled and cleared first, then
                // the authentication panel is turned back on.
                this.enableManualProxySettings(false);
                this.PacFileTextBox.Enabled = true;
                this.AuthenticationTypePanel.Enabled = true;
            }
            else if(this.ManualProxyRadioButton.Checked)
            {
                // Enabling the manual fields also enables both panels, so the authentication
                // choice needs no separate step here.
                this.enableManualProxySettings(true);
                this.PacFileTextBox.Enabled = false;
                this.PacFileTextBox.Text = "";
            }
            else
            {
                this.enableManualProxySettings(false);
                this.PacFileTextBox.Enabled = false;
                this.PacFileTextBox.Text = "";
            }
        }

        /// <summary>
        /// The text lines read Enabled just after it was set. With false, the host and port are
        /// emptied, for example host "proxy" becomes "", which raises their TextChanged handlers.
        /// With true, the typed values are kept.
        /// </summary>
        private void enableManualProxySettings(bool enableAll)
        {
            this.ProxyTypePanel.Enabled = enableAll;
            this.AuthenticationTypePanel.Enabled = enableAll;
            this.ProxyTextBox.Enabled = enableAll;
            this.ProxyTextBox.Text = this.ProxyTextBox.Enabled?this.ProxyTextBox.Text:"";
            this.PortTextBox.Enabled = enableAll;
            this.PortTextBox.Text = this.PortTextBox.Enabled? this.PortTextBox.Text:"";
            // Runs last so the credential boxes follow the current authentication choice even
            // after both panels were toggled.
            this.UpdateProxyAutheticationVisibility();
        }

        private void UpdateProxyAutheticationVisibility()
        {
            // The credential boxes are enabled only when some mode is checked and Authenticated is
            // chosen. Otherwise the else branch wipes any ID and password, so switching to Un
            // Authenticated discards typed credentials.
            if ((this.UseIESettingsRadioButton.Checked || this.pacFileUrlRadioButton.Checked || this.ManualProxyRadioButton.Checked) && this.AuthenticatedProxyRadioButton.Checked)
            {
                if(!this.proxyOptionsExpanded)
                {
                    this.proxyOptionsExpanded = true;
                }

                this.textBoxProxyID.Enabled = true;
                this.textBoxProxyPassword.Enabled = true;
            }
            else
            {
                if(this.proxyOptionsExpanded)
                {
                    this.proxyOptionsExpanded = false;
                }

                textBoxProxyID.Text = "";
                textBoxProxyPassword.Text = "";
                textBoxProxyID.Enabled = false;
                textBoxProxyPassword.Enabled = false;
            }
        }
        #endregion

        #region properties
        public bool UseProxyURL
        {
            get
            {
                return this.pacFileUrlRadioButton.Checked;
            }
            set
            {
                this.pacFileUrlRadioButton.Checked = value;
            }
        }
        public bool UseIESettings
        {
            get
            {
                return this.UseIESettingsRadioButton.Checked;
            }
            set
            {
                this.UseIESettingsRadioButton.Checked = value;
            }
        }
        /// <summary>
        /// Setting true unchecks Un Authenticated, because both buttons share
        /// AuthenticationTypePanel. Setting false does not check the other button, so both can end
        /// up unchecked.
        /// </summary>
        public bool ProxyAuthenticated
        {
            get
            {
                return this.AuthenticatedProxyRadioButton.Checked;
            }
            set
            {
                this.AuthenticatedProxyRadioButton.Checked = value;
            }
        }

        public string ProxyID
        {
            get { return textBoxProxyID.Text; }
            set { textBoxProxyID.Text = value; }
        }
        public string ProxyPassword
        {
            get { return textBoxProxyPassword.Text; }
            set { textBoxProxyPassword.Text = value; }
        }

        public bool ProxyUnAuthenticated
        {
            get
            {
                return this.UnAuthenticatedProxyRadioButton.Checked;
            }
            set
            {
                this.UnAuthenticatedProxyRadioButton.Checked = value;
            }
        }

        public string ProxyURL
        {
            get
            {
                return this.PacFileTextBox.Text.Trim();
            }
            set
            {
                this.PacFileTextBox.Text = value;
            }
        }
        public string ProxyText
        {
            get
            {
                return this.ProxyTextBox.Text.Trim();
            }
            set
            {
                this.ProxyTextBox.Text = value;
            }
        }
        /// <summary>
        /// Returned untrimmed. KeyPress lets only digits and Backspace in from the keyboard, but
        /// the setter does not filter what it stores.
        /// </summary>
        public string ProxyPort
        {
            get
            {
                return this.PortTextBox.Text;
            }
            set
            {
                this.PortTextBox.Text = value;
            }
        }

        public bool ManualProxy
        {
            get
            {
                return this.ManualProxyRadioButton.Checked;
            }
            set
            {
                this.ManualProxyRadioButton.Checked = value;
            }
        }
        /// <summary>
        /// Basic and NTLM share ProxyTypePanel, so checking one through these setters unchecks the
        /// other.
        /// </summary>
        public bool BasicProxy
        {
            get
            {
                return this.basicProxyRadioButton.Checked;
            }
            set
            {
                this.basicProxyRadioButton.Checked = value;
            }
        }

        public bool NTLMProxy
        {
            get
            {
                return this.ntlmProxyRadioButton.Checked;
            }
            set
            {
                this.ntlmProxyRadioButton.Checked = value;
            }
        }

        /// <summary>
        /// The only accessor is a setter; the value is stored in m_viewTitle.
        /// </summary>
        public string ViewTitle
        {
            set
            {
                this.m_viewTitle = value;
            }
        }

        /// <summary>
        /// ViewName is to populate left tree view with name of the view (user control)
        /// </summary>
        public string ViewName
        {
            get
            {
                return Properties.Resources.Proxy_Settings;
            }
        }

        /// <summary>
        /// gets presenter object.
        /// </summary>
        public BaseConfigPresenter Presenter
        {
            get
            {
                // Null until ProxySettingView_Load has run, since the presenter is only built
                // there.
                return m_presenter;
            }
        }

        /// <summary>
        /// ValidateProxySettings clears all errors and stops at the first failure, so at most one
        /// of these three parts is non-empty. For example, in manual mode with host "proxy" and an
        /// empty port, only the port message is returned.
        /// </summary>
        public string ValidationErrors
        {
            get
            {
                return this.OptionsErrorProvider.GetError(this.PacFileTextBox) + this.OptionsErrorProvider.GetError(this.ProxyTextBox) + this.OptionsErrorProvider.GetError(this.PortTextBox);
            }
        }
        #endregion

        #region event handler
        /// <summary>
        /// The presenter is built before LoadProxy is raised, and the event is raised with null
        /// event data, so subscribers must not rely on its arguments.
        /// </summary>
        private void ProxySettingView_Load(object sender, EventArgs e)
        {
            // Create an object of presenter.
            m_presenter = new ProxySettingsPresenter(this, this.m_mainPresenter);
            // Raise event to get the buffered result into the presenter.
            if (LoadProxy != null)
                LoadProxy(sender, null);
        }
        /// <summary>
        /// No validation is done here. The three mode buttons share one container, so a change of
        /// mode also raises the CheckedChanged handler of the button that was cleared, and the PAC
        /// and manual handlers do validate.
        /// </summary>
        private void UseIESettingsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateProxyOptionsVisibility();
        }

        private void pacFileUrlRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateProxyOptionsVisibility();
            this.ValidateProxySettings();
        }

        private void ManualProxyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateProxyOptionsVisibility();
            this.ValidateProxySettings();
        }

        /// <summary>
        /// Both authentication handlers run on one switch because the buttons share a panel; each
        /// reruns the same visibility and validation steps, so running them twice gives the same
        /// result.
        /// </summary>
        private void UnAuthenticatedProxyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateProxyAutheticationVisibility();
            this.ValidateProxySettings();
        }

        private void AuthenticatedProxyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateProxyAutheticationVisibility();
            this.ValidateProxySettings();
        }
        #endregion

        #region Localization
        /// <summary>
        /// Covers the radio buttons and the three main labels; the Proxy ID and Proxy Password
        /// captions keep their designer text.
        /// </summary>
        private void InitializeLables()
        {
            this.UseIESettingsRadioButton.Text = Properties.Resources.LPV_UseIEProxy;
            this.pacFileUrlRadioButton.Text = Properties.Resources.LPV_UsePacFile;
            this.ManualProxyRadioButton.Text = Properties.Resources.LPV_UseManualProxySetting;
            this.basicProxyRadioButton.Text = Properties.Resources.LPV_BasicProxy;
            this.ntlmProxyRadioButton.Text = Properties.Resources.LPV_NTLM;
            this.AuthenticatedProxyRadioButton.Text = Properties.Resources.LPV_AuthenticatedProxy;
            this.UnAuthenticatedProxyRadioButton.Text = Properties.Resources.LPV_UnauthenticatedProxy;
            this.lblProxySettings.Text = Properties.Resources.LPV_ProxySettingLabel;
            this.ProxyLabel.Text = Properties.Resources.LPV_ProxyLabel;
            this.PortLabel.Text = Properties.Resources.LPV_PortLabel;
        }
        #endregion

        /// <summary>
        /// EventHandle on none radio button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NoneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the same mode refresh as the IE handler, without validating.
            this.UpdateProxyOptionsVisibility();
        }

        /// <summary>
        /// This method validates all the field of Proxy Settings view.
        /// </summary>
        /// <returns>true if all required values are present else false</returns>
        private bool ValidateProxySettings()
        {
            //validate for pac file url
            this.OptionsErrorProvider.Clear();
            // Only the PAC and manual modes have required fields; in IE mode, or with no mode
            // checked, the method returns true with all errors cleared.
            if (pacFileUrlRadioButton.Checked)
            {
                // Whitespace-only input counts as empty, matching the trimmed ProxyURL getter.
                if (string.IsNullOrEmpty(this.PacFileTextBox.Text.Trim()))
                {
                    this.OptionsErrorProvider.SetError(this.PacFileTextBox, Properties.Resources.LPV_InvalidPacFileUrl);
                    return false;
                }
                else
                {
                    this.OptionsErrorProvider.SetError(this.PacFileTextBox, "");
                }
            }
            else if (ManualProxyRadioButton.Checked)
            {
                //validate for proxy textbox
                if (string.IsNullOrEmpty(this.ProxyTextBox.Text.Trim()))
                {
                    // Returns at once, so an empty port is not reported while the host is still
                    // empty; the port is checked on the next change.
                    this.OptionsErrorProvider.SetError(this.ProxyTextBox, Properties.Resources.LPV_InvalidProxy);
                    return false;
                }
                else
                {
                    this.OptionsErrorProvider.SetError(this.ProxyTextBox, "");
                }

                //validate for port textbox
                if (string.IsNullOrEmpty(this.PortTextBox.Text.Trim()))
                {
                    OptionsErrorProvider.SetError(this.PortTextBox, Properties.Resources.LPV_InvalidPort);
                    return false;
                }
                else
                {
                    OptionsErrorProvider.SetError(this.PortTextBox, "");
                }
            }
            return true;
        }

        private void PacFileTextBox_TextChanged(object sender, EventArgs e)
        {
            this.ValidateProxySettings();
        }

        private void ProxyTextBox_TextChanged(object sender, EventArgs e)
        {
            this.ValidateProxySettings();
        }

        private void PortTextBox_TextChanged(object sender, EventArgs e)
        {
            this.ValidateProxySettings();
        }

        private void PortTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is let through explicitly, since it would otherwise be blocked as a
            // non-digit.
            if (e.KeyChar == (char)Keys.Back)
            {
                e.Handled = false;
                return;
            }
            else
            {
                //Char isdigit code added for if we want to validate proxy when we select other language
                //International keyboard for e.g. German
                e.Handled = !char.IsDigit(e.KeyChar);
            }
        }

        /// <summary>
        /// Credentials are not checked by ValidateProxySettings, so this only reruns the mode
        /// checks.
        /// </summary>
        private void proxyID_TextChanged(object sender, EventArgs e)
        {
            this.ValidateProxySettings();
        }

        private void proxyPassword_TextChanged(object sender, EventArgs e)
        {
            this.ValidateProxySettings();
        }
        
    }
}
