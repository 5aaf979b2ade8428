/*
 * Provides the wizard step where the user picks a spreadsheet, chooses which rows hold the column
 * headers and the data, and sees a preview of what will be imported. Picking a file starts a
 * background worker that asks the presenter for a DataTable and stores it on the parent wizard's
 * presenter; when the worker finishes, OpenFile is raised or the error is shown. In the usual case
 * the three row spinners keep header < first ≤ last inside the presenter's non-empty row range,
 * and any real change regenerates the table on a second background worker. SetDataSourceFields is
 * the common end point: it sets the spinner ranges and values, the labels, the preview grid and
 * the Next state from a table and an error code.
 */
namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using System.Text;
    using System.IO;
    using System.Diagnostics;
    using System.Configuration;

    using DevExpress.XtraEditors.Controls;

    using Properties;
    using Lanvivio.Client.BaseUI.Messaging;
    using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces;
    using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters;
    using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;

    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Protocol.Remoting;
    using Lanvivio.Common.BusinessObject;

    /// <summary>
    /// Import File tab for upload document wizard
    /// </summary>
    public partial class ImportFileView : DevExpress.XtraEditors.XtraUserControl, IImportFileTab, IUploadDocumentWizardTab
    {
        #region Fields

        /// <summary>Private reference to the Presenter instance supporting this view.</summary>
        private ImportFileTabPresenter m_presenter;

        /// <summary>Parent interface reference</summary>
        private IUploadDocumentWizard m_parent;

        /// <summary>Record the excel column Header Row</summary>
        private long headerRow;

        /// <summary>Record the excel column First Row</summary>
        private long firstRow;

        /// <summary>Record the excel column Last Row</summary>
        private long lastRow;

        /// <summary>Record the excel file rowcount</summary>
        private long totalRowCount;

        /// <summary>Record the thread work</summary>
        private BackgroundWorker bgWorker;

        /// <summary>Flag for preventing recursive calls in Import Mapping</summary>
        private bool doNotRaiseEvent;

        /// <summary>Flag for preventing recursive calls in Import Mapping</summary>
        private bool doNotRaiseEventLast;

        /// <summary>Record the threads bgWorkerUpdate</summary>
        private BackgroundWorker bgWorkerUpdate;

        /// <summary>Record excel cell error code</summary>
        private string strErrorCode = string.Empty;

        #endregion

        #region events

        /// <summary>Event raised when the next button is enabled or disabled.</summary>
        public event EventHandler<StatusEventArgs> EnableNext;

        /// <summary>Event raised when the back button is enabled or disabled.</summary>
        public event EventHandler<StatusEventArgs> EnableBack;

        /// <summary>Event raised when the row spinners are enabled or disabled.</summary>
        public event EventHandler<StatusEventArgs> EnableImport;

        /// <summary>Event raised when the input file is Selected.</summary>
        public event EventHandler<FileSysSelectedArgs> OpenFile;

        #endregion events

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportFileView"/> class.
        /// </summary>
        /// <param name="parentView">The Parent view.</param>
        public ImportFileView(IUploadDocumentWizard parentView)
        {
            // The designer layout must exist before InitializeResources replaces the designer's
            // placeholder texts with localized resource strings.
            InitializeComponent();
            this.InitializeResources();

            this.m_parent = parentView;
            // The presenter is built last and receives this view; it supplies the non-empty row
            // range, DataTable generation and preview data used by the rest of the class.
            this.m_presenter = new ImportFileTabPresenter(this);
        }

        #endregion constructors

        /// <summary>
        /// Initializes the resources.
        /// </summary>
        private void InitializeResources()
        {
            this.lblNote.Text = Resources.CDW_ImportFile_Note;
            this.labelSelFile.Text = Resources.SFT_SelFile;
            this.labelColHdr.Text = Resources.SFT_ColHdr;
            this.labelFirstRow.Text = Resources.SFT_FirstRow;
            this.labelLastRow.Text = Resources.SFT_LastRow;
            this.labelImportSample.Text = Resources.SFT_ImportSample;
            // The Browse caption lives on the ButtonEdit's only editor button, index 0, which
            // InitializeComponent adds.
            this.editbtnSearch.Properties.Buttons[0].Caption = Resources.SFT_Browse;
            this.openFileDlg.Filter = Resources.SFT_ImportFilter;
            // Shows a maximum of 0 until a file is loaded; SetDataSourceFields later formats the
            // same resource with the real total row count.
            this.labelMaxRows.Text = string.Format(Resources.SFT_MaxRows, 0);
            this.lblSampleImportFile.Text = Resources.SFT_SampleImportSheetLabel;
            lnkSampleFile.Text = Resources.SFT_SampleImportDownload;
        }

        #region IUploadDocumentWizardTab Members

        /// <summary>
        /// Gets the parent View
        /// </summary>
        public IUploadDocumentWizard ParentView
        {
            get
            {
                return this.m_parent;
            }
        }

        /// <summary>
        /// Gets the presenter instance for this tab.
        /// </summary>
        public ITabBasePresenter Presenter
        {
            get
            {
                return this.m_presenter;
            }
        }

        /// <summary>
        /// Gets the Step name  
        /// </summary>
        public string StepName
        {
            get
            {
                return Resources.SFT_StepName;
            }
        }

        /// <summary>
        /// Gets the Step description
        /// </summary>
        public string StepDescription
        {
            get
            {
                return Resources.SFT_StepName;
            }
        }

        #endregion

        #region IImportFileTab Members

        /// <summary>
        /// Gets the Column Header Row
        /// </summary>
        public long HeaderRow
        {
            get
            {
                // Reads the live spinner value, not the headerRow field; the decimal is truncated
                // by the cast, and FirstRow and LastRow below work the same way.
                return (long)this.spinHeaderCol.Value;
            }
        }

        /// <summary>
        /// Gets the First Row
        /// </summary>
        public long FirstRow
        {
            get
            {
                return (long)this.spinFirstRow.Value;
            }
        }

        /// <summary>
        /// Gets the Last Row
        /// </summary>
        public long LastRow
        {
            get
            {
                return (long)this.spinLastRow.Value;
            }
        }

        /// <summary>
        /// Gets or sets ErrorCode
        /// </summary>
        public string ErrorCode
        {
            get
            {
                return this.strErrorCode;
            }

            set
            {
                // The public setter is how an error code reaches this view; within this class the
                // field is only cleared, when a new file is picked.
                this.strErrorCode = value;
            }
        }

        #endregion

        /// <summary>
        /// To Set ColumnHeader Row Index
        /// </summary>
        /// <param name="p_headerRow">Header row Index</param>
        public void SetHeaderRow(int p_headerRow)
        {
            // Only stored here; the value is pushed into the spinner text the next time
            // SetDataSourceFields runs for a valid file.
            this.headerRow = p_headerRow;
        }

        /// <summary>
        /// To Set Coloum First Row Index
        /// </summary>
        /// <param name="p_firstRow">First row Index</param>
        public void SetFirstRow(int p_firstRow)
        {
            this.firstRow = p_firstRow;
        }

        /// <summary>
        /// To Set Column Last Row
        /// </summary>
        /// <param name="p_lastRow">Last row Index</param>
        public void SetLastRow(int p_lastRow)
        {
            this.lastRow = p_lastRow;
        }

        /// <summary>
        /// Set Total Row Count 
        /// </summary>
        /// <param name="p_rowCount">Total number of rows</param>
        public void SetTotalRowCount(int p_rowCount)
        {
            // Used only for the Maximum label in SetDataSourceFields.
            this.totalRowCount = p_rowCount;
        }

        /// <summary>
        /// To Enable Import Controls
        /// </summary>
        /// <param name="enable">boolean</param>
        public void EnableImportControls(bool enable)
        {
            // Enables or disables the panel holding the spinners and their labels;
            // SetDataSourceFields also sets this panel's state on each load.
            pnlImportControls.Enabled = enable;
        }

        /// <summary>
        /// To set Data Source Fields 
        /// </summary>
        /// <param name="dataTable">Data table</param>
        /// <param name="errorCode">errorCode</param>
        public void SetDataSourceFields(DataTable dataTable, string errorCode)
        {
            // A blank code means the load succeeded, so a null table with a blank code still
            // counts as valid here.
            bool validFile = string.IsNullOrEmpty(errorCode);
            bool emptySource = false;
            // A table that exists but has no rows is treated as a failed load with its own
            // message, whatever errorCode says.
            if ((dataTable != null) && (dataTable.Rows != null) && (dataTable.Rows.Count == 0))
            {
                emptySource = true;
                validFile = false;
            }

            // Hidden first so a count from a previous file is not left showing after an error.
            this.labelImportCount.Visible = false;
            if (!validFile)
            {
                // Stop progress bar if error
                ParentView.ShowWaitWindow = false;
                string msg = string.Empty;
                // This resource is a format string that takes the selected file path from the
                // search box.
                if (errorCode == "ExcelHelper_OldFormatTypeLibrary")
                {
                    msg = string.Format(ILResources.GetString(errorCode), this.editbtnSearch.Text);
                }
                else if (errorCode == "BulkImport_Install32BitDataDriver")
                {
                    // The message box gets a download link for the 32-bit data driver; the early
                    // return skips clearing MatchFields, disabling the import panel, resetting the
                    // spinners and raising EnableNext.
                    string uri = CommonUtilities.GetMSOffice32BitSystemDataDriverURL();
                    ILWinMessageBox.Show(this, ILResources.GetString(errorCode), Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error, uri);
                    return;
                }
                else
                {
                    msg = ILResources.GetString(errorCode);
                }

                // An empty source overrides the message chosen from the code.
                if (emptySource == true)
                {
                    msg = Resources.CDW_EmptyDataSource;
                }

                // Falls back to a generic message that embeds the raw code when the resource
                // lookup yields nothing.
                if (string.IsNullOrEmpty(msg))
                {
                    msg = string.Format(Resources.SFT_UnknownErr, errorCode);
                }

                ILMessageBox.Show(this, msg, Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ILCLogging.HandleLogging(msg, global::Lanvivio.Common.Utilities.LogMessageType.Error, global::Lanvivio.Common.Utilities.LogMessagePriority.Low);

                // Clears the tab presenter's DataSource after a failed load.
                this.m_presenter.DataSource = null;
            }

            // Any field matching made for a previous table is discarded, on success as well as
            // failure.
            ParentView.Presenter.MatchFields = null;
            this.pnlImportControls.Enabled = validFile;

            // To Hold Event Binding
            this.spinHeaderCol.EditValueChanged -= new System.EventHandler(this.spinHeaderCol_EditValueChanged);
            // Together with the line above, the spinner handlers are detached so that blanking and
            // refilling the spinners and changing their Min/Max below do not run the clamping
            // logic or start a regeneration worker; they are reattached only on the valid path.
            this.spinFirstRow.EditValueChanged -= new System.EventHandler(this.spinFirstRow_EditValueChanged);
            this.spinLastRow.EditValueChanged -= new System.EventHandler(this.spinLastRow_EditValueChanged);

            // Removes the columns of the previous preview so they do not linger when new data is
            // bound.
            this.gridViewSample.Columns.Clear();

            // make spinners numbers blank
            this.spinHeaderCol.Text = string.Empty;
            // On an invalid file the spinners stay blank; on a valid one they are refilled below.
            this.spinFirstRow.Text = string.Empty;
            this.spinLastRow.Text = string.Empty;

            if (validFile)
            {
                // Ranges come from the presenter's non-empty rows; for example, non-empty rows 2
                // to 10 give header 2–9, first 3–10 and last 3–10, leaving at least one data row
                // below the header.
                this.spinHeaderCol.Properties.MinValue = this.m_presenter.FirstNonEmptyRow;
                if (this.m_presenter.LastNonEmptyRow > this.m_presenter.FirstNonEmptyRow)
                {
                    this.spinHeaderCol.Properties.MaxValue = (this.m_presenter.LastNonEmptyRow) - 1;
                }
                else
                {
                    // With a single non-empty row (last not above first) the header, first and
                    // last spinners are each limited to that one row.
                    this.spinHeaderCol.Properties.MaxValue = this.m_presenter.FirstNonEmptyRow;
                }

                if (this.m_presenter.LastNonEmptyRow > this.m_presenter.FirstNonEmptyRow)
                {
                    this.spinFirstRow.Properties.MinValue = this.m_presenter.FirstNonEmptyRow + 1;
                }
                else
                {
                    this.spinFirstRow.Properties.MinValue = this.m_presenter.FirstNonEmptyRow;
                }

                this.spinFirstRow.Properties.MaxValue = this.m_presenter.LastNonEmptyRow;

                if (this.m_presenter.LastNonEmptyRow > this.m_presenter.FirstNonEmptyRow)
                {
                    this.spinLastRow.Properties.MinValue = this.m_presenter.FirstNonEmptyRow + 1;
                }
                else
                {
                    this.spinLastRow.Properties.MinValue = this.m_presenter.FirstNonEmptyRow;
                }

                this.spinLastRow.Properties.MaxValue = this.m_presenter.LastNonEmptyRow;

                // Values come from the fields set through SetHeaderRow, SetFirstRow and
                // SetLastRow, not from what the spinners showed before; after a new file pick
                // these fields start at 0.
                this.spinHeaderCol.Text = this.headerRow.ToString();
                this.spinFirstRow.Text = this.firstRow.ToString();
                this.spinLastRow.Text = this.lastRow.ToString();

                this.labelMaxRows.Text = string.Format(Resources.SFT_MaxRows, this.totalRowCount);
                this.labelImportCount.Visible = true;
                string detailsNumDoc = Resources.SFT_NumOfDocs;
                // Inclusive count; for example, first row 3 and last row 10 give 8 documents.
                this.labelImportCount.Text = string.Format(detailsNumDoc, this.lastRow - this.firstRow + 1);
                // Empty header cells are reported in red under the controls but do not disable
                // them; they only block Next below.
                if (m_presenter.HasEmptyHeaderColumns)
                {
                    this.lblError.Text = Resources.CDW_EmptyColumnHeaders;
                }
                else
                {
                    this.lblError.Text = "";
                }

                // The grid is bound to the presenter's preview of the table rather than to the
                // table itself.
                this.gridSampleFile.DataSource = this.m_presenter.GetPreviewData(dataTable);

                if (dataTable != null && dataTable.Rows.Count == 0)
                {
                    this.lblError.Text = Resources.CDW_EmptyDataSource;
                }

                // Reattached only after all values are in place, so later user edits trigger
                // clamping and regeneration.
                this.spinHeaderCol.EditValueChanged += new System.EventHandler(this.spinHeaderCol_EditValueChanged);
                this.spinFirstRow.EditValueChanged += new System.EventHandler(this.spinFirstRow_EditValueChanged);
                this.spinLastRow.EditValueChanged += new System.EventHandler(this.spinLastRow_EditValueChanged);

                if (this.EnableNext != null)
                {
                    bool EnableDisable = false;
                    // Next needs a non-null table with rows and no empty header columns; for
                    // example, a valid table whose header row has a blank cell leaves Next
                    // disabled.
                    if (m_presenter.HasEmptyHeaderColumns == false && dataTable != null && dataTable.Rows.Count > 0)
                    {
                        EnableDisable = true;
                    }
                    this.EnableNext(this, new StatusEventArgs(EnableDisable));
                }
            }
            else
            {
                if (this.EnableNext != null)
                {
                    // On the invalid path Next is disabled, except after the 32-bit driver
                    // message, which returned earlier.
                    this.EnableNext(this, new StatusEventArgs(false));
                }
            }
        }

        #region event handlers

        ///////////////////////////////////////////////////////////////////
        // This event dirven and two direction binding
        ///////////////////////////////////////////////////////////////////
        #region Multithread Data Binding
        /// <summary>
        /// Handles the ButtonClick event of the editbtnSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.ButtonPressedEventArgs"/> instance containing the event data.</param>
        private void editbtnSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string fileName = string.Empty;

            try
            {
                // Name, path and existence checks are turned off, so the dialog itself does not
                // reject a file that is missing or oddly named.
                this.openFileDlg.RestoreDirectory = true;
                this.openFileDlg.CheckFileExists = false;
                this.openFileDlg.CheckPathExists = false;
                this.openFileDlg.ValidateNames = false;
                // Cancel leaves the current file, spinners and preview untouched.
                if (this.openFileDlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The chosen name goes through CommonUtilities.GetFullPathIO before use; any
                // exception from the dialog or that call is logged and reported as a load error.
                fileName = CommonUtilities.GetFullPathIO(this.openFileDlg.FileName);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                // The wait window stays up until BgWorker_RunWorkerCompleted, or is hidden right
                // away below when no worker starts.
                ParentView.ShowWaitWindow = true;
                //Clear all
                headerRow = 0;
                // Together with the line above, this resets the row values and error code from any
                // previous file so a stale ErrorCode is not reported for this one.
                firstRow = 0;
                lastRow = 0;
                totalRowCount = 0;
                strErrorCode = "";

                // The search box is read-only, so this assignment is how the path gets there, and
                // both worker handlers read the path back from it.
                this.editbtnSearch.Text = fileName;
                // The worker runs only when something listens to OpenFile, because its completion
                // handler raises that event for a successful load; a new worker is created on
                // every pick.
                if (this.OpenFile != null && !string.IsNullOrEmpty(this.editbtnSearch.Text))
                {
                    bgWorker = new BackgroundWorker();
                    bgWorker.DoWork += new DoWorkEventHandler(this.BgWorker_DoWork);
                    bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BgWorker_RunWorkerCompleted);
                    bgWorker.RunWorkerAsync();
                }
                else
                {
                    ParentView.ShowWaitWindow = false;
                }
            }
        }

        // back ground  worker process complete
        private void BgWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // A non-null table on the parent presenter means success, and the path is handed to
            // OpenFile listeners, which were checked for non-null before the worker started.
            if (ParentView.Presenter.DataSource != null)
            {
                var args = new FileSysSelectedArgs(this.editbtnSearch.Text);
                this.OpenFile(sender, args);
            }
            else if (!string.IsNullOrEmpty(ErrorCode))
            {
                // With no table but an error code, SetDataSourceFields shows the error and
                // disables Next; with neither, nothing is shown beyond hiding the wait window.
                this.SetDataSourceFields(null, ErrorCode);
            }

            ParentView.ShowWaitWindow = false;
        }

        // Do multithread work
        private void BgWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread; the presenter reads the file named in the search box into a
            // DataTable.
            DataTable dt = this.m_presenter.GenerateDataTable(this.editbtnSearch.Text);

            // The table is published to the parent wizard's presenter, which the completion
            // handler checks; earlier review results are cleared since they belong to previous
            // data.
            ParentView.Presenter.DataSource = dt;
            ParentView.Presenter.ReviewResults = null;
        }

        #endregion Multithread Data Binding

        /// <summary>
        /// Handles the EditValueChanged event of the spinHeaderCol control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void spinHeaderCol_EditValueChanged(object sender, EventArgs e)
        {
            // With more than one non-empty row the header is clamped to the range FirstNonEmptyRow
            // to LastNonEmptyRow − 1; assigning Value here can raise this handler again with the
            // clamped value.
            if (m_presenter.LastNonEmptyRow > m_presenter.FirstNonEmptyRow)
            {
                if ((int)this.spinHeaderCol.Value <= this.m_presenter.FirstNonEmptyRow)
                {
                    this.spinHeaderCol.Value = this.m_presenter.FirstNonEmptyRow;
                }
                else if ((int)this.spinHeaderCol.Value >= this.m_presenter.LastNonEmptyRow)
                {
                    this.spinHeaderCol.Value = (this.m_presenter.LastNonEmptyRow) - 1;
                }

                // first row will autochange
                if ((int)this.spinFirstRow.Value <= (int)this.spinHeaderCol.Value)
                {
                    // The flag tells spinFirstRow_EditValueChanged to skip its own clamping once,
                    // because this handler sets both rows and calls OnUpdateDetails itself; for
                    // example, rows 2–10 with the header moved to 6 and first at 4 give first 7.
                    doNotRaiseEvent = true;
                    this.spinFirstRow.Value = (int)this.spinHeaderCol.Value + 1;
                }
                else if ((int)this.spinFirstRow.Value >= (int)this.spinLastRow.Value)
                {
                    doNotRaiseEvent = true;
                    // If the first row would reach or pass the last row it is pulled back to the
                    // last row.
                    this.spinFirstRow.Value = (int)this.spinLastRow.Value;
                }

                // last row will autochange
                if ((int)this.spinLastRow.Value < (int)this.spinFirstRow.Value)
                {
                    // Same one-shot suppression for the last-row handler; last is raised to first
                    // here or capped at LastNonEmptyRow below.
                    doNotRaiseEventLast = true;
                    this.spinLastRow.Value = (int)this.spinFirstRow.Value;
                }
                else if ((int)this.spinLastRow.Value >= this.m_presenter.LastNonEmptyRow)
                {
                    doNotRaiseEventLast = true;
                    this.spinLastRow.Value = this.m_presenter.LastNonEmptyRow;
                }
            }
            else
            {
                // With a single non-empty row every spinner is forced onto FirstNonEmptyRow, and
                // both dependent handlers are told to skip their clamping.
                doNotRaiseEvent = true;
                doNotRaiseEventLast = true;
                this.spinHeaderCol.Value = this.m_presenter.FirstNonEmptyRow;
                this.spinFirstRow.Value = this.m_presenter.FirstNonEmptyRow;
                this.spinLastRow.Value = this.m_presenter.FirstNonEmptyRow;
            }

            // Starts a regeneration only if the resulting values differ from what the presenter
            // holds.
            this.OnUpdateDetails();
        }

        /// <summary>
        /// Handles the EditValueChanged event of the spinFirstRow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void spinFirstRow_EditValueChanged(object sender, EventArgs e)
        {
            // When the header handler has just set this spinner, the flag is consumed in the else
            // branch instead of clamping again.
            if (doNotRaiseEvent == false)
            {
                if (m_presenter.LastNonEmptyRow > m_presenter.FirstNonEmptyRow)
                {
                    // Keeps first above the header and not past last; for example, header 4, last
                    // 9 and a typed first of 2 becomes 5.
                    if ((int)this.spinFirstRow.Value <= (int)this.spinHeaderCol.Value)
                    {
                        this.spinFirstRow.Value = (int)this.spinHeaderCol.Value + 1;
                    }
                    else if ((int)this.spinFirstRow.Value >= (int)this.spinLastRow.Value)
                    {
                        this.spinFirstRow.Value = (int)this.spinLastRow.Value;
                    }
                }
                else
                {
                    this.spinFirstRow.Value = this.m_presenter.FirstNonEmptyRow;
                }

                this.OnUpdateDetails();
            }
            else
            {
                // Resetting here makes the suppression last for a single change only.
                doNotRaiseEvent = false;
            }
        }

        /// <summary>
        /// Handles the EditValueChanged event of the spinLastRow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void spinLastRow_EditValueChanged(object sender, EventArgs e)
        {
            if (doNotRaiseEventLast == false)
            {
                if (m_presenter.LastNonEmptyRow > m_presenter.FirstNonEmptyRow)
                {
                    // Keeps last between first and LastNonEmptyRow; for example, first 5 and a
                    // typed last of 3 becomes 5.
                    if ((int)this.spinLastRow.Value < (int)this.spinFirstRow.Value)
                    {
                        this.spinLastRow.Value = (int)this.spinFirstRow.Value;
                    }
                    else if ((int)this.spinLastRow.Value >= this.m_presenter.LastNonEmptyRow)
                    {
                        this.spinLastRow.Value = this.m_presenter.LastNonEmptyRow;
                    }
                }
                else
                {
                    this.spinFirstRow.Value = this.m_presenter.LastNonEmptyRow;
                }

                this.OnUpdateDetails();
            }
            else
            {
                // Resetting here makes the suppression last for a single change only.
                doNotRaiseEventLast = false;
            }
        }

        /// <summary>
        /// Raise EventHandler  Update Details
        /// </summary>
        private void OnUpdateDetails()
        {
            // Compares the live spinner values with the presenter's colHeaderRow, firstRowToImport
            // and lastRowToImport; when all three match, no worker starts and the wait window is
            // not shown.
            if (this.HeaderRow != this.m_presenter.colHeaderRow || this.FirstRow != this.m_presenter.firstRowToImport || this.LastRow != this.m_presenter.lastRowToImport)
            {
                ParentView.ShowWaitWindow = true;
                // A new worker is created for each change that passes the check.
                bgWorkerUpdate = new BackgroundWorker();
                bgWorkerUpdate.DoWork += new DoWorkEventHandler(this.BgWorkerUpdate_DoWork);
                bgWorkerUpdate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BgWorkerUpdate_RunWorkerCompleted);
                bgWorkerUpdate.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Raise EventHandler 
        /// </summary>
        /// <param name="sender">Source</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void BgWorkerUpdate_DoWork(Object sender, DoWorkEventArgs e)
        {
            //Update DataSource based on new configuration parameters
            this.m_presenter.dataSournce = this.m_presenter.GenerateModifiedDataTable((int)this.HeaderRow, (int)this.FirstRow, (int)this.LastRow);
            // The table regenerated from the three spinner values is stored on the tab presenter
            // for the completion handler and also published to the parent wizard's presenter.
            ParentView.Presenter.DataSource = this.m_presenter.dataSournce;
        }

        /// <summary>
        /// Handles the OpenLink event of the hyperlinkDownload control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.OpenLinkEventArgs"/> instance containing the event data.</param>
        private void hyperlinkDownload_OpenLink(object sender, OpenLinkEventArgs e)
        {
        }

        /// <summary>
        /// To get sample spreadsheet file path
        /// </summary>
        /// <returns></returns>
        private string GetDocImportSampleFilePath()
        {
            try
            {
                // The setting is a format string whose {0} is filled with the current thread
                // culture's two-letter language code in upper case, for example DE for a German
                // culture.
                string path = ConfigurationManager.AppSettings["BUWSampleFileName"];
                if (global::Lanvivio.Common.Utilities.LongPaths.File.Exists(string.Format(path, System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper())))
                {
                    path = string.Format(path, System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper());
                }
                else
                {
                    // Falls back to the EN file without checking that it exists; the click handler
                    // checks before copying.
                    path = string.Format(path, "EN");
                }
                return path;
            }
            catch (ConfigurationErrorsException exception)
            {
                ILCException.HandleException(exception, LogMessageType.Error);
            }
            catch (System.ComponentModel.Win32Exception ewin32)
            {
                ILCException.HandleException(ewin32, LogMessageType.Error);
            }
            catch (FileNotFoundException efile)
            {
                ILCException.HandleException(efile, LogMessageType.Error);
            }
            // Reached only after one of the caught exceptions; the click handler treats an empty
            // path as no sample available.
            return string.Empty;
        }
        /// <summary>
        /// Open sample file
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkSampleFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string sampleFile = GetDocImportSampleFilePath();
                // Nothing happens when no sample path is returned or the file is not found.
                if ((string.IsNullOrEmpty(sampleFile) || global::Lanvivio.Common.Utilities.LongPaths.File.Exists(sampleFile) == false) == true)
                {
                    return;
                }

                UserPreferences preferences = AbstractController.m_instance.User.RetrieveUserOption();
                // The copy goes under the user's SynchReportPath preference as an .xls named from
                // TempSampleCF, so the user opens a copy rather than the configured file.
                string fileName = CommonUtilities.ReplaceNTruncateInvalidChars("TempSampleCF", preferences.General.SynchReportPath, ".xls") + ".xls";
                // Overwrite is on, so each click replaces the copy left by an earlier click.
                global::Lanvivio.Common.Utilities.LongPaths.File.Copy(sampleFile, fileName, true);

                // Opens the copy with whatever program the shell associates with its extension.
                Process.Start(fileName);
            }
            catch (Exception ex)
            {
                // Failures while copying or opening are only logged; the user sees no message.
                ILCException.HandleException(ex, LogMessageType.Error);
            }
        }
        /// <summary>
        /// Gets called when the background worker completes
        /// </summary>
        /// <param name="sender">Source</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void BgWorkerUpdate_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Rebuilds ranges, spinner values, counts, preview and Next state from the regenerated
            // table; a non-blank ErrorCode at this point sends it down the error path instead.
            this.SetDataSourceFields(this.m_presenter.dataSournce, this.ErrorCode);

            ParentView.ShowWaitWindow = false;
        }

        #endregion event handlers
    }
}
