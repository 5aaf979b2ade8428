/*
 * A WinForms user control for editing proxy settings. The user picks one of three modes (system
 * settings, an automatic-configuration URL, or a manual host and port), a Basic or NTLM type, and
 * authenticated or unauthenticated access with an ID and password. Radio-button and text-change
 * handlers call UpdateProxyOptionsVisibility, which enables or clears the dependent controls, and
 * ValidateProxySettings, which marks an empty required field through an ErrorProvider. The public
 * properties read and write control state directly. On Load the presenter is built and LoadProxy
 * is raised.
 */
using Lanvivio.Client.ClientCommon;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;
using System;
using System.Windows.Forms;
using Lanvivio.ConfigManagerUI.Interfaces;

namespace Lanvivio.ConfigManagerUI.Views
{
    public class ProxySettingView : UserControl, IProxySettingsView
    {
        /// <summary>
        /// Set to true when the credential boxes are enabled and to false when they are cleared, in
        /// UpdateProxyAutheticationVisibility.
        /// </summary>
        private bool proxyOptionsExpanded;
        /// <summary>
        /// Null until the Load event runs, so Presenter returns null before the control is first
        /// shown.
        /// </summary>
        private ProxySettingsPresenter m_presenter;
        
        private MainOptionsPresenter m_mainPresenter;

        /// <summary>
        /// Written only by the ViewTitle setter.
        /// </summary>
        private string m_viewTitle = string.Empty;

        public ProxySettingView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;

            // Must run before InitializeLables, because it creates the controls whose Text that
            // method assigns.
            InitializeComponent();
            InitializeLables();
        }

        public event EventHandler InvalidSettings;

        #region Event to get Proxy Setting from data store
        /// <summary>
        /// Raised from ProxySettingView_Load with null event args, so handlers must not read
        /// properties of e.
        /// </summary>
        public event EventHandler<StatusEventArgs> LoadProxy;
        #endregion



        /// <summary>
        /// Disables and clears every input that does not belong to the checked mode. For example,
        /// switching from manual to system settings empties the proxy and port boxes and the PAC
        /// box, then re-enables the authentication panel.
        /// </summary>
        public void UpdateProxyOptionsVisibility()
        {
            if (UseIESettingsRadioButton.Checked)
            {
                enableManualProxySettings(false);
                PacFileTextBox.Enabled = false;
                PacFileTextBox.Text = "";
                // Must follow enableManualProxySettings(false), which has just disabled this
                // panel.
                AuthenticationTypePanel.Enabled = true;
            }
            else if (pacFileUrlRadioButton.Checked)
            {
                enableManualProxySettings(false);
                PacFileTextBox.Enabled = true;
                // The PAC text is kept in this branch, so an entered URL survives.
                AuthenticationTypePanel.Enabled = true;
            }
            else if (ManualProxyRadioButton.Checked)
            {
                enableManualProxySettings(true);
                PacFileTextBox.Enabled = false;
                PacFileTextBox.Text = "";
            }
            else
            {
                // Reached when no mode button is checked, for example after a property setter
                // assigns false.
                enableManualProxySettings(false);
                PacFileTextBox.Enabled = false;
                PacFileTextBox.Text = "";
            }
        }
        /// <summary>
        /// Disabling also clears the text, so no stale host or port remains. It ends by recomputing
        /// the credential fields, which depend on the panel state just set.
        /// </summary>
        private void enableManualProxySettings(bool enableAll)
        {
            ProxyTypePanel.Enabled = enableAll;
            AuthenticationTypePanel.Enabled = enableAll;
            ProxyTextBox.Enabled = enableAll;
            // Enabled was just set to enableAll, so the text is kept only when enabling.
            ProxyTextBox.Text = ProxyTextBox.Enabled ? ProxyTextBox.Text : "";
            PortTextBox.Enabled = enableAll;
            PortTextBox.Text = PortTextBox.Enabled ? PortTextBox.Text : "";
            UpdateProxyAutheticationVisibility();
        }

