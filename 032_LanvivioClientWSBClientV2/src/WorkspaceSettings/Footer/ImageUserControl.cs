using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class ImageUserControl : UserControl
    {
        #region "Private Member Variables"
        // The URL opened when the image is clicked.
        private string imageURL;
        #endregion

        #region "Constructor"
        
        /// <summary>
        /// Constructor method.
        /// </summary>
        public ImageUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor method.
        /// </summary>
        /// <param name="imageURL">Image URL.</param>
        /// <param name="currentImage">Image.</param>
        public ImageUserControl(string imageURL, Image currentImage)
        {
            InitializeComponent();
            this.CurrentPictureBox.Image = currentImage;
            this.imageURL = imageURL;
            // The hand cursor marks the image as clickable only when a URL is given. The
            // parameterless constructor leaves the URL null, so that image never opens anything.
            if (!String.IsNullOrEmpty(imageURL))
            {
                this.CurrentPictureBox.Cursor = Cursors.Hand;
            }
            else
            {
                this.CurrentPictureBox.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region "Private Events"

        /// <summary>
        /// CurrentPictureBox Click event {handle control click}.
        /// </summary>
        /// <param name="sender">Control which raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void CurrentPictureBox_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(imageURL))
            { 
                Uri uri;
                // Only absolute http, https and ftp addresses are passed to the shell; anything
                // else makes the click do nothing.
                if (Uri.TryCreate(imageURL, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp))
                {
                    System.Diagnostics.Process.Start(imageURL);
                }
            }
        }

        #endregion
    }
}
