using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class TextPreviewControl : UserControl
    {
        #region "Private Member Variables"
        // The URL opened when the preview text is clicked.
        private string previewTextURL;
        #endregion


        #region "Constructor"
        /// <summary>
        /// The Constructor.
        /// </summary>
        public TextPreviewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="previewText">The preview text.</param>
        /// <param name="previewTextURL">The preview text URL.</param>
        public TextPreviewControl(string previewText, string previewTextURL)
        {
            InitializeComponent();
            this.PreviewTextLabel.Text = previewText;
            // The label auto-sizes to its text, while the control starts 150 wide. Wider text gets
            // a 50 margin, so a 200-wide label gives a width of 250. Otherwise the width is fixed
            // at 125.
            if (PreviewTextLabel.Width > this.Width)
            {
                this.Width = PreviewTextLabel.Width + 50;
            }
            else
            {
                this.Width = 125;
            }
            // The full text is also given as a tooltip, because the control's width may cut it
            // off.
            this.toolTip1.SetToolTip(PreviewTextLabel, previewText);
            // Without a URL the label keeps its default color and cursor and previewTextURL stays
            // null, so clicks do nothing.
            if (!string.IsNullOrEmpty(previewTextURL))
            {
                this.PreviewTextLabel.ForeColor = Color.Blue;
                this.previewTextURL = previewTextURL;
                this.PreviewTextLabel.Cursor = Cursors.Hand;
            }
        }
        #endregion

        #region "Private Events"

        /// <summary>
        /// Clicking on the PreviewTextLabel will open the respective URL.
        /// </summary>
        /// <param name="sender">Control which raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void PreviewTextLabel_DoubleClick(object sender, EventArgs e)
        {
            // This handler is wired to both Click and DoubleClick, so a single click already opens
            // the address. Only absolute http, https or ftp addresses are started.
            if (!string.IsNullOrEmpty(this.previewTextURL))
            {
                Uri uri;
                if (Uri.TryCreate(previewTextURL, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp))
                {
                    System.Diagnostics.Process.Start(previewTextURL);
                }
            }
        }
        #endregion
    }
}
