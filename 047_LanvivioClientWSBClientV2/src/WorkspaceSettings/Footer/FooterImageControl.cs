/*
 * Edits one footer image entry: a read-only path to a local image file picked through a file
 * dialog, plus an optional link URL shown in a second row. The control switches between a
 * collapsed height of 25, which shows only the path row, and an expanded height of 50, which also
 * shows the URL row. The Add URL, Browse/Replace and Test URL buttons are enabled or relabelled as
 * the two fields change. Edits are reported to the host through ImagePathChanged and
 * ImageUrlChanged, and the URL check is left to whoever handles ValidateURL and ValidateSave.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;

using Res = Lanvivio.Common.ILResources.ILResources;
using WSBRes = Lanvivio.Client.WSBClientV2.Properties.Resources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class FooterImageControl : UserControl
    {
        /// <summary>
        /// Ordinal shown in the labels; zero or a negative value means the unnumbered captions are
        /// used.
        /// </summary>
        private int imageNo = 0;

        #region Constructors
        public FooterImageControl()
        {
            InitializeComponent();
            this.ReplaceButton.Text = WSBRes.FIC_Browse;
            this.AddUrlButton.Text = WSBRes.FIC_AddURL;
            this.ImageLabel.Text = WSBRes.FIC_Image;
            this.ImageURLLabel.Text = WSBRes.FIC_ImageUrl;
            this.TestURLButton.Text = WSBRes.FIC_TestURL;
        }

        /// <summary>
        /// Prefills both fields; a non-empty URL expands the control at once by reusing the Add URL
        /// click handler, so the URL row is visible.
        /// </summary>
        public FooterImageControl(string imagePath, string imageUrl)
        {
            InitializeComponent();
            this.ReplaceButton.Text = WSBRes.FIC_Browse;
            this.AddUrlButton.Text = WSBRes.FIC_AddURL;
            this.ImageLabel.Text = WSBRes.FIC_Image;
            this.ImageURLLabel.Text = WSBRes.FIC_ImageUrl;
            this.TestURLButton.Text = WSBRes.FIC_TestURL;
            this.ImagePath = imagePath;
            this.ImageURL = imageUrl;

            if (!string.IsNullOrEmpty(imageUrl))
            {
                AddUrlButton_Click(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Properties
        public string ImagePath
        {
            get
            {
                return this.ImagePathTextEdit.Text;
            }
            set
            {
                this.ImagePathTextEdit.Text = value;
            }
        }

        public string ImageURL
        {
            get
            {
                return this.ImageURLTextEdit.Text;
            }
            set
            {
                this.ImageURLTextEdit.Text = value;
            }
        }

        /// <summary>
        /// A positive number, for example 2, is formatted into both captions through the numbered
        /// resource strings; zero or less restores the plain captions.
        /// </summary>
        public int ImageNo
        {
            get
            {
                return imageNo;
            }
            set
            {
                imageNo = value;
                if (imageNo <= 0)
                {
                    this.ImageLabel.Text = WSBRes.FIC_Image;
                    this.ImageURLLabel.Text = WSBRes.FIC_ImageUrl;
                }
                else
                {
                    this.ImageLabel.Text = string.Format(WSBRes.FIC_ImageWithNo, imageNo);
                    this.ImageURLLabel.Text = string.Format(WSBRes.FIC_ImageUrlWithNo, imageNo);
                }
            }
        }
        #endregion

        #region Events
        public event EventHandler<EventArgs> ImagePathChanged;

        public event EventHandler<EventArgs> ImageUrlChanged;

        /// <summary>
        /// Raised while the URL field validates; handlers set Status on the supplied
        /// StatusEventArgs, and a false Status keeps focus in the field.
        /// </summary>
        public event EventHandler<StatusEventArgs> ValidateURL;

        /// <summary>
        /// Raised after ValidateURL with the same arguments, so its handlers see the status that
        /// ValidateURL produced.
        /// </summary>
        public event EventHandler<StatusEventArgs> ValidateSave;
        #endregion

        #region Event Handlers
        /// <summary>
        /// Expands to 50 to reveal the URL row and disables itself, since the row is then already
        /// shown.
        /// </summary>
        private void AddUrlButton_Click(object sender, EventArgs e)
        {
            this.AddUrlButton.Enabled = false;
            this.Height = 50;
        }

        /// <summary>
        /// A non-empty path relabels Browse as Replace, and Add URL is offered only while the
        /// control is collapsed (height under 40, that is 25). Clearing the path disables Add URL
        /// again. ImagePathChanged is raised in both cases.
        /// </summary>
        private void ImagePathTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ImagePathTextEdit.Text))
            {
                this.ReplaceButton.Text = WSBRes.FIC_Replace;
                this.ImagePath = this.ImagePathTextEdit.Text;

                if (this.Height < 40)
                {
                    this.AddUrlButton.Enabled = true;
                }
            }
            else
            {
                this.ReplaceButton.Text = WSBRes.FIC_Browse;
                this.AddUrlButton.Enabled = false;
            }

            if (this.ImagePathChanged != null)
            {
                this.ImagePathChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The host is notified before the buttons are updated. Any non-empty URL enables Test URL
        /// and forces the expanded layout, so the URL row is shown.
        /// </summary>
        private void ImageURLTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (this.ImageUrlChanged != null)
            {
                this.ImageUrlChanged(this, EventArgs.Empty);
            }

            if (string.IsNullOrEmpty(this.ImageURLTextEdit.Text))
            {
                this.TestURLButton.Enabled = false;
            }
            else
            {
                this.TestURLButton.Enabled = true;

                this.AddUrlButton.Enabled = false;
                this.Height = 50;
            }
        }

        private void ReplaceButton_Click(object sender, EventArgs e)
        {
            OpenImageFileDialog();
        }

        /// <summary>
        /// Clears both the path and the URL and collapses the control back to its single-row height
        /// of 25.
        /// </summary>
        private void ImagePathTextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            this.ImagePathTextEdit.Text = null;
            this.ImageURLTextEdit.Text = null;
            this.Height = 25;
        }

        /// <summary>
        /// Lets the user pick one image file. The dialog does not check that the file exists, so
        /// the file is tested explicitly and ignored if it is absent. The size limit comes from the
        /// SplashImageMaxFileSize configuration value, and a missing, unparsable or non-positive
        /// value falls back to the built-in default. A file over the limit shows a message and
        /// leaves the path unchanged. Any exception goes to the shared handler and is reported as a
        /// load error.
        /// </summary>
        private void OpenImageFileDialog()
        {
            string file = string.Empty;
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Reset();
                dlg.Title = WSBRes.FIC_ChooseImage;
                dlg.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;
                dlg.Filter = WSBRes.FIC_ImageFilter;
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = false;
                dlg.ValidateNames = false;
                
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    file = CommonUtilities.GetFullPathIO(dlg.FileName);
                    if (LongPaths.File.Exists(file))
                    {
                        int maxImageFileSize = 0;
                        string maxImageFileSizeValue = BusinessConfiguration.GetConfigurationValue("SplashImageMaxFileSize");
                        if (!string.IsNullOrEmpty(maxImageFileSizeValue))
                        {
                            // On a parse failure TryParse leaves 0; for example "abc" yields 0,
                            // which the next check replaces with the default.
                            int.TryParse(maxImageFileSizeValue, out maxImageFileSize);
                        }

                        if (maxImageFileSize <= 0)
                        {
                            maxImageFileSize = 20971520; // 20MB
                        }

                        LongPaths.FileInfo fi = new LongPaths.FileInfo(file);
                        if (fi.Exists && fi.Length > maxImageFileSize)
                        {
                            string maxImageFileSizeString = CommonUtilities.BytesToString(maxImageFileSize);
                            ILMessageBox.Show(string.Format(WSBRes.FIC_MaxFileSizeMessage, maxImageFileSizeString), WSBRes.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        this.ImagePathTextEdit.Text = file;
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ILMessageBox.Show(Res.GetString("FileOpenSave_LoadError"), WSBRes.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ImageURLTextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            this.ImageURLTextEdit.Text = null;
        }

        private void TestURLButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ImageURLTextEdit.Text))
            {
                if (this.ImageURLTextEdit.Text.Contains("http://") ||
                    this.ImageURLTextEdit.Text.Contains("https://") ||
                    this.ImageURLTextEdit.Text.Contains("ftp://"))
                {
                    Process.Start(this.ImageURLTextEdit.Text);
                }
                else
                {
                    Process.Start("http://" + this.ImageURLTextEdit.Text);
                }
            }
        }

        /// <summary>
        /// Runs only when ValidateURL has a handler. A false status puts an error on the field,
        /// refocuses it and cancels validation so focus cannot leave; a true status clears the
        /// error. ValidateSave is raised afterwards with the same arguments, but only inside this
        /// branch.
        /// </summary>
        private void ImageURLTextEdit_Validating(object sender, CancelEventArgs e)
        {
            if (this.ValidateURL != null)
            {
                StatusEventArgs args = new StatusEventArgs();
                this.ValidateURL(this, args);
                if (!args.Status)
                {
                    this.dxErrorProvider1.SetError(this.ImageURLTextEdit, WSBRes.FIC_InvalidURLMessage);
                    this.ImageURLTextEdit.Focus();
                    e.Cancel = true;
                }
                else
                {
                    this.dxErrorProvider1.SetError(this.ImageURLTextEdit, string.Empty);
                }

                if (this.ValidateSave != null)
                {
                    this.ValidateSave(this, args);
                }
            }
        }
        #endregion

    }
}