        private void UpdateProxyAutheticationVisibility()
        {
            // Credentials are editable only when some mode is checked and Authenticated is
            // selected. For example, system settings plus Authenticated enables both boxes.
            if ((UseIESettingsRadioButton.Checked || pacFileUrlRadioButton.Checked || ManualProxyRadioButton.Checked) && AuthenticatedProxyRadioButton.Checked)
            {
                if (!proxyOptionsExpanded)
                {
                    proxyOptionsExpanded = true;
                }
                textBoxProxyID.Enabled = true;
                textBoxProxyPassword.Enabled = true;
            }
            else if (!(UseIESettingsRadioButton.Checked || pacFileUrlRadioButton.Checked || ManualProxyRadioButton.Checked) || !AuthenticatedProxyRadioButton.Checked)
            {
                if (proxyOptionsExpanded)
                {
                    proxyOptionsExpanded = false;
                }
                textBoxProxyID.Text = "";
                textBoxProxyPassword.Text = "";
                textBoxProxyID.Enabled = false;
                textBoxProxyPassword.Enabled = false;
            }
        }

       

        #region IProxySettingView Members

        /// <summary>
        /// The three mode buttons share this control as their container, so setting one true
        /// unchecks the others. Their CheckedChanged handlers then rerun visibility and validation.
        /// </summary>
        public bool UseProxyURL
        {
            get
            {
                return pacFileUrlRadioButton.Checked;
            }
            set
            {
                pacFileUrlRadioButton.Checked = value;
            }
        }

        public bool UseIESettings
        {
            get
            {
                return UseIESettingsRadioButton.Checked;
            }
            set
            {
                UseIESettingsRadioButton.Checked = value;
            }
        }

        /// <summary>
        /// Authenticated and Unauthenticated share AuthenticationTypePanel, so setting one of them
        /// true clears the other.
        /// </summary>
        public bool ProxyAuthenticated
        {
            get
            {
                return AuthenticatedProxyRadioButton.Checked;
            }
            set
            {
                AuthenticatedProxyRadioButton.Checked = value;

            }
        }

        public string ProxyID
        {
            get
            {
                return textBoxProxyID.Text;
            }
            set
            {
                textBoxProxyID.Text = value;

            }
        }

        public string ProxyPassword
        {
            get
            {
                return textBoxProxyPassword.Text;
            }
            set
            {
                textBoxProxyPassword.Text = value;

            }
        }

        public bool ProxyUnAuthenticated
        {
            get
            {
                return UnAuthenticatedProxyRadioButton.Checked;
            }
            set
            {
                UnAuthenticatedProxyRadioButton.Checked = value;

            }
        }

        /// <summary>
        /// Returned trimmed, while the setter stores the value untrimmed.
        /// </summary>
        public string ProxyURL
        {
            get
            {
                return PacFileTextBox.Text.Trim();
            }

            set
            {
                PacFileTextBox.Text = value;
            }
        }

        public string ProxyText
        {
            get
            {
                return ProxyTextBox.Text.Trim();
            }

            set
            {
                ProxyTextBox.Text = value;
            }
        }

        /// <summary>
        /// Returned untrimmed. The KeyPress filter applies only to typed keys, so text assigned
        /// through the setter is stored as given.
        /// </summary>
        public string ProxyPort
        {
            get
            {
                return PortTextBox.Text;
            }
            set { PortTextBox.Text = value; }
        }

        public bool ManualProxy
        {
            get
            {
                return ManualProxyRadioButton.Checked;
            }
            set
            {
                ManualProxyRadioButton.Checked = value;
            }
        }

        /// <summary>
        /// Basic and NTLM share ProxyTypePanel and are mutually exclusive. Basic is checked by
        /// default.
        /// </summary>
        public bool BasicProxy
        {
            get
            {
                return basicProxyRadioButton.Checked;
            }
            set
            {
                basicProxyRadioButton.Checked = value;
            }
        }

        public bool NTLMProxy
        {
            get
            {
                return ntlmProxyRadioButton.Checked;
            }
            set
            {
                ntlmProxyRadioButton.Checked = value;
            }
        }

        public string ViewName
        {
            get
            {
                return Resources.Proxy_Settings;
            }
        }

