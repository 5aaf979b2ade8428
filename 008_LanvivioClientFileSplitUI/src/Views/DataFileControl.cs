/*
 * Shows one data file's choice and import settings in a DevExpress layout, with a BindingSource
 * tying each editor to a DataFileUIObject. Setting CurrentFile enables or disables the line,
 * worksheet and column editors from the file's TotalLines, limits the spin editors to
 * 1..TotalLines and rebinds. Setting DistributionType relabels the fields, picks which ones are
 * visible and swaps the open dialog's title and filter. Browse opens that dialog, in shared mode
 * keeps the choice to the root of SharedModeLocation, writes the path to the text box and to the
 * file object's FilePath, then shows any ErrorMessage the object reports.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Lanvivio.Client.BaseUI.Messaging;

using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Properties;

using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;

using DevExpress.Utils;

using DevExpress.XtraEditors;

using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    /// <summary>
    /// Represents a single Load Identifier File Control.
    /// </summary>
    /// <remarks>
    /// 1. The DataFileControl class inherits from XtraUserControl.
    /// 2. The class contains properties for all the data bound controls
    ///    on the view. Also contains all the event handlers.
    /// </remarks>
    public class DataFileControl : XtraUserControl
    {
        #region "private member variables"

        /// <summary>
        ///  Represents data file object.
        /// </summary>
        private DataFileUIObject currentFile;

        /// <summary>
        /// File or exchange selcetion
        /// </summary>
        private DistributionType distributionType;

        /// <summary>
        /// When true, browsing starts at the root of SharedModeLocation and a chosen file must
        /// share that root; false by default, so browsing starts at the desktop.
        /// </summary>
        private bool sharedMode = false;
        /// <summary>
        /// Only read while sharedMode is true, through GetPathRoot, to get the dialog's start
        /// folder and the drive a chosen file must be on.
        /// </summary>
        private string sharedModeLocation;

        #endregion

        #region "Properties"

        /// <summary>
        /// Distribution type; updates the visible fields and the open file dialog settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DistributionType DistributionType
        {
            get { return distributionType; }
            set 
            {
                // Stored before UpdateVisibity runs so that the getter already returns the new
                // type while the layout is being changed.
                distributionType = value;
                UpdateVisibity(value);
            }
        }

        /// <summary>
        /// Represents data file object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataFileUIObject CurrentFile
        {
            get { return currentFile; }
            set 
            { 
                // Assigned first because PopulateValues reads the field, not an argument.
                currentFile = value;
                PopulateValues();
            }
        }

        /// <summary>
        /// Polulates properties values in the current view
        /// </summary>
        private void PopulateValues()
        {
            // A null file empties the path text and disables all five setting editors; the binding
            // source is still set to null below.
            if (currentFile == null)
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
                // Only a file with at least one line gets editable settings; a TotalLines of 0
                // takes the else branch and leaves the editors disabled, as with a null file.
                if (currentFile.TotalLines >= 1)
                {
                    this.columnIdentifiedTextEdit.Enabled = true;
                    this.headersLineNoComboBox.Enabled = true;
                    this.lastLineComboBox.Enabled = true;
                    this.worksheetComboBox.Enabled = true;
                    this.FirstLineSpinEdit.Enabled = true;


                    // filling comboboxes.
                    FillComboBoxValues(worksheetComboBox, currentFile.WorkSheetList);
                    // The three spin editors share the range 1..TotalLines; for TotalLines 250,
                    // the header, first and last line may each be 1 to 250. The worksheet list
                    // above is left as it was when WorkSheetList is null or empty.
                    lastLineComboBox.Properties.MinValue = 1;
                    lastLineComboBox.Properties.MaxValue = currentFile.TotalLines;
                    headersLineNoComboBox.Properties.MinValue = 1;
                    headersLineNoComboBox.Properties.MaxValue = currentFile.TotalLines;
                    FirstLineSpinEdit.Properties.MinValue = 1;
                    FirstLineSpinEdit.Properties.MaxValue = currentFile.TotalLines;
                }
                else
                {
                    this.columnIdentifiedTextEdit.Enabled = false;
                    this.headersLineNoComboBox.Enabled = false;
                    this.lastLineComboBox.Enabled = false;
                    this.worksheetComboBox.Enabled = false;
                    this.FirstLineSpinEdit.Enabled = false;
                }
            }

            // binding
            try
            {
                // Runs in every branch, including null, so the bound editors (FilePath,
                // FirstLinetoImport, LastLinetoImport, HeadersLineNo, ColumnIdentifier,
                // WorkSheetNumber) always follow the currentFile field.
                this.dataFileBindingSource.DataSource = this.currentFile;
            }
            catch (Exception exp)
            {
                string mExcep = exp.Message;
            }
        }

        #endregion

        #region "events"

        /// <summary>
        /// Creator simple constructor
        /// </summary>
        public DataFileControl()
        {
            // Builds the controls and wires the Browse click and Load handlers.
            InitializeComponent();
            // Keeps users from opening the layout's customization menu at run time.
            this.dataFileViewLayout.AllowCustomizationMenu = false;
            // Replaces the designer's literal "Browse" caption with the resource text.
            this.browseButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_Browse;
        }

        /// <summary>
        /// Populates an Open File dialog box and lets the user to choose a
        /// data file.
        /// </summary>
        /// <param name="sender">object - Not used.</param>
        /// <param name="e">Event arguments. Not used.</param>
        private void browseButton_Click(object sender, EventArgs e)
        {
            // The dialog logic is kept apart from the handler so that ValidateFileForSharedMode
            // can reopen it without event arguments.
            OpenDataFileDialog();
        }

        /// <summary>
        /// Open File Business logic
        /// </summary>
        private void OpenDataFileDialog()
        {
            // Stays empty unless the dialog returns OK; an empty or null result from GetFullPathIO
            // makes the rest of the method do nothing.
            string selectedFilePath = string.Empty;

            // Validate data file format
            try
            {
                // In shared mode the dialog starts at the root of SharedModeLocation, which is the
                // same root ValidateFileForSharedMode demands later.
                if(sharedMode)
                {
                    dataFileOpenDialog.InitialDirectory = Lanvivio.Common.Utilities.LongPaths.Path.GetPathRoot(SharedModeLocation);
                }
                else
                {
                    dataFileOpenDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                
                // One file at a time; RestoreDirectory puts back the process's current directory
                // when the dialog closes.
                dataFileOpenDialog.Multiselect = false;
                dataFileOpenDialog.RestoreDirectory = true;
                // Existence and name checks are off, so the dialog accepts any typed path and this
                // method does not verify that the file exists.
                dataFileOpenDialog.CheckPathExists = false;
                dataFileOpenDialog.CheckFileExists = false;
                dataFileOpenDialog.ValidateNames = false;
                

                // Cancel or closing the dialog leaves the path text and currentFile untouched.
                if (dataFileOpenDialog.ShowDialog(this) != DialogResult.OK)
                    return;

                selectedFilePath = CommonUtilities.GetFullPathIO(dataFileOpenDialog.FileName);                    
            }
            catch (Exception exp)
            {
                // Any exception from setting up or showing the dialog or resolving the path goes
                // to HandleException and then to a generic load-error box; nothing else is
                // changed.
                ILCException.HandleException(exp);
                ILMessageBox.Show(Lanvivio.Common.ILResources.ILResources.GetString("FileOpenSave_LoadError"), Resources.DraviNor,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!string.IsNullOrEmpty(selectedFilePath))
            {
                if (sharedMode)
                {
                    // A file on another root stops here, before the text box or file object is
                    // touched; the validator may already have reopened the dialog and applied a
                    // new choice itself.
                    if(!ValidateFileForSharedMode(selectedFilePath, Lanvivio.Common.Utilities.LongPaths.Path.GetPathRoot(SharedModeLocation)))
                        return;
                }

                // The wait cursor covers the text and FilePath assignments and is reset right
                // after them.
                this.Cursor = Cursors.WaitCursor;

                // Set directly as well as through FilePath so the path shows even when currentFile
                // is null and nothing is bound.
                this.dataFilePathTextEdit.Text = selectedFilePath;

                if (currentFile != null)
                {
                    currentFile.FilePath = selectedFilePath;
                }
                this.Cursor = Cursors.Default;

                // The file object is checked only after its FilePath is set; an empty ErrorMessage
                // means no box is shown.
                if (currentFile != null && !string.IsNullOrEmpty(currentFile.ErrorMessage))
                {
                    // The missing 32-bit data driver case is found by exact, case-sensitive
                    // comparison with the same resource text, and gets a box that carries the
                    // driver download URL; every other message gets a plain error box.
                    if (currentFile.ErrorMessage.Equals(Lanvivio.Common.ILResources.ILResources.GetString("BulkImport_Install32BitDataDriver")))
                    {
                        string url = CommonUtilities.GetMSOffice32BitSystemDataDriverURL();
                        ILWinMessageBox.Show(this, currentFile.ErrorMessage, Resources.DraviNor,
                            MessageBoxButtons.OK, MessageBoxIcon.Error, url);
                    }
                    else
                    {
                        ILMessageBox.Show(currentFile.ErrorMessage, Resources.DraviNor,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Validating Shared Mode file 
        /// </summary>
        /// <param name="selectedFile"></param>
        /// <param name="sharedModeDrive"></param>
        /// <returns></returns>
        private bool ValidateFileForSharedMode(string selectedFile, string sharedModeDrive)
        {
            // Roots are compared after ToUpper, so "c:\" and "C:\" count as the same drive.
            if (Lanvivio.Common.Utilities.LongPaths.Path.GetPathRoot(selectedFile).ToUpper() != sharedModeDrive.ToUpper())
            {
                // The message names the required drive. With only an OK button the result is not
                // Cancel in the usual case, so the dialog is opened again by a nested
                // OpenDataFileDialog, which applies a valid new choice itself.
                DialogResult result = ILMessageBox.Show(string.Format(Resources.DFV_SharedModeInvalidLocation, sharedModeDrive),
                                   Resources.DraviNor, MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (DialogResult.Cancel != result)
                    OpenDataFileDialog();
            }
            else
                return true;

            // False whatever the reopened dialog did, so the outer OpenDataFileDialog returns
            // without applying the rejected path.
            return false;
        }

        /// <summary>
        /// Fills the combo box values -- 1,2,3.
        /// </summary>
        /// <param name="comboBoxEdit"></param>
        /// <param name="totalPages"></param>
        private void FillComboBoxValues(ComboBoxEdit comboBoxEdit, long totalPages)
        {
            // Adds the numbers 1..totalPages as long items; 3 gives 1, 2, 3. A null editor or a
            // count below 1 leaves the current items as they are.
            if (comboBoxEdit == null || totalPages < 1)
                return;

            comboBoxEdit.Properties.Items.Clear();
            for (long i = 1; i <= totalPages; i++)
            {
                comboBoxEdit.Properties.Items.Add(i);
            }
        }

        /// <summary>
        /// Fills the workSheetList into a ComboboxEdit
        /// </summary>
        /// <param name="comboBoxEdit"></param>
        /// <param name="workSheetList"></param>
        private void FillComboBoxValues(ComboBoxEdit comboBoxEdit, System.Collections.Generic.ICollection<string> workSheetList)
        {
            // A null or empty list returns before Clear, so the editor keeps the names from the
            // previous file.
            if (comboBoxEdit == null || workSheetList == null || workSheetList.Count < 1)
                return;

            // Cleared first so repeated calls do not duplicate items.
            comboBoxEdit.Properties.Items.Clear();
            foreach (string workSheet in workSheetList)
            {
                comboBoxEdit.Properties.Items.Add(workSheet);
            }
        }

        /// <summary>
        /// Update column identifier and first column label
        /// </summary>
        /// <param name="distributionType"></param>
        private void UpdateVisibity(DistributionType distributionType)
        {
            // Runs for every type, including ones that reach the default branch.
            this.fileLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_FileName;
           
            // Each case sets the header text and image, the visible layout items, the field
            // captions and the dialog title and filter; any other value only gets the file label
            // set above.
            switch (distributionType)
            {
                // Excel shows the worksheet and header line items and hides the column identifier;
                // the dialog uses the Excel filter.
                case DistributionType.ExcelExchange:
                    headerLabel.Text = Resources.DFV_ExcelHeader;
                    headerLabel.Appearance.Image = Resources.ExcelDoc;
                    columnIdentifierLayout.Visibility = LayoutVisibility.Never;
                    headerLineNoLayout.Visibility = LayoutVisibility.Always;
                    ItemForFirstLineToImport.Text = Resources.DFV_FirstLine;
                    ItemForFirstLineToImport.Visibility = LayoutVisibility.Always;
                    worksheetLayout.Visibility = LayoutVisibility.Always;
                    headerLineNoLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_HeadersLineNo;
                    lastLineLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_LastLineToImport;
                    dataFileOpenDialog.Title = Resources.DFV_ExcelBrowseTitle;
                    dataFileOpenDialog.Filter = Resources.DFV_ExcelFilter;
                    break;
                    
                // The header line item is set to Never and then to Always, so it ends up visible
                // together with the first line and column identifier items, while the worksheet
                // item is hidden.
                case DistributionType.DataIntegration:
                    headerLabel.Text = Resources.DFV_DataFileHeader;
                    headerLabel.Appearance.Image = Resources.ExcelDoc;
                    worksheetLayout.Visibility = LayoutVisibility.Never;
                    headerLineNoLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_HeadersLineNo;
                    headerLineNoLayout.Visibility = LayoutVisibility.Never;
                    ItemForFirstLineToImport.Text = Resources.DFV_FirstLine;
                    ItemForFirstLineToImport.Visibility = LayoutVisibility.Always;
                    lastLineLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_LastLineToImport;
                    headerLineNoLayout.Visibility = LayoutVisibility.Always;
                    columnIdentifierLayout.Visibility = LayoutVisibility.Always;

                    // Update dialog title box title
                    dataFileOpenDialog.Title = Resources.DFV_IdentifierBrowseTitle;
                    dataFileOpenDialog.Filter = Resources.DFV_IdentfierFilter;
                    
                    break;
                    
                // Applies the same settings as DataIntegration; if both are meant to keep
                // matching, a change to one case has to be copied to the other.
                case DistributionType.FileSplit:
                    headerLabel.Text = Resources.DFV_DataFileHeader;                    
                    headerLabel.Appearance.Image = Resources.ExcelDoc;
                    worksheetLayout.Visibility = LayoutVisibility.Never;
                    headerLineNoLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_HeadersLineNo;
                    headerLineNoLayout.Visibility = LayoutVisibility.Never;
                    ItemForFirstLineToImport.Text = Resources.DFV_FirstLine;
                    ItemForFirstLineToImport.Visibility = LayoutVisibility.Always;
                    lastLineLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_LastLineToImport;
                    headerLineNoLayout.Visibility = LayoutVisibility.Always;
                    columnIdentifierLayout.Visibility = LayoutVisibility.Always;

                    // Update dialog title box title
                    dataFileOpenDialog.Title = Resources.DFV_IdentifierBrowseTitle;
                    dataFileOpenDialog.Filter = Resources.DFV_IdentfierFilter;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Load event handler for the view. Sets the data bindings.
        /// </summary>
        /// <param name="sender">object not used.</param>
        /// <param name="e">Event Arguments. Not used.</param>
        private void DataFileView_Load(object sender, EventArgs e)
        {

            // Initialize control values
            this.lastLineComboBox.Properties.MinValue = 1;
            // Load runs when the control is first shown, so a CurrentFile assigned before then has
            // its ranges reset to 1..1 and its editors disabled here until PopulateValues runs
            // again.
            this.lastLineComboBox.Properties.MaxValue = 1;
            this.headersLineNoComboBox.Properties.MinValue = 1;
            this.headersLineNoComboBox.Properties.MaxValue = 1;     
            this.columnIdentifiedTextEdit.Enabled = false;
            this.headersLineNoComboBox.Enabled = false;
            this.lastLineComboBox.Enabled = false;
            this.worksheetComboBox.Enabled = false;
            this.FirstLineSpinEdit.Properties.MinValue = 1;
            this.FirstLineSpinEdit.Properties.MaxValue = 1;
            this.FirstLineSpinEdit.Enabled = false;
        }

        /// <summary>
        /// Event Handler for the ListChanged event. This event will
        /// be fired whenever items are added or removed.
        /// </summary>
        /// <param name="sender">
        /// object - Not used, event is being handled here.
        /// </param>
        /// <param name="args">Event arguments indicating the type of change.</param>
        private void bindingList_ListChanged(object sender, ListChangedEventArgs args)
        {
            // Only ItemAdded runs PopulateValues again; every other change type is ignored.
            switch (args.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // Add is essentially a Browse
                    PopulateValues();
                    break;
            }
        }

        #endregion

        #region "public Properties"
        /// <summary>
        /// Write-only; switches the five setting editors together without touching ranges or
        /// binding, and the next PopulateValues overrides it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableSelections
        {
            set 
            {
                this.columnIdentifiedTextEdit.Enabled = value;
                this.headersLineNoComboBox.Enabled = value;                
                this.lastLineComboBox.Enabled = value;
                this.worksheetComboBox.Enabled = value;
                this.FirstLineSpinEdit.Enabled = value;
            }

        }

        /// <summary>
        /// Read by OpenDataFileDialog each time Browse is clicked, so a change takes effect on the
        /// next browse.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SharedMode
        {
            get
            {
                return sharedMode;
            }
            set
            {
                sharedMode = value;
            }
        }

        /// <summary>
        /// Used only while SharedMode is true; its root both sets the dialog's start folder and
        /// limits which files are accepted.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SharedModeLocation
        {
            get
            {
                return sharedModeLocation;
            }
            set
            {
                sharedModeLocation = value;
            }
        }
        #endregion



        #region "Windows Form Designer generated code"

        /// <summary>
        /// Owns the binding source, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl dataFileViewLayout;
        private DevExpress.XtraLayout.LayoutControlGroup dataFileLayoutGroup;
        /// <summary>
        /// Bound to WorkSheetNumber through both EditValue and Text; its items come from the file's
        /// WorkSheetList.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit worksheetComboBox;
        /// <summary>
        /// A SpinEdit, despite its name; it is bound to LastLinetoImport and limited to
        /// 1..TotalLines.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit lastLineComboBox;
        /// <summary>
        /// A SpinEdit bound to HeadersLineNo, with the same 1..TotalLines range as the other line
        /// editors.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit headersLineNoComboBox;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.LabelControl headerLabel;
        /// <summary>
        /// Bound to FilePath with the default update mode, so typed text reaches the object on
        /// validation rather than on every keystroke.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit dataFilePathTextEdit;
        private DevExpress.XtraLayout.EmptySpaceItem bottomEmptySpace;
        private DevExpress.XtraLayout.LayoutControlItem headerLineNoLayout;
        private DevExpress.XtraLayout.LayoutControlItem lastLineLayout;
        private DevExpress.XtraLayout.LayoutControlItem worksheetLayout;
        private DevExpress.XtraLayout.LayoutControlItem browseLayout;
        private DevExpress.XtraLayout.LayoutControlItem filePathLayout;
        private DevExpress.XtraLayout.LayoutControlItem headerLayout;
        /// <summary>
        /// Bound to ColumnIdentifier; a regex mask allows only letters and digits, and MaxLength
        /// caps the value at 3 characters.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit columnIdentifiedTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem columnIdentifierLayout;
        /// <summary>
        /// Title and filter come from UpdateVisibity; the start folder and checks are set in
        /// OpenDataFileDialog.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog dataFileOpenDialog;
        /// <summary>
        /// The designer gives it the DataFileUIObject type as its schema; PopulateValues replaces
        /// that with the current instance or null.
        /// </summary>
        private System.Windows.Forms.BindingSource dataFileBindingSource;
        /// <summary>
        /// Shows FilePath with an ellipsis when it is too long and also holds it in Tag.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl fileNameLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.LabelControl fileLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// Bound to FirstLinetoImport and limited to 1..TotalLines.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit FirstLineSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFirstLineToImport;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts held by the container are released only on an explicit Dispose; the
            // child controls are released by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent is a method to initialize
        /// Visual Studios.Net designer generated code
        /// using the same pattern as other Component
        /// widgets.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataFileViewLayout = new DevExpress.XtraLayout.LayoutControl();
            this.FirstLineSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.dataFileBindingSource = new System.Windows.Forms.BindingSource(this.components);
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
            ((System.ComponentModel.ISupportInitialize)(this.dataFileViewLayout)).BeginInit();
            this.dataFileViewLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FirstLineSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileBindingSource)).BeginInit();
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
            this.dataFileViewLayout.Size = new System.Drawing.Size(398, 360);
            this.dataFileViewLayout.TabIndex = 0;
            this.dataFileViewLayout.Text = "dataFileViewLayout";
            // 
            // FirstLineSpinEdit
            // 
            this.FirstLineSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "FirstLinetoImport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FirstLineSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.FirstLineSpinEdit.Location = new System.Drawing.Point(181, 152);
            this.FirstLineSpinEdit.Name = "FirstLineSpinEdit";
            this.FirstLineSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FirstLineSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.FirstLineSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.FirstLineSpinEdit.Properties.IsFloatValue = false;
            this.FirstLineSpinEdit.Properties.Mask.EditMask = "N00";
            this.FirstLineSpinEdit.Size = new System.Drawing.Size(56, 20);
            this.FirstLineSpinEdit.StyleController = this.dataFileViewLayout;
            this.FirstLineSpinEdit.TabIndex = 13;
            // 
            // dataFileBindingSource
            // 
            this.dataFileBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.DataFileUIObject);
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(7, 64);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(74, 13);
            this.fileLabel.StyleController = this.dataFileViewLayout;
            this.fileLabel.TabIndex = 12;
            // 
            // columnIdentifiedTextEdit
            // 
            this.columnIdentifiedTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "ColumnIdentifier", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.columnIdentifiedTextEdit.Location = new System.Drawing.Point(181, 214);
            this.columnIdentifiedTextEdit.Name = "columnIdentifiedTextEdit";
            this.columnIdentifiedTextEdit.Properties.Mask.EditMask = "[a-zA-Z0-9]*";
            this.columnIdentifiedTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.columnIdentifiedTextEdit.Properties.MaxLength = 3;
            this.columnIdentifiedTextEdit.Size = new System.Drawing.Size(56, 20);
            this.columnIdentifiedTextEdit.StyleController = this.dataFileViewLayout;
            this.columnIdentifiedTextEdit.TabIndex = 10;
            // 
            // worksheetComboBox
            // 
            this.worksheetComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "WorkSheetNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.worksheetComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dataFileBindingSource, "WorkSheetNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.worksheetComboBox.Location = new System.Drawing.Point(181, 245);
            this.worksheetComboBox.Name = "worksheetComboBox";
            this.worksheetComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.worksheetComboBox.Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.worksheetComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.worksheetComboBox.Properties.UseCtrlScroll = true;
            this.worksheetComboBox.Size = new System.Drawing.Size(101, 20);
            this.worksheetComboBox.StyleController = this.dataFileViewLayout;
            this.worksheetComboBox.TabIndex = 8;
            // 
            // lastLineComboBox
            // 
            this.lastLineComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "LastLinetoImport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lastLineComboBox.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.lastLineComboBox.Location = new System.Drawing.Point(181, 183);
            this.lastLineComboBox.Name = "lastLineComboBox";
            this.lastLineComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.lastLineComboBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.lastLineComboBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.lastLineComboBox.Properties.IsFloatValue = false;
            this.lastLineComboBox.Properties.Mask.EditMask = "N00";
            this.lastLineComboBox.Size = new System.Drawing.Size(56, 20);
            this.lastLineComboBox.StyleController = this.dataFileViewLayout;
            this.lastLineComboBox.TabIndex = 7;
            // 
            // headersLineNoComboBox
            // 
            this.headersLineNoComboBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.headersLineNoComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "HeadersLineNo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.headersLineNoComboBox.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.headersLineNoComboBox.Location = new System.Drawing.Point(181, 121);
            this.headersLineNoComboBox.Name = "headersLineNoComboBox";
            this.headersLineNoComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.headersLineNoComboBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.headersLineNoComboBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.headersLineNoComboBox.Properties.IsFloatValue = false;
            this.headersLineNoComboBox.Properties.Mask.EditMask = "N00";
            this.headersLineNoComboBox.Size = new System.Drawing.Size(56, 20);
            this.headersLineNoComboBox.StyleController = this.dataFileViewLayout;
            this.headersLineNoComboBox.TabIndex = 6;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(332, 31);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(60, 22);
            this.browseButton.StyleController = this.dataFileViewLayout;
            this.browseButton.TabIndex = 5;
            this.browseButton.Text = "Browse";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // dataFilePathTextEdit
            // 
            this.dataFilePathTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFileBindingSource, "FilePath", true));
            this.dataFilePathTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dataFileBindingSource, "FilePath", true));
            this.dataFilePathTextEdit.Location = new System.Drawing.Point(7, 31);
            this.dataFilePathTextEdit.Name = "dataFilePathTextEdit";
            this.dataFilePathTextEdit.Size = new System.Drawing.Size(314, 20);
            this.dataFilePathTextEdit.StyleController = this.dataFileViewLayout;
            this.dataFilePathTextEdit.TabIndex = 4;
            // 
            // headerLabel
            // 
            this.headerLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.headerLabel.Location = new System.Drawing.Point(7, 7);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(137, 13);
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
            this.fileNameLabel.Location = new System.Drawing.Point(7, 88);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(385, 22);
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
            this.layoutControlItem1});
            this.dataFileLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.dataFileLayoutGroup.Name = "dataFileLayoutGroup";
            this.dataFileLayoutGroup.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.dataFileLayoutGroup.Size = new System.Drawing.Size(398, 360);
            this.dataFileLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.dataFileLayoutGroup.Text = "dataFileLayoutGroup";
            this.dataFileLayoutGroup.TextVisible = false;
            // 
            // filePathLayout
            // 
            this.filePathLayout.Control = this.dataFilePathTextEdit;
            this.filePathLayout.CustomizationFormText = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_FileName;
            this.filePathLayout.Location = new System.Drawing.Point(0, 24);
            this.filePathLayout.MinSize = new System.Drawing.Size(61, 31);
            this.filePathLayout.Name = "filePathLayout";
            this.filePathLayout.Size = new System.Drawing.Size(325, 33);
            this.filePathLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filePathLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_FileName;
            this.filePathLayout.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.filePathLayout.TextSize = new System.Drawing.Size(0, 0);
            this.filePathLayout.TextToControlDistance = 0;
            this.filePathLayout.TextVisible = false;
            // 
            // headerLayout
            // 
            this.headerLayout.Control = this.headerLabel;
            this.headerLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.headerLayout.CustomizationFormText = "headerLayout";
            this.headerLayout.Location = new System.Drawing.Point(0, 0);
            this.headerLayout.Name = "headerLayout";
            this.headerLayout.Size = new System.Drawing.Size(396, 24);
            this.headerLayout.Text = "headerLayout";
            this.headerLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.headerLayout.TextSize = new System.Drawing.Size(0, 0);
            this.headerLayout.TextToControlDistance = 0;
            this.headerLayout.TextVisible = false;
            // 
            // headerLineNoLayout
            // 
            this.headerLineNoLayout.Control = this.headersLineNoComboBox;
            this.headerLineNoLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.headerLineNoLayout.CustomizationFormText = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_HeadersLineNo;
            this.headerLineNoLayout.Location = new System.Drawing.Point(0, 114);
            this.headerLineNoLayout.Name = "headerLineNoLayout";
            this.headerLineNoLayout.Size = new System.Drawing.Size(241, 31);
            this.headerLineNoLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_HeadersLineNo;
            this.headerLineNoLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.headerLineNoLayout.TextSize = new System.Drawing.Size(169, 20);
            // 
            // columnIdentifierLayout
            // 
            this.columnIdentifierLayout.Control = this.columnIdentifiedTextEdit;
            this.columnIdentifierLayout.CustomizationFormText = "Column Identifier";
            this.columnIdentifierLayout.Location = new System.Drawing.Point(0, 207);
            this.columnIdentifierLayout.Name = "columnIdentifierLayout";
            this.columnIdentifierLayout.Size = new System.Drawing.Size(241, 31);
            this.columnIdentifierLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_ColumnIdentifier;
            this.columnIdentifierLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.columnIdentifierLayout.TextSize = new System.Drawing.Size(169, 20);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.fileLabel;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 57);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(85, 24);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(85, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(85, 24);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // browseLayout
            // 
            this.browseLayout.Control = this.browseButton;
            this.browseLayout.CustomizationFormText = "browseLayout";
            this.browseLayout.Location = new System.Drawing.Point(325, 24);
            this.browseLayout.MaxSize = new System.Drawing.Size(71, 33);
            this.browseLayout.MinSize = new System.Drawing.Size(71, 33);
            this.browseLayout.Name = "browseLayout";
            this.browseLayout.Size = new System.Drawing.Size(71, 33);
            this.browseLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.browseLayout.Text = "browseLayout";
            this.browseLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.browseLayout.TextSize = new System.Drawing.Size(0, 0);
            this.browseLayout.TextToControlDistance = 0;
            this.browseLayout.TextVisible = false;
            // 
            // lastLineLayout
            // 
            this.lastLineLayout.Control = this.lastLineComboBox;
            this.lastLineLayout.CustomizationFormText = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_LastLineToImport;
            this.lastLineLayout.Location = new System.Drawing.Point(0, 176);
            this.lastLineLayout.Name = "lastLineLayout";
            this.lastLineLayout.Size = new System.Drawing.Size(241, 31);
            this.lastLineLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_LastLineToImport;
            this.lastLineLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.lastLineLayout.TextSize = new System.Drawing.Size(169, 20);
            // 
            // worksheetLayout
            // 
            this.worksheetLayout.Control = this.worksheetComboBox;
            this.worksheetLayout.CustomizationFormText = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_WorksheetNo;
            this.worksheetLayout.Location = new System.Drawing.Point(0, 238);
            this.worksheetLayout.MaxSize = new System.Drawing.Size(286, 31);
            this.worksheetLayout.MinSize = new System.Drawing.Size(286, 31);
            this.worksheetLayout.Name = "worksheetLayout";
            this.worksheetLayout.Size = new System.Drawing.Size(286, 31);
            this.worksheetLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.worksheetLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_WorksheetNo;
            this.worksheetLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.worksheetLayout.TextSize = new System.Drawing.Size(169, 20);
            // 
            // bottomEmptySpace
            // 
            this.bottomEmptySpace.CustomizationFormText = "bottomEmptySpace";
            this.bottomEmptySpace.Location = new System.Drawing.Point(241, 114);
            this.bottomEmptySpace.MinSize = new System.Drawing.Size(110, 30);
            this.bottomEmptySpace.Name = "bottomEmptySpace";
            this.bottomEmptySpace.Size = new System.Drawing.Size(155, 124);
            this.bottomEmptySpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.bottomEmptySpace.Text = "bottomEmptySpace";
            this.bottomEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(286, 238);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(110, 31);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForFirstLineToImport
            // 
            this.ItemForFirstLineToImport.Control = this.FirstLineSpinEdit;
            this.ItemForFirstLineToImport.CustomizationFormText = "ItemForFirstLineToImport";
            this.ItemForFirstLineToImport.Location = new System.Drawing.Point(0, 145);
            this.ItemForFirstLineToImport.Name = "ItemForFirstLineToImport";
            this.ItemForFirstLineToImport.Size = new System.Drawing.Size(241, 31);
            this.ItemForFirstLineToImport.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DFV_FirstLine;
            this.ItemForFirstLineToImport.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFirstLineToImport.TextSize = new System.Drawing.Size(169, 20);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 269);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(396, 89);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(85, 57);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(311, 24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.fileNameLabel;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 81);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(396, 33);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // DataFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataFileViewLayout);
            this.Name = "DataFileControl";
            this.Size = new System.Drawing.Size(398, 360);
            this.Load += new System.EventHandler(this.DataFileView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataFileViewLayout)).EndInit();
            this.dataFileViewLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FirstLineSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileBindingSource)).EndInit();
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
            this.ResumeLayout(false);

        }
        #endregion
    }
}
