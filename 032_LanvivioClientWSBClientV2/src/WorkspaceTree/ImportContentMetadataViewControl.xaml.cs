/*
 * WPF panel for importing content metadata from a spreadsheet. It does no import work itself:
 * picking a file or pressing Finish sets CurrentAction, which raises ProcessAction at once so a
 * subscriber can read CurrentAction and SelectedFile and carry out the step, and Cancel forwards
 * the cancel button. The host steers the view through EnableFinishButton, ShowError,
 * ErrorReportPath, ShowExportContentMetadataView and ResetItems. The panel also opens a localized
 * sample file and the error report itself, and it runs the metadata export straight against the
 * current workspace in CommonData.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Exceptions;
using System;
using System.Configuration;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using System.Windows.Forms;
using System.Windows.Input;
using Cursors = System.Windows.Input.Cursors;
using UserControl = System.Windows.Controls.UserControl;


namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    /// <summary>
    /// Interaction logic for ImportContentMetadataViewControl.xaml
    /// </summary>
    public partial class ImportContentMetadataViewControl : UserControl
    {
        #region [Variables]
       
        /// <summary>
        /// Control of Main Form
        /// </summary>
        private System.Windows.Forms.Control parentForm;

        /// <summary>
        /// The action starts as None and changes only through the CurrentAction setter, which
        /// notifies the subscriber each time.
        /// </summary>
        private ImportContentMetadatAction currentAction = ImportContentMetadatAction.None;
        /// <summary>
        /// This field holds an empty string, never null, once it has been cleared through the
        /// property.
        /// </summary>
        private string errorReportPath;
        private string selectedFile;
       
        #endregion

        #region [Event Handler]

        /// <summary>
        /// Raised on the UI thread inside the CurrentAction setter, even when the same action is
        /// set again.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;
        /// <summary>
        /// The handler receives the button's sender and routed event args, not this control.
        /// </summary>
        public event EventHandler<EventArgs> Cancel;
        #endregion
      
        #region [Constructor]

        /// <summary>
        /// With this constructor parentForm stays null, so ParentForm returns null.
        /// </summary>
        public ImportContentMetadataViewControl()
        {
            this.InitializeComponent();
            // The named elements exist only after InitializeComponent, so resource texts have to
            // be loaded after it.
            InitializeResources();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportContentMetadataViewControl"/> class.
        /// </summary>
        /// <param name="parentForm">The parent form.</param>
        /// <param name="importObjectContext">The import object context.</param>
        public ImportContentMetadataViewControl(System.Windows.Forms.Control parentForm, ImportObjectTypes importObjectContext)
        {
            this.InitializeComponent();
            InitializeResources();
            this.parentForm = parentForm;
        }
        #endregion
       
        /// <summary>
        /// Initializes the resources.
        /// </summary>
        private void InitializeResources()
        {
            // Every caption comes from the project resources, so the text shown follows the
            // resource culture. Both download links share one label.
            this.textBlock1.Text = Properties.Resources.ICM_ErrorBlock1;
            this.textBlock2.Text = Properties.Resources.ICM_ErrorBlock2;
            this.textBlock3.Text = Properties.Resources.ICM_ErrorBlock3;           
            this.DownloadLink.Text = Properties.Resources.ICM_DownloadLinkLabel;
            this.DownloadLink2.Text = Properties.Resources.ICM_DownloadLinkLabel;
            this.lblBeginImport.Text = Properties.Resources.ICM_BeginImport;
            this.btnCancel.Content = Properties.Resources.ICM_Cancel;
            this.btnFinish.Content = Properties.Resources.ICM_FinishImport;
            this.lblExampleFormat.Text = Properties.Resources.ICM_ExampleFormat;
            this.lblSampleExcelDoc.Text = Properties.Resources.ICM_SampleExcelDoc;
            this.lblSubTitle1.Text = Properties.Resources.ICM_Subtitle1;
            this.lblSubTitle2.Text = Properties.Resources.ICM_Subtitle2;
            this.AttachLink.Text = Properties.Resources.ICM_AttachLink;
            this.lblTitle.Text = Properties.Resources.ICM_Title;
            this.lblSelectFile.Text = Properties.Resources.ICM_SelectFile;
            this.lblAnsweryes.Text = Properties.Resources.ICM_AnswerYeslabel;
            this.lblExportFile.Text = Properties.Resources.ICM_AnswerNolabel;                      
            txtExportExchangeView.Text = Properties.Resources.ICM_ExportExchangeView;
        }

        /// <summary>
        /// Sets whether the finish button is enabled.
        /// </summary>
        public bool EnableFinishButton
        {
            // Write-only: the host decides when Finish is available, and the control never reads
            // this value back.
            set{btnFinish.IsEnabled = value;}
        }

        public bool ShowError
        {
            set
            {
                // The download link and the error panel are always shown or hidden together.
                DownloadError.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                pnlError.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public string ErrorReportPath
        {
            get { return errorReportPath; }
            set
            {
                // Null or empty is stored as an empty string, and the link's NavigateUri keeps its
                // earlier value.
                if (string.IsNullOrEmpty(value))
                {
                    errorReportPath = "";
                    return;
                }
                else
                {
                    errorReportPath = value;
                    // new Uri accepts an absolute path such as a rooted file path, which becomes a
                    // file URI; a relative path throws UriFormatException.
                    SampleFileLink2.NavigateUri = new Uri(value);
                }
            }
        }
        
        /// <summary>
        /// Gets the parent form.
        /// </summary>
        /// <value>The parent form.</value>
        public System.Windows.Forms.Control ParentForm
        {
            get
            {
                return this.parentForm;
            }
        }

        /// <summary>
        /// Shows the export content metadata view.
        /// </summary>
        public void ShowExportContentMetadataView()
        {
            // Clear the local error report path and ensure it doesn't get re-used.
            this.ErrorReportPath = "";
            // Finish stays disabled until the host turns it back on through EnableFinishButton.
            this.btnFinish.IsEnabled = false;
            this.DownloadError.Visibility = Visibility.Collapsed;
            this.pnlError.Visibility = Visibility.Collapsed;
        }

        #region [Private Methods]


        /// <summary>
        /// Copies the sample import file to the report folder and opens it.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void LaunchSampleFile(object sender, EventArgs e)
        {
            try
            {
                // If there is no sample file, or it cannot be found, the click is ignored without
                // any message.
                string fileToLaunch = this.GetDocImportSampleFilePath();
                if (string.IsNullOrEmpty(fileToLaunch) || !(LongPaths.File.Exists(fileToLaunch)))
                {
                    return;
                }
                // The sample is copied into a path built from the user's synch report folder and
                // opened from there, so the shipped file is not opened in place. An existing copy
                // is overwritten.
                UserPreferences pref = AbstractController.m_instance.User.RetrieveUserOption();
                string uniqueSampleFilePath = CommonUtilities.ReplaceNTruncateInvalidChars("TempSample", pref.General.SynchReportPath, ".xls") + ".xls";

                LongPaths.File.Copy(fileToLaunch, uniqueSampleFilePath, true);
                // The copy opens with whatever program is associated with its extension.
                Process.Start(uniqueSampleFilePath);
            }
            catch(Win32Exception win32Ex)
            {
                // A failure to launch is only logged, and the user sees no message.
                ILCException.HandleException(win32Ex, LogMessageType.Error);
            }
            catch (IOException ex)
            {
               ILCException.HandleException(ex, LogMessageType.Error);
                // An IOException, for example when an earlier copy is still open and locked, is
                // logged and also shown to the user.
                this.ErrorMessage = ILResources.GetString("BulkImport_SampleFileInUse");
            }
           
        }

        /// <summary>
        /// Extracts the file location of the Document import sample file
        /// </summary>
        /// <returns></returns>
        private string GetDocImportSampleFilePath()
        {
            try
            {
                // The SampleFileName setting is a format string whose placeholder takes the
                // upper-case two-letter language of the current culture, so a French culture tries
                // "FR". If that file is missing, the "EN" name is returned without checking that
                // it exists; the caller checks that.
                string localizedFileName = System.Configuration.ConfigurationManager.AppSettings["SampleFileName"];
                if (LongPaths.File.Exists(string.Format(localizedFileName, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper())))
                {
                    localizedFileName = string.Format(localizedFileName, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper());
                }
                else
                {
                    localizedFileName = string.Format(localizedFileName, "EN");
                }
                return localizedFileName;
            }
            catch (ConfigurationErrorsException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
            }
            catch (Win32Exception win32ex)
            {
                ILCException.HandleException(win32ex, LogMessageType.Error);
            }
            catch (System.IO.FileNotFoundException flex)
            {
                ILCException.HandleException(flex, LogMessageType.Error);
            }
            // Reached only after one of the caught exceptions; LaunchSampleFile treats the empty
            // string as nothing to open.
            return string.Empty;
        }

        #endregion

        #region [Properties]
        /// <summary>
        /// Sets the error message.
        /// </summary>
        public string ErrorMessage
        {           
            // Setting this shows a modal message box at once. The value is not stored, so there is
            // nothing to read.
            set { ILMessageBox.Show(value, Properties.Resources.ICM_ImportTitle, MessageBoxButtons.OK); }
        }

        /// <summary>
        /// Gets or sets the selected file.
        /// </summary>
        /// <value>The selected file.</value>
        public string SelectedFile
        {
            // ImportFileLink_Click assigns this before it changes CurrentAction, so the
            // ProcessAction handler sees the new file.
            get { return this.selectedFile; }
            set { this.selectedFile = value; }
        }

        /// <summary>
        /// Gets or sets the monitor property.
        /// whenever this property is changed, the handler of ProcessAction event will be called.
        /// </summary>
        public ImportContentMetadatAction CurrentAction
        {
            get { return this.currentAction; }
            set
            {
                // The field is assigned before the event is raised, so handlers read the new
                // action.
                this.currentAction = value;
                RequestProcessAction();
            }
        }
        #endregion

        #region [Public Methods]

        /// <summary>
        /// Resets the properties of the items on the view
        /// </summary>
        public void ResetItems()
        {
            // Only the visible state is reset; SelectedFile and CurrentAction keep their values.
            this.txtSourceFile.ToolTip = null;
            this.txtSourceFile.Text = string.Empty;
            AttachLink.Text = Properties.Resources.ICM_AttachLink;
            this.DownloadError.Visibility = Visibility.Collapsed;
            this.pnlError.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region [Asynchronized Methods]
        /// <summary>
        /// Requests the process action.
        /// This method will trigger an event to request MainPresenter
        /// to do some corresponding works for each action.
        /// </summary>
        private void RequestProcessAction()
        {
            // The handler runs synchronously, so the wait cursor stays for the whole of its work.
            this.Cursor = Cursors.Wait;
            if (ProcessAction != null)
                ProcessAction(this, EventArgs.Empty);
            this.Cursor = Cursors.Arrow;
        }
        #endregion

        private void ImportFileLink_Click(object sender, RoutedEventArgs e)
        {
            // If the dialog is cancelled or fails, fileName stays empty and the view does not
            // change.
            string fileName = string.Empty;
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Reset();
                openFileDialog.RestoreDirectory = true;
                openFileDialog.DefaultExt = "xlsx";
                openFileDialog.Filter = ILResources.GetString("BulkImport_ExcelFilter");
                openFileDialog.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();
                openFileDialog.Multiselect = false;
                // Existence, path and name checks are turned off, so a typed path is returned as
                // entered and then normalized by GetFullPathIO.
                openFileDialog.CheckFileExists = false;    //fix Bug 1213
                openFileDialog.CheckPathExists = false;
                openFileDialog.ValidateNames = false;      //fix Bug 1249 && 1256   
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = CommonUtilities.GetFullPathIO(openFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            if (!string.IsNullOrEmpty(fileName))
            {
                // The text, SelectedFile and tooltip are set before CurrentAction, so the
                // subscriber sees the chosen path. The link caption switches to "change file"
                // afterwards.
                this.txtSourceFile.Text = fileName;
                this.SelectedFile = this.txtSourceFile.Text;
                this.txtSourceFile.ToolTip = this.txtSourceFile.Text;
                this.CurrentAction = ImportContentMetadatAction.SelectFile;
                AttachLink.Text = Properties.Resources.ICM_ChangeFile;
            }
        }

        private void SampleFileLink_Click(object sender, RoutedEventArgs e)
        {
            // Shares its logic with LaunchSampleFile, which the host can also call directly.
            LaunchSampleFile(sender, e);
        }

        private void btnFinish_Click(object sender, RoutedEventArgs e)
        {
            // Finish sends no data of its own; the subscriber reacts to ApplyChanges using
            // SelectedFile.
            this.CurrentAction = ImportContentMetadatAction.ApplyChanges;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (Cancel != null)
            {
                Cancel(sender, e);
            }
        }

        private void SampleFileLink2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The error report opens only when a path has been set and the file exists;
                // otherwise the click is ignored.
                if (string.IsNullOrEmpty(this.ErrorReportPath) || !(LongPaths.File.Exists(this.ErrorReportPath)))
                {
                    return;
                }
                Process.Start(this.ErrorReportPath);
            }
            catch (Win32Exception win32Ex)
            {
                ILCException.HandleException(win32Ex, LogMessageType.Error);
            }      
        }

        private void lnkExportExchangeView_Click(object sender, RoutedEventArgs e)
        {
            // With no current workspace the export link does nothing.
            if (CommonData.Instance().CurrentWorkspace != null)
            {
                // Export is refused while the workspace has unsaved or not yet uploaded changes;
                // the user is told to save first.
                if (CommonData.Instance().CurrentWorkspace.IsContainChanged || CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                {
                    ErrorMessage = ILResources.GetString("WS_SaveChanges_ExportDocMetadata");
                    return;
                }

                if (CommonData.Instance().CurrentWorkspace != null)
                {
                    // The wait cursor covers the dialog and the export, and each path below sets
                    // it back to Arrow once the dialog or export is done.
                    Cursor = Cursors.Wait;
                    string fileName = string.Empty;
                    string filterValue = string.Empty;
                    try
                    {
                        SaveFileDialog dlg = new SaveFileDialog();
                        dlg.Reset();
                        dlg.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();
                        dlg.RestoreDirectory = true;
                        dlg.DefaultExt = "xlsx";
                        dlg.ValidateNames = false;
                        dlg.Filter = ILResources.GetString("BulkImport_ExcelFilter");
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                fileName = CommonUtilities.GetFullPathIO(dlg.FileName);
                                // filterValue is the extension for the file type chosen in the
                                // dialog, taken from its FilterIndex.
                                filterValue = CommonUtilities.GetFilterValue(dlg.FilterIndex);
                            }
                            catch (NotSupportedException)
                            {
                                // NotSupportedException comes from resolving a path the file
                                // system cannot use. The dialog is shown again after the message.
                                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"), Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                //Recursive call,but no looping since the users response to overriting must be confirmed 
                                this.lnkExportExchangeView_Click(sender, e);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex);
                        ILMessageBox.Show(ILResources.GetString ("FileOpenSave_LoadError"), Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Cursor = Cursors.Arrow;
                        return;
                    }

                    // After the nested call returns, fileName in this call is still empty, so this
                    // call only restores the cursor; the nested call has already done any export.
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        string FilextnValue = LongPaths.Path.GetExtension(fileName);
                        // The comparison is case-sensitive, and an extension that does not match
                        // gets the filter's extension added. For example, with filterValue
                        // ".xlsx", "report" becomes "report.xlsx", "report.txt" becomes
                        // "report.txt.xlsx", and "report.XLSX" becomes "report.XLSX.xlsx".
                        if (filterValue != FilextnValue)
                        {
                                fileName += filterValue;
                        }
                        // The export runs synchronously on the UI thread, which stays busy until
                        // the workspace returns.
                        WSBResponse response = CommonData.Instance().CurrentWorkspace.ExportDocumentMetaData(fileName);
                        Cursor = Cursors.Arrow;
                        // A message appears only for a failure that carries an error code, and the
                        // code is used as the resource key for the text. A failure without a code
                        // shows nothing.
                        if (response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
                        {
                            this.ErrorMessage = ILResources.GetString(response.ErrorCode);
                        }
                    }
                    else
                    {
                        Cursor = Cursors.Arrow;
                    }
                }
            }
        }
    }
}
