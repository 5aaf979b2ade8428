using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    /// <summary>
    /// Represents the 'Import Custom Fields' user control.
    /// </summary>
    public partial class ImportCustomFieldsControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Event is fired whenever some user action should be processed.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;
        /// <summary>
        /// Both are raised with the button's own sender and routed args. The hosting form turns
        /// them into the dialog result.
        /// </summary>
        public event EventHandler<EventArgs> Finish;
        public event EventHandler<EventArgs> Cancel;
        private string sourceFilePath;
        private ImportCustomFieldsAction currentAction;
        /// <summary>
        /// This is set only after the user confirms a save location, and it keeps its last value
        /// across later clicks and resets.
        /// </summary>
        private string sampleFileSavePath = null;
        private string errorFileSavePath = null;        

        /// <summary>
        /// Creates the control and loads its localized texts.
        /// </summary>
        public ImportCustomFieldsControl()
        {
            InitializeComponent();
            InitResources();
        }

        private void InitResources()
        {
            this.HintMessage1.Text = Properties.Resources.ICFC_ImportHint1;
            this.HintMessage2.Text = Properties.Resources.ICFC_ImportHint2;
            this.DownloadErrors.Text = Properties.Resources.ICFC_DownloadErrors;
            this.DownloadSample.Text = Properties.Resources.ICFC_DownloadSample;
            this.CancelButton.Text = Properties.Resources.ICFC_Cancel;
            this.FinishButton.Content = Properties.Resources.ICFC_Finish;
            this.ChangeFileTextBlock.Text = Properties.Resources.ICFC_Attach;
            this.SampleFileMessageTextBlock.Text = Properties.Resources.ICFC_ImportSampleMessage;
            this.SampleFileTextBlock.Text = Properties.Resources.ICFC_SampleLabel;
            this.BeginImportMessageTextBlock.Text = Properties.Resources.ICFC_ImportBeginMessage;
            this.SelectSourceFileTextBlock.Text = Properties.Resources.ICFC_SelectSourceFile;            
            this.TitleTextBlock.Text = Properties.Resources.ICFC_Title;
            this.ErrorsHint1.Text = Properties.Resources.ICFC_ErrorsHint1;
            this.ErrorsHint2.Text = Properties.Resources.ICFC_ErrorsHint2;
            this.ErrorFileMessage.Text = Properties.Resources.ICFC_ErrorFileMessage;
        }

        /// <summary>
        /// The full path where the sample file is to be saved.
        /// </summary>
        public string SampleFileSavePath
        {
            get
            {
                return sampleFileSavePath;                   
            }
        }
        public string ErrorFileSavePath
        {
            get
            {
                return errorFileSavePath;                   
            }
        }
        /// <summary>
        /// The full path to the import xls file the user has chosen for importing the Custom fields from.
        /// </summary>
        public string SourceFilePath
        {
            get
            {
                return sourceFilePath;                
            }
            set
            {
                sourceFilePath = value;
            }
        }

        /// <summary>
        /// Enables or disables the Finish button.
        /// </summary>
        public bool EnableImport
        {
            set
            {
                this.FinishButton.IsEnabled = value;
            }
        }

        /// <summary>
        /// Setting this always raises ProcessAction, even when the value is unchanged, and the
        /// handler runs before the setter returns. Exceptions from the handler reach whoever
        /// assigned the value.
        /// </summary>
        public ImportCustomFieldsAction CurrentAction
        {
            get { return currentAction; }
            set
            {
                currentAction = value;                
                RequestProcessAction();
            }
        }        

        /// <summary>
        /// Show errors
        /// </summary>
        public bool ShowErrors
        {
            set { this.ErrorsGrid.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Clears the import file selection.
        /// </summary>
        public void ResetImportFileSelection()
        {
            // This clears only what is displayed. SourceFilePath and both save paths keep their
            // values.
            ResetItems();
        }

        #region Private methods


        /// <summary>
        /// Returns the full path of the chosen file, or null on cancel, an empty resolved path, or
        /// any exception. Exceptions are shown to the user, never rethrown.
        /// </summary>
        private string GetSelectSourceFilePath()
        {
            try
            {
                // Create a dialog that allows a long file path to be returned
                var dlg = new System.Windows.Forms.OpenFileDialog();
                dlg.Reset();
                dlg.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();
                dlg.Title = Properties.Resources.ICFC_ExcelHeader;
                dlg.Filter = Properties.Resources.ICFC_ExcelFilter;
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;
                // With existence and name checks off, a typed name that does not exist is still
                // returned. Whatever reads SourceFilePath has to cope with a missing file.
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = false;
                dlg.ValidateNames = false;

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(CommonUtilities.GetFullPathIO(dlg.FileName)))
                        return CommonUtilities.GetFullPathIO(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                // The message is shown here and the method then returns null, so callers only ever
                // see "no selection".
                ILMessageBox.Show(ex.Message, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return null;
        }

        /// <summary>
        /// Resolves a file path where to save a file.
        /// </summary>
        /// <returns>The chosen file path, or null/empty if none was chosen.</returns>
        private string GetFilePathForDownload()
        {
            // Returns null when the user cancels, an empty string when the dialog fails, and
            // otherwise a path ending in the selected filter's extension. Callers treat null and
            // empty alike.
            string filePathForDownload = string.Empty;
            string filterType = string.Empty;
            try
            {
                var dlg = new System.Windows.Forms.SaveFileDialog();
                dlg.Reset();                    
                dlg.DefaultExt = Properties.Resources.ICFC_DefaultExt;
                dlg.Title = Properties.Resources.ICFC_SelectFileLocation;
                dlg.Filter = Properties.Resources.ICFC_ExcelFilter;                
                dlg.AddExtension = true;
                dlg.RestoreDirectory = true;
                dlg.ValidateNames = false;
                dlg.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();

                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return null;

                try
                {
                    filePathForDownload = CommonUtilities.GetFullPathIO(dlg.FileName);
                    filterType = CommonUtilities.GetFilterValue(dlg.FilterIndex);
                }
                catch (NotSupportedException)
                {
                    ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"), Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // After the message the dialog opens again, so the user can choose a different
                    // path or cancel.
                    return GetFilePathForDownload();
                }
            }
            catch (Exception ex)
            {               
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return string.Empty;
            }

            //IL-10047
            if (!string.IsNullOrEmpty(filePathForDownload))
            {
                string extractExension = LongPaths.Path.GetExtension(filePathForDownload);
                // The comparison is ordinal and case-sensitive. If filterType is ".xls",
                // "errors.csv" becomes "errors.csv.xls", and "errors.XLS" becomes
                // "errors.XLS.xls".
                if (filterType != extractExension)
                    filePathForDownload = filePathForDownload + filterType;

            }

            return filePathForDownload;
        }


        /// <summary>
        /// Description: Handles all exceptions for file saving operation.
        /// </summary>        
        private void DownloadFile(bool isSampleFile)
        {
            // The exceptions caught here come from the ProcessAction handler, which runs inside
            // the CurrentAction setter. Derived types must stay above ArgumentException and
            // IOException, or C# rejects the later catch as unreachable. Other exception types
            // propagate to the click handler.
            try
            {
                this.CurrentAction = isSampleFile
                                         ? ImportCustomFieldsAction.DownloadSampleFile
                                         : ImportCustomFieldsAction.DownloadErrorFile;
            }
            catch (UnauthorizedAccessException exceptionObj)
            {
                ILMessageBox.Show(exceptionObj.Message, Properties.Resources.ICFC_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (ArgumentNullException exceptionObj)
            {
                ILMessageBox.Show(exceptionObj.Message, Properties.Resources.ICFC_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (ArgumentException exceptionObj)
            {
                ILMessageBox.Show(exceptionObj.Message, Properties.Resources.ICFC_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // summary
            // The exception that is thrown when a path or file name is longer than the system-defined maximum length.
            // summary
            catch (PathTooLongException exceptionObj)
            {
                ILMessageBox.Show(exceptionObj.Message, Properties.Resources.ICFC_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // summary
            // The exception that is thrown when part of a file or directory cannot be found.
            // summary
            catch (DirectoryNotFoundException exceptionObj)
            {
                ILMessageBox.Show(exceptionObj.Message, Properties.Resources.ICFC_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // summary
            // The exception that is thrown when an attempt to access a file that
            // does not exist on disk fails.
            // summary
            catch (FileNotFoundException exceptionObj)
            {
                ILMessageBox.Show(exceptionObj.Message, Properties.Resources.ICFC_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // summary
            // The exception that is thrown when an I/O error occurs.
            // summary
            catch (IOException exceptionObj)
            {
                ILMessageBox.Show(exceptionObj.Message, Properties.Resources.ICFC_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (NotSupportedException exceptionObj)
            {
                ILMessageBox.Show(exceptionObj.Message, Properties.Resources.ICFC_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void RequestProcessAction()
        {
            // With no subscriber, the action is stored but nothing is done with it.
            if (this.ProcessAction != null)
                this.ProcessAction(this, EventArgs.Empty);
        }

        /// <summary>
        /// Step <c>III- Attach and Import</c>: Download errors link handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadErrorsClick(object sender, System.Windows.RoutedEventArgs e)
        {
            string targetFilePath = GetFilePathForDownload();
            if (string.IsNullOrEmpty(targetFilePath))
                return;
            // This must be stored before DownloadFile, because the action handler reads the path
            // through ErrorFileSavePath.
            errorFileSavePath = targetFilePath;
            DownloadFile(false);
        }

        /// <summary>
        /// Step <c>III- Select Source file</c>: Attach sample Excel file link handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AttachFile_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var sourceFilePath = GetSelectSourceFilePath();                     
            if (string.IsNullOrEmpty(sourceFilePath))
                return;
            
            // SourceFilePath is set before CurrentAction because raising the action starts the
            // import that reads it. Attaching the same file again re-imports it.
            this.SourceFilePathTextBlock.Text = sourceFilePath;
            this.SourceFilePathTextBlock.ToolTip = sourceFilePath;
            this.ChangeFileTextBlock.Text = Properties.Resources.ICFC_ChangeFile;
            this.SourceFilePath = sourceFilePath;
            this.CurrentAction = ImportCustomFieldsAction.ImportFromSourceFile;             
        }
        #endregion

        /// <summary>
        /// Step <c>I- Attach and Import</c>: Download sample file sample file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadSampleClick(object sender, RoutedEventArgs e)
        {
            string targetFilePath = GetFilePathForDownload();
            if (string.IsNullOrEmpty(targetFilePath))
                return;            
            // This must be assigned before DownloadFile raises the action, because the handler
            // reads it through SampleFileSavePath.
            sampleFileSavePath =  targetFilePath;
            DownloadFile(true);            
        }

        /// <summary>
        /// Reset Attach file item
        /// </summary>
        public void ResetItems()
        {
            // Reset Attach file item
            this.SourceFilePathTextBlock.Text = null;
            // Only the visible selection and the error panel are reset. The Finish button's
            // enabled state is left as it was.
            this.SourceFilePathTextBlock.ToolTip = null;
            this.ChangeFileTextBlock.Text = Properties.Resources.ICFC_Attach;

            this.ErrorsGrid.Visibility = Visibility.Collapsed;
        }

        private void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            if (Finish != null)
                Finish(sender, e);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (Cancel != null)
                Cancel(sender, e);
        }
    }
}
