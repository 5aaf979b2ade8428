/*
 * Shows one footer text as a label with a tooltip of the full text. When a URL is given, the label
 * is drawn blue with a hand cursor and opens the URL with the shell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class TextPreviewControl : UserControl
    {
        string previewTextURL;

        public TextPreviewControl()
        {
            InitializeComponent();
        }

        public TextPreviewControl(string previewText, string previewTextURL)
        {
            InitializeComponent();
            PreviewTextLabel.Text = previewText;

            // The label sizes itself to its text, so this compares the text width with the
            // control's current width. For example, a 200-pixel label makes the control 250 wide,
            // while an 80-pixel label leaves it at a fixed 125.
            if (PreviewTextLabel.Width > this.Width)
            {
                this.Width = PreviewTextLabel.Width + 50;
            }
            else
            {
                this.Width = 125;
            }
            toolTip1.SetToolTip(PreviewTextLabel, previewText);
            if (!string.IsNullOrEmpty(previewTextURL))
            {
                PreviewTextLabel.ForeColor = Color.Blue;
                this.previewTextURL = previewTextURL;
                PreviewTextLabel.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Handles both single and double clicks, and opens the URL only when one was supplied.
        /// </summary>
        private void PreviewTextLabel_DoubleClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(previewTextURL))
            {
                System.Diagnostics.Process.Start(previewTextURL);
            }
        }
    }
}
