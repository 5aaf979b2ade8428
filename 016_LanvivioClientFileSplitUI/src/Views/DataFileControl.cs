/*
 * Shows one DataFileUIObject for editing through dataFileBindingSource, whose bindings tie the
 * editors to FilePath, HeadersLineNo, FirstLinetoImport, LastLinetoImport, ColumnIdentifier and
 * WorkSheetNumber. Setting DistributionType switches labels, visible rows and the file dialog's
 * title and filter, while setting CurrentFile enables the editors, limits the spin edits to the
 * object's TotalLines and rebinds the source. The browse button runs a file dialog and turns the
 * chosen name into a full path. In shared mode it also checks that the path is on the shared
 * drive, then writes the path into CurrentFile.FilePath and shows any ErrorMessage the object
 * holds afterwards. The editors start disabled when the control loads and stay so until an object
 * with at least one line is assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.BaseUI.Messaging;
using LongPath = Lanvivio.Common.Utilities.LongPaths.Path;
using LongPathFile = Lanvivio.Common.Utilities.LongPaths.File;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    ///<summary>
    /// <code>DataFileControl</code> is a User control using UserControl Data Binding to display the <code>DataFileUIObject</code> 
    ///</summary>
    public class DataFileControl : XtraUserControl
    {
        /// <summary>
        /// Object bound to the editors; it is changed only through CurrentFile, so every change
        /// goes through PopulateValues.
        /// </summary>
        DataFileUIObject currentFile = null;
        /// <summary>
        /// Starts as Unknown, which UpdateVisibity has no case for, so until a real type is set the
        /// designer texts and visibilities remain.
        /// </summary>
        DistributionType distributionType = DistributionType.Unknown;
        /// <summary>
        /// When true, OpenDataFileDialog starts in the root of sharedModeLocation and rejects files
        /// whose path root differs from it.
        /// </summary>
        private bool sharedMode;
        private string sharedModeLocation;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl dataFileViewLayout;
        private DevExpress.XtraLayout.LayoutControlGroup dataFileLayoutGroup;
        private DevExpress.XtraEditors.ComboBoxEdit worksheetComboBox;
        private DevExpress.XtraEditors.SpinEdit lastLineComboBox;
        private DevExpress.XtraEditors.SpinEdit headersLineNoComboBox;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.LabelControl headerLabel;
        private DevExpress.XtraEditors.TextEdit dataFilePathTextEdit;
        private DevExpress.XtraLayout.EmptySpaceItem bottomEmptySpace;
        private DevExpress.XtraLayout.LayoutControlItem headerLineNoLayout;
        private DevExpress.XtraLayout.LayoutControlItem lastLineLayout;
        private DevExpress.XtraLayout.LayoutControlItem worksheetLayout;
        private DevExpress.XtraLayout.LayoutControlItem browseLayout;
        private DevExpress.XtraLayout.LayoutControlItem filePathLayout;
        private DevExpress.XtraLayout.LayoutControlItem headerLayout;
        private DevExpress.XtraEditors.TextEdit columnIdentifiedTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem columnIdentifierLayout;
        private System.Windows.Forms.OpenFileDialog dataFileOpenDialog;
        private System.Windows.Forms.BindingSource dataFileBindingSource;
        private DevExpress.XtraEditors.LabelControl fileNameLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.LabelControl fileLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SpinEdit FirstLineSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFirstLineToImport;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;

        /// <summary>
        /// Gets or sets the DistributionType.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DistributionType DistributionType
        {
            // The setter is the only caller of UpdateVisibity, so layout changes for a type happen
            // only when this property is assigned.
            get
            {
                return distributionType;
            }
            set
            {
                distributionType = value;
                UpdateVisibity(value);
            }
        }

        /// <summary>
        /// Gets or sets the current object being displayed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataFileUIObject CurrentFile
        {
            get { return currentFile; }
            // Every assignment repopulates and rebinds, even when the same object or null is
            // assigned again.
            set
            {
                currentFile = value;
                PopulateValues();
            }
        }

        /// <summary>
        /// Populates the widgets with the values from the data object.
        /// </summary>
        private void PopulateValues()
        {
            // With no object the path text is cleared and all five selection editors are disabled,
            // but the spin-edit ranges keep whatever limits they last had.
            if (null == currentFile)
            {
                this.dataFilePathTextEdit.Text = "";

                this.columnIdentifiedTextEdit.Enabled = false;
                this.headersLineNoComboBox.Enabled = false;
                this.lastLineComboBox.Enabled = false;
                this.worksheetComboBox.Enabled = false;
                this.FirstLineSpinEdit.Enabled = false;
            }
            else
            {
                // Editors are usable only when the file has at least one line; for TotalLines of
                // 250, the header, first-line and last-line spin edits each accept 1 to 250.
                if (1 <= currentFile.TotalLines)
                {
                    this.columnIdentifiedTextEdit.Enabled = true;
                    this.headersLineNoComboBox.Enabled = true;
                    this.lastLineComboBox.Enabled = true;
                    this.worksheetComboBox.Enabled = true;
                    this.FirstLineSpinEdit.Enabled = true;
                    // Refills the worksheet list from the object; the fill method leaves the old
                    // items in place when the list is null or empty.
                    this.FillComboBoxValues(worksheetComboBox, currentFile.WorkSheetList);
                    this.lastLineComboBox.Properties.MinValue = 1;
                    this.lastLineComboBox.Properties.MaxValue = currentFile.TotalLines;
                    this.headersLineNoComboBox.Properties.MinValue = 1;
                    this.headersLineNoComboBox.Properties.MaxValue = currentFile.TotalLines;
                    this.FirstLineSpinEdit.Properties.MinValue = 1;
                    this.FirstLineSpinEdit.Properties.MaxValue = currentFile.TotalLines;

			    }
			    else
			    {
                    // A file with zero lines keeps every selection editor disabled, so no line
                    // numbers can be picked for it.
                    this.columnIdentifiedTextEdit.Enabled = false;
                    this.headersLineNoComboBox.Enabled = false;
                    this.lastLineComboBox.Enabled = false;
                    this.worksheetComboBox.Enabled = false;
                    this.FirstLineSpinEdit.Enabled = false;
			    }

                if (null != currentFile.FilePath)
                {
                    LongPathFile.Exists(currentFile.FilePath);
                }
            }

            // Rebinding runs on every path, including null, so the bound editors always reflect
            // the object now held in currentFile; an exception from the binding is caught and goes
            // no further than this method.
            try
            {
                this.dataFileBindingSource.DataSource = this.currentFile;
            }
            catch (Exception fe)
            {
                string exMsg = fe.Message;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DataFileControl()
        {
            // Must run first because it creates every control and layout item the next lines and
            // all other members use.
            InitializeComponent();
            this.dataFileViewLayout.AllowCustomizationMenu = false;
            // Replaces the designer's fixed button text with the resource string.
            this.browseButton.Text = Resources.DFV_Browse;
        }

        /// <summary>
        /// Invokes the <code>DataFileOpenDialog</code> and prepopulates the datafile path with 
        /// the input
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseButton_Click(object sender, EventArgs e)
        {
            OpenDataFileDialog();
        }

        /// <summary>
        /// Open data file.
        /// </summary>
        private void OpenDataFileDialog()
        {
            // Stays empty when the dialog is cancelled or fails, so the later block that applies
            // the path is skipped.
            string processedFilePath = string.Empty;
            try
            {
                if (this.sharedMode)
                {
                    // In shared mode the dialog opens at the root of SharedModeLocation, which
                    // therefore must be set whenever SharedMode is true.
                    this.dataFileOpenDialog.InitialDirectory = LongPath.GetPathRoot(SharedModeLocation);
                }
                else
                {
                    this.dataFileOpenDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }

                this.dataFileOpenDialog.Multiselect = false;
                this.dataFileOpenDialog.RestoreDirectory = true;
                // The dialog itself does not reject missing paths or unusual names; the chosen
                // name goes on to CommonUtilities.GetFullPathIO and, in shared mode, the drive
                // check instead.
                this.dataFileOpenDialog.CheckPathExists = false;
                this.dataFileOpenDialog.CheckFileExists = false;
                this.dataFileOpenDialog.ValidateNames = false;

                // Cancelling the dialog leaves the text box and CurrentFile untouched.
                if (this.dataFileOpenDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                processedFilePath = CommonUtilities.GetFullPathIO(this.dataFileOpenDialog.FileName);
            }
            catch (Exception ex)
            {
                // Any failure while showing the dialog or resolving the path is passed to the
                // common handler and reported with a load error box, and nothing is applied.
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrEmpty(processedFilePath) == false)
            {
                // On a wrong drive ValidateFileForSharedMode has already shown the error and
                // reopened the dialog, which handles any new choice itself, so this call just
                // stops.
                if (this.sharedMode && !ValidateFileForSharedMode(processedFilePath, LongPath.GetPathRoot(SharedModeLocation)))
                {
                    return;
                }

                // The wait cursor covers the FilePath assignment below, and ErrorMessage is read
                // only after that assignment has returned.
                this.Cursor = Cursors.WaitCursor;
                // Writing the text directly also shows the path when no object is bound, since the
                // text edit's binding needs CurrentFile to carry the value.
                this.dataFilePathTextEdit.Text = processedFilePath;

                if (this.CurrentFile != null)
                {
                    // Setting FilePath on the bound object is what hands the new file to the data
                    // object; with CurrentFile null only the text box changes.
                    this.CurrentFile.FilePath = processedFilePath;
                }

                this.Cursor = Cursors.Default;
				
				// If loading the file left an error message, let the user know about it
				if (CurrentFile != null && !string.IsNullOrEmpty(CurrentFile.ErrorMessage))
				{
					// If the error is about MS Office System Driver Data Connectivity then offer a link to
					// download it...
					if (this.currentFile.ErrorMessage.Equals(ILResources.GetString("BulkImport_Install32BitDataDriver")))
					{
						// Fetch the download URL
						string downloadUrl = CommonUtilities.GetMSOffice32BitSystemDataDriverURL();
						// Show the error message with a link to the download URL
						ILWinMessageBox.Show(this, this.currentFile.ErrorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error, downloadUrl);
					}
					else
					{
						// Otherwise simply show the error message
						ILMessageBox.Show(this.currentFile.ErrorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}


				}
            }
        }

        /// <summary>
        /// Checks that the selected file lies on the shared mode drive. If it does not, an error is shown
        /// and the file dialog is opened again.
        /// </summary>
        /// <param name="selectedFile">new file path selected.</param>
        /// <param name="sharedModeDrive">New Shared drive</param>
        private bool ValidateFileForSharedMode(string selectedFile, string sharedModeDrive)
        {
            // Both roots are upper-cased before comparing, so a path rooted at "c:\" matches a
            // shared drive of "C:\".
            string pathRoot = LongPath.GetPathRoot(selectedFile);
            if (pathRoot.ToUpper() != sharedModeDrive.ToUpper())
            {
                DialogResult result = ILMessageBox.Show(string.Format(Resources.DFV_SharedModeInvalidLocation, sharedModeDrive), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The box shows only an OK button, so the dialog is reopened after the message;
                // that nested call runs the whole browse flow again while this one returns false.
                if (result != DialogResult.Cancel)
                {
                    this.OpenDataFileDialog();
                }
            }
            else
            {
                // Only a matching drive lets the caller go on and apply the path.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Fill the comboboxes with values.
        /// </summary>
        /// <param name="comboBoxEdit"></param>
        /// <param name="totalPages"></param>
        private void FillComboBoxValues(ComboBoxEdit comboBoxEdit, long totalPages)
        {
            // A null editor or a count below 1 leaves the existing items unchanged rather than
            // clearing them.
            if (null == comboBoxEdit
                || 1 > totalPages)
            {
                return;
            }

            comboBoxEdit.Properties.Items.Clear();
            // Items are the numbers 1 to totalPages as long values; totalPages 3 gives items 1, 2
            // and 3.
            for (long counter = 1; counter <= totalPages; counter++)
            {
                comboBoxEdit.Properties.Items.Add(counter);
            }
        }

        /// <summary>
        /// Fill the comboboxes with values.
        /// </summary>
        /// <param name="comboBoxEdit"></param>
        /// <param name="workSheetList"></param>
        private void FillComboBoxValues(ComboBoxEdit comboBoxEdit, ICollection<string> workSheetList)
        {
            // Same rule as the numeric overload: a missing or empty list leaves the current items
            // as they are.
            if (null == comboBoxEdit
                || null == workSheetList
                || 1 > workSheetList.Count)
            {
                return;
            }

            // Clearing first stops sheet names from a previously chosen file staying in the list.
            comboBoxEdit.Properties.Items.Clear();
            foreach (var sheetItem in workSheetList)
            {
                comboBoxEdit.Properties.Items.Add(sheetItem);
            }
        }


        /// <summary>
        /// Sets the visibility of the various items on the form.
        /// </summary>
        private void UpdateVisibity(DistributionType distributionType)
        {
            // Set for every type, including ones with no case below.
            this.fileLabel.Text = Resources.DFV_FileName;

            // Types other than SpreadSheet, FlatFile and Letter fall through with no change to
            // visibility, texts or dialog settings.
            switch (distributionType)
            {
                // Excel
                case DistributionType.SpreadSheet:

                    // Load Excel
                    this.headerLabel.Text = Resources.DFV_ExcelHeader;
                    this.headerLabel.Appearance.Image = Resources.ExcelDoc;
                    // Spreadsheets hide the column identifier and show the header line, first line
                    // and worksheet rows.
                    this.columnIdentifierLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.headerLineNoLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.ItemForFirstLineToImport.Text = Resources.DFV_FirstLine;
                    this.ItemForFirstLineToImport.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.worksheetLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.headerLineNoLayout.Text = Resources.DFV_HeadersLineNo;
                    this.lastLineLayout.Text = Resources.DFV_LastLineToImport;
                    this.dataFileOpenDialog.Title = Resources.DFV_ExcelBrowseTitle;
                    this.dataFileOpenDialog.Filter = Resources.DFV_ExcelFilter;
                    break;

                // Identifiers
                case DistributionType.FlatFile:
                // FlatFile and Letter share one layout, which hides the worksheet row and shows
                // the column identifier.
                case DistributionType.Letter:
                    // Load Identifiers
                    this.headerLabel.Text = Resources.DFV_DataFileHeader;
                    this.headerLabel.Appearance.Image = Resources.ExcelDoc;
                    this.worksheetLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.headerLineNoLayout.Text = Resources.DFV_HeadersLineNo;
                    this.headerLineNoLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.ItemForFirstLineToImport.Text = Resources.DFV_FirstLine;
                    this.ItemForFirstLineToImport.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.lastLineLayout.Text = Resources.DFV_LastLineToImport;
                    this.headerLineNoLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.columnIdentifierLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                    // Title and filter are chosen per type, so the browse dialog lists the file
                    // kinds that match the current distribution.
                    this.dataFileOpenDialog.Title = Resources.DFV_IdentifierBrowseTitle;
                    this.dataFileOpenDialog.Filter = Resources.DFV_IdentfierFilter;
                    break;
            }
        }

        /// <summary>
        /// Runs when the control first loads, narrowing each spin edit to 1..1 and disabling the
        /// editors; PopulateValues widens the ranges once an object with lines is assigned.
        /// </summary>
        private void DataFileView_Load(object sender, EventArgs e)
        {
            lastLineComboBox.Properties.MinValue = 1;
            lastLineComboBox.Properties.MaxValue = 1;
            headersLineNoComboBox.Properties.MinValue = 1;
            headersLineNoComboBox.Properties.MaxValue = 1;
			this.columnIdentifiedTextEdit.Enabled = false;
            this.headersLineNoComboBox.Enabled = false;
            this.lastLineComboBox.Enabled = false;
            this.worksheetComboBox.Enabled = false;
            FirstLineSpinEdit.Properties.MinValue = 1;
            FirstLineSpinEdit.Properties.MaxValue = 1;
            this.FirstLineSpinEdit.Enabled = false;
       }

        /// <summary>
        /// Handles changes in the underlying list.
        /// </summary>
        private void bindingList_ListChanged(object sender, ListChangedEventArgs args)
        {
            // Only an added item causes a repopulate; other list changes are ignored.
            if (ListChangedType.ItemAdded == args.ListChangedType)
            {
                this.PopulateValues();
            }
        }

        /// <summary>
        /// Enables or disables the selection widgets.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableSelections
        {
            // Write-only switch that sets all five selection editors at once; the next
            // PopulateValues call sets them again from the object's line count.
            set
            {
                columnIdentifiedTextEdit.Enabled = value;
                headersLineNoComboBox.Enabled = value;
                lastLineComboBox.Enabled = value;
                worksheetComboBox.Enabled = value;
                FirstLineSpinEdit.Enabled = value;
            }
        }
        /// <summary>
        /// Flag to indicate whether to run fileLoader with sharedMode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SharedMode
        {
            // Read each time the browse dialog opens, so a change applies to the next browse.
            get { return this.sharedMode; }
            set { this.sharedMode = value; }
        }

        /// <summary>
        /// Value of the shared location in the ClientCache.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SharedModeLocation
        {
            // Only its path root is used, both for the dialog's start folder and for the drive
            // check.
            get { return this.sharedModeLocation; }
            set { this.sharedModeLocation = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the binding source created in InitializeComponent, so disposing it
            // releases that as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataFileViewLayout = new DevExpress.XtraLayout.LayoutControl();
            this.FirstLineSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fileLabel = new DevExpress.XtraEditors.LabelControl();
            this.columnIdentifiedTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.worksheetComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lastLineComboBox = new DevExpress.XtraEditors.SpinEdit();
            this.headersLineNoComboBox = new DevExpress.XtraEditors.SpinEdit();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.dataFilePathTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.headerLabel = new DevExpress.XtraEditors.LabelControl();
            this.fileNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.dataFileLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.filePathLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.headerLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.headerLineNoLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.columnIdentifierLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.browseLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.lastLineLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.worksheetLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.bottomEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForFirstLineToImport = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dataFileOpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.dataFileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileViewLayout)).BeginInit();
            this.dataFileViewLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FirstLineSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnIdentifiedTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.worksheetComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastLineComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headersLineNoComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFilePathTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filePathLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerLineNoLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnIdentifierLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastLineLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.worksheetLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFirstLineToImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // dataFileViewLayout
            // 
            this.dataFileViewLayout.Controls.Add(this.FirstLineSpinEdit);
            this.dataFileViewLayout.Controls.Add(this.fileLabel);
            this.dataFileViewLayout.Controls.Add(this.columnIdentifiedTextEdit);
            this.dataFileViewLayout.Controls.Add(this.worksheetComboBox);
            this.dataFileViewLayout.Controls.Add(this.lastLineComboBox);
            this.dataFileViewLayout.Controls.Add(this.headersLineNoComboBox);
            this.dataFileViewLayout.Controls.Add(this.browseButton);
            this.dataFileViewLayout.Controls.Add(this.dataFilePathTextEdit);
            this.dataFileViewLayout.Controls.Add(this.headerLabel);
            this.dataFileViewLayout.Controls.Add(this.fileNameLabel);
            this.dataFileViewLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataFileViewLayout.Location = new System.Drawing.Point(0, 0);
            this.dataFileViewLayout.Name = "dataFileViewLayout";
            this.dataFileViewLayout.Root = this.dataFileLayoutGroup;
            this.dataFileViewLayout.Size = new System.Drawing.Size(445, 360);
            this.dataFileViewLayout.TabIndex = 0;
            this.dataFileViewLayout.Text = "dataFileViewLayout";
            // 
            // FirstLineSpinEdit
            // 
            this.FirstLineSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "FirstLinetoImport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FirstLineSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.FirstLineSpinEdit.Location = new System.Drawing.Point(193, 133);
            this.FirstLineSpinEdit.Name = "FirstLineSpinEdit";
            this.FirstLineSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FirstLineSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.FirstLineSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.FirstLineSpinEdit.Properties.IsFloatValue = false;
            this.FirstLineSpinEdit.Properties.MaskSettings.Set("mask", "N00");
            this.FirstLineSpinEdit.Size = new System.Drawing.Size(74, 20);
            this.FirstLineSpinEdit.StyleController = this.dataFileViewLayout;
            this.FirstLineSpinEdit.TabIndex = 13;
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(12, 60);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(81, 20);
            this.fileLabel.StyleController = this.dataFileViewLayout;
            this.fileLabel.TabIndex = 12;
            // 
            // columnIdentifiedTextEdit
            // 
            this.columnIdentifiedTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "ColumnIdentifier", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.columnIdentifiedTextEdit.Location = new System.Drawing.Point(193, 181);
            this.columnIdentifiedTextEdit.Name = "columnIdentifiedTextEdit";
            this.columnIdentifiedTextEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.columnIdentifiedTextEdit.Properties.MaskSettings.Set("allowBlankInput", true);
            this.columnIdentifiedTextEdit.Properties.MaskSettings.Set("mask", "[a-zA-Z0-9]*");
            this.columnIdentifiedTextEdit.Properties.MaxLength = 3;
            this.columnIdentifiedTextEdit.Size = new System.Drawing.Size(74, 20);
            this.columnIdentifiedTextEdit.StyleController = this.dataFileViewLayout;
            this.columnIdentifiedTextEdit.TabIndex = 10;
            // 
            // worksheetComboBox
            // 
            this.worksheetComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "WorkSheetNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.worksheetComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dataFileBindingSource, "WorkSheetNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.worksheetComboBox.Location = new System.Drawing.Point(193, 205);
            this.worksheetComboBox.Name = "worksheetComboBox";
            this.worksheetComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.worksheetComboBox.Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.worksheetComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.worksheetComboBox.Properties.UseCtrlScroll = true;
            this.worksheetComboBox.Size = new System.Drawing.Size(101, 20);
            this.worksheetComboBox.StyleController = this.dataFileViewLayout;
            this.worksheetComboBox.TabIndex = 8;
            // 
            // lastLineComboBox
            // 
            this.lastLineComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "LastLinetoImport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lastLineComboBox.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.lastLineComboBox.Location = new System.Drawing.Point(193, 157);
            this.lastLineComboBox.Name = "lastLineComboBox";
            this.lastLineComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.lastLineComboBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.lastLineComboBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.lastLineComboBox.Properties.IsFloatValue = false;
            this.lastLineComboBox.Properties.MaskSettings.Set("mask", "N00");
            this.lastLineComboBox.Size = new System.Drawing.Size(74, 20);
            this.lastLineComboBox.StyleController = this.dataFileViewLayout;
            this.lastLineComboBox.TabIndex = 7;
            // 
            // headersLineNoComboBox
            // 
            this.headersLineNoComboBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.headersLineNoComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "HeadersLineNo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.headersLineNoComboBox.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.headersLineNoComboBox.Location = new System.Drawing.Point(193, 109);
            this.headersLineNoComboBox.Name = "headersLineNoComboBox";
            this.headersLineNoComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.headersLineNoComboBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.headersLineNoComboBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.headersLineNoComboBox.Properties.IsFloatValue = false;
            this.headersLineNoComboBox.Properties.MaskSettings.Set("mask", "N00");
            this.headersLineNoComboBox.Size = new System.Drawing.Size(74, 20);
            this.headersLineNoComboBox.StyleController = this.dataFileViewLayout;
            this.headersLineNoComboBox.TabIndex = 6;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(366, 29);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(67, 22);
            this.browseButton.StyleController = this.dataFileViewLayout;
            this.browseButton.TabIndex = 5;
            this.browseButton.Text = "Browse";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // dataFilePathTextEdit
            // 
            this.dataFilePathTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "FilePath", true));
            this.dataFilePathTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dataFileBindingSource, "FilePath", true));
            this.dataFilePathTextEdit.Location = new System.Drawing.Point(12, 29);
            this.dataFilePathTextEdit.Name = "dataFilePathTextEdit";
            this.dataFilePathTextEdit.Size = new System.Drawing.Size(350, 20);
            this.dataFilePathTextEdit.StyleController = this.dataFileViewLayout;
            this.dataFilePathTextEdit.TabIndex = 4;
            // 
            // headerLabel
            // 
            this.headerLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerLabel.Appearance.Options.UseFont = true;
            this.headerLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.headerLabel.Location = new System.Drawing.Point(12, 12);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(150, 13);
            this.headerLabel.StyleController = this.dataFileViewLayout;
            this.headerLabel.TabIndex = 9;
            this.headerLabel.Text = "Load Identifiers Document";
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Appearance.Options.UseTextOptions = true;
            this.fileNameLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.fileNameLabel.AutoEllipsis = true;
            this.fileNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.fileNameLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dataFileBindingSource, "FilePath", true));
            this.fileNameLabel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.dataFileBindingSource, "FilePath", true));
            this.fileNameLabel.Location = new System.Drawing.Point(12, 84);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(421, 1);
            this.fileNameLabel.StyleController = this.dataFileViewLayout;
            this.fileNameLabel.TabIndex = 11;
            // 
            // dataFileLayoutGroup
            // 
            this.dataFileLayoutGroup.CustomizationFormText = "dataFileLayoutGroup";
            this.dataFileLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.filePathLayout,
            this.headerLayout,
            this.headerLineNoLayout,
            this.columnIdentifierLayout,
            this.layoutControlItem2,
            this.browseLayout,
            this.lastLineLayout,
            this.worksheetLayout,
            this.bottomEmptySpace,
            this.emptySpaceItem2,
            this.ItemForFirstLineToImport,
            this.emptySpaceItem1,
            this.emptySpaceItem3,
            this.layoutControlItem1,
            this.emptySpaceItem4});
            this.dataFileLayoutGroup.Name = "dataFileLayoutGroup";
            this.dataFileLayoutGroup.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.dataFileLayoutGroup.Size = new System.Drawing.Size(445, 360);
            this.dataFileLayoutGroup.TextVisible = false;
            // 
            // filePathLayout
            // 
            this.filePathLayout.Control = this.dataFilePathTextEdit;
            this.filePathLayout.CustomizationFormText = Resources.DFV_FileName;
            this.filePathLayout.Location = new System.Drawing.Point(0, 17);
            this.filePathLayout.MinSize = new System.Drawing.Size(61, 31);
            this.filePathLayout.Name = "filePathLayout";
            this.filePathLayout.Size = new System.Drawing.Size(354, 31);
            this.filePathLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filePathLayout.Text = Resources.DFV_FileName;
            this.filePathLayout.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.filePathLayout.TextSize = new System.Drawing.Size(0, 0);
            this.filePathLayout.TextVisible = false;
            // 
            // headerLayout
            // 
            this.headerLayout.Control = this.headerLabel;
            this.headerLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.headerLayout.CustomizationFormText = "headerLayout";
            this.headerLayout.Location = new System.Drawing.Point(0, 0);
            this.headerLayout.Name = "headerLayout";
            this.headerLayout.Size = new System.Drawing.Size(425, 17);
            this.headerLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.headerLayout.TextSize = new System.Drawing.Size(0, 0);
            this.headerLayout.TextVisible = false;
            // 
            // headerLineNoLayout
            // 
            this.headerLineNoLayout.Control = this.headersLineNoComboBox;
            this.headerLineNoLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.headerLineNoLayout.CustomizationFormText = Resources.DFV_HeadersLineNo;
            this.headerLineNoLayout.Location = new System.Drawing.Point(0, 97);
            this.headerLineNoLayout.Name = "headerLineNoLayout";
            this.headerLineNoLayout.Size = new System.Drawing.Size(259, 24);
            this.headerLineNoLayout.Text = Resources.DFV_HeadersLineNo;
            this.headerLineNoLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.headerLineNoLayout.TextSize = new System.Drawing.Size(169, 13);
            // 
            // columnIdentifierLayout
            // 
            this.columnIdentifierLayout.Control = this.columnIdentifiedTextEdit;
            this.columnIdentifierLayout.CustomizationFormText = "Column Identifier";
            this.columnIdentifierLayout.Location = new System.Drawing.Point(0, 169);
            this.columnIdentifierLayout.Name = "columnIdentifierLayout";
            this.columnIdentifierLayout.Size = new System.Drawing.Size(259, 24);
            this.columnIdentifierLayout.Text = Resources.DFV_ColumnIdentifier;
            this.columnIdentifierLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.columnIdentifierLayout.TextSize = new System.Drawing.Size(169, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.fileLabel;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(85, 24);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(85, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(85, 24);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // browseLayout
            // 
            this.browseLayout.Control = this.browseButton;
            this.browseLayout.CustomizationFormText = "browseLayout";
            this.browseLayout.Location = new System.Drawing.Point(354, 17);
            this.browseLayout.Name = "browseLayout";
            this.browseLayout.Size = new System.Drawing.Size(71, 31);
            this.browseLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.browseLayout.TextSize = new System.Drawing.Size(0, 0);
            this.browseLayout.TextVisible = false;
            // 
            // lastLineLayout
            // 
            this.lastLineLayout.Control = this.lastLineComboBox;
            this.lastLineLayout.CustomizationFormText = Resources.DFV_LastLineToImport;
            this.lastLineLayout.Location = new System.Drawing.Point(0, 145);
            this.lastLineLayout.Name = "lastLineLayout";
            this.lastLineLayout.Size = new System.Drawing.Size(259, 24);
            this.lastLineLayout.Text = Resources.DFV_LastLineToImport;
            this.lastLineLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.lastLineLayout.TextSize = new System.Drawing.Size(169, 13);
            // 
            // worksheetLayout
            // 
            this.worksheetLayout.Control = this.worksheetComboBox;
            this.worksheetLayout.CustomizationFormText = Resources.DFV_WorksheetNo;
            this.worksheetLayout.Location = new System.Drawing.Point(0, 193);
            this.worksheetLayout.Name = "worksheetLayout";
            this.worksheetLayout.Size = new System.Drawing.Size(286, 30);
            this.worksheetLayout.Text = Resources.DFV_WorksheetNo;
            this.worksheetLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.worksheetLayout.TextSize = new System.Drawing.Size(169, 13);
            // 
            // bottomEmptySpace
            // 
            this.bottomEmptySpace.AllowHotTrack = false;
            this.bottomEmptySpace.CustomizationFormText = "bottomEmptySpace";
            this.bottomEmptySpace.Location = new System.Drawing.Point(259, 97);
            this.bottomEmptySpace.MinSize = new System.Drawing.Size(110, 30);
            this.bottomEmptySpace.Name = "bottomEmptySpace";
            this.bottomEmptySpace.Size = new System.Drawing.Size(166, 96);
            this.bottomEmptySpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.bottomEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(286, 193);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(139, 30);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForFirstLineToImport
            // 
            this.ItemForFirstLineToImport.Control = this.FirstLineSpinEdit;
            this.ItemForFirstLineToImport.CustomizationFormText = "ItemForFirstLineToImport";
            this.ItemForFirstLineToImport.Location = new System.Drawing.Point(0, 121);
            this.ItemForFirstLineToImport.Name = "ItemForFirstLineToImport";
            this.ItemForFirstLineToImport.Size = new System.Drawing.Size(259, 24);
            this.ItemForFirstLineToImport.Text = Resources.DFV_FirstLine;
            this.ItemForFirstLineToImport.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFirstLineToImport.TextSize = new System.Drawing.Size(169, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 223);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(425, 117);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(85, 48);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(340, 24);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.fileNameLabel;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(425, 5);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // dataFileBindingSource
            // 
            this.dataFileBindingSource.DataSource = typeof(DataFileUIObject);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 77);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(425, 20);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // DataFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataFileViewLayout);
            this.Name = "DataFileControl";
            this.Size = new System.Drawing.Size(445, 360);
            this.Load += new System.EventHandler(this.DataFileView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataFileViewLayout)).EndInit();
            this.dataFileViewLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FirstLineSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnIdentifiedTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.worksheetComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastLineComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headersLineNoComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFilePathTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filePathLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerLineNoLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnIdentifierLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastLineLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.worksheetLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFirstLineToImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
