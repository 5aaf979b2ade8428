/*
 * Lets the user pick one GIF or JPEG file for a footer image and shows its file name. Picks and
 * removals are reported through ControlImageChanged with null event args. During browsing, the
 * file is checked against a size limit read from business configuration before it is accepted. The
 * other properties are plain storage for the owner, and ImageData is reset here only by the close
 * link.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class SelectImageControl : UserControl
    {
        public event EventHandler<EventArgs> ControlImageChanged;


        public string SelectedImagePath { get; set; }

        public byte[] ImageData { get; set; }

        public long ImageId { get; set; }

        public int OrderNumber { get; set; }
        
        /// <summary>
        /// Shows the given title as is and also stores it as SelectedImagePath, so that property
        /// may hold a title rather than a browsed path.
        /// </summary>
        public void SetImageTitle(string imageTitle)
        {
            SelectedImagePath = imageTitle;
            lblImageName.Text = imageTitle;
        }

        public  string ImageURLPath { get; set; }

        public string ImageURL { get; set; }

        public SelectImageControl()
        {
            InitializeComponent();
            btnBrowse.Text = Resources.FSV_BrowseFiles;
        }

        /// <summary>
        /// Removes the selection, including ImageData, and notifies listeners, which Clear does not
        /// do.
        /// </summary>
        private void lnkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectedImagePath = string.Empty;
            lblImageName.Text = string.Empty;
            ImageData = null; 
            if (ControlImageChanged != null)
            {
                ControlImageChanged.Invoke(this, null);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            selectImageDialog.Title = Resources.FSV_BrowseSelectImageFile;
            selectImageDialog.Filter = @"Image files|*.gif;*.jpg";
            selectImageDialog.CheckFileExists = true;
            selectImageDialog.CheckPathExists = true;
            selectImageDialog.Multiselect = false; 
            selectImageDialog.FileName = string.Empty;

            if (selectImageDialog.ShowDialog() == DialogResult.OK)
            {
                // The existence and size checks use the normalized full path, but the path stored
                // below is the dialog's own FileName.
                string strPathName = CommonUtilities.GetFullPathIO(selectImageDialog.FileName);
                if (LongPaths.File.Exists(strPathName))
                {
                    // The limit comes from SplashImageMaxFileSize. A missing, non-numeric, zero or
                    // negative value falls back to 20971520 bytes, which is 20 × 1024 × 1024.
                    int maxFileLength = 0;

                            //get the max file length
                            string maxLen = BusinessConfiguration.GetConfigurationValue("SplashImageMaxFileSize");
                            //failover if failed to get value
                            if (!string.IsNullOrEmpty(maxLen))
                            {
                                int.TryParse(maxLen, out maxFileLength);
                            }
                            if (maxFileLength <= 0)
                            {
                                maxFileLength = 20971520;
                            }
                            LongPaths.FileInfo file = new LongPaths.FileInfo(strPathName);
                            // A file over the limit is rejected with a message that shows the
                            // limit in readable units, and the previous selection stays as it was.
                            if (file.Exists && file.Length > maxFileLength)
                            {
                                string friendlyMaxFileLen = CommonUtilities.BytesToString(maxFileLength);
                                ILMessageBox.Show(string.Format(Resources.FIC_MaxFileSizeMessage, friendlyMaxFileLen), Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return;
                            }
                    SelectedImagePath = selectImageDialog.FileName;
                    lblImageName.Text = Path.GetFileName(SelectedImagePath);
                    if (ControlImageChanged != null)
                    {
                        ControlImageChanged.Invoke(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Resets only the path and label: ImageData is kept and ControlImageChanged is not raised.
        /// </summary>
        public void Clear()
        {
            SelectedImagePath = string.Empty;
            lblImageName.Text = string.Empty;
        }
    }
}
