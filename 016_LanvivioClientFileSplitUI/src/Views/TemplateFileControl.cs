/*
 * Lets the user choose the source for a file split: a folder of files when the distribution type
 * is Letter, otherwise a single file picked through an OpenFileDialog. For FlatFile it also offers
 * a choice between equal page ranges and splitting at a delimiter string. Setting DistributionType
 * rearranges the layout through UpdateVisibity. Setting CurrentFile copies the
 * TemplateFileUIObject into the controls through PopulateValues and then into the designer's
 * binding source, which binds the path box, file name label, first page and pages-per-document
 * spinners to that object. Browse, radio and delimiter handlers write back into the same object.
 * PopulateValues branches on distributionType, so set DistributionType before CurrentFile.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Microsoft.Win32.SafeHandles;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class TemplateFileControl : XtraUserControl
    {
        /// <summary>
        /// The object being edited. It may be null, and every handler checks for null before
        /// touching it.
        /// </summary>
        private TemplateFileUIObject currentFile;
        /// <summary>
        /// Decides between the folder browser and the file dialog, and which layout groups
        /// PopulateValues and UpdateVisibity show.
        /// </summary>
        private DistributionType distributionType;
        /// <summary>
        /// When true, each browse result must share its path root with SharedModeLocation, or it is
        /// rejected by ValidateFileForSharedMode.
        /// </summary>
        private bool sharedMode;
        private string sharedModeLocation;
        /// <summary>
        /// Set to true just before CurrentFile.ValidateDelimiterString runs and cleared by
        /// ShowErrorMessage. The delimiter is committed only if it is still true afterwards, so a
        /// ShowErrorMessage call made during that validation blocks the commit.
        /// </summary>
        private bool validNewDelimiterName;
        /// <summary>
        /// Kept so PopulateValues can reapply the spinner enabled state in equal-pages mode after
        /// EnableSelections was set.
        /// </summary>
        private bool enableSelections;
        
        /// <summary>
        /// Static, so one value is shared by every instance. It is set only by
        /// OpenTemplateFileDialog, to the full path of a file that passed the shared-mode check;
        /// folder selections leave it unchanged.
        /// </summary>
        public static string selectedPDFFilePath = null;

        /// <summary>
        /// Hidden serialization keeps the Windows Forms designer from writing this runtime value
        /// into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DistributionType DistributionType
        {
            get { return distributionType; }
            set
            {
                distributionType = value;
                // The field is stored first, and the layout is then rebuilt for the new type
                // through the passed value.
                UpdateVisibity(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TemplateFileUIObject CurrentFile
        {
            get { return currentFile; }
            set
            {
                // Assigning null clears the path box and disables both spinners through
                // PopulateValues.
                currentFile = value;
                PopulateValues();
            }
        }

        public string FilePath
        {
            // Reads the first name held by templateFileDialog, not the text box. It returns null
            // while the dialog holds no selection, and a folder chosen through the folder browser
            // is not reflected.
            get { return GetSelectedFilePath(); }
            set
            {
                // Also seeds the dialog's start folder with the value. OpenTemplateFileDialog
                // overwrites InitialDirectory before every show.
                templatePathTextEdit.Text = value;
                templateFileDialog.InitialDirectory = value;
                templateFileDialog.RestoreDirectory = true;
            }
        }
        
        public TemplateFileControl()
        {
            InitializeComponent();

            // Turns off the layout control's right-click customization menu, so users cannot
            // rearrange the designed layout.
            templateViewLayoutControl.AllowCustomizationMenu = false;

            //Resources
            browseButton.Text = Resources.TV_Browse;
            // Resource strings replace the designer's default captions, so the texts shown come
            // from the Resources file.
            LearnMoreLinkEdit.Text = Resources.TV_LearnMore;
            ItemForLearnMore.Text = Resources.TV_SplitHint;
            EqualPagesCheckEdit.Text = Resources.TV_EqualPages;
            VariableLengthCheckEdit.Text = Resources.TV_DifferentPageLengths;
            DelimiterHintLabel.Text = Resources.TV_DelimiterHint;
            // Stays disabled until PopulateValues finds a FlatFile whose split type is not
            // EqualPagesDoc.
            DelimiterTextEdit.Enabled = false;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // Letter works on a whole folder; every other type picks a single file.
            if (distributionType == DistributionType.Letter)
            {
                OpenFolderDialog();
            }
            else
            {
                OpenTemplateFileDialog();
            }
        }

        /// <summary>
        /// Builds the text for a diagnostic exception: one full path per line, for example
        /// "C:\in\a.pdf" and "C:\in\b.pdf" each followed by a newline. If the folder is empty the
        /// text is a fixed notice, and if the folder is missing the text is blank. Exactly one
        /// exception carrying it is passed to ILCException.HandleException. Failures while listing
        /// go to the same handler instead of propagating to the caller.
        /// </summary>
        private void LogDirectoryEntries(string folderPath)
        {
            string emptyFileErrorData = string.Empty;

            try
            {
                var sourceDirectory = new LongPaths.DirectoryInfo(folderPath);
                if (sourceDirectory != null && sourceDirectory.Exists)
                {
                    var fileList = sourceDirectory.GetFiles();
                    if (fileList != null && fileList.Length > 0)
                    {
                        foreach (var file in fileList)
                        {
                            if (file != null)
                            {
                                emptyFileErrorData += file.FullName + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        emptyFileErrorData += "No files found in directory";
                    }
                }

                ILCException.HandleException(new Exception("In LogDirectoryEntries() = " + emptyFileErrorData));
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Cancelling the folder browser returns with nothing changed. Otherwise the chosen path is
        /// normalized with CommonUtilities.GetFullPathIO and, if it exists as a directory, written
        /// to the path box and to CurrentFile.FilePath. The file count label is refreshed, and the
        /// Excel link group is shown only when the folder holds files.
        /// </summary>
        private void OpenFolderDialog()
        {
            string selectedFile = string.Empty;
            try
            {
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();

                folderBrowser.Description = Resources.TV_ExistingFilesSelectionTitle;
                folderBrowser.ShowNewFolderButton = true;
                folderBrowser.RootFolder = System.Environment.SpecialFolder.Desktop;

                if (folderBrowser.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                selectedFile = CommonUtilities.GetFullPathIO(folderBrowser.SelectedPath);
                // The HandleException calls in this method that wrap a new Exception carry
                // progress markers with the path, not real failures.
                ILCException.HandleException(new Exception("OpenFolderDialog() - " + selectedFile));

                if (LongPaths.Directory.Exists(selectedFile))
                {
                    String folderPath = selectedFile;

                    // On a wrong drive, the validator shows the error and reopens this folder
                    // browser itself; the nested call does any update, so this call just stops.
                    if (sharedMode && !ValidateFileForSharedMode(folderPath, LongPaths.Path.GetPathRoot(SharedModeLocation), true))
                    {
                        return;
                    }

                    this.Cursor = Cursors.WaitCursor;
                    this.Cursor = Cursors.Default;
                    var selectedDirectoryInfo = new LongPaths.DirectoryInfo(folderPath);
                    ILCException.HandleException(new Exception("After - new Lanvivio.Common.Utilities.LongPaths.DirectoryInfo(selectedFile);"));
                    var listOfFiles = selectedDirectoryInfo.GetFiles();
                    ILCException.HandleException(new Exception("After - selectedDirectoryInfo.GetFiles();"));
                    // A null file list counts as 0, so the label still shows a number.
                    FileCountLabel.Text = string.Format(Resources.TV_FileCount, listOfFiles != null ? listOfFiles.Length : 0);
                    // The path box and CurrentFile.FilePath receive the same folder path.
                    templatePathTextEdit.Text = folderPath;

                    if (currentFile != null)
                    {
                        currentFile.FilePath = folderPath;
                    }

                    ILCException.HandleException(new Exception("After - currentFile.FilePath = selectedFile;"));
                    LogDirectoryEntries(folderPath);
                    // An empty folder hides the Excel link group; a folder with at least one file
                    // shows it.
                    if (listOfFiles != null && listOfFiles.Length > 0)
                    {
                        GenerateExcelLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                    else
                    {
                        GenerateExcelLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    }
                }

                ILCException.HandleException(new Exception("After - if (Lanvivio.Common.Utilities.LongPaths.Directory.Exists(folderPath))"));

                if (currentFile != null)
                {
                    ILCException.HandleException(new Exception("currentFile.ErrorMessage = " + currentFile.ErrorMessage));
                }

                // Runs after FilePath is assigned, so a message the object holds after the path
                // change appears as an error box. A message left from earlier also appears if the
                // folder did not exist.
                if (currentFile != null && !String.IsNullOrEmpty(currentFile.ErrorMessage))
                {
                    ILMessageBox.Show(currentFile.ErrorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (UnauthorizedAccessException unAuthorizedEx)
            {
                ILCException.HandleException(unAuthorizedEx);
                ILMessageBox.Show(unAuthorizedEx.Message, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ArgumentNullException nullEx)
            {
                ILCException.HandleException(nullEx);
                ILMessageBox.Show(nullEx.Message, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (DirectoryNotFoundException dirNotFoundEx)
            {
                ILCException.HandleException(dirNotFoundEx);
                ILMessageBox.Show(dirNotFoundEx.Message, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ILMessageBox.Show("Path = " + selectedFile + Environment.NewLine + ex.Message, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens a single-file dialog starting at the shared-mode root or the desktop. A non-empty,
        /// normalized result is written to the path box, CurrentFile.FilePath and
        /// selectedPDFFilePath, after the shared-mode drive check.
        /// </summary>
        private void OpenTemplateFileDialog()
        {
            string selectedFile = string.Empty;
            try
            {
                if (sharedMode)
                {
                    templateFileDialog.InitialDirectory = LongPaths.Path.GetPathRoot(SharedModeLocation);
                }
                else
                {
                    templateFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                }

                // With these checks off, the dialog returns whatever name was typed, even a
                // missing file or an unusual path. The name is not verified to exist here.
                templateFileDialog.Multiselect = false;
                templateFileDialog.RestoreDirectory = true;
                templateFileDialog.CheckFileExists = false;
                templateFileDialog.CheckPathExists = false;
                templateFileDialog.ValidateNames = false;

                // Cancelling returns before selectedFile is set, so the error-message check at the
                // end of the method is skipped too.
                if (templateFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                selectedFile = CommonUtilities.GetFullPathIO(templateFileDialog.FileName);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!String.IsNullOrEmpty(selectedFile))
            {
                // On a drive mismatch the validator reopens this file dialog itself, so the outer
                // call must not apply its rejected path.
                if (sharedMode && !ValidateFileForSharedMode(selectedFile, LongPaths.Path.GetPathRoot(SharedModeLocation), false))
                {
                    return;
                }

                // The wait cursor covers the FilePath assignment, which may trigger work inside
                // CurrentFile before the cursor is reset.
                this.Cursor = Cursors.WaitCursor;
                
                templatePathTextEdit.Text = selectedFile;
                if (currentFile != null)
                {
                    currentFile.FilePath = selectedFile;
                }

                selectedPDFFilePath = selectedFile;
                this.Cursor = Cursors.Default;
            }

            // Reached for an empty selection as well, so an error already held by CurrentFile is
            // still reported.
            if (currentFile != null && !String.IsNullOrEmpty(currentFile.ErrorMessage))
            {
                ILMessageBox.Show(currentFile.ErrorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Compares path roots in upper case, so "d:\data\a.pdf" passes against a drive root of
        /// "D:\". On a mismatch it shows the shared-location error with the expected root. Unless
        /// that box returns Cancel, it reopens the folder or file dialog chosen by validateFolder.
        /// It returns false in every mismatch case, so each rejected pick nests one more dialog
        /// call inside the caller.
        /// </summary>
        private bool ValidateFileForSharedMode(string selectedFile, string sharedModeDrive, bool validateFolder)
        {
            if (LongPaths.Path.GetPathRoot(selectedFile).ToUpper() != sharedModeDrive.ToUpper())
            {
                DialogResult dialogResult = ILMessageBox.Show(String.Format(Resources.DFV_SharedModeInvalidLocation, sharedModeDrive), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (dialogResult != DialogResult.Cancel)
                {
                    if (validateFolder)
                    {
                        OpenFolderDialog();
                    }
                    else
                    {
                        OpenTemplateFileDialog();
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Marks the current delimiter text as invalid, so DelimiterTextEdit_EditValueChanged will
        /// not commit it. It then shows an error super tip over DelimiterTextEdit, titled with the
        /// invalid-delimiter resource.
        /// </summary>
        public void ShowErrorMessage(string errorMessage)
        {
            validNewDelimiterName = false;
            ShowSuperTip(errorMessage, Resources.TV_InValidDelimiter, DelimiterTextEdit, true);
        }

        #region Private Methods

        private string GetSelectedFilePath()
        {
            String[] selectedFilePath = templateFileDialog.FileNames;

            if (selectedFilePath == null || selectedFilePath.Length < 1)
            {
                return null;
            }
            return selectedFilePath[0];
        }

        /// <summary>
        /// Copies CurrentFile into the controls, then rebinds. With no file, the path box, spinners
        /// and file count are cleared or disabled. For a Letter folder, the files are counted, and
        /// 0 is shown when the folder is missing. Spinner ranges come from the page counts. For
        /// FlatFile, the radio buttons and delimiter box are synced with SplitType. Any exception
        /// is passed to the handler and shown in an error box instead of propagating.
        /// </summary>
        private void PopulateValues()
        {
            try
            {
                if (currentFile == null)
                {
                    templatePathTextEdit.Text = "";
                    pagesComboBox.Enabled = false;
                    startPageComboBox.Enabled = false;
                    FileCountLabel.Text = string.Empty;
                }
                else
                {
                    if (string.IsNullOrEmpty(currentFile.FilePath))
                    {
                        FileCountLabel.Text = string.Empty;
                    }
                    else if (distributionType == DistributionType.Letter)
                    {
                        LongPaths.FileInfo[] listOfFiles = null;
                        if (LongPaths.Directory.Exists(currentFile.FilePath))
                        {
                            ILCException.HandleException(new Exception("TemplateFileControl.PopulateValues.currentFile - " + currentFile.FilePath));
                            var selectedDirectoryInfo = new LongPaths.DirectoryInfo(currentFile.FilePath);
                            if (selectedDirectoryInfo != null && selectedDirectoryInfo.Exists)
                            {
                                listOfFiles = selectedDirectoryInfo.GetFiles();
                            }
                        }
                        // The count is taken only when the path exists as a directory; otherwise
                        // listOfFiles stays null and the label shows 0.
                        FileCountLabel.Text = string.Format(Resources.TV_FileCount, listOfFiles != null ? listOfFiles.Length : 0);
                    }

                    // With pages present the spinners get real ranges. For example, TotalPages 12
                    // limits the start page to 1 through 12, and pages per document to 1 through
                    // MaxPagesAllowedInEachDocument.
                    if (currentFile.TotalPages >= 1)
                    {
                        startPageComboBox.Enabled = true;
                        pagesComboBox.Enabled = true;

                        startPageComboBox.Properties.MinValue = 1;
                        startPageComboBox.Properties.MaxValue = currentFile.TotalPages;

                        pagesComboBox.Properties.MinValue = 1;
                        pagesComboBox.Properties.MaxValue = currentFile.MaxPagesAllowedInEachDocument;
                        if (currentFile.FilePath != null && LongPaths.File.Exists(currentFile.FilePath))
                        {
                        }
                    }
                    else
                    {
                        // Fewer than one page clears the path box and disables both spinners. The
                        // binding source assignment at the end then pushes the object's bound
                        // values back into bound controls.
                        templatePathTextEdit.Text = "";
                        pagesComboBox.Enabled = false;
                        startPageComboBox.Enabled = false;
                    }
                }

                if (currentFile != null && distributionType == DistributionType.FlatFile)
                {
                    if (string.IsNullOrEmpty(currentFile.DelimiterString))
                    {
                        // The placeholder shown here is ignored by
                        // DelimiterTextEdit_EditValueChanged, so it is never stored as the
                        // delimiter.
                        DelimiterTextEdit.Text = Resources.TV_EnterDelimiter;
                    }
                    // Both radio buttons are set explicitly because they use different
                    // RadioGroupIndex values. Each Checked change fires a handler that returns
                    // early or writes the same SplitType. For example, with SplitType
                    // EqualPagesDoc, checking EqualPages returns at once and unchecking
                    // VariableLength writes EqualPagesDoc again. Any split type other than
                    // EqualPagesDoc ends as VariablePageLength.
                    if (currentFile.SplitType == SplittingOptions.EqualPagesDoc)
                    {
                        EqualPagesCheckEdit.Checked = true;
                        VariableLengthCheckEdit.Checked = false;
                    }
                    else
                    {
                        VariableLengthCheckEdit.Checked = true;
                        EqualPagesCheckEdit.Checked = false;
                    }

                    // Delimiter mode enables the delimiter box and locks the page spinners.
                    // Equal-pages mode does the reverse, gated by the last EnableSelections value.
                    if (VariableLengthCheckEdit.Checked == true)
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

                    // Keeps a delimiter error tip open only while there is a delimiter error and
                    // the split type is VariablePageLength; in every other case it is closed.
                    if (string.IsNullOrEmpty(currentFile.DelimiterError) || currentFile.SplitType != SplittingOptions.VariablePageLength)
                    {
                        newNametoolTipController.HideHint();
                    }
                }
                else
                {
                    newNametoolTipController.HideHint();
                }

                // Assigned last, so bound values reach the spinners after their ranges and enabled
                // states above are in place.
                templateFileBindingSource.DataSource = currentFile;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ILMessageBox.Show(ex.Message, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refills a combo box with the numbers 1 through totalPages; a totalPages of 3 gives 1, 2
        /// and 3. A null box or a count below 1 leaves the items unchanged.
        /// </summary>
        private void FillComboBoxValues(ComboBoxEdit comboBoxEdit, int totalPages)
        {
            if (comboBoxEdit == null || totalPages < 1)
            {
                return;
            }
            comboBoxEdit.Properties.Items.Clear();
            for (int i = 1; i <= totalPages; i++)
            {
                comboBoxEdit.Properties.Items.Add(i);
            }
        }

        /// <summary>
        /// First resets the items shared across cases: the file label text, and hiding the Excel
        /// and PDF delimiter groups. This stops a previous type's items from lingering. Each case
        /// then sets the header, icon, dialog title and filter, and group visibility. Only FlatFile
        /// shows the delimiter group, and only Letter shows the file count.
        /// </summary>
        private void UpdateVisibity(DistributionType distributionType)
        {
            fileLabel.Text = Resources.TV_FileName;
            GenerateExcelLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            PDFDelimiterControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            switch (distributionType)
            {
                case DistributionType.SpreadSheet:
                    templateHeaderLabel.Text = Resources.TV_WordHeader;
                    templateHeaderLabel.Appearance.Image = Resources.WordDoc;
                    startPageComboBox.Visible = false;
                    pagesComboBox.Visible = false;
                    templateSettingsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    templateFileDialog.Title = Resources.TV_WordDialogTitle;
                    templateFileDialog.Filter = Resources.TV_WordFilter;
                    ItemForFileCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    break;
                case DistributionType.FlatFile:
                    templateHeaderLabel.Text = Resources.TV_PdfHeader;
                    templateHeaderLabel.Appearance.Image = Resources.PdfDoc;
                    startPageComboBox.Visible = true;
                    pagesComboBox.Visible = true;
                    templateSettingsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    templateFileDialog.Title = Resources.TV_PdfSearchDialogTitle;
                    templateFileDialog.Filter = Resources.TV_PdfFilter;
                    ItemForFileCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    PDFDelimiterControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    break;
                case DistributionType.Custom:
                    templateHeaderLabel.Text = Resources.TV_PdfHeader;
                    templateHeaderLabel.Appearance.Image = Resources.PdfDoc;
                    startPageComboBox.Visible = false;
                    pagesComboBox.Visible = false;
                    templateSettingsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    templateFileDialog.Title = Resources.TV_PdfDelimeterDialogTitle;
                    templateFileDialog.Filter = Resources.TV_PdfFilter;
                    ItemForFileCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    break;
                // Letter browses with the folder browser, so only the title set here applies to
                // the file dialog. The Excel link group stays hidden until OpenFolderDialog finds
                // files.
                case DistributionType.Letter:
                    fileLabel.Text = Resources.TV_Folder;
                    templateHeaderLabel.Text = Resources.TV_SelectSourceFolder;
                    templateHeaderLabel.Appearance.Image = Resources.FolderClosed;
                    startPageComboBox.Visible = false;
                    pagesComboBox.Visible = false;
                    templateSettingsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    templateFileDialog.Title = Resources.TV_ExistingFilesSelectionTitle;
                    ItemForFileCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    ItemForGenerateExcel.Image = Resources.ExcelDoc;
                    GenerateExcelHyperlinkEdit.Text = Resources.TV_GenerateExcelWithFileNames;
                    break;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Collapses both spinners to a 1..1 range and disables them when the control loads. If
        /// CurrentFile is assigned before Load, the ranges and enabled state that PopulateValues
        /// set are reset here.
        /// </summary>
        private void TemplateFileControl_Load(object sender, EventArgs e)
        {
            startPageComboBox.Properties.MinValue = 1;
            pagesComboBox.Properties.MinValue = 1;
            startPageComboBox.Properties.MaxValue = 1;
            pagesComboBox.Properties.MaxValue = 1;
            pagesComboBox.Enabled = false;
            startPageComboBox.Enabled = false;
        }

        /// <summary>
        /// Only an added item triggers a refresh; other list changes leave the controls as they
        /// are.
        /// </summary>
        private void bindingList_ListChanged(object sender, ListChangedEventArgs args)
        {
            if (args.ListChangedType == ListChangedType.ItemAdded)
            {
                PopulateValues();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableSelections
        {
            // Write-only. The spinners are enabled only when the value is true, a file is present
            // and SplitType is EqualPagesDoc. The stored value is reused by PopulateValues.
            set 
            {
                enableSelections = value;
                startPageComboBox.Enabled = enableSelections && currentFile != null && currentFile.SplitType == SplittingOptions.EqualPagesDoc;
                pagesComboBox.Enabled = enableSelections && currentFile != null && currentFile.SplitType == SplittingOptions.EqualPagesDoc;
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
            // Read only through its path root. This value is the reference drive for shared-mode
            // checks and the file dialog's start folder.
            get { return sharedModeLocation; }
            set { sharedModeLocation = value; }
        }

        private void GenerateExcelHyperlinkEdit_OpenLink(object sender, OpenLinkEventArgs e)
        {
            if (currentFile != null)
            {
                // Export is delegated entirely to CurrentFile; with no file the click does
                // nothing.
                currentFile.DownloadFileNamesToExcel();
            }
        }

        private void VariableLengthCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Returns early when SplitType is already VariablePageLength, so unchecking this box
            // in that state changes nothing. Otherwise the box state decides; for example,
            // checking it while in EqualPagesDoc switches to VariablePageLength.
            if (currentFile != null && currentFile.SplitType == SplittingOptions.VariablePageLength)
            {
                return;
            }

            if (currentFile != null)
            {
                currentFile.SplitType = VariableLengthCheckEdit.Checked == true ? SplittingOptions.VariablePageLength : SplittingOptions.EqualPagesDoc;
            }
        }

        private void EqualPagesCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the variable-length handler: no change when SplitType is already
            // EqualPagesDoc, otherwise the box state picks the split type.
            if (currentFile != null && currentFile.SplitType == SplittingOptions.EqualPagesDoc)
            {
                return;
            }

            if (currentFile != null)
            {
                currentFile.SplitType = EqualPagesCheckEdit.Checked == true ? SplittingOptions.EqualPagesDoc : SplittingOptions.VariablePageLength;
            }
        }

        private void DelimiterTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The first keystroke clears the placeholder so the typed character replaces it.
            if (DelimiterTextEdit.Text == Resources.TV_EnterDelimiter)
            {
                DelimiterTextEdit.Text = string.Empty;
            }

            // Backspace (character code 8) is always passed through so text can be deleted.
            if (e.KeyChar == 8)
            {
                return;
            }

            // Only letters and digits reach the box; for example, a hyphen or space is swallowed
            // by marking the key handled.
            if (!char.IsLetter(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void DelimiterTextEdit_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void DelimiterTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {

        }

        /// <summary>
        /// Skips the placeholder and empty text. Otherwise it marks the name valid, asks
        /// CurrentFile to validate it, and commits it as DelimiterString only if nothing cleared
        /// the flag meanwhile. A successful commit also closes any open error tip.
        /// </summary>
        private void DelimiterTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (DelimiterTextEdit.Text == Resources.TV_EnterDelimiter)
            {
                return;
            }

            if (String.IsNullOrEmpty(DelimiterTextEdit.Text))
            {
                return;
            }
            validNewDelimiterName = true;
            if (currentFile != null)
            {
                currentFile.ValidateDelimiterString(DelimiterTextEdit.Text);
            }

            if (validNewDelimiterName && currentFile != null)
            {
                newNametoolTipController.HideHint();
                currentFile.DelimiterString = DelimiterTextEdit.Text;
            }
        }

        private void DelimiterTextEdit_Leave(object sender, EventArgs e)
        {
            // Restoring the placeholder on an empty box leaves the stored DelimiterString
            // unchanged, since the change handler ignores placeholder text.
            if (string.IsNullOrEmpty(DelimiterTextEdit.Text))
            {
                DelimiterTextEdit.Text = Resources.TV_EnterDelimiter;
            }
        }

        private void DelimiterTextEdit_Click(object sender, EventArgs e)
        {
            // Clicking clears the placeholder, the same as the first key press does.
            if (DelimiterTextEdit.Text == Resources.TV_EnterDelimiter)
            {
                DelimiterTextEdit.Text = string.Empty;
            }
        }

        /// <summary>
        /// Builds a super tip with a titled header and a message body. The header uses the error
        /// icon when isError is true, otherwise the help icon. It is shown through the shared
        /// controller, so every HideHint call in this control also closes it. The tip closes on
        /// click or after 25000 milliseconds, that is 25 seconds.
        /// </summary>
        private void ShowSuperTip(string message, string title, Control controlToShowTitle, bool isError)
        {
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            toolTipTitleItem1.Text = title;

            DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
            toolTipItem.Text = message;

            toolTipTitleItem1.Image = isError ? Resources.error : Resources.help_icon;

            DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
            superToolTip.Items.Add(toolTipTitleItem1);
            superToolTip.Items.Add(toolTipItem);

            DevExpress.Utils.ToolTipControllerShowEventArgs toolTipControllerShowEventArgs = new DevExpress.Utils.ToolTipControllerShowEventArgs();
            toolTipControllerShowEventArgs.SuperTip = superToolTip;

            toolTipControllerShowEventArgs.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            toolTipControllerShowEventArgs.ToolTipLocation = DevExpress.Utils.ToolTipLocation.TopLeft;
            newNametoolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            newNametoolTipController.AutoPopDelay = 25000;
            newNametoolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.TopLeft;
            newNametoolTipController.ShowHint(toolTipControllerShowEventArgs, controlToShowTitle);
        }

        private void LearnMoreLinkEdit_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // The control stays disabled while the modal help dialog is open; ShowDialog blocks
            // until it closes, and the control is then enabled again.
            this.Enabled = false;
            HelpView helpView = new HelpView();
            helpView.CurrentHelpType = Common.DataClasses.HelpType.SplittingHelp;
            helpView.ShowDialog(this);
            this.Enabled = true;
        }

        public void HideToolTipHint()
        {
            // Null-checked because this is public and may be called when the controller is not
            // available.
            if (newNametoolTipController != null)
            {
                newNametoolTipController.HideHint();
            }
        }

        private void TemplateFileControl_Leave(object sender, EventArgs e)
        {
            // Closing the hint on leave and on visibility change stops a delimiter tip from
            // staying over other views.
            HideToolTipHint();
        }

        private void TemplateFileControl_VisibleChanged(object sender, EventArgs e)
        {
            HideToolTipHint();
        }
        #endregion
        
    }
}
