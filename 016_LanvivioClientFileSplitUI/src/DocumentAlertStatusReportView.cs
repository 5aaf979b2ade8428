/*
 * Shows document alert status rows in a read-only grid and lets the user export them to an Excel
 * file. The constructor builds the designer controls and then creates the presenter with the form
 * itself as its view. Data reaches the grid through the Data setter, which rebinds the grid and
 * enables or disables the export button. Setting CurrentAction raises ProcessAction for any
 * subscriber, and DistributionName fills the title and is reused in the default export file name.
 * Rows whose status text matches the failed or not-sent resource strings are painted red, and
 * ShowErrorMessage sets the not-found flag before showing a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.FileSplit.UI
{
    public partial class DocumentAlertStatusReportView : DevExpress.XtraEditors.XtraForm, IDocumentAlertStatusReportView
    {
        /// <summary>
        /// Created once in the constructor, receiving this form as its view, and kept for the
        /// form's lifetime.
        /// </summary>
        private DocumentAlertStatusReportViewPresenter presenter;
        /// <summary>
        /// Kept in a field because the property has only a setter; it feeds both the title and the
        /// default export file name, and is null until DistributionName is assigned.
        /// </summary>
        private string distributionName;
        /// <summary>
        /// Set to true by ShowErrorMessage; nothing in this class resets it.
        /// </summary>
        public bool isAlertDataNotFound;

        /// <summary>
        /// Raised on every CurrentAction assignment, even when the same value is assigned again.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        private DistributionAction currentAction;
        /// <summary>
        /// Becomes the grid's data source once Data is set, replacing the designer's binding
        /// source.
        /// </summary>
        private BindingList<MappingColumn> bindingList;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentAlertStatusReportView"/> class.
        /// </summary>
        public DocumentAlertStatusReportView()
        {
            // Must run first, because the following lines use the controls it creates and the
            // presenter gets a view whose controls already exist.
            this.InitializeComponent();
            this.presenter = new DocumentAlertStatusReportViewPresenter(this);
            // Replaces the designer's literal button text with the resource text.
            this.ExportButton.Text = Resources.DDV_Export;
            // Turning off the column menu and the layout customization menu keeps the user from
            // rearranging the report.
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.documentAlertStatusReportLayout.AllowCustomizationMenu = false;
            // The literal prefix is joined to the resource text with no space between them.
            this.lblDisclaimerMessage.Text = "Note:" + ILResources.GetString("Filesplit_DocumentAlertStatus_DisclaimerMessage");
        }

        /// <summary>
        /// Binds the data to the grid and enables the export button when rows exist.
        /// </summary>
        private void FillSampleData()
        {
            this.gridControl1.DataSource = this.bindingList;
            this.gridView1.RefreshData();
            // Export is enabled only for a non-null list with at least one row; a null or empty
            // list disables it.
            this.ExportButton.Enabled = this.bindingList != null && this.bindingList.Count > 0;
        }
       
        /// <summary>
        /// Requests the process action.
        /// </summary>
        private void RequestProcessAction()
        {
            // With no subscribers the event delegate is null, so it is raised only when someone is
            // attached.
            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>
        /// The action.
        /// </value>
        public DistributionAction CurrentAction
        {
            get
            {
                return this.currentAction;
            }

            set
            {
                // The value is stored before the event fires, so handlers that read CurrentAction
                // see the new value.
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public BindingList<MappingColumn> Data
        {
            get
            {
                return this.bindingList;
            }

            set
            {
                this.bindingList = value;
                // Assigning null binds the grid to null and disables the export button.
                this.FillSampleData();
            }
        }
        /// <summary>
        /// Sets the Distrubition Name.
        /// </summary>
        /// <value>
        /// The distribution name shown in the title.
        /// </value>
        public string DistributionName 
        {
            set
            {
                this.distributionName = value;
                // A null or empty name clears the title instead of formatting the resource with a
                // blank name.
                if (!string.IsNullOrEmpty(this.distributionName))
                {
                    this.DistributionTitle.Text = String.Format(Resources.DDV_Alert_Details, this.distributionName);
                }
                else
                {
                    this.DistributionTitle.Text = string.Empty;
                }
            }
        }

        /// <summary>
        ///  Used to set drag object boolean to false while dragging a grid column over another place
        /// </summary>
        private void gridView1_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            // Only column drags whose drop position has a negative index are rejected; drags to a
            // valid index and other drag objects are left as they are.
            if (e.DragObject is DevExpress.XtraGrid.Columns.GridColumn && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the ExportButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ExportButton_Click(object sender, EventArgs e)
        {
            try
            {
                const string ExcelFilterIndex = ".xlsx";
                // The suggested name combines the current directory, the distribution name and a
                // month.day.year-hour.minute.second stamp that uses a 12-hour hour with no AM/PM
                // marker.
                string fileName = String.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.DDV_AlertStatusReport_FileName, Environment.CurrentDirectory, this.distributionName, DateTime.Now.ToString("MM.dd.yyyy-hh.mm.ss", System.Globalization.CultureInfo.CurrentCulture));
                string saveFileName = string.Empty;
                string FilterIndex = string.Empty;

                try
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Reset();
                    saveFileDialog.Filter = Resources.DDV_ExcelFilter;
                    saveFileDialog.FilterIndex = 0;
                    saveFileDialog.RestoreDirectory = true;
                    // Name validation is off in the dialog; the chosen path is resolved afterward
                    // by GetFullPathIO.
                    saveFileDialog.ValidateNames = false;
                    saveFileDialog.FileName = fileName;
                    if (DialogResult.OK == saveFileDialog.ShowDialog(this))
                    {
                        try
                        {
                            // If resolving the path throws NotSupportedException, the user is told
                            // it is too long and the handler runs again, reopening the dialog.
                            saveFileName = CommonUtilities.GetFullPathIO(saveFileDialog.FileName);
                            // The chosen filter is mapped to an extension string, which the
                            // following steps enforce on the file name.
                            FilterIndex = CommonUtilities.GetFilterValue(saveFileDialog.FilterIndex);
                        }
                        catch (NotSupportedException)
                        {
                            ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ExportButton_Click(sender, e);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any other failure while choosing the file is logged and reported, and the
                    // method returns without exporting.
                    ILCException.HandleException(exception);
                    ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // An empty name means the dialog was cancelled or path resolution failed, so
                // nothing is exported.
                if (!string.IsNullOrEmpty(saveFileName))
                {
                    string extendedFilename = Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(saveFileName);
                    // A typed .xls or .xlsx extension that differs from the filter's is swapped,
                    // so "report.xls" with an .xlsx filter becomes "report.xlsx"; any other
                    // extension gets the filter's appended, so "report.txt" becomes
                    // "report.txt.xlsx".
                    if (string.Compare(".xls", extendedFilename, true) == 0 || string.Compare(".xlsx", extendedFilename, true) == 0)
                    {
                        // change the fileName extension to the saved file type
                        if (String.Compare(extendedFilename, FilterIndex, true) != 0)
                        {
                            saveFileName = Lanvivio.Common.Utilities.LongPaths.Path.ChangeExtension(saveFileName, FilterIndex);
                            extendedFilename = FilterIndex;
                        }
                    }
                    else
                    {
                        saveFileName += FilterIndex;
                        extendedFilename = FilterIndex;
                    }

                    bool useX = false;
                    string exportName = saveFileName;
                    // The case-insensitive check picks XLSX only for ".xlsx"; every other final
                    // extension is exported as XLS.
                    if (String.Compare(extendedFilename, ExcelFilterIndex, true) == 0)
                    {
                        useX = true;
                    }
                    string exportFileName = exportName;
                    bool moveFile = false;
                    // For a path judged too long for Excel export, the grid is written to a temp
                    // file with the same extension and then moved to the requested path.
                    if (CommonUtilities.IsLongPathExcel(exportName))
                    {
                        exportFileName = CommonUtilities.GetTempFileName(Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(exportName));
                        moveFile = true;
                    }
                    if (useX)
                    {
                        this.gridView1.ExportToXlsx(exportFileName);
                    }
                    else
                    {
                        this.gridView1.ExportToXls(exportFileName);
                    }
                    if (moveFile)
                    {
                        CommonUtilities.MoveLongFile(exportFileName, exportName);
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors anywhere in the export, including the temp-file move, are logged at Error
                // level and shown together with the exception message.
                ILCException.HandleException(exception, LogMessageType.Error);
                ILMessageBox.Show(this, Resources.DDV_UnabletoExport, exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts the print event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraPrinting.PrintDocumentEventArgs"/> instance containing the event data.</param>
        private void startPrintEventHandler(object sender, DevExpress.XtraPrinting.PrintDocumentEventArgs e)
        {
            PrinterSettings printersettings = e.PrintDocument.PrinterSettings;
        }
        /// <summary>
        /// Handling Color Change for row in case of error or failed alerts.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs"/> instance containing the event data.</param>
        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Negative row handles belong to non-data rows, so only real data rows are checked.
            if (e.RowHandle >= 0)
            {
                // The displayed status text is compared with localized resource strings, so a row
                // is matched only when its text is exactly the same string in the current
                // language.
                string alertStatus = View.GetRowCellDisplayText(e.RowHandle, View.Columns["DocumentAlertStatus"]);
                if (alertStatus == ILResources.GetString("Filesplit_DocumentAlertStatus_Failed") || alertStatus == ILResources.GetString("Filesplit_DocumentAlertStatus_NotSent"))
                {
                    // Only the background changes; rows with any other status keep the default
                    // appearance.
                    e.Appearance.BackColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Show error message
        /// </summary>
        /// <param name="errorMessage">Error message</param>
        /// <param name="isCaptionRequired">Is caption required</param>
        /// <param name="isGeneralException">Is general exception</param>
        public void ShowErrorMessage(string errorMessage, bool isCaptionRequired, bool isGeneralException)
        {
            // The flag is set on every call, whatever the message or caption.
            this.isAlertDataNotFound = true;
            string caption = string.Empty;
            // A general exception takes the resource caption; every other case is treated as a
            // network-breakage caption.
            if (isGeneralException)
            {
                caption = Resources.FileSplit_AlertStatus_GeneralException;
            }
            else
            {
                caption = ILResources.GetString("FileSplit_AlertStatus_NetworkBreakage");
            }
            // With a caption, that caption leads and the error message appears as detail; without
            // one, the message is shown alone under the application title.
            if (isCaptionRequired)
            {
                ILMessageBox.Show(caption, Resources.ILFileSplit, errorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
            }
            else
            {
                ILMessageBox.Show(errorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
