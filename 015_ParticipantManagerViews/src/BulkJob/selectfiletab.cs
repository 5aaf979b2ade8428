/*
 * Runs the bulk-job wizard step where the user picks an import file and chooses which rows of it
 * to use. The browse button puts the file's full path in a read-only box and raises OpenFile. A
 * listener can set Cancel on the event arguments to have an invalid-file message shown. The file's
 * details come back through SetFileSourceFields, which shows an error or sets the row spinners,
 * their limits and the sample grid, then raises EnableNext. The spinner handlers correct the row
 * choices and raise UpdateDetails, and the three row properties read the spinners back.
 */
namespace ParticipantManager.Views.BulkJob
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Grid;

    using Lanvivio.Client.BaseUI.Messaging;
    using Lanvivio.Client.ClientCommon;
    using Lanvivio.Common;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;

    using ParticipantManager.Presenters.BulkJob;

    #endregion 

    public partial class SelectFileTab : XtraUserControl, ISelectFileTab, IWizardTab
    {
        #region Constructors and Destructors

        /// <summary>
        /// The parent is stored before the presenter is created, and the resource texts replace the
        /// captions set in InitializeComponent. The maximum-rows label shows 0 until
        /// SetFileSourceFields supplies a row count.
        /// </summary>
        public SelectFileTab(IBulkJobWizard parentView, ImportObjectTypes importObjectContext)
        {
            //save the parentView reference...
            this.m_parent = parentView;
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // Set UI Language (Note that the Designer.cs also has this.)
            this.labelSelFile.Text = Properties.Resources.SFT_SelFile;
            this.labelFileType.Text = Properties.Resources.SFT_FileType;
            this.labelColHdr.Text = Properties.Resources.SFT_ColHdr;
            this.labelFirstRow.Text = Properties.Resources.SFT_FirstRow;
            this.labelLastRow.Text = Properties.Resources.SFT_LastRow;
            this.labelImportSample.Text = Properties.Resources.SFT_ImportSample;
            // Note: UI languages for ButtonEdit cannot be done in designer properly.
            this.editbtnSearch.Properties.Buttons[0].Caption = Properties.Resources.SFT_Browse;
            this.openFileDialog1.Filter = Properties.Resources.SFT_ImportFilter;

            // Set presenter...
            this.importObjectContext = importObjectContext;
            this.m_presenter = new SelectFileTabPresenter(this, importObjectContext);
            this.labelMaxRows.Text = string.Format(Properties.Resources.SFT_MaxRows, 0);
        }

        #endregion
        /// <summary>
        /// The spinner holds a decimal, so this and the next two properties cast it to long.
        /// </summary>
        public long ColHeaderRow
        {
            get { return (long)this.spinHeaderCol.Value; }
        }

        public long FirstRow
        {
            get { return (long)this.spinFirstRow.Value; }
        }

        public long LastRow
        {
            get { return (long)this.spinLastRow.Value; }
        }

        #region Public Events

        /// <summary>
        /// Raised with the chosen path after browsing; a handler that sets Cancel makes the tab
        /// report an invalid file.
        /// </summary>
        public event EventHandler<FileSysSelectedArgs> OpenFile;

        /// <summary>
        /// Carries true only when SetFileSourceFields got no error code.
        /// </summary>
        public event EventHandler<StatusEventArgs> EnableNext;
        public event EventHandler<StatusEventArgs> EnableBack;
        /// <summary>
        /// Raised after each row spinner change, once any correction has been applied.
        /// </summary>
        public event EventHandler<System.EventArgs> UpdateDetails;

        #endregion
        #region ISelectFileTab Interface properties

        public IBulkJobWizard ParentView
        {
            get
            {
                return this.m_parent;
            }
        }

        public IBulkBasePresenter Presenter
        {
            get
            {
                return this.m_presenter;
            }
        }

        #endregion ISelectFileTab Interface properties

        #region IWizardTab properties

        public string StepName
        {
            get { return Properties.Resources.SFT_StepName; }
        }

        public string StepDescription
        {
            get { return Properties.Resources.SFT_StepName; }
        }

        #endregion IWizardTab properties
        #region Public Methods

        /// <summary>
        /// An empty or null errorCode means success: the panel is enabled and filled. Any other
        /// code shows a message, logs it and leaves the panel disabled and empty.
        /// </summary>
        public void SetFileSourceFields(long colHeaderRow, long firstRow, long lastRow, long totalRows, DataTable fileData, string errorCode)
        {
            bool bShowPanel = string.IsNullOrEmpty(errorCode);
            this.labelImportCount.Visible = false;
            if (!bShowPanel)
            {
                string message = string.Empty;
                if (errorCode == "ExcelHelper_OldFormatTypeLibrary")
                {
                    message = string.Format(ILResources.GetString(errorCode), this.editbtnSearch.Text);
                }
                else if (errorCode == "BulkImport_Install32BitDataDriver")
                {
                    // This case shows its own message box with a link and returns at once. The
                    // panel, spinners, grid and EnableNext are left exactly as they were.
                    string url = CommonUtilities.GetMSOffice32BitSystemDataDriverURL();
                    ILWinMessageBox.Show(this, ILResources.GetString(errorCode), Properties.Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error, url);
                    return;
                }
                else if (errorCode == "FileSplit_DataFileUnableToLoad")
                {
                    message = Properties.Resources.SFT_InvalidFile;
                }
                else
                {
                    message = ILResources.GetString(errorCode);
                }

                // A code with no resource text still gets a message that includes the code itself.
                if (string.IsNullOrEmpty(message))
                {
                    message = string.Format(Properties.Resources.SFT_UnknownErr, errorCode);
                }

                ILMessageBox.Show(this, message, Properties.Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ILCLogging.HandleLogging(message, LogMessageType.Error, LogMessagePriority.None);
            }

            this.panelFileSource.Enabled = bShowPanel;
            // The handlers are detached so that clearing and refilling the spinners does not run
            // the row corrections or raise UpdateDetails with half-set values. They are attached
            // again below on both the success and the error path.
            this.spinHeaderCol.EditValueChanged -= new EventHandler(this.spinHeaderCol_EditValueChanged);
            this.spinFirstRow.EditValueChanged -= new EventHandler(this.spinFirstRow_EditValueChanged);
            this.spinLastRow.EditValueChanged -= new EventHandler(this.spinLastRow_EditValueChanged);
            // the import may have changed the column names and collection, so we need to clear the
            // collection and reset to auto generate columns...
            this.gridView1.Columns.Clear();
            this.spinHeaderCol.Text = string.Empty;
            this.spinFirstRow.Text = string.Empty;
            this.spinLastRow.Text = string.Empty;
            if (bShowPanel)
            {
                this.spinHeaderCol.Properties.MinValue = 1;
                // Each spinner is limited to the file's row count; for example, totalRows 50
                // allows 1 to 50.
                this.spinHeaderCol.Properties.MaxValue = totalRows;
                this.spinFirstRow.Properties.MinValue = 1;
                this.spinFirstRow.Properties.MaxValue = totalRows;
                this.spinLastRow.Properties.MinValue = 1;
                this.spinLastRow.Properties.MaxValue = totalRows;

                this.spinHeaderCol.Text = colHeaderRow.ToString();
                this.spinFirstRow.Text = firstRow.ToString();
                this.spinLastRow.Text = lastRow.ToString();
                this.labelMaxRows.Text = string.Format(Properties.Resources.SFT_MaxRows, totalRows);

                // The count label is shown only for CREATE and DELETE, as rows last minus first
                // plus one. For example, first 2 and last 11 gives 10.
                if ((this.m_parent.Presenter.OpType == OperationType.CREATE) || (this.m_parent.Presenter.OpType == OperationType.DELETE))
                {
                    this.labelImportCount.Visible = true;
                    string format = importObjectContext == ImportObjectTypes.Groups ? Properties.Resources.SFT_NumGroups : Properties.Resources.SFT_NumUsers;
                    this.labelImportCount.Text = string.Format(format, ((this.m_parent.Presenter.OpType == OperationType.CREATE) ? Properties.Resources.SFT_Created : Properties.Resources.SFT_Deleted), ((lastRow - firstRow)+1));
                }

                this.gridSampleFile.DataSource = fileData;
            }
            this.spinHeaderCol.EditValueChanged += new EventHandler(this.spinHeaderCol_EditValueChanged);
            this.spinFirstRow.EditValueChanged += new EventHandler(this.spinFirstRow_EditValueChanged);
            this.spinLastRow.EditValueChanged += new EventHandler(this.spinLastRow_EditValueChanged);
            // Notify parent wizard the status of this tab...
            EnableNext?.Invoke(this, new StatusEventArgs(bShowPanel));
        }

        #endregion

        #region Methods
        /// <summary>
        /// The dialog's checks for existing files, paths and valid names are turned off, so the
        /// chosen name may not exist. Any exception from the dialog or from resolving the path
        /// shows a generic load error and stops here.
        /// </summary>
        private void editbtnSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string path = string.Empty;
            try
            {
                this.openFileDialog1.CheckFileExists = false;
                this.openFileDialog1.CheckPathExists = false;
                this.openFileDialog1.ValidateNames = false;
                this.openFileDialog1.RestoreDirectory = true;

                // Cancelling the dialog leaves the current path and the sample unchanged.
                if (this.openFileDialog1.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                path = CommonUtilities.GetFullPathIO(this.openFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), 
                                  Properties.Resources.PMV_Title, 
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // An empty resolved path is ignored and no event is raised.
            if (!string.IsNullOrEmpty(path))// user has selected folder/file
            {
                this.editbtnSearch.Text = path;

                //Notify presenter of the folder selected.
                if ((this.OpenFile != null) && (!string.IsNullOrEmpty(this.editbtnSearch.Text)))
                {
                    FileSysSelectedArgs args = new FileSysSelectedArgs(this.editbtnSearch.Text);
                    // The sender is passed on as it arrived from the button. Cancel is read only
                    // after every handler has run.
                    OpenFile(sender, args);
                    if (args.Cancel)
                    {
                        ILMessageBox.Show(this,
                            Properties.Resources.SFT_InvalidFile,
                            Properties.Resources.PMV_Title,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        #endregion

        #region Event-handling
        private void spinHeaderCol_EditValueChanged(object sender, System.EventArgs e)
        {
            // A negative header row is put back to 1.
            if ((long)spinHeaderCol.Value < 0)
            {
                spinHeaderCol.Value = 1;
            }
            UpdateDetails?.Invoke(sender, e);
        }

        private void spinFirstRow_EditValueChanged(object sender, System.EventArgs e)
        {
            // The handler detaches itself so that the corrections below do not call it again while
            // it is running.
            this.spinFirstRow.EditValueChanged -= new EventHandler(this.spinFirstRow_EditValueChanged);
            // The first row must come after the header and not after the last row. For example,
            // header 3 and first 2 gives first 4; first 12 and last 10 gives first 10.
            if ((long)spinFirstRow.Value <= (long)spinHeaderCol.Value)
            {
                spinFirstRow.Value = ((long)spinHeaderCol.Value) + 1;
            }
            else if ((long)spinFirstRow.Value > (long)spinLastRow.Value)
            {
                spinFirstRow.Value = (long)spinLastRow.Value;
            }
            this.spinFirstRow.EditValueChanged += new EventHandler(this.spinFirstRow_EditValueChanged);
            UpdateDetails?.Invoke(sender, e);
        }

        private void spinLastRow_EditValueChanged(object sender, System.EventArgs e)
        {
            // The last row is raised to the first row when it falls below it; for example, first 5
            // and last 3 gives last 5.
            if ((long)spinLastRow.Value < (long)spinFirstRow.Value)
            {
                spinLastRow.Value = (long)spinFirstRow.Value;
            }
            UpdateDetails?.Invoke(sender, e);
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Attributes
        /// <summary>
        /// Created in the constructor with this tab and the import context, and exposed through
        /// Presenter.
        /// </summary>
        private SelectFileTabPresenter m_presenter;

        private IBulkJobWizard m_parent;

        /// <summary>
        /// Chooses the group or user wording in the import count label.
        /// </summary>
        private ImportObjectTypes importObjectContext;
        #endregion
    }
}
