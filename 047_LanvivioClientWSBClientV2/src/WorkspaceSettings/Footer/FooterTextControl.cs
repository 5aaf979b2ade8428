/*
 * Edits one numbered footer text and its optional link. The control is 25 pixels tall with only
 * the text row, or 50 pixels tall to show the URL row beneath it. Text edits raise
 * FooterTextChanged and URL edits raise FooterTextUrlChanged for the owner. Subscribers to
 * ValidateEmail decide whether the URL is valid, and ValidateSave receives their result. The
 * current height also acts as a state flag: Add URL is enabled only while the control is collapsed
 * and the footer text is not empty.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class FooterTextControl : UserControl
    {
        /// <summary>
        /// Backing value for FooterTextNo; both labels show number 1 until that property is set.
        /// </summary>
        int footerTextNo;

        public event EventHandler<EventArgs> FooterTextChanged;
        public event EventHandler<EventArgs> FooterTextUrlChanged;
        public event EventHandler<StatusEventArgs> ValidateEmail;
        public event EventHandler<StatusEventArgs> ValidateSave;

        public FooterTextControl()
        {
            InitializeComponent();
            AddUrlButton.Text = Resources.FTC_AddURL;
            TestURLButton.Text = Resources.FTC_TestURL;
            TextLabel.Text = string.Format(Resources.FTC_TextWithNo, 1);
            ImageURLLabel.Text = string.Format(Resources.FTC_TextUrlWithNo, 1); 
        }

        /// <summary>
        /// Fills both boxes through the public properties after the captions are localized.
        /// </summary>
        public FooterTextControl(string footerText, string footerTextUrl)
        {
            InitializeComponent();
            AddUrlButton.Text = Resources.FTC_AddURL;
            TestURLButton.Text = Resources.FTC_TestURL;
            TextLabel.Text = string.Format(Resources.FTC_TextWithNo, 1);
            ImageURLLabel.Text = string.Format(Resources.FTC_TextUrlWithNo, 1); 
            this.FooterText = footerText;
            this.FooterTextURL = footerTextUrl;
        }

        public int FooterTextNo
        {
            get
            {
                return footerTextNo;
            }
            // Re-formats both localized captions so they carry the new number instead of the
            // default 1.
            set
            {
                footerTextNo = value;
                TextLabel.Text = string.Format(Resources.FTC_TextWithNo, footerTextNo);
                ImageURLLabel.Text = string.Format(Resources.FTC_TextUrlWithNo, footerTextNo); 
            }
        }

        public string FooterText
        {
            get
            {
                return FooterTextEdit.Text;
            }
            set
            {
                FooterTextEdit.Text = value;
            }
        }

        public string FooterTextURL
        {
            get
            {
                return TextURLTextEdit.Text;
            }
            set
            {
                TextURLTextEdit.Text = value;
            }
        }

        /// <summary>
        /// Expanding to two rows reveals the URL box and test button, which sit below the first
        /// row. Add URL stays disabled while expanded because text edits only re-enable it below 40
        /// pixels.
        /// </summary>
        private void AddUrlButton_Click(object sender, EventArgs e)
        {
            AddUrlButton.Enabled = false;
            Height = 50;
        }

        private void FooterTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(FooterTextEdit.Text))
            {
                // A height under 40 means the URL row is hidden, so Add URL is offered only then.
                if (this.Height < 40)
                {
                    AddUrlButton.Enabled = true;
                }
            }
            else
            {
                AddUrlButton.Enabled = false;
            }
            RequestFooterTextChanged();
        }

        /// <summary>
        /// The delete button resets the whole entry: it clears the footer text and the URL and
        /// collapses the control back to one row.
        /// </summary>
        private void FooterTextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FooterTextEdit.Text = null;
            RequestFooterTextChanged();
            TextURLTextEdit.Text = null;
            Height = 25;
        }

        private void TextURLTextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            TextURLTextEdit.Text = null;
            RequestFooterTextUrlChanged();
        }

        private void TestURLButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TextURLTextEdit.Text))
            {
                if (TextURLTextEdit.Text.Contains("http://") || TextURLTextEdit.Text.Contains("https://") ||
                    TextURLTextEdit.Text.Contains("ftp://"))
                {
                    Process.Start(TextURLTextEdit.Text);
                }
                else
                {
                    Process.Start("http://" + TextURLTextEdit.Text);
                }
            }
        }

        /// <summary>
        /// A non-empty URL forces the expanded layout and disables Add URL, so the URL row stays
        /// visible while it holds text. Clearing the URL only disables the test button and leaves
        /// the height unchanged.
        /// </summary>
        private void TextURLTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            RequestFooterTextUrlChanged();

            if (string.IsNullOrEmpty(TextURLTextEdit.Text))
            {
                TestURLButton.Enabled = false;
            }
            else
            {
                TestURLButton.Enabled = true;
                AddUrlButton.Enabled = false;
                Height = 50;
            }
        }

        /// <summary>
        /// Raises the event with EventArgs.Empty, and only when a handler is attached.
        /// </summary>
        void RequestFooterTextUrlChanged()
        {
            if (FooterTextUrlChanged != null)
            {
                FooterTextUrlChanged.Invoke(this, EventArgs.Empty);
            }
        }

        void RequestFooterTextChanged()
        {
            if (FooterTextChanged != null)
            {
                FooterTextChanged.Invoke(this, EventArgs.Empty);
            }
        }

        private void FooterTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void FooterTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Runs only when ValidateEmail has a subscriber, which sets Status on a fresh
        /// StatusEventArgs. If Status is false, the invalid-URL error is shown, focus returns to
        /// the box and the cancel keeps focus from leaving it. If Status is true, the error is
        /// cleared. The same args then go to ValidateSave, so its listener sees the same verdict.
        /// </summary>
        private void TextURLTextEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ValidateEmail != null)
            {
                StatusEventArgs status = new StatusEventArgs();
                ValidateEmail(this, status);
                if (!status.Status)
                {
                    dxErrorProvider1.SetError(TextURLTextEdit, Resources.FIC_InvalidURLMessage);
                    TextURLTextEdit.Focus();
                    e.Cancel = true;
                }
                else
                {
                    dxErrorProvider1.SetError(TextURLTextEdit, string.Empty);
                }

                if (ValidateSave != null)
                    ValidateSave(this, status);
            }
        }
    }
}
