/*
 * Lets the user pick a local file for upload, shows its name, directory, size and timestamps, and
 * checks it before the wizard may continue. The constructor builds the designer layout, swaps in
 * localized texts and creates the tab's presenter. Clicking the editor's Browse button opens a
 * file dialog, writes the chosen full path into the read-only editor, fills the property labels
 * and runs ValidateSelectedFile. Validation writes any message through ErrorMessage, which mirrors
 * it into the red label. On success it passes the path to the parent wizard's presenter; either
 * way it raises EnableNext with the result.
 */
namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views
{
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Lanvivio.Client.BaseUI.Messaging;
    using Lanvivio.Client.WSBClientV2.Properties;
    using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces;
    using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;
    using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using File = Lanvivio.Common.Utilities.LongPaths.File;
    using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;
    using Path = Lanvivio.Common.Utilities.LongPaths.Path;

    public partial class SelectLocalFileView : XtraUserControl, ISelectFileTab
    {
        /// <summary>
        /// The wizard hosting this step; its presenter receives the chosen path once validation
        /// passes.
        /// </summary>
        private IUploadDocumentWizard m_parent;
        private SelectFileTabPresenter m_presenter;
        /// <summary>
        /// Empty means no validation message is pending, which IsValidFileSelected requires.
        /// </summary>
        private string errorMessage = string.Empty;

        public SelectLocalFileView(IUploadDocumentWizard parentView)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the resource strings replace the designer's
            // default texts, including the Browse button caption.
            this.InitializeResources();
            this.m_parent = parentView;
            this.m_presenter = new SelectFileTabPresenter(this);
        }

        private void InitializeResources()
        {
            this.fileToCopyLabel.Text = Resources.LFT_SelectFileToCopy;
            this.fileNameTextLabel.Text = Resources.LFT_FileName;
            this.directoryTextLabel.Text = Resources.LFT_Directory;
            this.fileSizeTextLabel.Text = Resources.LFT_FileSize;
            this.lastModeifiedTextLabel.Text = Resources.LFT_LastModified;
            this.CreatedOnTextLabel.Text = Resources.LFT_CreatedOn;
            this.editbtnSearch.Properties.Buttons[0].Caption = Resources.SFT_Browse;
        }

        #region ISelectFileTab Members
        public IUploadDocumentWizard ParentView
        {
            get
            {
                return this.m_parent;
            }
        }

        public ITabBasePresenter Presenter
        {
            get
            {
                return this.m_presenter;
            }
        }

        public string StepName
        {
            get
            {
                return Resources.LFT_StepName;
            }
        }

        public string StepDescription
        {
            get
            {
                return Resources.LFT_StepName;
            }
        }

        public bool IsValidFileSelected
        {
            get
            {
                bool result = false;
                // Recomputed on every read instead of cached: the path must still name an existing
                // file now, so a file deleted after selection reads as invalid even with no error
                // message.
                if (!string.IsNullOrEmpty(this.editbtnSearch.Text) && File.Exists(this.editbtnSearch.Text) && string.IsNullOrEmpty(this.ErrorMessage))
                {
                    result = true;
                }
                return result;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }

            set
            {
                // The label is updated in the same step, so what is shown always matches the
                // stored message.
                this.errorMessage = value;
                this.lblError.Text = this.errorMessage;
            }
        }
        #endregion

        private void editbtnSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string filePath = string.Empty;
            try
            {
                // Reset drops options left from an earlier use of the same dialog before they are
                // set again below.
                this.openFileDlg.Reset();
                this.openFileDlg.RestoreDirectory = true;
                // With existence and name checks off, the dialog can return a path to a missing
                // file; the File.Exists check below then hides the property panel and validation
                // disables Next.
                this.openFileDlg.CheckFileExists = false;
                this.openFileDlg.CheckPathExists = false;
                this.openFileDlg.ValidateNames = false;

                if (this.openFileDlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The editor and all later checks use this full path, not the dialog's raw file
                // name.
                filePath = CommonUtilities.GetFullPathIO(this.openFileDlg.FileName);
            }
            catch (Exception exc)
            {
                // Any failure while showing the dialog or resolving the path is reported here and
                // leaves the previous selection and labels unchanged.
                ILCException.HandleException(exc);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ABV_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            if (!string.IsNullOrEmpty(filePath))
            {
                this.editbtnSearch.Text = filePath;

                if (!string.IsNullOrEmpty(this.editbtnSearch.Text))
                {
                    // Name and directory are filled even for a missing file, though the panel
                    // holding them stays hidden in that case.
                    this.fileNameValueLabel.Text = Path.GetFileName(filePath);
                    this.directoryValueLabel.Text = Path.GetDirectoryName(filePath);
                    if (File.Exists(filePath))
                    {
                        FileInfo fileInfo = new FileInfo(filePath);
                        this.fileSizeValueLabel.Text = CommonUtilities.BytesToString(fileInfo.Length);
                        this.lastModifiedValueLabel.Text = File.GetLastWriteTime(filePath).ToString();
                        this.createdOnValueLabel.Text = File.GetCreationTime(filePath).ToString();
                        this.pnlFileProperties.Visible = true;
                    }
                    else
                    {
                        this.pnlFileProperties.Visible = false;
                    }
                    this.ValidateSelectedFile();
                }
            }
        }

        private void ValidateSelectedFile()
        {
            // Cleared first so a message from an earlier selection does not remain after a good
            // new one.
            this.ErrorMessage = string.Empty;
            bool isValid = true;
            if (!string.IsNullOrEmpty(this.editbtnSearch.Text) && File.Exists(this.editbtnSearch.Text))
            {
                var fileInfo = new FileInfo(this.editbtnSearch.Text);
                // A zero-byte file fails validation and gets its own message.
                if (fileInfo.Length <= 0)
                {
                    this.ErrorMessage = Resources.LFT_ZeroByte_Error;
                    isValid = false;
                }

                // Checked only while still valid, so at most one message is shown; for example a
                // file named .notes.txt gives .notes, which starts with a dot and is rejected.
                if (isValid && Path.GetFileNameWithoutExtension(this.editbtnSearch.Text).StartsWith("."))
                {
                    this.ErrorMessage = Resources.LFT_StartDot_Error;
                    isValid = false;
                }
            }
            else
            {
                // A missing file disables Next without setting any message.
                isValid = false;
            }

            if (isValid)
            {
                // The wizard receives the path only when validation succeeds; after a failed check
                // it keeps the value set earlier, if any.
                this.ParentView.Presenter.InputDocumentPath = this.editbtnSearch.Text;
                if (this.EnableNext != null)
                {
                    this.EnableNext(this, new StatusEventArgs(true));
                }
            }
            else
            {
                if (this.EnableNext != null)
                {
                    this.EnableNext(this, new StatusEventArgs(false));
                }
            }
        }

        public event EventHandler<StatusEventArgs> EnableNext;

        public event EventHandler<StatusEventArgs> EnableBack;

        public event EventHandler<StatusEventArgs> EnableImport;
    }
}
