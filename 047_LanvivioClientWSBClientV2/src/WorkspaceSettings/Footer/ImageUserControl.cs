/*
 * Shows a footer image. When a URL is supplied, the picture gets a hand cursor, and a click opens
 * the URL with the shell.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class ImageUserControl : UserControl
    {
        string imageURL;

        public ImageUserControl()
        {
            InitializeComponent();
        }

        public ImageUserControl(string imageURL, Image currentImage)
        {
            InitializeComponent();
            CurrentPictureBox.Image = currentImage;
            this.imageURL = imageURL;

            if (!string.IsNullOrEmpty(imageURL))
            {
                CurrentPictureBox.Cursor = Cursors.Hand;
            }
            else
            {
                CurrentPictureBox.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Does nothing for a null or empty URL, so an image created with the parameterless
        /// constructor does not react to clicks.
        /// </summary>
        private void CurrentPictureBox_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(imageURL))
            {
                Process.Start(imageURL);
            }
        }
    }
}
