/*
 * Lets the user choose what a split job reads from (a Word or PDF file, or a folder of existing
 * files) and edit the PDF split settings held on a TemplateFileUIObject. Assigning
 * DistributionType decides which layout groups are shown and which dialog Browse opens. Assigning
 * CurrentFile refreshes the editors from the object and then rebinds templateFileBindingSource, so
 * the bound spin editors and labels read and write that object. In shared mode, any chosen path
 * must have the same drive root as SharedModeLocation. Set DistributionType before CurrentFile,
 * because PopulateValues branches on the current distribution type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    /// <summary>
    /// TemplateFileControl
    /// </summary>
    public partial class TemplateFileControl : XtraUserControl
    {
        /// <summary>
        /// The object being edited. Null means nothing is loaded: PopulateValues clears the path
        /// and disables both page editors.
        /// </summary>
        private TemplateFileUIObject currentFile;
        /// <summary>
        /// None matches no case in UpdateVisibity, so assigning it only applies the reset at the
        /// top of that method.
        /// </summary>
        private DistributionType distributionType = DistributionType.None;
        /// <summary>
        /// When true, browse selections are checked by ValidateFileForSharedMode against the drive
        /// root of sharedModeLocation.
        /// </summary>
        bool sharedMode = false;
        string sharedModeLocation = String.Empty;
        /// <summary>
        /// DelimiterTextEdit_EditValueChanged sets this true just before validation, and
        /// ShowErrorMessage sets it false. The new delimiter is stored only if it is still true
        /// after validation returns.
        /// </summary>
        private bool validNewDelimiterName = false;
        /// <summary>
        /// Remembered so that PopulateValues can re-apply it to the page editors when equal-pages
        /// splitting is selected.
        /// </summary>
        private bool enableSelections = false;
        /// <summary>
        /// Static, so one value is shared by every instance. OpenTemplateFileDialog writes it for
        /// any accepted file, whatever the distribution type.
        /// </summary>
        public static string selectedPDFFilePath = string.Empty;

        /// <summary>
        /// DistributionType
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DistributionType DistributionType
        {
            // Re-runs UpdateVisibity on every assignment, even of the same value. It does not
            // repopulate values from CurrentFile.
            set
            {
                this.distributionType = value;
                UpdateVisibity(value);
            }
            get { return this.distributionType; }
        }

        /// <summary>
        /// CurrentFile
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TemplateFileUIObject CurrentFile
        {
            // Every assignment, including the same object again, calls PopulateValues and rebinds
            // the editors.
            set
            {
                this.currentFile = value;
                this.PopulateValues();
            }
            get { return this.currentFile; }
        }

        /// <summary>
        /// FilePath
        /// </summary>
        public string FilePath
        {
            // Reads the file dialog's FileNames, not the text box. It returns null until a file
            // has been picked, and it does not reflect typed paths or folder choices.
            get
            {
                return GetSelectedFilePath();
            }
            set
            {
                // The dialog directory set here is overwritten by OpenTemplateFileDialog before
                // the dialog is shown.
                this.templatePathTextEdit.Text = value;
                this.templateFileDialog.InitialDirectory = value;
                this.templateFileDialog.RestoreDirectory = true;
            }
        }       

        /// <summary>
        /// TemplateFileControl
        /// </summary>
        public TemplateFileControl()
        {
            InitializeComponent();
            this.templateViewLayoutControl.AllowCustomizationMenu = false;

            // Resource strings replace the captions written in the designer.
            this.browseButton.Text = Resources.TV_Browse;
            this.LearnMoreLinkEdit.Text = Resources.TV_LearnMore;
            this.ItemForLearnMore.Text = Resources.TV_SplitHint;

            this.EqualPagesCheckEdit.Text = Resources.TV_EqualPages;
            this.VariableLengthCheckEdit.Text = Resources.TV_DifferentPageLengths;

            this.DelimiterHintLabel.Text = Resources.TV_DelimiterHint;

            // Stays disabled until PopulateValues finds variable-length splitting selected for a
            // PDF.
            this.DelimiterTextEdit.Enabled = false;
        }

        /// <summary>
        /// browseButton_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseButton_Click(object sender, EventArgs e)
        {            
            // Only ByExistingFiles browses for a folder. Every other type, None included, opens
            // the file dialog configured by UpdateVisibity.
            if (this.distributionType == DistributionType.ByExistingFiles)
            {
                OpenFolderDialog();
            }
            else
            {
                OpenTemplateFileDialog();
            }
        }

        /// <summary>
        /// OpenFolderDialog
        /// </summary>
        private void OpenFolderDialog()
        {
            // Cancelling returns with nothing changed. Unauthorized-access, null-argument and
            // directory-not-found errors are shown as warnings, and any other exception propagates
            // to the caller.
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();

                fbd.Description = Resources.TV_ExistingFilesSelectionTitle;
                fbd.ShowNewFolderButton = true;
                fbd.RootFolder = Environment.SpecialFolder.Desktop;

                //Show the FolderBrowserDialog.
                if (fbd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The chosen path is normalized first, so the existence test and the shared-mode
                // drive comparison both use the full path.
                string selectedFolder = CommonUtilities.GetFullPathIO(fbd.SelectedPath);

                if (LongPaths.Directory.Exists(selectedFolder))
                {
                    string selectedPath = selectedFolder;                    

                    // On a drive mismatch, ValidateFileForSharedMode has already reopened this
                    // dialog and handled the new choice, so this outer call must stop here.
                    if (sharedMode == true && !ValidateFileForSharedMode(selectedPath, LongPaths.Path.GetPathRoot(SharedModeLocation), true))
                    {
                        return;
                    }
                    this.Cursor = Cursors.WaitCursor;
                    this.Cursor = Cursors.Default;

                    // Each time a folder is chosen it is listed again, so the count and the Excel
                    // link match the folder as it is now.
                    LongPaths.FileInfo[] files = (new LongPaths.DirectoryInfo(selectedPath)).GetFiles();

                    // Null is counted as zero. For example, a folder holding 3 files formats
                    // TV_FileCount with 3.
                    this.FileCountLabel.Text = String.Format(Resources.TV_FileCount, files == null ? 0 : files.Length);
                    this.templatePathTextEdit.Text = selectedPath;

                    if (currentFile != null)
                    {
                        // ErrorMessage is read after this assignment, so any error the object
                        // records for the new path is shown below.
                        this.currentFile.FilePath = selectedPath;
                    }
                    
                    // The Excel file-name link appears only when the folder has at least one file;
                    // an empty folder hides it again.
                    if (files != null && files.Length > 0)
                    {
                        this.GenerateExcelLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                    else
                    {
                        this.GenerateExcelLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    }
                }

                // Checked whether or not a folder was assigned above.
                if (currentFile != null && !string.IsNullOrEmpty(currentFile.ErrorMessage))
                {
                    ILMessageBox.Show(currentFile.ErrorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (UnauthorizedAccessException dae)
            {
                ILMessageBox.Show(dae.Message, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ArgumentNullException anule)
            {
                ILMessageBox.Show(anule.Message, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (DirectoryNotFoundException ex)
            {
                ILMessageBox.Show(ex.Message, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// OpenTemplateFileDialog
        /// </summary>
        private void OpenTemplateFileDialog()
        {
            // Stays empty if the dialog is cancelled or fails, and then no path is assigned below.
            String selectedFile = String.Empty;
            try
            {
                if (sharedMode == true)
                {
                    // In shared mode, browsing starts at the drive root of SharedModeLocation, the
                    // same root the selection is later checked against.
                    this.templateFileDialog.InitialDirectory = LongPaths.Path.GetPathRoot(SharedModeLocation);
                }
                else
                {
                    this.templateFileDialog.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();
                }
                this.templateFileDialog.Multiselect = false;
                this.templateFileDialog.RestoreDirectory = true;
                // With the existence and name checks turned off, the dialog hands back the file
                // name as entered.
                this.templateFileDialog.CheckFileExists = false;
                this.templateFileDialog.CheckPathExists = false;
                this.templateFileDialog.ValidateNames = false;

                //Show the file dialog
                if (this.templateFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                selectedFile = CommonUtilities.GetFullPathIO(this.templateFileDialog.FileName);
            }
            catch (Exception ex)
            {
                // Any failure while preparing or showing the dialog, or while normalizing the
                // name, is logged and reported with a generic load error, and nothing is assigned.
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return; // Exit
            }

            if (!String.IsNullOrEmpty(selectedFile))
            {
                // As in OpenFolderDialog, a mismatch has already reopened this dialog through
                // ValidateFileForSharedMode, so this call ends here.
                if (sharedMode == true && !ValidateFileForSharedMode(selectedFile, LongPaths.Path.GetPathRoot(SharedModeLocation), false))
                {
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                this.templatePathTextEdit.Text = selectedFile;
                if (currentFile != null)
                {
                    this.currentFile.FilePath = selectedFile;
                }
                // Updated after the text box and the object, and only for a non-empty path that
                // passed the shared-mode check.
                selectedPDFFilePath = selectedFile;
                this.Cursor = Cursors.Default;
            }

            // Runs even when no file was selected.
            if (currentFile != null && !string.IsNullOrEmpty(currentFile.ErrorMessage))
            {
                ILMessageBox.Show(currentFile.ErrorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ValidateFileForSharedMode
        /// </summary>
        /// <param name="selectedFile"></param>
        /// <param name="sharedModeDrive"></param>
        /// <param name="validateFolder"></param>
        /// <returns></returns>
        private bool ValidateFileForSharedMode(string selectedFile, string sharedModeDrive, bool validateFolder)
        {
            // Path roots are compared after ToUpper, so "d:\" and "D:\" count as equal. Returns
            // true only on a match. On a mismatch it shows the error, reopens the same kind of
            // dialog (folder or file) as a nested call, and returns false.
            if (LongPaths.Path.GetPathRoot(selectedFile).ToUpper() != sharedModeDrive.ToUpper())
            {                
                DialogResult result = ILMessageBox.Show(string.Format(Resources.DFV_SharedModeInvalidLocation, sharedModeDrive), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The box offers only OK, so any result other than Cancel leads to the dialog
                // being reopened.
                if (DialogResult.Cancel != result)
                {
                    if (validateFolder)
                    {
                        OpenFolderDialog();
                    }
                    else
                    {
                        this.OpenTemplateFileDialog();
                    }
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clearing the flag stops a running DelimiterTextEdit_EditValueChanged from storing the
        /// delimiter, but only if this is called during its ValidateDelimiterString call. It then
        /// shows an error tip under the delimiter box.
        /// </summary>
        public void ShowErrorMessage(string errorMessage)
        {
            validNewDelimiterName = false;
            this.ShowSuperTip(errorMessage, Resources.TV_InValidDelimiter, this.DelimiterTextEdit, true);
        }
        /// <summary>
        /// GetSelectedFilePath
        /// </summary>
        /// <returns></returns>
        private string GetSelectedFilePath()
        {
            // Returns the first selected name, or null when the dialog has no selection.
            string[] selectedFilesNamesList = this.templateFileDialog.FileNames;

            if (selectedFilesNamesList == null || selectedFilesNamesList.Length < 1)
            {
                return null;
            }

            return selectedFilesNamesList[0];
        }

        /// <summary>
        /// PopulateValues
        /// </summary>
        private void PopulateValues()
        {
            // With no object, the path and file count are cleared and both page editors are
            // disabled.
            if (this.currentFile == null)
            {
                this.templatePathTextEdit.Text = "";
                this.pagesComboBox.Enabled = false;
                this.startPageComboBox.Enabled = false;
                FileCountLabel.Text = string.Empty;
            }

            else
            {
                // The file count is refreshed only for ByExistingFiles with a non-empty path. A
                // path that is not an existing directory counts as 0.
                if (string.IsNullOrEmpty(currentFile.FilePath))
                {
                    FileCountLabel.Text = string.Empty;
                }
                else if (distributionType == DistributionType.ByExistingFiles)
                {
                    LongPaths.FileInfo[] files = null;
                    if (LongPaths.Directory.Exists(currentFile.FilePath))
                    {
                        LongPaths.DirectoryInfo directory = new LongPaths.DirectoryInfo(currentFile.FilePath);
                        if (directory != null && directory.Exists)
                        {
                            files = directory.GetFiles();
                        }
                    }
                    FileCountLabel.Text = String.Format(Resources.TV_FileCount, files == null ? 0 : files.Length); 
                }
                // A file with at least one page enables the page editors and bounds them. A
                // 12-page PDF, for example, allows start pages 1 to 12, and the pages-per-document
                // editor is capped at MaxPagesAllowedInEachDocument. With no pages, the path text
                // is cleared.
                if (currentFile.TotalPages >= 1)
                {
                    this.startPageComboBox.Enabled = true;
                    this.pagesComboBox.Enabled = true;

                    this.startPageComboBox.Properties.MinValue = 1;
                    this.startPageComboBox.Properties.MaxValue = currentFile.TotalPages;
                    this.pagesComboBox.Properties.MinValue = 1;
                    this.pagesComboBox.Properties.MaxValue = currentFile.MaxPagesAllowedInEachDocument;
                }
                else
                {
                    this.templatePathTextEdit.Text = "";
                    this.pagesComboBox.Enabled = false;
                    this.startPageComboBox.Enabled = false;
                }
            }

            // For ByPDF, the enabled state set above is overridden here. Variable-length splitting
            // disables both page editors; equal pages enables them only when enableSelections is
            // true.
            if (currentFile != null && this.distributionType == DistributionType.ByPDF)
            {
                // An empty delimiter shows placeholder text. The key, click and change handlers
                // treat that exact text as "no value".
                if (string.IsNullOrEmpty(currentFile.DelimiterString))
                {
                    DelimiterTextEdit.Text = Resources.TV_EnterDelimiter;
                }

                // Any SplitType other than EqualPages checks the variable-length radio. The
                // CheckedChanged handlers fired by these assignments leave SplitType unchanged
                // when it is EqualPages or SplitByDelimiter.
                if (currentFile.SplitType == SplittingOptions.EqualPages)
                {
                    this.EqualPagesCheckEdit.Checked = true;
                    VariableLengthCheckEdit.Checked = false;
                }
                else
                {
                    VariableLengthCheckEdit.Checked = true;
                    this.EqualPagesCheckEdit.Checked = false;
                }

                if (VariableLengthCheckEdit.Checked)
                {
                    DelimiterTextEdit.Enabled = true;
                    startPageComboBox.Enabled = false;
                    pagesComboBox.Enabled = false;
                }
                else
                {
                    DelimiterTextEdit.Enabled = false;
                    startPageComboBox.Enabled = enableSelections;
                    pagesComboBox.Enabled = enableSelections;
                }
                // The tip is hidden unless there is a delimiter error and delimiter splitting is
                // selected, so an error tip already showing stays visible.
                if (string.IsNullOrEmpty(currentFile.DelimiterError) || currentFile.SplitType != SplittingOptions.SplitByDelimiter)
                {
                    this.newNametoolTipController.HideHint();
                }
            }
            else             
            {
                this.newNametoolTipController.HideHint();
            }
            // Rebinding comes last, after the page ranges are set, so the bound editors show the
            // object's values within the new limits. A null object unbinds them.
            templateFileBindingSource.DataSource = this.currentFile;
        }

        /// <summary>
        /// FillComboBoxValues
        /// </summary>
        /// <param name="comboBoxEdit"></param>
        /// <param name="totalPages"></param>
        private void FillComboBoxValues(ComboBoxEdit comboBoxEdit, int totalPages)
        {
            // Fills the list with 1 to totalPages; for example, 3 gives items 1, 2 and 3. A null
            // box or a count below 1 leaves the existing items in place.
            if (comboBoxEdit == null || totalPages < 1) { return; }

            comboBoxEdit.Properties.Items.Clear();
            for (int i = 1; i <= totalPages; i++)
            {
                comboBoxEdit.Properties.Items.Add(i);
            }
        }

        /// <summary>
        /// UpdateVisibity
        /// </summary>
        /// <param name="distributionType"></param>
        private void UpdateVisibity(DistributionType distributionType)
        {
            // Resets the shared parts, then customizes them per type. Only ByPDF shows the
            // delimiter group. Only ByExistingFiles shows the file count and relabels the file
            // label as a folder. The Excel group always stays hidden here; OpenFolderDialog shows
            // it once a folder with files is chosen.
            this.fileLabel.Text = Resources.TV_FileName;
            this.GenerateExcelLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.PDFDelimiterControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            //Reset the controls here and then change to page controls/ hidden controls as per the Distribution Type.
            switch (distributionType)
            {
                case DistributionType.ByWord:
                    this.templateHeaderLabel.Text = Resources.TV_WordHeader;
                    this.templateHeaderLabel.Appearance.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.WordDoc;
                    this.startPageComboBox.Visible = false;
                    this.pagesComboBox.Visible = false;
                    this.templateSettingsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.templateFileDialog.Title = Resources.TV_WordDialogTitle;
                    this.templateFileDialog.Filter = Resources.TV_WordFilter;
                    this.ItemForFileCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    break;
                case DistributionType.ByPDF:
                    this.templateHeaderLabel.Text = Resources.TV_PdfHeader;
                    this.templateHeaderLabel.Appearance.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.PdfDoc;
                    this.startPageComboBox.Visible = true;
                    this.pagesComboBox.Visible = true;
                    this.templateSettingsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.templateFileDialog.Title = Resources.TV_PdfSearchDialogTitle;
                    this.templateFileDialog.Filter = Resources.TV_PdfFilter;
                    this.ItemForFileCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.PDFDelimiterControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;                    
                    break;
                case DistributionType.ByPDFWithDelimiter:
                    this.templateHeaderLabel.Text = Resources.TV_PdfHeader;
                    this.templateHeaderLabel.Appearance.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.PdfDoc;
                    this.startPageComboBox.Visible = false;
                    this.pagesComboBox.Visible = false;
                    this.templateSettingsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.templateFileDialog.Title = Resources.TV_PdfDelimeterDialogTitle;
                    this.templateFileDialog.Filter = Resources.TV_PdfFilter;
                    this.ItemForFileCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    break;
                case DistributionType.ByExistingFiles:
                    this.fileLabel.Text = Resources.TV_Folder;
                    this.templateHeaderLabel.Text = Resources.TV_SelectSourceFolder;
                    this.templateHeaderLabel.Appearance.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.FolderClosed;
                    this.startPageComboBox.Visible = false;
                    this.pagesComboBox.Visible = false;
                    this.templateSettingsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.templateFileDialog.Title = Resources.TV_ExistingFilesSelectionTitle;
                    this.ItemForFileCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.ItemForGenerateExcel.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.ExcelDoc;
                    this.GenerateExcelHyperlinkEdit.Text = Resources.TV_GenerateExcelWithFileNames;
                    break;
                default:
                    break;
            }            
        }

        /// <summary>
        /// TemplateFileControl_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TemplateFileControl_Load(object sender, EventArgs e)
        {
            // Editors start disabled with a 1 to 1 range. Load runs when the control is first
            // shown, so a CurrentFile assigned before then has its bounds and enabled state
            // overwritten here.
            startPageComboBox.Properties.MinValue = 1;            
            pagesComboBox.Properties.MinValue = 1;
            startPageComboBox.Properties.MaxValue = 1;            
            pagesComboBox.Properties.MaxValue = 1;
            this.pagesComboBox.Enabled = false;
            this.startPageComboBox.Enabled = false;
        }

        /// <summary>
        /// bindingList_ListChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void bindingList_ListChanged(object sender, ListChangedEventArgs args)
        {
            // Only added items trigger a refresh; other list changes are ignored.
            if (args.ListChangedType == ListChangedType.ItemAdded)
            {
                this.PopulateValues();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableSelections
        {
            // Write-only. A page editor is enabled only when the flag is true, a file is loaded,
            // and that file's SplitType is EqualPages.
            set
            {
                this.enableSelections = value;
                startPageComboBox.Enabled = enableSelections && currentFile != null && currentFile.SplitType == SplittingOptions.EqualPages;
                pagesComboBox.Enabled = enableSelections && currentFile != null && currentFile.SplitType == SplittingOptions.EqualPages;
            }            
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SharedMode
        {
            get { return sharedMode; }
            set { sharedMode = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SharedModeLocation
        {
            get { return sharedModeLocation; }
            set { sharedModeLocation = value; }
        }

        private void GenerateExcelHyperlinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Building the Excel list is left to the object; with no object loaded, the click does
            // nothing.
            if (currentFile != null)
            {
                currentFile.DownloadFileNamesToExcel();
            }
        }

        private void VariableLengthCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The radios have different RadioGroupIndex values, so the editor does not uncheck one
            // when the other is checked. This handler only maps its own state to SplitType
            // (checked gives SplitByDelimiter, unchecked gives EqualPages) and does not change
            // which editors are enabled.
            if (currentFile != null && currentFile.SplitType == SplittingOptions.SplitByDelimiter)
            {
                return;
            }
            if (currentFile != null)
            {
                currentFile.SplitType = VariableLengthCheckEdit.Checked ? SplittingOptions.SplitByDelimiter : SplittingOptions.EqualPages;
            }            
        }

        private void EqualPagesCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The mirror of the variable-length handler: checked gives EqualPages, unchecked gives
            // SplitByDelimiter. The early return skips writing a value that is already set.
            if (currentFile != null && currentFile.SplitType == SplittingOptions.EqualPages)
            {
                return;
            }
            if (currentFile != null)
            {
                currentFile.SplitType = EqualPagesCheckEdit.Checked ? SplittingOptions.EqualPages : SplittingOptions.SplitByDelimiter;
            }            
        }

        private void DelimiterTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The first key press removes the placeholder, so typing starts in an empty box.
            if (DelimiterTextEdit.Text == Resources.TV_EnterDelimiter)
            {
                DelimiterTextEdit.Text = string.Empty;
            }

            // Backspace (character code 8) is always allowed. Any other character that is not a
            // letter or digit is suppressed, so spaces and punctuation cannot be typed.
            if ((int)e.KeyChar == 8) { return; }
            if (!(char.IsLetter(e.KeyChar) || char.IsNumber(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        private void DelimiterTextEdit_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void DelimiterTextEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }

        private void DelimiterTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Both the placeholder and empty text are ignored, so clearing the box leaves the
            // object's last stored delimiter as it was.
            if (DelimiterTextEdit.Text == Resources.TV_EnterDelimiter)
            {
                return;
            }
            if (string.IsNullOrEmpty(DelimiterTextEdit.Text))
            {
                return;
            }

            validNewDelimiterName = true;
            if (currentFile != null)
            {
                // The object checks the text. It is stored below only if validNewDelimiterName is
                // still true afterwards, which is also when the tip is hidden.
                currentFile.ValidateDelimiterString(DelimiterTextEdit.Text);
            }
            if (validNewDelimiterName)
            {
                if (currentFile != null)
                {
                    this.newNametoolTipController.HideHint();
                    currentFile.DelimiterString = DelimiterTextEdit.Text;
                }
            }
        }

        private void DelimiterTextEdit_Leave(object sender, EventArgs e)
        {
            // Putting the placeholder back on an empty box keeps PopulateValues, the key handlers
            // and the change handler in agreement about what "no delimiter" looks like.
            if (string.IsNullOrEmpty(DelimiterTextEdit.Text))
            {
                DelimiterTextEdit.Text = Resources.TV_EnterDelimiter;
            }
        }

        private void DelimiterTextEdit_Click(object sender, EventArgs e)
        {
            // Clicking into the box clears the placeholder, just as the first key press does.
            if (DelimiterTextEdit.Text == Resources.TV_EnterDelimiter)
            {
                DelimiterTextEdit.Text = string.Empty;
            }            
        }

        private void ShowSuperTip(string message, string title, Control controlToShowTitle, bool isError)
        {
            // Builds a two-part tip (title and message) with an error or help icon, and shows it
            // at the bottom left of the given control. It closes on click or after 25000 ms, that
            // is 25 seconds. The controller is reconfigured on every call.
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            toolTipTitleItem1.Text = title;

            ToolTipItem toolTipItem1 = new ToolTipItem();
            toolTipItem1.Text = message;

            toolTipTitleItem1.Image = isError ? Resources.error : Resources.help_icon;

            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs();
            SuperToolTip superToolTip1 = new SuperToolTip();
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            args.SuperTip = superToolTip1;
            args.ToolTipType = ToolTipType.SuperTip;
            args.ToolTipLocation = ToolTipLocation.BottomLeft;
            newNametoolTipController.CloseOnClick = DefaultBoolean.True;
            newNametoolTipController.AutoPopDelay = 25000;
            newNametoolTipController.ToolTipLocation = ToolTipLocation.BottomLeft;
            newNametoolTipController.ShowHint(args, controlToShowTitle);            
        }

        private void LearnMoreLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // The control stays disabled while the modal help dialog is open and is enabled again
            // after the dialog closes.
            this.Enabled = false;
            HelpView helpView = new HelpView();
            helpView.CurrentHelpType = HelpType.Separate;
            helpView.ShowDialog(this);
            this.Enabled = true;
        }
        /// <summary>
        /// Called when the control loses focus or changes visibility, so a delimiter tip does not
        /// stay on screen after the control is left or hidden.
        /// </summary>
        public void HideToolTipHint()
        {
            if (newNametoolTipController != null)
            {
                newNametoolTipController.HideHint();
            }
        }
        private void TemplateFileControl_Leave(object sender, EventArgs e)
        {
            HideToolTipHint();
        }

        private void TemplateFileControl_VisibleChanged(object sender, EventArgs e)
        {
            HideToolTipHint();
        }
    }
}
