/*
 * Edits one numbered footer text and its optional URL, collapsing to a text-only row or expanding
 * to show the URL row through the control's Height. The edit handlers keep the add and test
 * buttons in step with what is typed and raise FooterTextChanged or FooterTextUrlChanged so the
 * owner can pick up new values. Opening a URL goes through StartWebUrl, which accepts only
 * absolute http, https or ftp addresses. URL validation is left to a ValidateEmail subscriber, and
 * its verdict is passed on to ValidateSave.
 */
using System;
using System.Windows.Forms;

// Platform references.
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    // The partial class of FooterTextControl.
    public partial class FooterTextControl : UserControl
    {
        #region "c'tor"

        /// <summary>
        /// The constructor of FooterTextControl.
        /// </summary>
        public FooterTextControl()
        {
            // The labels show the number 1 until FooterTextNo is assigned, although the backing
            // field stays 0 until then.
            InitializeComponent();
            this.AddUrlButton.Text = Resources.FTC_AddURL;
            this.TestURLButton.Text = Resources.FTC_TestURL;
            this.TextLabel.Text = String.Format(Resources.FTC_TextWithNo, 1);
            this.ImageURLLabel.Text = String.Format(Resources.FTC_TextUrlWithNo, 1);
        }

        /// <summary>
        /// The constructor of FooterTextControl.
        /// </summary>
        public FooterTextControl(string footerText, string footerTextUrl)
        {
            InitializeComponent();
            this.AddUrlButton.Text = Resources.FTC_AddURL;
            this.TestURLButton.Text = Resources.FTC_TestURL;
            this.TextLabel.Text = String.Format(Resources.FTC_TextWithNo, 1);
            this.ImageURLLabel.Text = String.Format(Resources.FTC_TextUrlWithNo, 1);
            // These go through the editor properties, so the editors must exist first, which
            // InitializeComponent guarantees.
            this.FooterText = footerText;
            this.FooterTextURL = footerTextUrl; 
        }

        #endregion

        #region "Public Properties"

        /// <summary>
        /// Backing value for FooterTextNo; only the setter changes it, and it is used solely to
        /// format the two labels.
        /// </summary>
        int footerTextNo = 0;

        /// <summary>
        /// The FooterTextNo property.
        /// </summary>
        public int FooterTextNo
        {
            set
            {
                // Both labels are reformatted from the same number, so for a value of 3 each
                // resource format string receives 3.
                this.footerTextNo = value;
                this.TextLabel.Text = String.Format(Resources.FTC_TextWithNo, this.footerTextNo);
                this.ImageURLLabel.Text = String.Format(Resources.FTC_TextUrlWithNo, this.footerTextNo);
            }
            get
            {
                return this.footerTextNo;
            }
        }

        /// <summary>
        /// The FooterText property.
        /// </summary>
        public string FooterText
        {
            set
            {
                // No field is kept; the editor text is the only store, so the getter returns
                // whatever the user has typed.
                this.FooterTextEdit.Text = value;
            }
            get
            {
                return this.FooterTextEdit.Text;
            }
        }

        /// <summary>
        /// The FooterTextURL property.
        /// </summary>
        public string FooterTextURL
        {
            set
            {
                this.TextURLTextEdit.Text = value;
            }
            get
            {
                return this.TextURLTextEdit.Text;
            }
        }
        #endregion

        #region "Private Events"

        private void AddUrlButton_Click(object sender, EventArgs e)
        {
            this.AddUrlButton.Enabled = false;
            // A height of 50 reveals the URL row placed at y 26, and disabling the button stops a
            // second expansion.
            this.Height = 50;
        }

        private void FooterTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.FooterTextEdit.Text))
            {
                // A height under 40 means the control is still collapsed at its designed 25, so
                // Add URL is only offered while the URL row is hidden.
                if (this.Height < 40)
                {
                    this.AddUrlButton.Enabled = true;
                }
            }
            else
            {
                // An empty text cannot carry a URL, so adding one is blocked.
                this.AddUrlButton.Enabled = false;
            }
            this.RequestFooterTextChanged();
        }

        private void FooterTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.FooterTextEdit.Text = null;
            // The event fires after the text is cleared but before the URL is, so listeners still
            // see the old URL at that point.
            this.RequestFooterTextChanged();
            this.TextURLTextEdit.Text = null;
            // Collapsing back to 25 hides the URL row that was just emptied.
            this.Height = 25;
        }

        private void TextURLTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the URL is cleared; the height is left as it was.
            this.TextURLTextEdit.Text = null;
            this.RequestFooterTextUrlChanged();
        }

        private void TestURLButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.TextURLTextEdit.Text))
            {
                // The check uses Contains rather than a prefix test, so any address holding one of
                // these markers is passed on unchanged.
                if (this.TextURLTextEdit.Text.Contains("http://") || this.TextURLTextEdit.Text.Contains("https://") || this.TextURLTextEdit.Text.Contains("ftp://"))
                {
                    StartWebUrl(this.TextURLTextEdit.Text);
                }
                else
                {
                    StartWebUrl("http://" + this.TextURLTextEdit.Text);
                }
            }
        }

        private void TextURLTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Any non-empty URL forces the expanded height and enables testing; emptying it only
            // disables the test button and keeps the height.
            this.RequestFooterTextUrlChanged();
            if (!string.IsNullOrEmpty(this.TextURLTextEdit.Text))
            {
                this.TestURLButton.Enabled = true;
                this.AddUrlButton.Enabled = false;
                this.Height = 50;
            }
            else
            {
                this.TestURLButton.Enabled = false;
            }
        }

        #endregion "Private Events"

        #region "Public Event"

        public event EventHandler<EventArgs> FooterTextChanged;
        public event EventHandler<EventArgs> FooterTextUrlChanged;
        public event EventHandler<StatusEventArgs> ValidateEmail;
        public event EventHandler<StatusEventArgs> ValidateSave;

        #endregion

        #region "Non-Event methods"

        private void RequestFooterTextUrlChanged()
        {
            // With no subscribers the delegate is null, so the check avoids a
            // NullReferenceException.
            if (this.FooterTextUrlChanged != null)
            {
                this.FooterTextUrlChanged(this, EventArgs.Empty);
            }
        }

        private void RequestFooterTextChanged()
        {
            if (this.FooterTextChanged != null)
            {
                this.FooterTextChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens the given address only when it is an absolute web or ftp address.
        /// </summary>
        /// <param name="url">The address to open.</param>
        private static void StartWebUrl(string url)
        {
            Uri uri;
            // Addresses that fail to parse as absolute or use another scheme are ignored silently,
            // so nothing is started.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp))
            {
                System.Diagnostics.Process.Start(url);
            }
        }

        #endregion "Non-Event methods"

        #region "KeyDown"
        /// <summary>
        /// Handles FooterTextEdit KeyPress event.
        /// </summary>
        /// <param name="sender">Reference to the object on which event was raised.</param>
        /// <param name="e">This event arg object that has key data.</param>
        private void FooterTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// Handles FooterTextEdit KeyDown event.
        /// </summary>
        /// <param name="sender">Reference to the object on which event was raised.</param>
        /// <param name="e">This event arg object that has key data.</param>
        private void FooterTextEdit_KeyDown(object sender, KeyEventArgs e)
        {

        }
        #endregion
        #region Email validation

        /// <summary>
        /// URL editor field validation.
        /// </summary>
        /// <param name="sender">Control which raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void TextURLTextEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Without a ValidateEmail subscriber no validation happens, and neither the error mark
            // nor ValidateSave is touched.
            if (this.ValidateEmail != null)
            {
                StatusEventArgs statusEventArgs = new StatusEventArgs();

                this.ValidateEmail(this, statusEventArgs);
                // The subscriber reports its verdict by setting Status on the shared args object.
                if (!statusEventArgs.Status)
                {
                    this.dxErrorProvider1.SetError(this.TextURLTextEdit, Properties.Resources.FIC_InvalidURLMessage);
                    this.TextURLTextEdit.Focus();
                    // Cancelling the Validating event keeps focus in the URL editor until the
                    // value is accepted.
                    e.Cancel = true;
                }
                else
                {
                    // An empty message clears any earlier error mark.
                    this.dxErrorProvider1.SetError(this.TextURLTextEdit, string.Empty);
                }
                #region Raise ValidateSave Event

                if (this.ValidateSave != null)
                {
                    // The same args object is passed on, so ValidateSave sees the status set by
                    // ValidateEmail and is raised whether the URL was valid or not.
                    this.ValidateSave(this, statusEventArgs);
                }
                #endregion "Raise ValidateSave Event"
            }
        }

        #endregion "Email validation"
    }
}
