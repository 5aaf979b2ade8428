using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.XtraEditors;
using Lanvivio.Common;
using Lanvivio.Client.BaseUI.Messaging;
using System.IO;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Resources = Lanvivio.Client.WSBClientV2.Properties.Resources;
using LongPath = Lanvivio.Common.Utilities.LongPaths.Path;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    /// <summary>
    /// User control to user interation for footer images
    /// </summary>
    public partial class FooterImageControl : UserControl
    {
        /// <summary>
        /// Zero or less means the labels carry no number; a positive value is formatted into both
        /// labels.
        /// </summary>
        private int imageNo = 0;

        /// <summary>
        /// Use to get or set the image uploaded
        /// </summary>
        public string ImagePath
        {
            get
            {
                return ImagePathTextEdit.Text;
            }
            set
            {
                ImagePathTextEdit.Text = value;
            }
        }

        /// <summary>
        /// Use to get or set the URL attached to the image
        /// </summary>
        public string ImageURL
        {
            get
            {
                return ImageURLTextEdit.Text;
            }
            set
            {
                ImageURLTextEdit.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the image no on the user control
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

                 // Only positive numbers are shown. Zero or negative falls back to the plain
                 // labels, the same ones the constructors set.
                 if (imageNo > 0)
                 {
                     ImageLabel.Text = String.Format(Resources.FIC_ImageWithNo, imageNo);
                     ImageURLLabel.Text = String.Format(Resources.FIC_ImageUrlWithNo, imageNo);
                 }
                 else
                 {
                     ImageLabel.Text = Resources.FIC_Image;
                     ImageURLLabel.Text = Resources.FIC_ImageUrl;
                 }
            }
        
        }

        /// <summary>
        /// Event to indicate that there is a change in ImagePath.
        /// </summary>
        public event EventHandler<EventArgs> ImagePathChanged;

        /// <summary>
        /// Event to indicate that there is a change in Image URL.
        /// </summary>
        public event EventHandler<EventArgs> ImageUrlChanged;

        /// <summary>
        /// Event to indicate that the URL is going to by validated.
        /// </summary>
        public event EventHandler<StatusEventArgs> ValidateURL;

        /// <summary>
        /// Event to indicate that data is going to be saved.
        /// </summary>
        public event EventHandler<StatusEventArgs> ValidateSave;

        /// <summary>
        /// Initializes a new instance of the FooterImageControl class with no footer data.
        /// </summary>
        public FooterImageControl()
        {
            InitializeComponent();

            // Resource
            ReplaceButton.Text = Resources.FIC_Browse;
            AddUrlButton.Text = Resources.FIC_AddURL;
            ImageLabel.Text = Resources.FIC_Image;
            ImageURLLabel.Text = Resources.FIC_ImageUrl;
            TestURLButton.Text = Resources.FIC_TestURL;
        }

        /// <summary>
        /// Initializes a new instance of the FooterImageControl class with footer data.
        /// </summary>
        /// <param name="imagePath">The path to the footer image.</param>
        /// <param name="imageUrl">The url for the footer image.</param>
        public FooterImageControl(string imagePath, string imageUrl)
        {
            InitializeComponent();

            // Resource
            ReplaceButton.Text = Resources.FIC_Browse;
            AddUrlButton.Text = Resources.FIC_AddURL;
            ImageLabel.Text = Resources.FIC_Image;
            ImageURLLabel.Text = Resources.FIC_ImageUrl;
            TestURLButton.Text = Resources.FIC_TestURL;

            ImagePath = imagePath;
            ImageURL = imageUrl;

            // If there is a Url then display it.
            if (!string.IsNullOrEmpty(imageUrl))
            {
                // Calling the click handler directly expands the URL row, so a stored URL is
                // visible without the user pressing Add URL.
                AddUrlButton_Click(this, EventArgs.Empty);
            }
        }

        #region Events

        private void AddUrlButton_Click(object sender, EventArgs e)
        {
            AddUrlButton.Enabled = false;
            // Height holds the row state. 25 (the designer size) shows only the path row, and 50
            // also shows the URL row. Other handlers test Height < 40 to tell which one is
            // showing.
            Height = 50;
        }

        private void ImagePathTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ImagePathTextEdit.Text))
            {
                // Text is cleared
                ReplaceButton.Text = Resources.FIC_Browse;
                AddUrlButton.Enabled = false;
            }
            else
            {
                // Text is not cleared
                ReplaceButton.Text = Resources.FIC_Replace;
                ImagePath = ImagePathTextEdit.Text;

                // If the Image Path row is the first row then enable the Add URL button.
                if (Height < 40)
                {
                    AddUrlButton.Enabled = true;
                }
            }

            // Check if the changed event handler is assigned, if so then use it
            if (ImagePathChanged != null)
            {
                // Raised after the buttons are updated, both when the path is cleared and when it
                // is set.
                ImagePathChanged(this, EventArgs.Empty);
            }
        }

        private void ImageURLTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Check if the changed event handler is assigned, if so then use it
            if (ImageUrlChanged != null)
            {
                // Raised before the button state changes, so subscribers see the buttons as they
                // were.
                ImageUrlChanged(this, EventArgs.Empty);
            }

            if (string.IsNullOrEmpty(ImageURLTextEdit.Text))
            {
                // Text is cleared
                TestURLButton.Enabled = false;
            }
            else
            {
                // Text is not cleared and has a value
                TestURLButton.Enabled = true;
                // A non-empty URL expands the row the same way Add URL does. This includes one set
                // through ImageURL or the constructor.
                AddUrlButton.Enabled = false;
                Height = 50;
            }
        }

        private void ReplaceButton_Click(object sender, EventArgs e)
        {
            OpenImageFileDialog();
        }

        private void ImagePathTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Clearing the path also clears the URL and collapses to the single-row height of 25.
            // The EditValueChanged handlers then reset the buttons. This handler is wired to both
            // ButtonClick and ButtonPressed, so a press can run it twice; a second run changes
            // nothing.
            ImagePathTextEdit.Text = null;
            ImageURLTextEdit.Text = null;
            Height = 25;
        }

        private void OpenImageFileDialog()
        {
            string fileName = string.Empty;

            try
            {
                // Open file dialog.
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Reset();

                // Configure open file dialog
                dlg.Title = Resources.FIC_ChooseImage;
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;
                dlg.Filter = Resources.FIC_ImageFilter; 
                // With these checks off, the dialog returns whatever name was typed. The only
                // filter applied afterwards is the extension test below.
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = false;
                dlg.ValidateNames = false;

                // The dialog doesn't work for invalid file name. it is most like. it dosent show the dialog.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The chosen name is turned into a full path before it is shown or passed on.
                fileName = CommonUtilities.GetFullPathIO(dlg.FileName);
            }
            catch (Exception ex)
            {
                // Any failure leaves fileName empty, so nothing below runs after the error
                // message.
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ABV_Title,
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                StringComparison StrcmgType = StringComparison.InvariantCultureIgnoreCase;

                // Open the image
                string extension = LongPath.GetExtension(fileName);
                // Only .jpg and .gif are accepted, ignoring case. For example "LOGO.JPG" passes,
                // while ".jpeg" or any other extension leaves the current path unchanged.
                if (extension.Equals(".jpg", StrcmgType) ||
                    extension.Equals(".gif", StrcmgType))
                {
                    Cursor = Cursors.WaitCursor;

                    // Setting the text raises EditValueChanged, which switches the button to
                    // Replace and raises ImagePathChanged.
                    ImagePathTextEdit.Text = fileName;
                    Cursor = Cursors.Default;
                }
                else
                {
                    Cursor = Cursors.WaitCursor;
                   Cursor = Cursors.Default;
                }
            }
        }

        private void ImageURLTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            ImageURLTextEdit.Text = null;
        }

        private void TestURLButton_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(ImageURLTextEdit.Text))
            {
                if (ImageURLTextEdit.Text.Contains("http://") || ImageURLTextEdit.Text.Contains("https://") || 
                    ImageURLTextEdit.Text.Contains("ftp://"))
                {
                    // On .NET Framework, Process.Start with a URL hands it to the shell, which
                    // opens the default handler for that scheme.
                    Process.Start(ImageURLTextEdit.Text);
                }
                else
                {
                    Process.Start("http://" + ImageURLTextEdit.Text);
                }
            }
        }

        private void ImageURLTextEdit_Validating(object sender, CancelEventArgs e)
        {
            // Without a ValidateURL subscriber nothing is checked, and ValidateSave is not raised
            // either.
            if (ValidateURL != null)
            {

                // The subscriber reports its result through Status; false marks the URL invalid.
                StatusEventArgs statusEventArgs = new StatusEventArgs();
                ValidateURL(this, statusEventArgs);

                if (statusEventArgs.Status == false)
                {
                    dxErrorProvider1.SetError(this.ImageURLTextEdit, Resources.FIC_InvalidURLMessage);
                    ImageURLTextEdit.Focus();
                    // Cancelling keeps focus in the URL box until a subscriber accepts the value.
                    e.Cancel = true;
                }
                else
                {
                    dxErrorProvider1.SetError(ImageURLTextEdit, string.Empty);
                }

                // ValidateSave receives the same args after the URL result has been applied.
                if (ValidateSave != null)
                {
                    ValidateSave(this, statusEventArgs);
                }
            }
        }

        #endregion        
    }
}
