/*
 * Collects credentials to validate a user, showing either a password panel or an SSO panel with an
 * issuer, a .p12 certificate file and its password; the caller sets IsSSOEnabled, UserID and any
 * stored SSO values before showing the form, because the Load handler reads them to choose the
 * panel and the initial Validate state. Each SSO input's change handler re-checks the other two
 * inputs, so Validate becomes enabled only when the issuer, certificate and certificate password
 * are all non-empty. Both panels share one DMS admin flag and one tooltip.
 */
namespace Lanvivio.ConfigManagerUI.Views
{
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.LongPaths;
    using Lanvivio.ConfigManagerUI.Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ValidateUserForm : Form
    {
        /// <summary>
        /// Set when the tooltip is shown and cleared on MouseLeave, so repeated MouseHover events
        /// do not show it again while the pointer stays over the icon.
        /// </summary>
        private bool _dmsToolTipVisible;
        /// <summary>
        /// The tooltip hides itself after 7000 ms, but the visible flag stays set until MouseLeave.
        /// </summary>
        private readonly ToolTip _dmsToolTip = new ToolTip
        {
            AutoPopDelay = 7000,
            InitialDelay = 100,
            ReshowDelay = 500,
            ShowAlways = true,
        };

        /// <summary>
        /// Read only in the Load handler, so setting it after the form has loaded does not switch
        /// panels.
        /// </summary>
        private bool isSSOEnabled;

        #region Constructor

        public ValidateUserForm()
        {
            this.InitializeComponent();

            this.Text = Resources.VUF_Title;
            labelUserID.Text = Resources.VUF_UserIDLabel;
            labelPassword.Text = Resources.VUF_PasswordLabel;
            btnValidate.Text = Resources.VUF_ValidateBtn;
            btnCancel.Text = Resources.VUF_CancelBtn;
            labelIssuer.Text = Resources.VUF_Issuer;
            labelCertificatePath.Text = Resources.VUF_CertificatePath;
            labelCertificateInUse.Text = Resources.VUF_CertificateInUse;
            labelCertificatePassword.Text = Resources.VUF_CertificatePassword;
            lblWarning.Text = Resources.VUF_WarningMsg;

            // When DMS is enabled, both DMS check boxes share the same text and visibility.
            if (BusinessConfiguration.DMSEnabled())
            {
                chkDMSAdminUser.Text = checkBoxDMSAdminUser.Text = Resources.VUF_DMS_Admin_User;
                chkDMSAdminUser.Visible = checkBoxDMSAdminUser.Visible = true;
                pictureBoxDMSInfo.MouseHover += this.pictureBoxDMSInfo_MouseHover;
                pictureBoxDMSInfo.MouseLeave += this.pictureBoxDMSInfo_MouseLeave;

                this.pictureBoxSSODMSInfo.MouseHover += this.pictureBoxSSODMSInfo_MouseHover;
                this.pictureBoxSSODMSInfo.MouseLeave += this.pictureBoxSSODMSInfo_MouseLeave;
            }
            else
            {
                chkDMSAdminUser.Visible = pictureBoxDMSInfo.Visible = false;

                // When DMS is not enabled, we want to hide the Dms check box and info picture box (both of which are correlated to each other)
                this.checkBoxDMSAdminUser.Visible = this.pictureBoxSSODMSInfo.Visible = false;

                // Also, when DMS is not enabled we want to display and adjust other GUI elements (buttons) to new location and size (calibrated to their new max locaton after they are shifted upwards)
                Button buttonCancel = btnCancel, buttonSSOValidate = btnValidate;
                // The locals alias btnValidate and btnCancel on the password panel, not the SSO
                // panel fields of the same name. Both buttons move 46 pixels up, for example from
                // a Top of 250 to 204.
                buttonSSOValidate.Top = buttonCancel.Top = buttonSSOValidate.Top - 46;
                this.Height -= 24;
            }
        }

        #endregion Constructor

        #region Members

        /// <summary>
        /// Reads only the password panel's box, but writes both boxes so the two panels stay in
        /// step.
        /// </summary>
        public bool DMSAdminUserChecked
        {
            get { return this.chkDMSAdminUser.Checked; }
            set { this.chkDMSAdminUser.Checked = this.checkBoxDMSAdminUser.Checked = value; }
        }

        public bool DMSAdminUserCheckBoxEnabled
        {
            set { this.chkDMSAdminUser.Enabled = this.checkBoxDMSAdminUser.Enabled = value; }
        }

        public string UserID
        {
            // Writes both read-only user ID boxes so either panel shows the same user.
            set { this.textUserID.Text = this.textSSOUserID.Text = value; }
        }

        public bool IsSSOEnabled
        {
            set { this.isSSOEnabled = value; }
        }

        public string Password
        {
            get { return textPassword.Text; }
        }

        public string Issuer
        {
            get { return this.textIssuer.Text; }
            set { this.textIssuer.Text = value; }
        }

        public string CertificateInUse
        {
            get { return this.textCertificateInUse.Text; }
            // Also updates the file-name label, which buttonSSOValidate_Click copies back into
            // this property.
            set { this.textCertificateInUse.Text = this.labelCertificate.Text = value; }
        }

        public byte[] CertificateContent { get; set; }

        public string CertificatePassword
        {
            // Returns the text without surrounding whitespace, while the SSO enabling checks look
            // at the untrimmed text.
            get { return this.textCertificatePassword.Text.Trim(); }
            set { this.textCertificatePassword.Text = value; }
        }

        #endregion Members

        #region Events

        private void pictureBoxDMSInfo_MouseHover(object sender, EventArgs e)
        {
            if (this._dmsToolTipVisible)
            {
                return;
            }

            // The tooltip appears 11 pixels right of and 11 pixels below the icon's top-left
            // corner.
            this._dmsToolTip.Show(Resources.VUF_DMS_Admin_User_InfoPop, pictureBoxDMSInfo, 11, 11);
            this._dmsToolTipVisible = true;
        }

        private void pictureBoxDMSInfo_MouseLeave(object sender, EventArgs e)
        {
            this._dmsToolTipVisible = false;
            // Hiding against the form clears the tooltip wherever it was shown.
            this._dmsToolTip.Hide(this);
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            // Validate has DialogResult OK, so once any password is typed it closes the dialog
            // with OK.
            this.btnValidate.Enabled = this.textPassword.Text.Length > 0;
        }

        /// <summary>
        /// Lets the user pick a certificate file, shows its name, and loads its bytes into
        /// CertificateContent.
        /// </summary>
        private void buttonCerificatePath_Click(object sender, EventArgs e)
        {
            string certPath = string.Empty;

            try
            {
                this.openFileDialogCertificate.Reset();
                this.openFileDialogCertificate.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();
                this.openFileDialogCertificate.RestoreDirectory = true;
                this.openFileDialogCertificate.DefaultExt = "p12";
                this.openFileDialogCertificate.Filter = "Personal information files (*.p12)|*.*";
                if (this.openFileDialogCertificate.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                certPath = CommonUtilities.GetFullPathIO(this.openFileDialogCertificate.FileName);
            }
            catch (Exception ilcEx)
            {
                // The exception is handed to the shared handler before the user sees a load error.
                ILCException.HandleException(ilcEx);
                MessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.SSO_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrEmpty(certPath) == false)
            {
                // The extension is compared exactly, so only lowercase .p12 passes.
                if (Path.GetExtension(certPath) != ".p12")
                {
                    string errorMessage = Resources.VUF_InvalidCerificateFile;
                    MessageBox.Show(this, errorMessage, Resources.VUF_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Names over 20 characters are shortened for the label; a name already in
                // textCertificateInUse is kept, so only the label shows the new choice.
                if (Path.GetFileName(certPath).Length > 20)
                {
                    this.labelCertificate.Text = Truncate(Path.GetFileName(certPath), 15);
                    if (string.IsNullOrEmpty(this.textCertificateInUse.Text))
                    {
                        this.textCertificateInUse.Text = this.labelCertificate.Text;
                    }
                }
                else
                {
                    this.labelCertificate.Text = Path.GetFileName(certPath);
                    if (string.IsNullOrEmpty(this.textCertificateInUse.Text))
                    {
                        this.textCertificateInUse.Text = Path.GetFileName(certPath);
                    }
                }

                // The whole file is read into memory here and kept for the caller.
                var content = File.ReadAllBytes(certPath);
                this.CertificateContent = content;

                // Validate is enabled only if issuer and password are already filled; otherwise
                // focus moves to the password box so the user can complete it.
                if (!string.IsNullOrEmpty(this.textIssuer.Text) && !string.IsNullOrEmpty(this.textCertificatePassword.Text))
                {
                    this.buttonSSOValidate.Enabled = this.textCertificateInUse.Text.Length > 0;
                }
                else
                {
                    this.textCertificatePassword.Focus();
                }
            }
            else
            {
                // An empty resolved path leaves everything unchanged and returns focus to the
                // Choose File button.
                this.buttonCerificatePath.Focus();
            }
        }

        /// <summary>
        /// Keeps the first length characters and appends four dots plus the extension; for example
        /// "server-signing-certificate.p12" with length 15 gives "server-signing-.....p12". A
        /// source not longer than length yields an empty string, so the caller only passes names
        /// over 20 characters.
        /// </summary>
        public static string Truncate(string source, int length)
        {
            string truncatedString = string.Empty;
            if (source.Length > length)
            {
                truncatedString = source.Substring(0, length);
                truncatedString += "...." + Path.GetExtension(source);
            }

            return truncatedString;
        }

        /// <summary>
        /// Picks the panel from isSSOEnabled and resizes the form before centring it on its parent.
        /// </summary>
        private void ValidateUserForm_Load(object sender, EventArgs e)
        {
            if (this.isSSOEnabled == true)
            {
                this.Size = new Size(315, 400);
                this.panelValidateUser.Visible = false;
                this.panelSSOSetting.Visible = true;
                // Validate starts disabled and is enabled only if all three SSO values were
                // supplied before showing.
                this.buttonSSOValidate.Enabled = false;
                this.CenterToParent();
                if (!string.IsNullOrEmpty(this.textIssuer.Text) && !string.IsNullOrEmpty(this.textCertificatePassword.Text) && !string.IsNullOrEmpty(this.textCertificateInUse.Text))
                {
                    this.buttonSSOValidate.Enabled = true;
                }
            }
            else
            {
                this.Size = new Size(293, 310);
                this.panelValidateUser.Visible = true;
                this.panelSSOSetting.Visible = false;
                this.CenterToParent();
            }
        }

        private void pictureBoxSSODMSInfo_MouseHover(object sender, EventArgs e)
        {
            if (this._dmsToolTipVisible)
            {
                return;
            }

            // Uses the same flag and tooltip as the password panel's icon, so only one DMS tooltip
            // is shown at a time.
            this._dmsToolTip.Show(Resources.VUF_DMS_Admin_User_InfoPop, pictureBoxDMSInfo, 19, 17);
            this._dmsToolTipVisible = true;
        }

        private void pictureBoxSSODMSInfo_MouseLeave(object sender, EventArgs e)
        {
            this._dmsToolTipVisible = false;
            this._dmsToolTip.Hide(this);
        }

        /// <summary>
        /// Password, issuer and certificate handlers each require the other two fields to be
        /// non-empty; if they are not, Validate keeps its current state.
        /// </summary>
        private void textCertificatePassword_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.textIssuer.Text) && !string.IsNullOrEmpty(this.textCertificateInUse.Text))
            {
                this.buttonSSOValidate.Enabled = this.textCertificatePassword.Text.Length > 0;
            }
        }

        /// <summary>
        /// Copies the label's file name into CertificateInUse before closing; the button's
        /// DialogResult OK becomes the form's result.
        /// </summary>
        private void buttonSSOValidate_Click(object sender, EventArgs e)
        {
            this.CertificateInUse = this.labelCertificate.Text;
            this.CertificatePassword = this.textCertificatePassword.Text;
            this.Issuer = this.textIssuer.Text;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Mirrors the SSO check box into both boxes through the property; setting an unchanged
        /// Checked value raises no further CheckedChanged, so this does not loop.
        /// </summary>
        private void checkBoxDMSAdminUser_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxDMSAdminUser.Checked)
            {
                this.DMSAdminUserChecked = true;
            }
            else
            {
                this.DMSAdminUserChecked = false;
            }
        }

        private void textIssuer_TextChanged(object sender, EventArgs e)
        {
            // Only with a password and certificate present does the issuer's length decide
            // Validate; clearing the issuer disables it.
            if (!string.IsNullOrEmpty(this.textCertificatePassword.Text) && !string.IsNullOrEmpty(this.textCertificateInUse.Text))
            {
                this.buttonSSOValidate.Enabled = this.textIssuer.Text.Length > 0;
            }
        }
        #endregion Events
    }
}
