/*
 * Runs the custom-field import dialog. A launch event on the shared data object makes it create an
 * Excel import task for the current workspace and show the view modally. While the dialog is open,
 * every change to the view's current action raises ProcessAction, and OnProcessAction handles that
 * action: it writes the sample file, validates the chosen source file, or copies the error report.
 * The validation result is stored in importResult, which both the error-file download and the
 * commit step after OK read later.
 */
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    /// <summary>
    /// Presenter class which controls the View for Import Custom Fields.
    /// </summary>
    public class ImportCustomFieldsViewPresenter : WSBProgressNotificationPresenter
    {
        private IImportCustomFieldsView view;
        private IImportTask customFieldImportTask;
        /// <summary>
        /// Set by each validation of a source file; read by the error-report download and, after
        /// the dialog closes with OK, by the commit step.
        /// </summary>
        private ICustomFieldsImportResults importResult;
        /// <summary>
        /// Copied from the launch event arguments and passed to the import result before the
        /// validation job is fetched.
        /// </summary>
        private CustomFieldType customFieldTypeForImport;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The view associated with custom fields configuration, VERY IMPORTANT.</param>
        public ImportCustomFieldsViewPresenter(IImportCustomFieldsView view) : base(view)
        {
            this.view = view;
            // The presenter opens the dialog itself whenever this shared event fires, so callers
            // never show the view directly.
            CommonData.Instance().LaunchImportCustomFieldsView += OnLaunchImportCustomFieldsView;
            this.view.ProcessAction += OnProcessAction;            
        }

        #region Event Handlers
        private void OnProcessAction(object sender, System.EventArgs e)
        {
            // Only user cancellation is caught and logged here. For downloads, the control sets
            // CurrentAction inside its own try block, and the event is raised synchronously, so IO
            // and argument errors from the conversion or copy reach the control's message boxes.
            try
            {
                switch (view.CurrentAction)
                {

                    case ImportCustomFieldsAction.DownloadSampleFile:
                        // The localized sample returned by GetSampleFilePath is written as an
                        // Excel file to the path the user picked.
                        global::ExcelHelper.ExcelHelper.ConvertTSVtoExcel(
                            GetSampleFilePath(),
                            view.SampleFileSavePath);
                        break;
                    case ImportCustomFieldsAction.ImportFromSourceFile:

                        // The task exists only after a launch, so a source file attached without
                        // one is ignored.
                        if (customFieldImportTask == null)
                            return;

                        // If the data file cannot be used, the view is cleared, and the user must
                        // attach another file before Finish can be enabled.
                        if (customFieldImportTask.UpdateDataFilePath(view.SourceFilePath).MainResponse == Response.Failure)
                        {
                            view.ShowErrorMessage(GetErrorMessage(customFieldImportTask.ErrorCode),
                                                  customFieldImportTask.ErrorCode);
                            view.EnableImport = false;
                            view.ShowErrors = false;
                            view.ResetImportFileSelection();
                            return;
                        }

                        // The as cast yields null when the result is not custom-field results. In
                        // that case Finish stays disabled.
                        importResult = customFieldImportTask.ImportResult() as ICustomFieldsImportResults;
                        view.EnableImport = false;

                        if (importResult == null)
                            return;

                        if (!string.IsNullOrEmpty(importResult.ErrorCode))
                        {
                            view.ShowErrorMessage(GetErrorMessage(importResult.ErrorCode), importResult.ErrorCode);
                            return;
                        }

                        importResult.SetCustomFieldsType(customFieldTypeForImport);

                        IJob jobImportFromSourceFile = importResult.GetValidateImportJob();

                        if (jobImportFromSourceFile == null)
                            return;

                        // Only two error codes change the errors grid. Invalid data shows it so
                        // the report can be downloaded, and invalid headers hide it and clear the
                        // selection. Other codes leave the grid as it was.
                        if (jobImportFromSourceFile.JobResult.MainResponse == Response.Failure)
                        {
                            //IL-9648
                            view.EnableImport = false;

                            if (string.IsNullOrEmpty(jobImportFromSourceFile.JobResult.ErrorCode) == false)
                            {
                                view.ShowErrorMessage(GetErrorMessage(jobImportFromSourceFile.JobResult.ErrorCode), jobImportFromSourceFile.JobResult.ErrorCode);

                                // Check error is invalid data
                                if(jobImportFromSourceFile.JobResult.ErrorCode == "BulkImportCFs_InvalidData")
                                {
                                    view.ShowErrors = true;
                                }
                                else if (jobImportFromSourceFile.JobResult.ErrorCode == "BulkImportCFs_InvalidColumnHeaders")
                                {
                                    view.ShowErrors = false;
                                    //IL-11903
                                    view.ResetImportFileSelection();
                                }
                            }
                           
                        }
                        else if (jobImportFromSourceFile.JobResult.MainResponse == Response.Success)
                        {
                            view.ShowErrors = false;
                            // This is the only place Finish is enabled, so OK can close the dialog
                            // only after a successful validation.
                            view.EnableImport = true;
                        }
                        break;
                    case ImportCustomFieldsAction.DownloadErrorFile:
                        if (importResult == null)
                            return;
                        // Passing true overwrites any existing file at the chosen path.
                        LongPaths.File.Copy(importResult.ErrorReportPath, view.ErrorFileSavePath, true);
                        break;
                }
            }
            catch (UserCancelledException ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.INFO, LogMessagePriority.Low);
            }
        }

        private string GetSampleFilePath()
        {
            string excelFileName = ".\\SampleFiles\\ImportCustomFieldsConfiguration_{0}.xls";
            // Example: a culture of de-DE gives the language code DE, so
            // ImportCustomFieldsConfiguration_DE.xls is used if it exists, and
            // ImportCustomFieldsConfiguration_EN.xls otherwise.
            if (LongPaths.File.Exists(string.Format(excelFileName, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper())))
                excelFileName = string.Format(excelFileName, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper());
            else
                excelFileName = string.Format(excelFileName, "EN");

            return LongPaths.Path.Combine(Application.StartupPath, excelFileName);
        }

        private void OnLaunchImportCustomFieldsView(object sender, ImportCustomFieldsEventArgs e)
        {
            // Without event arguments or a signed-in user the dialog is not shown at all.
            if (e == null || CurrentUser == null)
                return;

            IWorkspace currentWorkspace = CommonData.Instance().CurrentWorkspace;

            if (currentWorkspace == null)
                return;

            customFieldTypeForImport = e.CustomFieldType;

            // The grid and Finish are reset on every launch because the same view instance is
            // reused.
            view.ShowErrors = false;

            //IL-9648
            view.EnableImport = false;

            // A new task is created for each launch. If creation returns null, nothing is shown.
            this.customFieldImportTask = currentWorkspace.CreateImportTask(
                            DataSourceType.EXCEL,
                            OperationType.ExportConfigurationFromXLSheet,
                            ImportObjectTypes.CustomFields);

            if (customFieldImportTask == null)
                return;

            // This returns true only when Finish closed the dialog with OK.
            if (view.ShowImportCustomFieldsView())
            {
                if (importResult != null)
                {
                    IJob commitTask = importResult.GetCommitImportJob();

                    // Only a failed commit that carries an error code is reported. A failure
                    // without a code passes silently.
                    if (commitTask != null
                        && commitTask.JobResult.MainResponse == Response.Failure)
                    {
                        if (!string.IsNullOrEmpty(commitTask.JobResult.ErrorCode))
                        {
                            view.ShowErrorMessage(GetErrorMessage(commitTask.JobResult.ErrorCode), commitTask.JobResult.ErrorCode);
                            return;
                        }
                    }
                }
            }
            else
            {
                // Tells the code that raised the event that the user closed or cancelled the
                // dialog.
                e.IsCancelled = true;
            }
        }
        #endregion
    }
}