        public BaseConfigPresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }

        /// <summary>
        /// Joins the three field errors with no separator. Validation clears all errors first and
        /// stops at the first failure, so the result is empty or holds one message.
        /// </summary>
        public string ValidationErrors
        {
            get
            {
                return OptionsErrorProvider.GetError(PacFileTextBox)
                    + OptionsErrorProvider.GetError(ProxyTextBox)
                    + OptionsErrorProvider.GetError(PortTextBox);
            }
        }

        #endregion


        #region Changed Handlers
        private void ProxySettingView_Load(object sender, EventArgs e)
        {
            // Built before LoadProxy is raised, so a handler attached while the presenter is
            // constructed would run for this load.
            m_presenter = new ProxySettingsPresenter(this, m_mainPresenter);

            if (LoadProxy != null)
            {
                LoadProxy(sender, null);
            }

        }

        public string ViewTitle
        {
            set
            {
                m_viewTitle = value;
            }
        }

        /// <summary>
        /// Only visibility is updated here. When the button being unchecked is the PAC or manual
        /// one, its own handler fires and runs validation, which clears errors because neither mode
        /// is then checked.
        /// </summary>
        private void UseIESettingsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProxyOptionsVisibility();
        }

        private void pacFileUrlRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProxyOptionsVisibility();
            ValidateProxySettings();
        }

        private void ManualProxyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProxyOptionsVisibility();
            ValidateProxySettings();
        }

        /// <summary>
        /// Switching the authentication choice fires both this handler and the sibling's, once for
        /// each button.
        /// </summary>
        private void UnAuthenticatedProxyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProxyAutheticationVisibility();
            ValidateProxySettings();
        }

        private void AuthenticatedProxyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProxyAutheticationVisibility();
            ValidateProxySettings();
        }

        /// <summary>
        /// Replaces the designer text with resource strings. label1 and label2 keep their designer
        /// text.
        /// </summary>
        private void InitializeLables()
        {
            UseIESettingsRadioButton.Text = Resources.LPV_UseIEProxy;
            pacFileUrlRadioButton.Text = Resources.LPV_UsePacFile;
            ManualProxyRadioButton.Text = Resources.LPV_UseManualProxySetting;

            basicProxyRadioButton.Text = Resources.LPV_BasicProxy;
            ntlmProxyRadioButton.Text = Resources.LPV_NTLM;

            AuthenticatedProxyRadioButton.Text = Resources.LPV_AuthenticatedProxy;
            UnAuthenticatedProxyRadioButton.Text = Resources.LPV_UnauthenticatedProxy;
            lblProxySettings.Text = Resources.LPV_ProxySettingLabel;
            ProxyLabel.Text = Resources.LPV_ProxyLabel;
            PortLabel.Text = Resources.LPV_PortLabel;

        }

        #endregion

        /// <summary>
        /// Clears every error, then checks only the fields that the checked mode needs, returning
        /// false at the first empty one. Whitespace-only counts as empty. For example, manual mode
        /// with host "proxy" and a blank port marks only PortTextBox and returns false. Callers in
        /// this class ignore the result.
        /// </summary>
        private bool ValidateProxySettings()
        {
            OptionsErrorProvider.Clear();
            if (pacFileUrlRadioButton.Checked)
            {
                if (string.IsNullOrEmpty(PacFileTextBox.Text.Trim()))
                {
                    OptionsErrorProvider.SetError(PacFileTextBox, Resources.LPV_InvalidPacFileUrl);
                    return false;
                }
                OptionsErrorProvider.SetError(PacFileTextBox, "");
            }
            else if (ManualProxyRadioButton.Checked)
            {
                if (string.IsNullOrEmpty(ProxyTextBox.Text.Trim()))
                {
                    OptionsErrorProvider.SetError(ProxyTextBox, Resources.LPV_InvalidProxy);
                    return false;
                }
                OptionsErrorProvider.SetError(ProxyTextBox, "");

                if (string.IsNullOrEmpty(PortTextBox.Text.Trim()))
                {
                    OptionsErrorProvider.SetError(PortTextBox, Resources.LPV_InvalidPort);
                    return false;
                }
                OptionsErrorProvider.SetError(PortTextBox, "");
            }
            return true;
        }

        /// <summary>
        /// Backspace is let through, and any other non-digit keystroke is suppressed, so typed port
        /// text is digits only.
        /// </summary>
        private void PortTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = !char.IsDigit(e.KeyChar);
            }
        }

        /// <summary>
        /// components owns OptionsErrorProvider, so disposing it releases the provider as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Recomputes visibility in the same way as the mode handlers.
        /// </summary>
        private void NoneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProxyOptionsVisibility();
        }

        /// <summary>
        /// The default Checked values (system settings, Unauthenticated, Basic) are assigned before
        /// the CheckedChanged handlers are attached, so no handler runs during construction.
        /// </summary>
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
            this.AuthenticationTypePanel.Location = new System.Drawing.Point(73, 251);
            this.AuthenticationTypePanel.Margin = new System.Windows.Forms.Padding(5);
            this.AuthenticationTypePanel.Name = "AuthenticationTypePanel";
            this.AuthenticationTypePanel.Size = new System.Drawing.Size(452, 114);
            this.AuthenticationTypePanel.TabIndex = 44;
            // 
            // textBoxProxyPassword
            // 
            this.textBoxProxyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxProxyPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxProxyPassword.Enabled = false;
            this.textBoxProxyPassword.ForeColor = System.Drawing.Color.Black;
            this.textBoxProxyPassword.Location = new System.Drawing.Point(146, 79);
            this.textBoxProxyPassword.Name = "textBoxProxyPassword";
            this.textBoxProxyPassword.PasswordChar = '*';
            this.textBoxProxyPassword.Size = new System.Drawing.Size(264, 21);
            this.textBoxProxyPassword.TabIndex = 48;
            this.textBoxProxyPassword.UseSystemPasswordChar = true;
            // 
            // AuthenticatedProxyRadioButton
            // 
            this.AuthenticatedProxyRadioButton.AutoSize = true;
            this.AuthenticatedProxyRadioButton.ForeColor = System.Drawing.Color.Black;
            this.AuthenticatedProxyRadioButton.Location = new System.Drawing.Point(6, 25);
            this.AuthenticatedProxyRadioButton.Margin = new System.Windows.Forms.Padding(5);
            this.AuthenticatedProxyRadioButton.Name = "AuthenticatedProxyRadioButton";
            this.AuthenticatedProxyRadioButton.Size = new System.Drawing.Size(99, 19);
            this.AuthenticatedProxyRadioButton.TabIndex = 1;
            this.AuthenticatedProxyRadioButton.Text = "Authenticated";
            this.AuthenticatedProxyRadioButton.UseVisualStyleBackColor = true;
            this.AuthenticatedProxyRadioButton.CheckedChanged += new System.EventHandler(this.AuthenticatedProxyRadioButton_CheckedChanged);
            // 
            // textBoxProxyID
            // 
            this.textBoxProxyID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxProxyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxProxyID.Enabled = false;
            this.textBoxProxyID.ForeColor = System.Drawing.Color.Black;
            this.textBoxProxyID.Location = new System.Drawing.Point(146, 47);
            this.textBoxProxyID.Name = "textBoxProxyID";
            this.textBoxProxyID.Size = new System.Drawing.Size(264, 21);
            this.textBoxProxyID.TabIndex = 47;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(27, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 46;
            this.label2.Text = "Proxy ID:";
            // 
            // UnAuthenticatedProxyRadioButton
            // 
            this.UnAuthenticatedProxyRadioButton.AutoSize = true;
            this.UnAuthenticatedProxyRadioButton.Checked = true;
            this.UnAuthenticatedProxyRadioButton.ForeColor = System.Drawing.Color.Black;
            this.UnAuthenticatedProxyRadioButton.Location = new System.Drawing.Point(6, 5);
            this.UnAuthenticatedProxyRadioButton.Margin = new System.Windows.Forms.Padding(5);
            this.UnAuthenticatedProxyRadioButton.Name = "UnAuthenticatedProxyRadioButton";
            this.UnAuthenticatedProxyRadioButton.Size = new System.Drawing.Size(118, 19);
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
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(26, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 15);
            this.label1.TabIndex = 45;
            this.label1.Text = "Proxy Password:";
            // 
            // ProxyTypePanel
            // 
            this.ProxyTypePanel.Controls.Add(this.ntlmProxyRadioButton);
            this.ProxyTypePanel.Controls.Add(this.basicProxyRadioButton);
            this.ProxyTypePanel.Location = new System.Drawing.Point(226, 161);
            this.ProxyTypePanel.Margin = new System.Windows.Forms.Padding(5);
            this.ProxyTypePanel.Name = "ProxyTypePanel";
            this.ProxyTypePanel.Size = new System.Drawing.Size(258, 29);
            this.ProxyTypePanel.TabIndex = 43;
            // 
            // ntlmProxyRadioButton
            // 
            this.ntlmProxyRadioButton.AutoSize = true;
            this.ntlmProxyRadioButton.ForeColor = System.Drawing.Color.Black;
            this.ntlmProxyRadioButton.Location = new System.Drawing.Point(140, 5);
            this.ntlmProxyRadioButton.Margin = new System.Windows.Forms.Padding(5);
            this.ntlmProxyRadioButton.Name = "ntlmProxyRadioButton";
            this.ntlmProxyRadioButton.Size = new System.Drawing.Size(59, 19);
            this.ntlmProxyRadioButton.TabIndex = 23;
            this.ntlmProxyRadioButton.Text = "NTLM";
            this.ntlmProxyRadioButton.UseVisualStyleBackColor = true;
            // 
            // basicProxyRadioButton
            // 
            this.basicProxyRadioButton.AutoSize = true;
            this.basicProxyRadioButton.Checked = true;
            this.basicProxyRadioButton.ForeColor = System.Drawing.Color.Black;
            this.basicProxyRadioButton.Location = new System.Drawing.Point(26, 5);
            this.basicProxyRadioButton.Margin = new System.Windows.Forms.Padding(5);
            this.basicProxyRadioButton.Name = "basicProxyRadioButton";
            this.basicProxyRadioButton.Size = new System.Drawing.Size(55, 19);
            this.basicProxyRadioButton.TabIndex = 22;
            this.basicProxyRadioButton.TabStop = true;
            this.basicProxyRadioButton.Text = "Basic";
            this.basicProxyRadioButton.UseVisualStyleBackColor = true;
            // 
            // lblProxySettings
            // 
            this.lblProxySettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.lblProxySettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblProxySettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProxySettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblProxySettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProxySettings.ForeColor = System.Drawing.Color.Black;
            this.lblProxySettings.Location = new System.Drawing.Point(0, 0);
            this.lblProxySettings.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblProxySettings.Name = "lblProxySettings";
            this.lblProxySettings.Size = new System.Drawing.Size(610, 37);
            this.lblProxySettings.TabIndex = 42;
            this.lblProxySettings.Text = "Proxy Settings";
            this.lblProxySettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PortLabel
            // 
            this.PortLabel.AutoSize = true;
            this.PortLabel.ForeColor = System.Drawing.Color.Black;
            this.PortLabel.Location = new System.Drawing.Point(386, 201);
            this.PortLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Size = new System.Drawing.Size(32, 15);
            this.PortLabel.TabIndex = 40;
            this.PortLabel.Text = "Port:";
            // 
            // PacFileTextBox
            // 
            this.PacFileTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PacFileTextBox.ForeColor = System.Drawing.Color.Black;
            this.PacFileTextBox.Location = new System.Drawing.Point(73, 128);
            this.PacFileTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.PacFileTextBox.Name = "PacFileTextBox";
            this.PacFileTextBox.Size = new System.Drawing.Size(452, 21);
            this.PacFileTextBox.TabIndex = 39;
            this.PacFileTextBox.TextChanged += new System.EventHandler(this.PacFileTextBox_TextChanged);
            // 
            // PortTextBox
            // 
            this.PortTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PortTextBox.ForeColor = System.Drawing.Color.Black;
            this.PortTextBox.Location = new System.Drawing.Point(433, 199);
            this.PortTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.PortTextBox.Name = "PortTextBox";
            this.PortTextBox.Size = new System.Drawing.Size(92, 21);
            this.PortTextBox.TabIndex = 38;
            this.PortTextBox.TextChanged += new System.EventHandler(this.PortTextBox_TextChanged);
            this.PortTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PortTextBox_KeyPress);
            // 
            // ProxyLabel
            // 
            this.ProxyLabel.AutoSize = true;
            this.ProxyLabel.ForeColor = System.Drawing.Color.Black;
            this.ProxyLabel.Location = new System.Drawing.Point(70, 201);
            this.ProxyLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ProxyLabel.Name = "ProxyLabel";
            this.ProxyLabel.Size = new System.Drawing.Size(40, 15);
            this.ProxyLabel.TabIndex = 41;
            this.ProxyLabel.Text = "Proxy:";
            // 
            // ProxyTextBox
            // 
            this.ProxyTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ProxyTextBox.ForeColor = System.Drawing.Color.Black;
            this.ProxyTextBox.Location = new System.Drawing.Point(122, 199);
            this.ProxyTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.ProxyTextBox.Name = "ProxyTextBox";
            this.ProxyTextBox.Size = new System.Drawing.Size(215, 21);
            this.ProxyTextBox.TabIndex = 37;
            this.ProxyTextBox.TextChanged += new System.EventHandler(this.ProxyTextBox_TextChanged);
            // 
            // ManualProxyRadioButton
            // 
            this.ManualProxyRadioButton.AutoSize = true;
            this.ManualProxyRadioButton.ForeColor = System.Drawing.Color.Black;
            this.ManualProxyRadioButton.Location = new System.Drawing.Point(48, 165);
            this.ManualProxyRadioButton.Margin = new System.Windows.Forms.Padding(5);
            this.ManualProxyRadioButton.Name = "ManualProxyRadioButton";
            this.ManualProxyRadioButton.Size = new System.Drawing.Size(150, 19);
            this.ManualProxyRadioButton.TabIndex = 36;
            this.ManualProxyRadioButton.Text = "Manual Proxy Settings:";
            this.ManualProxyRadioButton.UseVisualStyleBackColor = true;
            this.ManualProxyRadioButton.CheckedChanged += new System.EventHandler(this.ManualProxyRadioButton_CheckedChanged);
            // 
            // pacFileUrlRadioButton
            // 
            this.pacFileUrlRadioButton.AutoSize = true;
            this.pacFileUrlRadioButton.ForeColor = System.Drawing.Color.Black;
            this.pacFileUrlRadioButton.Location = new System.Drawing.Point(48, 98);
            this.pacFileUrlRadioButton.Margin = new System.Windows.Forms.Padding(5);
            this.pacFileUrlRadioButton.Name = "pacFileUrlRadioButton";
            this.pacFileUrlRadioButton.Size = new System.Drawing.Size(216, 19);
            this.pacFileUrlRadioButton.TabIndex = 35;
            this.pacFileUrlRadioButton.Text = "Automatic proxy configuration URL:";
            this.pacFileUrlRadioButton.UseVisualStyleBackColor = true;
            this.pacFileUrlRadioButton.CheckedChanged += new System.EventHandler(this.pacFileUrlRadioButton_CheckedChanged);
            // 
            // UseIESettingsRadioButton
            // 
            this.UseIESettingsRadioButton.AutoSize = true;
            this.UseIESettingsRadioButton.Checked = true;
            this.UseIESettingsRadioButton.ForeColor = System.Drawing.Color.Black;
            this.UseIESettingsRadioButton.Location = new System.Drawing.Point(48, 69);
            this.UseIESettingsRadioButton.Margin = new System.Windows.Forms.Padding(5);
            this.UseIESettingsRadioButton.Name = "UseIESettingsRadioButton";
            this.UseIESettingsRadioButton.Size = new System.Drawing.Size(252, 19);
            this.UseIESettingsRadioButton.TabIndex = 34;
            this.UseIESettingsRadioButton.TabStop = true;
            this.UseIESettingsRadioButton.Text = "Use System Settings (recommend option)";
            this.UseIESettingsRadioButton.UseVisualStyleBackColor = true;
            this.UseIESettingsRadioButton.CheckedChanged += new System.EventHandler(this.UseIESettingsRadioButton_CheckedChanged);
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkRate = 0;
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // ProxySettingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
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
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ProxySettingView";
            this.Size = new System.Drawing.Size(610, 411);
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
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel AuthenticationTypePanel;
        private RadioButton AuthenticatedProxyRadioButton;
        private RadioButton UnAuthenticatedProxyRadioButton;
        private Panel ProxyTypePanel;
        private RadioButton ntlmProxyRadioButton;
        private RadioButton basicProxyRadioButton;
        private Label lblProxySettings;
        private Label PortLabel;
        private TextBox PacFileTextBox;
        private TextBox PortTextBox;
        private Label ProxyLabel;
        private TextBox ProxyTextBox;
        private RadioButton ManualProxyRadioButton;
        private RadioButton pacFileUrlRadioButton;
        private RadioButton UseIESettingsRadioButton;
        private TextBox textBoxProxyPassword;
        private TextBox textBoxProxyID;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Holds the per-field messages that ValidationErrors concatenates. Blinking is turned off
        /// in InitializeComponent.
        /// </summary>
        private ErrorProvider OptionsErrorProvider;

        /// <summary>
        /// Revalidates on every edit, so the error icon appears or clears as the user types.
        /// </summary>
        private void PacFileTextBox_TextChanged(object sender, EventArgs e)
        {
            ValidateProxySettings();
        }

        private void ProxyTextBox_TextChanged(object sender, EventArgs e)
        {
            ValidateProxySettings();
        }

        /// <summary>
        /// Runs after each accepted keystroke and after text set through ProxyPort.
        /// </summary>
        private void PortTextBox_TextChanged(object sender, EventArgs e)
        {
            ValidateProxySettings();
        }

        /// <summary>
        /// ValidateProxySettings checks only the PAC, proxy and port boxes, so this only refreshes
        /// those errors.
        /// </summary>
        private void proxyID_TextChanged(object sender, EventArgs e)
        {
            ValidateProxySettings();
        }

        /// <summary>
        /// As with the ID handler, the password content itself is not validated.
        /// </summary>
        private void proxyPassword_TextChanged(object sender, EventArgs e)
        {
            ValidateProxySettings();
        }
    }
}
