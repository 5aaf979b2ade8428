/*
 * Runs the admin reports form, which lists database lookup code sets and exports the chosen one,
 * and also passes a folder path on for a file-name download to Excel. Each button or control event
 * writes its choices into fields such as currentAction, selectedType, reportFormatType,
 * destinationFolderPath and folderContentPath. It then raises ProcessAction with empty arguments.
 * Whoever handles that event reads the choices back through the matching properties, so the fields
 * must be set before the event fires. The presenter and other callers push data in through
 * BindAccessCodes, WorkspaceList and ShowDownloadExcelFileMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    /// <summary>
    /// This is the form to create Admin reports.
    /// Admin reports shows details of admin codes available in DB. 
    /// </summary>
    public partial class ReportsView : BaseProgressNotificationForm, IReportsView
    {
        /// <summary>
        /// Kind of request being raised through ProcessAction; every raising path sets it first,
        /// and CurrentAction exposes it.
        /// </summary>
        ReportsAction currentAction;
        /// <summary>
        /// Presenter built with this form in the constructor; the form itself makes no calls on it.
        /// </summary>
        ReportsViewPresenter presenter;
        /// <summary>
        /// Full export path, with an extension appended when needed; it is only assigned when a
        /// non-empty path comes back from the save dialog, so otherwise it keeps the value from the
        /// previous export.
        /// </summary>
        string destinationFolderPath;
        /// <summary>
        /// Output format chosen from the export path's extension, or forced to Excel by the
        /// folder-contents download.
        /// </summary>
        ReportFormat reportFormatType;
        /// <summary>
        /// Backing store for WorkspaceList; assigning it rebuilds the workspace combo.
        /// </summary>
        ICollection<WorkspaceUIObject> workspaceList;
        /// <summary>
        /// Folder path copied from the template file control when a file-name download is
        /// requested.
        /// </summary>
        private string folderContentPath;
        /// <summary>
        /// Lookup set to report on; set from the list selection on export, or forced to Folder by
        /// the file-name download.
        /// </summary>
        private SystemCodesLookupsType selectedType;

        /// <summary>
        /// Initializes instance of ReportsView.
        /// </summary>
        public ReportsView()
        {
            // Must run first so the designer controls exist before the labels and the template
            // control below are touched.
            InitializeComponent();
            this.presenter = new ReportsViewPresenter(this);
            this.SelectWorkspaceLabel.Text = Resources.RV_SelectWorkspace;
            this.CurrentCodesLabel.Text = Resources.RV_CurrentCodes;
            this.LastUpdatedLabel.Text = Resources.RV_LastUpdatedOn;
            this.btnExport.Text = Resources.RV_Export;
            this.dbCodesTabPage.Text = Resources.RV_AccessToDBCodes;
            this.fileSelectionListTabPage.Text = Resources.FileSplit_FolderContentTabPage;
            this.Text = Resources.RV_Title;
            this.btnExit.Text = Resources.RV_Exit;
            this.templateFileControl.DistributionType = DistributionType.None;
            this.templateFileControl.EnableSelections = true;
            // Gives the template control an empty file object so its property changes can be
            // observed from this form.
            this.templateFileControl.CurrentFile = new TemplateFileUIObject(null, 0, 0, 0, null, 0, null, null, default(SplittingOptions));
            if (this.templateFileControl.CurrentFile != null)
            {
                // The subscription is tied to this particular CurrentFile object; if the control
                // is given another file object later, its changes will not reach
                // OnTemplateFilePropertyChanged.
                this.templateFileControl.CurrentFile.PropertyChanged += this.OnTemplateFilePropertyChanged;
            }

            // Images are appended after any loaded from the designer's image stream.
            // LoadWorkspacesComboBoxValues uses the integer workspace type as the image index, so
            // each image's position decides which type gets that icon.
            workspaceImageCollection.AddImage(Resources.HtmlEnabledWorkspace);
            workspaceImageCollection.AddImage(Resources.HtmlEnabledSecuredArcWorkspace);
        }

        /// <summary>
        /// Triggers actions based on the properties selected in template file control.
        /// </summary>
        /// <param name="sender">Template file control</param>
        /// <param name="e">Event arguments</param>
        private void OnTemplateFilePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Without a PropertyChangedEventArgs there is no property name to match, so the
            // notification is ignored.
            if (e == null)
            {
                return;
            }

            string propertyName = e.PropertyName;
            // Only this one property name starts a download; every other property change on the
            // template file is ignored.
            if (propertyName == "DownloadFileNamesToExcel")
            {
                // All four fields are set before ProcessAction fires, because the handler reads
                // them back through CurrentAction, SelectedType, ReportFormatType and
                // FolderContentsPath.
                this.currentAction = ReportsAction.ImportFileNames;
                this.selectedType = SystemCodesLookupsType.Folder;
                this.reportFormatType = ReportFormat.Excel;
                if (this.templateFileControl.CurrentFile != null)
                {
                    this.folderContentPath = this.templateFileControl.CurrentFile.FilePath;
                }
                if (this.ProcessAction != null)
                {
                    // The handler runs synchronously, so the wait cursor stays up for exactly as
                    // long as the invocation lasts.
                    this.Cursor = Cursors.WaitCursor;
                    this.ProcessAction.Invoke(this, System.EventArgs.Empty);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Shows error message.
        /// </summary>
        /// <param name="errorMessage">Error message to show.</param>
        public void ShowErrorMessage(string errorMessage)
        {
            ILMessageBox.Show(errorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the dialog to open/save.
        /// </summary>
        /// <param name="filePath">Source filepath to open/save</param>
        public void ShowDownloadExcelFileMessage(string filePath)
        {
            // The three custom labels are passed in Yes, No, Cancel order; the code below treats
            // Yes as open and No as save, and any other result, including Cancel, does nothing.
            DialogResult dialogResult = ILMessageBox.Show(Resources.TV_OpenSaveMessage, Resources.TV_DownloadTitle, MessageBoxButtons.YesNoCancel, 
                                          MessageBoxIcon.Question, new string[3]{Resources.TV_Open, Resources.TV_Save, Resources.TV_Cancel});
            if (dialogResult == DialogResult.Yes)
            {
                try
                {
                    // Asks the shell to open the file with its associated program; a failure is
                    // handed to the common exception handler together with the path instead of
                    // being shown here.
                    Process.Start(filePath);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(new Exception("Filepath :" + filePath + "exception:" + ex.ToString()));
                }
            }
            else if (dialogResult == DialogResult.No)
            {
                System.Windows.Forms.FolderBrowserDialog saveFile = new System.Windows.Forms.FolderBrowserDialog();
                saveFile.Description = Resources.TV_ChooseDestination;
                saveFile.ShowNewFolderButton = true;
                saveFile.RootFolder = Environment.SpecialFolder.Desktop;
                // Anything other than OK, such as a closed dialog, abandons the save without a
                // message.
                if (saveFile.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Normalises the chosen folder; if that folder does not exist the save is skipped
                // silently.
                string saveFileName = CommonUtilities.GetFullPathIO(saveFile.SelectedPath);
                if (LongPaths.Directory.Exists(saveFileName))
                {
                    try
                    {
                        // Keeps the source file name, so for example C:\Temp\codes.xlsx saved into
                        // D:\Out is copied to D:\Out\codes.xlsx.
                        LongPaths.File.Copy(filePath, LongPaths.Path.Combine(saveFileName, LongPaths.Path.GetFileName(filePath)));
                    }
                    catch (UnauthorizedAccessException unexp)
                    {
                        ILMessageBox.Show(unexp.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (ArgumentNullException argNullunexp)
                    {
                        ILMessageBox.Show(argNullunexp.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (ArgumentException argUnexp)
                    {
                        ILMessageBox.Show(argUnexp.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (PathTooLongException ptlException)
                    {
                        ILMessageBox.Show(ptlException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (DirectoryNotFoundException dirNotFoundException)
                    {
                        ILMessageBox.Show(dirNotFoundException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (FileNotFoundException fileException)
                    {
                        ILMessageBox.Show(fileException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (IOException ioException)
                    {
                        ILMessageBox.Show(ioException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (NotSupportedException notSupportedException)
                    {
                        ILMessageBox.Show(notSupportedException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }
        #region Implementation of IReportsView
        /// <summary>
        /// An event for processing the Reports View.
        /// </summary>
        public event EventHandler<System.EventArgs> ProcessAction;

        /// <summary>
        /// Gets the current action performed within the View.
        /// </summary>
        public ReportsAction CurrentAction
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            { return currentAction; }
        }

        /// <summary>
        /// Binds the lookup values to the form list box control.
        /// </summary>
        /// <param name="codes">List of set of lookup values available.</param>
        /// <param name="updatedDate">Updated date of the lookups..</param>
        public void BindAccessCodes(List<SystemCodesLookupsType> codes, string updatedDate)
        {
            // Items are appended to whatever the list already holds; each shows the resource text
            // for the enum value and carries the value itself.
            foreach (SystemCodesLookupsType code in codes)
            {
                this.iLstDBCodes.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(code), code));
            }
            // The date arrives as ready-formatted text and is shown without any parsing.
            this.lblLastUpdatedDate.Text = updatedDate;
        }

        /// <summary>
        /// Gets or Sets the selected type value.
        /// </summary>
        public SystemCodesLookupsType SelectedType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return selectedType;
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                selectedType = value;
            }
        }

        /// <summary>
        /// Gets destinationFolderPath property value.
        /// </summary>
        public string DestinationFolderPath
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            { return destinationFolderPath; }
        }

        /// <summary>
        /// Gets current selection target path.
        /// </summary>
        public string SelectedWorkspace
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Reads the edit value of the workspace combo, which holds the WorkspaceId of the
                // selected item; the result is null whenever that value is not a string, including
                // when nothing is selected.
                return this.WorkspaceNameComboBoxEdit.EditValue as string;
            }
        }

        /// <summary>
        /// Gets or Sets the workspace selection visibility
        /// </summary>
        public bool ShowWorkspaceSelection
        {
            set
            {
                // The label and the combo are shown or hidden together.
                this.SelectWorkspaceLabel.Visible = value;
                this.WorkspaceNameComboBoxEdit.Visible = value;
                if (this.WorkspaceNameComboBoxEdit.Visible)
                {
                    // Making the combo visible also resets it to the first workspace, so a
                    // selection made earlier is replaced each time the setter runs with true.
                    this.WorkspaceNameComboBoxEdit.SelectedIndex = 0;
                }
            }
        }

        #endregion

        /// <summary>
        /// Opens a save file dialog when export button is clicked.
        /// it shows common shortcut options to the user.
        /// </summary>
        /// <param name="sender">Export button</param>
        /// <param name="e">Event Arguments.</param>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            string filePath = string.Empty;            
            try
            {
                // Reset clears settings from any earlier use of the shared dialog before this
                // export configures it again.
                DestinationFolderDialog.Reset();
                DestinationFolderDialog.DefaultExt="xlsx";
                DestinationFolderDialog.Filter = ILResources.GetString("BulkReport_ExcelFilter");
                DestinationFolderDialog.AddExtension = true;
                DestinationFolderDialog.RestoreDirectory = true;
                DestinationFolderDialog.ValidateNames = false;
                DestinationFolderDialog.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();

                // Cancelling the dialog ends the export before any field or action is changed.
                if (DestinationFolderDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    // Get complete path
                    filePath = CommonUtilities.GetFullPathIO(DestinationFolderDialog.FileName);
                }
                catch (NotSupportedException)
                {
                    ILMessageBox.Show(Lanvivio.Common.ILResources.ILResources.GetString("FileOpenSave_LongPath_Error"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // reshow dialog so user can correct their choice
                    btnExport_Click(sender,e);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any other failure while preparing or showing the dialog is logged and shown as a
                // load error, and the export stops.
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!string.IsNullOrEmpty(filePath))
            {
                string filterExtension = LongPaths.Path.GetExtension(filePath);
                // Excel is one file type - "excel" is displayed as default in popup and when selected saved as xlsx files
                if (!string.IsNullOrEmpty(filterExtension))
                {
                    // The comparison ignores case. For example, codes.XLSX sets FilterIndex 1,
                    // codes.xls sets 2, and codes.csv or codes.tsv set 3.
                    if (string.Equals(filterExtension, ".xlsx", StringComparison.OrdinalIgnoreCase))
                    {
                        DestinationFolderDialog.FilterIndex = 1;
                    }
                    else if (string.Equals(filterExtension, ".xls", StringComparison.OrdinalIgnoreCase))
                    {
                        DestinationFolderDialog.FilterIndex = 2;
                    }
                    else
                    {
                        DestinationFolderDialog.FilterIndex = 3;
                    }
                }

                // With no extension typed, the suffix for the dialog's current filter index is
                // taken from CommonUtilities and appended when it differs from the empty
                // extension.
                if (string.IsNullOrEmpty(filterExtension))
                {
                    string ext = CommonUtilities.GetFilterValue(DestinationFolderDialog.FilterIndex);
                    if (ext != filterExtension)
                    {
                        destinationFolderPath = filePath + ext;
                    }
                }
                else
                {
                    // A path that already has an extension is used exactly as it is.
                    destinationFolderPath = filePath;
                }
            }

            // Set the file format type.
            if (!string.IsNullOrEmpty(destinationFolderPath))
            {
               string extension = LongPaths.Path.GetExtension(destinationFolderPath);
               if (string.IsNullOrEmpty(extension))
               {
                   extension = "";
               }
                // ToLower makes the match case-insensitive, so Out.TSV gives TSV and Out.CSV gives
                // CSV; .xls, .xlsx and any unknown extension all fall through to Excel.
                switch (extension.ToLower())
                {
                    case ".csv":
                        reportFormatType = ReportFormat.CSV;
                        break;
                    case ".tsv":
                        reportFormatType = ReportFormat.TSV;
                        break;
                    case ".xls":
                        reportFormatType = ReportFormat.Excel;
                        break;
                    default:
                        reportFormatType = ReportFormat.Excel;
                        break;
                }
            }
            else
            {
                // Excel is also used when no destination path has ever been set.
                reportFormatType = ReportFormat.Excel;
            }
            // Export Access to Db codes tab
            this.currentAction = ReportsAction.Export;
            // Two casts unwrap the selection: the selected list item, then the ComboBoxItem held
            // in its Value; a failure at either step ends the export quietly.
            ListBoxItem selectedItem = this.iLstDBCodes.SelectedItem as ListBoxItem;
            if (selectedItem == null)
            {
                return;
            }

            ComboBoxItem imageComboSelect = selectedItem.Value as ComboBoxItem;
            if (imageComboSelect == null)
            {
                return;
            }

            // Copies the enum value held by the selected item into SelectedType, which the export
            // handler reads.
            this.SelectedType = (SystemCodesLookupsType)(imageComboSelect.Value);

            if (this.ProcessAction != null)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.ProcessAction.Invoke(this, System.EventArgs.Empty);
                }
                catch (UnauthorizedAccessException unexp)
                {
                    ILMessageBox.Show(unexp.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (ArgumentNullException argNullunexp)
                {
                    ILMessageBox.Show(argNullunexp.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (ArgumentException argUnexp)
                {
                    ILMessageBox.Show(argUnexp.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (PathTooLongException ptlException)
                {
                    ILMessageBox.Show(ptlException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (DirectoryNotFoundException dirNotFoundException)
                {
                    ILMessageBox.Show(dirNotFoundException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (FileNotFoundException fileException)
                {
                    ILMessageBox.Show(fileException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (IOException ioException)
                {
                    ILMessageBox.Show(ioException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (NotSupportedException notSupportedException)
                {
                    ILMessageBox.Show(notSupportedException.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (UserCancelledException)
                {
                    return;
                }
                finally
                {
                    // The finally block restores the normal cursor on every path, including the
                    // cancellation return.
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// On Load of the form it binds the data.
        /// </summary>
        /// <param name="sender">The Reports form.</param>
        /// <param name="e">Event Arguments.</param>
        private void ReportsView_Load(object sender, System.EventArgs e)
        {
            // Requests the initial data load once the form is loading, before the user can
            // interact with it.
            this.currentAction = ReportsAction.Load;
            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Processes Exit button click.
        /// </summary>
        /// <param name="sender">Exit button instance.</param>
        /// <param name="e">Event Argument.</param>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.currentAction = ReportsAction.Exit;
            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the format type selected.
        /// </summary>
        public ReportFormat ReportFormatType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            { return reportFormatType; }
        }

        /// <summary>
        /// Keeps the designer from writing this runtime-only collection into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection<WorkspaceUIObject> WorkspaceList
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return workspaceList;
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                workspaceList = value;
                // Every assignment rebuilds the combo from the new list, even when the same
                // collection is assigned again.
                this.LoadWorkspacesComboBoxValues();
            }
        }

        /// <summary>
        /// Loads the workspace combo box values based on the destination workspace list.
        /// </summary>
        private void LoadWorkspacesComboBoxValues()
        {
            // The old items are cleared first, so a null or empty list leaves the combo empty
            // rather than stale.
            this.WorkspaceNameComboBoxEdit.Properties.Items.Clear();
            if (this.workspaceList == null || this.workspaceList.Count < 1)
            {
                return;
            }
            foreach (WorkspaceUIObject workspaceUIObject in this.workspaceList)
            {

                // Each entry shows the workspace name, stores the WorkspaceId as its value, and
                // uses the integer workspace type as the index of its image.
                this.WorkspaceNameComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(workspaceUIObject.WorkspaceName,
                            workspaceUIObject.WorkspaceId, (int)workspaceUIObject.WorkspaceType));
            }
        }

        /// <summary>
        /// On change of the selected accress code showd the workspace names.
        /// </summary>
        /// <param name="sender">Selected access code.</param>
        /// <param name="e">Event argument.</param>
        private void iLstDBCodes_SelectedValueChanged(object sender, System.EventArgs e)
        {
            ComboBoxItem comboItem = iLstDBCodes.SelectedValue as ComboBoxItem;
            // The selected value is expected to be a ComboBoxItem whose Value holds a
            // SystemCodesLookupsType.
            SystemCodesLookupsType selectedLookupType = (SystemCodesLookupsType)(comboItem.Value);
            // Only the Participants, Folder and Exchange code sets show the workspace picker;
            // every other set hides it.
            if (selectedLookupType == SystemCodesLookupsType.Participants
                || selectedLookupType == SystemCodesLookupsType.Folder
                || selectedLookupType == SystemCodesLookupsType.Exchange)
            {
                this.ShowWorkspaceSelection = true;
            }
            else
            {
                this.ShowWorkspaceSelection = false;
            }
        }

        /// <summary>
        /// Gets the folder contents path.
        /// </summary>
        public string FolderContentsPath
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.folderContentPath; }
        }

        /// <summary>
        /// Processes Exit DB Code click.
        /// </summary>
        /// <param name="sender">Exit button instance.</param>
        /// <param name="e">Event Argument.</param>
        private void Exit_Click(object sender, System.EventArgs e)
        {
            // Hides the form rather than closing it, so the instance and its state are kept for
            // later use.
            this.Hide();
        }

        /// <summary>
        /// Adds a tool tip controller when the dropdown popup is opened.
        /// </summary>
        /// <param name="sender">Workspace combo control</param>
        /// <param name="e">Event arguments</param>
        private void WorkspaceNameComboBoxEdit_Popup(object sender, EventArgs e)
        {
            // The popup form is only reachable through the non-public PopupForm property of
            // PopupBaseEdit, so reflection is used to read it on this combo.
            DevExpress.XtraEditors.Popup.PopupListBoxForm popup = (DevExpress.XtraEditors.Popup.PopupListBoxForm)(typeof(PopupBaseEdit).GetProperty("PopupForm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this.WorkspaceNameComboBoxEdit, null));
            // Attaching the controller to the popup's list box is what makes
            // exchangeNameToolTipController_GetActiveObjectInfo run while the mouse hovers over
            // the list.
            popup.ListBox.ToolTipController = this.exchangeNameToolTipController;
        }

        /// <summary>
        /// Gets active object info for a tool tip which displays full workspace name in a combo
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event arguments.</param>
        private void exchangeNameToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl is DevExpress.XtraEditors.Popup.PopupListBox)
            {
                DevExpress.XtraEditors.Popup.PopupListBox listBox = (DevExpress.XtraEditors.Popup.PopupListBox)e.SelectedControl;
                // A negative index means the pointer is not over any item, so no tooltip is shown.
                int hitIndex = listBox.IndexFromPoint(e.ControlMousePosition); 
                if (hitIndex < 0)
                {
                    return;
                }

                DevExpress.XtraEditors.ImageComboBoxEdit comboEdit = listBox.OwnerEdit as DevExpress.XtraEditors.ImageComboBoxEdit;
                if (comboEdit == null)
                {
                    return;
                }

                // Relies on popup rows lining up one-to-one with the owner's Items, so the hit
                // index can be used on the owner's Items.
                DevExpress.XtraEditors.Controls.ImageComboBoxItem comboitem = comboEdit.Properties.Items[hitIndex];
                // The item's string form becomes the tooltip text, and the item itself is the
                // tooltip's identity object.
                DevExpress.Utils.ToolTipControlInfo info = new DevExpress.Utils.ToolTipControlInfo(comboitem, Convert.ToString(comboitem));
                e.Info = info;
            }
        }
    }
}
