/*
 * Drives the file-split posting wizard in both directions between the view and the distribution
 * held by the Fecilitator singleton. The view raises ProcessAction and exposes CurrentAction;
 * mView_ProcessAction switches on that action and calls into the current distribution, its
 * template file, data source or items, showing failed WSBResponse results through GetErrorMessage.
 * The other direction starts at the static DirtyObjectsRenderer event: OnDirtyObject rebuilds or
 * updates the UI object that matches each changed business object, pairing the two through unbind
 * then bind. Posting, cancelling and draft saving end with RequestAfterSaveAsDraft on the
 * Fecilitator, and showUpdaterWindow tells the code that opened the wizard whether a posting
 * attempt happened. Posting, draft saving and log viewing each send an analytics event through
 * CurrentUser.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;


namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    /// <summary>
    /// Presenter for IDistributionWizard built on FileSplitProgressNotificationPresenter. It works
    /// with three collaborators: the view, the shared Fecilitator.Instance state and the static
    /// dirty-object event. The public query methods at the end read only the current distribution
    /// and never touch the view.
    /// </summary>
    public class DistributionWizardPresenter : FileSplitProgressNotificationPresenter
    {
        /// <summary>
        /// Constructor Implementation
        /// </summary>
        /// <param name="view"></param>
        public DistributionWizardPresenter(IDistributionWizard view)
            : base(view)
        {
            // mView holds the view with its wizard-specific type. It must be set before Initialize
            // runs, because Initialize subscribes to mView.ProcessAction.
            mView = view;
            // Initialize hooks this presenter to the view, the dirty-object event and the
            // Fecilitator launch event, so the presenter is live as soon as the constructor
            // returns.
            Initialize();
        }

        /// <summary>
        /// Initialize the Application
        /// </summary>
        private void Initialize()
        {
            // Every wizard action arrives through this one event; the view's CurrentAction tells
            // mView_ProcessAction which branch to run.
            mView.ProcessAction += new EventHandler<EventArgs>(this.mView_ProcessAction);
            // The subscription is to a static event, so this presenter is told about dirty
            // business objects in general; OnDirtyObject keeps only file-split objects that have a
            // matching UI object.
            DirtyObjectsRenderer.dirtyObjectHandler += OnDirtyObject;
            // The workspace list is fetched once here. The CreateDistribution branch reuses it to
            // find the posting's exchange for the freeze check and for the settings sent with the
            // analytics event.
            workspaceList = GetWorkspaces();
            // The wizard is opened by raising LaunchDistributionWizardView on the Fecilitator,
            // which lands in OnStartDistributionWizard, rather than by calling this presenter
            // directly.
            Fecilitator.Instance.LaunchDistributionWizardView += new EventHandler<EventArgs>(OnStartDistributionWizard);
            allowExchangeSelection = false;
            // Boolean.TryParse writes false to its out argument when the value is absent or does
            // not parse. So allowExchangeSelection ends true only when the configuration value
            // reads as true; LoadDistributionItem passes it into every item UI object.
            Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowExchangeSelectionInEditItem"), out allowExchangeSelection);
            allowFolderSelection = true;
            // The same TryParse rule applies: allowFolderSelection is true only when
            // FileSplitAllowFolderCreation parses as true. LoadDistributionItem also passes it
            // into every item UI object.
            Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowFolderCreation"), out allowFolderSelection);

        }
        /// <summary>
        /// Runs when the Fecilitator asks for the wizard. It resets showUpdaterWindow and shows the
        /// wizard, then raises WorkspaceUpdated only if ShowWizard returned true and a posting path
        /// set the flag meanwhile.
        /// </summary>
        private void OnStartDistributionWizard(object sender, EventArgs e)
        {
            // Reset before each showing so that a flag left from an earlier wizard session cannot
            // raise the workspace update.
            showUpdaterWindow = false;
            // showUpdaterWindow is read right after ShowWizard returns, so only changes made while
            // ShowWizard runs count here, such as those made in the CreateDistribution branch.
            if (mView.ShowWizard())
            {
                if (showUpdaterWindow)
                {
                    //To enable File Split on Exchange Page
                    CommonData.Instance().RaiseWorkspaceUpdated(sender, EventArgs.Empty);
                }
            }
        }
        #region Event Handler Implementations

        /// <summary>
        /// Event handling function for the event raised
        /// for any action initiated by the User
        /// from the View
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">EventArgs</param>
        private void mView_ProcessAction(object sender, EventArgs e)
        {
            // Any UserCancelledException thrown in a branch ends here and is only logged at Info
            // level, so a user cancel shows no error dialog; this includes the one rethrown around
            // Execute in CreateDistribution. Other exception types are not caught at this level.
            try
            {
                // CurrentAction is read once. Each case below handles one DistributionAction
                // value, and a value with no case does nothing.
                Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction action = mView.CurrentAction;

                switch (action)
                {
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.LoadDistribution:
                        // Rebuilds the distribution, template file, data file, settings and
                        // template fields on the view from the Fecilitator's current distribution.
                        LoadDistributionData();
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.UpdateTemplateFilePath:
                        // With no template object or an empty path there is nothing to update, and
                        // the early return also skips the max-pages refresh below.
                        if ((null == mView.CurrentTemplateFile) ||
                            (String.IsNullOrEmpty(mView.CurrentTemplateFile.FilePath)))
                            return;

                        // The path is captured before the update because mView.CurrentTemplateFile
                        // is read again afterwards. By then it may be a different object, for
                        // example one that UpdateUIObject assigns when the template file is
                        // reported dirty.
                        string templatePath = mView.CurrentTemplateFile.FilePath;
                        // The update is skipped when there is no current distribution or it has no
                        // template file source, but the checks below still run against the view.
                        if (null != Fecilitator.Instance.CurrentDistribution && Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource() != null)
                            Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource().UpdateTemplateFilePath(mView.CurrentTemplateFile.FilePath, Fecilitator.Instance.CurrentDistribution.DistributionType);

                        // DW_InvalidPath is shown with the captured path when the view now has an
                        // empty path or a different one. The compare ignores case, so
                        // C:\Docs\a.pdf against c:\docs\A.PDF counts as equal and shows no
                        // message.
                        if ((String.IsNullOrEmpty(mView.CurrentTemplateFile.FilePath)) ||
                            (String.Compare(templatePath, mView.CurrentTemplateFile.FilePath, true) != 0))
                        {
                            mView.ShowErrorMessage(String.Format(ILResources.GetString("DW_InvalidPath"), templatePath));
                        }

                        // MaxPagesAllowedInEachDocument depends on the template file. After the
                        // path change it is copied from the business object paired with the view's
                        // template object onto that UI object.
                        if (findBusinessObject(mView.CurrentTemplateFile) is ITemplateFile)
                        {
                            ITemplateFile currentTemplateFileSource = findBusinessObject(mView.CurrentTemplateFile) as ITemplateFile;
                            mView.CurrentTemplateFile.MaxPagesAllowedInEachDocument = currentTemplateFileSource.MaxPagesAllowedInEachDocument;
                        }
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.UpdateDataFilePath:
                        // The dataFileLoading guard makes each data-file branch ignore actions
                        // that arrive while the presenter itself is assigning
                        // mView.CurrentDataFile in LoadDistributionData or UpdateDataFile, so a
                        // refresh does not write its own values back to the data source.
                        if ((null == mView.CurrentDataFile) || (dataFileLoading))
                            return;

                        if (findBusinessObject(mView.CurrentDataFile) is IDataSource)
                        {
                            IDataSource currentDataSourceFile = findBusinessObject(mView.CurrentDataFile) as IDataSource;
                            // The path change returns a response, and ProcessResponse shows the
                            // mapped message if it failed. Any ErrorMessage on the view's data
                            // file object is shown separately right after.
                            WSBResponse response = currentDataSourceFile.UpdateDataFilePath(mView.CurrentDataFile.FilePath);
                            ProcessResponse(response);

                            if (!String.IsNullOrEmpty(mView.CurrentDataFile.ErrorMessage))
                                mView.ShowErrorMessage(mView.CurrentDataFile.ErrorMessage);

                            // A new data file can change the maximum pages per document, so the
                            // template UI object's limit is refreshed from its business object, as
                            // in the template-path branch.
                            if (mView.CurrentTemplateFile != null && findBusinessObject(mView.CurrentTemplateFile) is ITemplateFile)
                            {
                                ITemplateFile currentTemplateFileSource = findBusinessObject(mView.CurrentTemplateFile) as ITemplateFile;
                                mView.CurrentTemplateFile.MaxPagesAllowedInEachDocument = currentTemplateFileSource.MaxPagesAllowedInEachDocument;
                            }
                        }

                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.UpdateDataFileWorkSheetNumber:
                        if ((null == mView.CurrentDataFile) || (dataFileLoading))
                            return;

                        if (findBusinessObject(mView.CurrentDataFile) is IDataSource)
                        {
                            IDataSource currentDataSourceFile = findBusinessObject(mView.CurrentDataFile) as IDataSource;
                            // The worksheet number is sent on every such action. There is no
                            // compare first, unlike the header-row and last-line branches.
                            WSBResponse response = currentDataSourceFile.UpdateSelectedSheet(mView.CurrentDataFile.WorkSheetNumber);
                            ProcessResponse(response);
                        }

                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.UpdateDataFileFirstLinetoImport:
                        if ((null == mView.CurrentDataFile) || (dataFileLoading))
                            return;

                        if (findBusinessObject(mView.CurrentDataFile) is IDataSource)
                        {
                            IDataSource currentDataSourceFile = findBusinessObject(mView.CurrentDataFile) as IDataSource;
                            // The first row to import follows the same pattern: update the data
                            // source, then report a failed response.
                            WSBResponse response = currentDataSourceFile.UpdateFirstRowToImport(mView.CurrentDataFile.FirstLinetoImport);
                            ProcessResponse(response);
                        }

                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.UpdateDataFileHeaderLineNo:
                        if ((null == mView.CurrentDataFile) || (dataFileLoading))
                            return;

                        if (findBusinessObject(mView.CurrentDataFile) is IDataSource)
                        {
                            IDataSource currentDataSourceFile = findBusinessObject(mView.CurrentDataFile) as IDataSource;
                            // The update runs only when the view's header row differs from the
                            // data source's ColumnHeaderRow. An action that carries the unchanged
                            // value makes no call and shows no message.
                            if (currentDataSourceFile.ColumnHeaderRow != mView.CurrentDataFile.HeadersLineNo)
                            {
                                WSBResponse response = currentDataSourceFile.UpdateColumnHeaderLineNo(mView.CurrentDataFile.HeadersLineNo);
                                ProcessResponse(response);
                            }
                        }
                        break;

                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.UpdateDataFileLastLinetoImport:
                        if ((null == mView.CurrentDataFile) || (dataFileLoading))
                            return;

                        if (findBusinessObject(mView.CurrentDataFile) is IDataSource)
                        {
                            IDataSource currentDataSourceFile = findBusinessObject(mView.CurrentDataFile) as IDataSource;
                            // Only a changed last line is sent. For example, LastRow 120 with
                            // LastLinetoImport 120 makes no call, while LastLinetoImport 100 calls
                            // UpdateImportLastLine(100).
                            if (currentDataSourceFile.LastRow != mView.CurrentDataFile.LastLinetoImport)
                            {
                                WSBResponse response = currentDataSourceFile.UpdateImportLastLine(mView.CurrentDataFile.LastLinetoImport);
                                ProcessResponse(response);
                            }
                        }
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.UpdateDataFileUniqueExcelField:
                        if ((null == mView.CurrentDataFile) || (dataFileLoading))
                            return;

                        if (findBusinessObject(mView.CurrentDataFile) is IDataSource)
                        {
                            IDataSource currentDataSourceFile = findBusinessObject(mView.CurrentDataFile) as IDataSource;
                            // The unique field is sent without a compare, and a failure is
                            // reported through ProcessResponse.
                            WSBResponse response = currentDataSourceFile.UpdateUniqueExcelField(mView.CurrentDataFile.UniqueExcelHeader);
                            ProcessResponse(response);
                        }
                        break;


                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.UpdateDataFileColumnIdentifier:
                        if ((null == mView.CurrentDataFile) || (dataFileLoading))
                            return;

                        if (findBusinessObject(mView.CurrentDataFile) is IDataSource)
                        {
                            IDataSource currentDataSourceFile = findBusinessObject(mView.CurrentDataFile) as IDataSource;
                            // Only a changed column identifier is sent to the data source.
                            if (currentDataSourceFile.ColumnIdentifier != mView.CurrentDataFile.ColumnIdentifier)
                            {
                                WSBResponse response = currentDataSourceFile.UpdateColumnIdentifier(mView.CurrentDataFile.ColumnIdentifier);
                                // Failures with these two codes are not shown here; UpdateDataFile
                                // handles both when the data file UI object is rebuilt. It shows
                                // the template/data mismatch as a message and formats the
                                // old-format message with the file path. Any other failure goes
                                // through ProcessResponse.
                                if (response.ErrorCode != "FileSplit_TemplateFolderDataFileFileNotMatch" && response.ErrorCode != "ExcelHelper_OldFormatTypeLibrary")
                                {
                                    ProcessResponse(response);
                                }

                            }
                        }

                        break;

                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.CreateDistribution:

                        // Before posting, the code checks whether any backing service is in
                        // maintenance. If one is and a service name is reported, the distribution
                        // is saved as a draft instead of executed.
                        if (MaintenanceModeUtility.Instance.IsILServicesInMaintenance())
                        {
                            string offlineILServiceName = MaintenanceModeUtility.Instance.ILServicesInActiveMaintenance;

                            // When maintenance is reported but no service name comes back, control
                            // falls through and posting continues normally.
                            if (!string.IsNullOrEmpty(offlineILServiceName))
                            {

                                // The warning is the Filesplit_Posting_Offline_ILServices message
                                // with the offline service name filled into its placeholder.
                                mView.ShowILServiceOfflineWarningMessage(string.Format(GetErrorMessage("Filesplit_Posting_Offline_ILServices"), offlineILServiceName));
                                // A failed draft save is only logged. The close-out still calls
                                // RequestAfterSaveAsDraft and sets showUpdaterWindow, exactly as
                                // after a successful save.
                                if (!ProcessSaveAsDraft())
                                {
                                    ILCLogging.HandleLogging("Process SaveAs Draft Failed when IL service is Offline.", LogMessageType.Debug, LogMessagePriority.Low);
                                }
                                Fecilitator.Instance.RequestAfterSaveAsDraft();
                                showUpdaterWindow = true;
                                return;
                            }
                        }
                        // Without a current distribution this action does nothing at all.
                        if (Fecilitator.Instance.CurrentDistribution != null)
                        {
                            // These two flags feed only the posting analytics below. They stay
                            // false when the exchange is not found.
                            bool hasCustomFields = false;
                            bool hasFolderPermission = false;
                            // The exchange is looked up in the list fetched by Initialize. An
                            // exchange absent from that list skips the freeze prompt and the
                            // settings reads, and posting goes on.
                            IWorkspace currentDistributionWorkspace = GetWorkspaceById(Fecilitator.Instance.CurrentDistribution.WorkspaceId, workspaceList);
                            if (currentDistributionWorkspace != null)
                            {
                                // The workspace settings are reset before isFreezeIndex and
                                // GetWorkspaceSettings are read, so both calls work on freshly
                                // loaded settings for this posting.
                                currentDistributionWorkspace.ResetWorkSpaceSettingLoad();
                                //if freeze is not permitted then code will not proceed further and a message will be shown to user
                                //if user chooses to proceed then freeze will be done along with the Create Posting operation
                                //if user terminates the dialog box, Create Posting operation will not proceed and form will be retained as is
                                if (currentDistributionWorkspace.isFreezeIndex() == Response.Success)
                                {
                                    bool resume = mView.ShowWorkspaceFrozenMessage();
                                    if (resume)
                                    {
                                        // When the user chooses to go on, rollback is flagged on
                                        // the workspace. After a failed posting, the code below
                                        // reads CurrentUser.GetIsRollbackRequired for the same
                                        // exchange id to pick the freeze-failed messages.
                                        currentDistributionWorkspace.SetFreezeIndexRollbackRequired(true);
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                hasFolderPermission = currentDistributionWorkspace.GetWorkspaceSettings().FolderPermissioningEnabled;
                                // Custom fields count as present only when their status is
                                // Publish. A null status or any other value leaves hasCustomFields
                                // false.
                                CustomFieldStatus? customFieldStatus = currentDistributionWorkspace.GetCustomFieldsStatus();
                                if (customFieldStatus == CustomFieldStatus.Publish) hasCustomFields = true;
                            }


                            // In shared mode the posting must list ExecutePosting as an available
                            // action. Otherwise the posting-in-progress message is shown and
                            // nothing runs.
                            if (mView.SharedMode &&
                                !Fecilitator.Instance.CurrentDistribution.IsActionAvailable(AvailableActions.ExecutePosting))
                            {
                                mView.ShowErrorMessage(GetErrorMessage("FileSplit_PostingInProgress"));
                                return;
                            }

                            IJob job = null;

                            bool canExecute = true;
                            // Outside shared mode canExecute stays true; in shared mode it takes
                            // the result of CanSaveDistribution.
                            if (mView.SharedMode)
                                canExecute = Fecilitator.Instance.CurrentDistribution.CanSaveDistribution();

                            // When the distribution cannot be saved, the user is warned and may
                            // still go on. Declining returns with the wizard as it was.
                            if (!canExecute && !mView.ShowWarningMessage(ILResources.GetString("FS_PostingSaveErrorMsg")))
                                return;


                            try
                            {
                                // PreCallCheck runs right before Execute, as it does before
                                // UpdateStage. Any exception from either call other than a user
                                // cancel is shown as its message and stops the posting.
                                Fecilitator.Instance.CurrentDistribution.PreCallCheck();
                                job = Fecilitator.Instance.CurrentDistribution.Execute();
                            }
                            catch (UserCancelledException)
                            {
                                // A user cancel is rethrown so that the outer handler logs it
                                // instead of showing it as an error.
                                throw;
                            }
                            catch (Exception ex)
                            {
                                mView.ShowErrorMessage(ex.Message);
                                return;
                            }

                            // When Execute returns no job, the analytics and result handling are
                            // skipped and control goes straight to the persistence check and the
                            // close-out below.
                            if (null != job)
                            {
                                WSBResponse response = job.JobResult;

                                Dictionary<string, object> customParemeters = new Dictionary<string, object>();

                                // The completion time is included only when a sync job with the
                                // posting's name is found. It is the job's end time minus its
                                // start time, formatted by CommonUtilities.GetTimeSpan.
                                ISyncJob syncJob = GetSyncJob();
                                if (syncJob != null)
                                {
                                    CommonUtilities commonUtilities = new CommonUtilities();
                                    customParemeters.Add("Posting Completion Time", commonUtilities.GetTimeSpan(syncJob.EndDateTime.Subtract(syncJob.StartDateTime)));
                                }

                                string status = Fecilitator.Instance.CurrentDistribution.Status.ToString();
                                // The regex inserts a space before each capital letter that does
                                // not start a word, so the status PartiallyCompleted is sent as
                                // Partially Completed.
                                status = Regex.Replace(status, "(\\B[A-Z])", " $1");

                                // The event is built before the response is inspected, so
                                // successful and failed postings are tracked with the same keys.
                                customParemeters.Add("Feature", "Posting");
                                customParemeters.Add("Exchange FLP Setting", hasFolderPermission);
                                customParemeters.Add("Exchange Custom Fields Setting", hasCustomFields);
                                customParemeters.Add("Posting Item Count", Fecilitator.Instance.CurrentDistribution.GetDistributionItems().Length);
                                customParemeters.Add("Posting Type", Fecilitator.Instance.CurrentDistribution.DistributionType);
                                customParemeters.Add("Posting Size", Fecilitator.Instance.CurrentDistribution.Size);

                                // The settings entries are added only when the Fecilitator holds a
                                // distribution setting; without one those keys are absent from the
                                // event.
                                if (Fecilitator.Instance.CurrentDistributionSetting != null)
                                {
                                    customParemeters.Add("Create Folders", Fecilitator.Instance.CurrentDistributionSetting.IsCreateFolder);
                                    customParemeters.Add("Create Group", Fecilitator.Instance.CurrentDistributionSetting.IsCreateGroup);
                                    customParemeters.Add("Assign Permission After Posting", Fecilitator.Instance.CurrentDistributionSetting.AssignPermissionsOnExecution);
                                    customParemeters.Add("Group Members Access Type", Fecilitator.Instance.CurrentDistributionSetting.Permission.ToString());
                                    customParemeters.Add("Save PDF Locally", Fecilitator.Instance.CurrentDistributionSetting.IsSaveLocally);
                                    customParemeters.Add("Prevent Printing", Fecilitator.Instance.CurrentDistributionSetting.PreventPrinting);
                                    customParemeters.Add("File Attribute - Protect", Fecilitator.Instance.CurrentDistributionSetting.PreventSaving);
                                    customParemeters.Add("Send Alert Setting", Fecilitator.Instance.CurrentDistributionSetting.SendAlertOption.ToString());
                                    customParemeters.Add("Alert - Use custom subject text", !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultSubject);
                                    customParemeters.Add("Alert - Use custom message text", !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultMessage);
                                    customParemeters.Add("Exchange ID", Fecilitator.Instance.CurrentDistributionSetting.WorkspaceID);
                                    customParemeters.Add("Exact Match", Fecilitator.Instance.CurrentDistributionSetting.IsExactMatch);
                                }


                                customParemeters.Add("Replace Existing Documents Option", Fecilitator.Instance.CurrentDistribution.ReplaceExistingDocuments);
                                customParemeters.Add("Has Errors", Fecilitator.Instance.CurrentDistribution.IsAnyError);
                                customParemeters.Add("Status", status);
                                customParemeters.Add("Mode", CurrentUser.FileSplitMode.ToString());

                                // One FileSplit analytics event is sent for each executed posting,
                                // before any result message reaches the user.
                                CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FileSplit, customParemeters);
                                customParemeters.Clear();

                                if (response.MainResponse == Response.Failure)
                                {
                                    // A posting with nothing to upload is handled apart. The view
                                    // offers to recreate it, and the method returns before the
                                    // close-out call and before showUpdaterWindow is set.
                                    if (response.ErrorCode == "FileSplit_HasNoItemToUpload")
                                    {
                                        mView.ShowRecreateMessage(GetErrorMessage("FileSplit_HasNoItemToUpload"));
                                        return;
                                    }

                                    // The error code is mapped to a message, and the raw code is
                                    // shown when no message exists. Nothing is shown only when the
                                    // code itself is empty.
                                    string error = GetErrorMessage(response.ErrorCode);

                                    if (string.IsNullOrEmpty(error))
                                    {
                                        error = response.ErrorCode;
                                    }

                                    if (!String.IsNullOrEmpty(error))
                                        mView.ShowErrorMessage(error);


                                    bool isFreezeFailed = false;

                                    // The rollback-required entry for this exchange is read and
                                    // then removed, so it affects only this one failure. When
                                    // present, it selects the freeze-failed messages in
                                    // ProcessActionOnUpdateLog.
                                    if (CurrentUser.GetIsRollbackRequired(Fecilitator.Instance.CurrentDistribution.WorkspaceId))
                                    {
                                        isFreezeFailed = true;
                                        CurrentUser.RemoveIsRollbackRequiredFromDictionary(Fecilitator.Instance.CurrentDistribution.WorkspaceId);
                                    }

                                    ProcessActionOnUpdateLog(isFreezeFailed);   //in case of failure of posting only check if update log exists, if it does confirm to user if they want to open it
                                    // A failed posting still closes out like a saved draft and
                                    // sets showUpdaterWindow, so WorkspaceUpdated is raised if the
                                    // wizard then closes with a true result.
                                    Fecilitator.Instance.RequestAfterSaveAsDraft();
                                    showUpdaterWindow = true;
                                    return;
                                }
                                else
                                {
                                    // On success the log prompt runs without the freeze-failed
                                    // case, since no rollback flag is consumed on this path.
                                    ProcessActionOnUpdateLog(false);    //in case of posting success just show the message based on the posting status
                                }
                            }

                            // A persistence failure is reported only when there is no backup
                            // persistence path. With a backup path, the posting closes out with no
                            // message.
                            if (Fecilitator.Instance.CurrentDistribution != null &&
                                Fecilitator.Instance.CurrentDistribution.IsPersistenceFailed()
                                 && string.IsNullOrEmpty(Fecilitator.Instance.CurrentDistribution.GetBackupPersistencePath()))
                            {
                                mView.ShowErrorMessage(ILResources.GetString("FileSplit_PersistenceFailed"));
                            }
                            // Reached when execute did not throw and the posting did not fail, so
                            // the wizard closes as if the draft had been saved.
                            Fecilitator.Instance.RequestAfterSaveAsDraft();
                            showUpdaterWindow = true;
                        }
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.Rename:

                        // Both rename actions take the name straight from mView.NewName.
                        // Validation is the separate ValidateName action.
                        if (Fecilitator.Instance.CurrentDistribution != null)
                            Fecilitator.Instance.CurrentDistribution.Rename(mView.NewName);
                        break;

                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.RenameSharedPosting:

                        if (Fecilitator.Instance.CurrentDistribution != null)
                            Fecilitator.Instance.CurrentDistribution.RenameSharedPosting(mView.NewName);
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.ValidateName:
                        // Sets mView.ValidName and shows the mapped message when the name is
                        // rejected.
                        ValidateDistributionName();
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.DeleteCurrentDistributionItem:
                        // Deletes the rows listed in mView.DeletePostingItemsList. The item grid
                        // is reloaded by UpdateUIObject when the distribution is reported dirty
                        // while this action is current.
                        DeleteCurrentDistributionItem();
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.EditCurrentDistributionItem:
                        // Stores the selected item on the Fecilitator and opens the edit view.
                        EditCurrentDistributionItem();
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.UpdateStage:
                        if (Fecilitator.Instance.CurrentDistribution != null)
                        {
                            DistributionStage stage = mView.NewDistributionStage;
                            // The stage change is preceded by PreCallCheck, as Execute is. The
                            // requested stage comes from mView.NewDistributionStage.
                            Fecilitator.Instance.CurrentDistribution.PreCallCheck();
                            IJob job = Fecilitator.Instance.CurrentDistribution.UpdateStage(mView.NewDistributionStage);
                            if (null != job)
                            {
                                WSBResponse response = job.JobResult;
                                // On failure a message is shown when the response has a code. The
                                // method then returns without refreshing the view for the new
                                // stage.
                                if (response.MainResponse == Response.Failure)
                                {
                                    bool showDataFile = true;
                                    string error = string.Empty;
                                    if (!string.IsNullOrEmpty(response.ErrorCode))
                                    {
                                        if (response.ErrorCode == "FileSplit_TotalRowsExceedsLimit")
                                        {
                                            // Both row-limit codes use the
                                            // FileSplit_TotalRowsExceedsLimit text. Its <ROWLIMIT>
                                            // placeholder is filled from FileSplitTotalRowsLimit
                                            // here and from FileSplitFlupTotalRowsLimit for the
                                            // Flup variant.
                                            error = GetErrorMessage("FileSplit_TotalRowsExceedsLimit").Replace("<ROWLIMIT>", BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitTotalRowsLimit"));
                                        }
                                        else if (response.ErrorCode == "FileSplit_Flup_TotalRowsExceedsLimit")
                                        {
                                            error = GetErrorMessage("FileSplit_TotalRowsExceedsLimit").Replace("<ROWLIMIT>", BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitFlupTotalRowsLimit"));
                                        }
                                        else
                                            error = GetErrorMessage(response.ErrorCode);
                                        // A code with no mapped message is shown as the code
                                        // itself.
                                        if (!string.IsNullOrEmpty(error))
                                            mView.ShowErrorMessage(error);
                                        else
                                            mView.ShowErrorMessage(response.ErrorCode);
                                    }

                                    if (showDataFile)
                                    {
                                        // After a row-limit failure the distribution is moved back
                                        // to the CREATED stage, with its own PreCallCheck. The
                                        // result of this second UpdateStage is not inspected.
                                        if (response.ErrorCode == "FileSplit_TotalRowsExceedsLimit" ||
                                            response.ErrorCode == "FileSplit_Flup_TotalRowsExceedsLimit")
                                        {
                                            Fecilitator.Instance.CurrentDistribution.PreCallCheck();
                                            Fecilitator.Instance.CurrentDistribution.UpdateStage(DistributionStage.CREATED);
                                        }
                                    }
                                    return;
                                }
                            }
                            // On success the view is refreshed for the stage the distribution now
                            // reports, not the stage that was requested. Traced by stage: a
                            // spreadsheet posting at Data runs LoadDistributionData and then
                            // UpdateDistributionMetada; Document refreshes metadata and items;
                            // Preview refreshes metadata here and items below.
                            if (Fecilitator.Instance.CurrentDistribution.Stage == DistributionStage.Data)
                                LoadDistributionData();
                            if (Fecilitator.Instance.CurrentDistribution.Stage == DistributionStage.Document)
                            {
                                UpdateDistributionMetada();
                                LoadDistributionItems();
                            }
                            else
                                if (Fecilitator.Instance.CurrentDistribution.Stage == DistributionStage.Preview ||
                                    (Fecilitator.Instance.CurrentDistribution.Stage == DistributionStage.Data &&
                                    Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.SpreadSheet))
                                UpdateDistributionMetada();
                            // Distribution settings are requested from the Fecilitator when a
                            // spreadsheet posting reaches Settings or any other type reaches Data.
                            // These are the same stage pairs for which UpdateUIObject caches the
                            // settings.
                            if ((Fecilitator.Instance.CurrentDistribution != null && Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.SpreadSheet &&
                                Fecilitator.Instance.CurrentDistribution.Stage == DistributionStage.Settings)
                                ||
                                (Fecilitator.Instance.CurrentDistribution.DistributionType != DistributionType.SpreadSheet &&
                                Fecilitator.Instance.CurrentDistribution.Stage == DistributionStage.Data))
                                Fecilitator.Instance.RequestUpdateDistributionSetting();

                            // At Preview the item list is reloaded after the metadata refresh
                            // above.
                            if (Fecilitator.Instance.CurrentDistribution != null &&
                                Fecilitator.Instance.CurrentDistribution.Stage == DistributionStage.Preview)
                                LoadDistributionItems();
                        }
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.SaveAsDraft:
                        // ProcessSaveAsDraft may prompt in shared mode and returns false when the
                        // user declines or the save fails. Only a completed save sends the
                        // analytics event and closes out.
                        if (ProcessSaveAsDraft())
                        {
                            Dictionary<string, object> customParemeters = new Dictionary<string, object>();
                            customParemeters.Add("Feature", "Save As Draft");
                            customParemeters.Add("Action", "FileSplit Posting Wizard");
                            // The Step recorded is the stage the view is requesting, not the stage
                            // stored on the distribution.
                            customParemeters.Add("Step", mView.NewDistributionStage.ToString());
                            customParemeters.Add("Mode", CurrentUser.FileSplitMode.ToString());

                            if (Fecilitator.Instance.CurrentDistribution != null)
                            {
                                customParemeters.Add("Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId);
                            }

                            CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.Save, customParemeters);
                            customParemeters.Clear();

                            Fecilitator.Instance.RequestAfterSaveAsDraft();
                        }
                        break;
                    case Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionAction.CancelChanges:
                        if (Fecilitator.Instance.CurrentDistribution != null)
                        {
                            // Changes made in the current stage are discarded, and the wizard
                            // closes out the same way as after a saved draft.
                            Fecilitator.Instance.CurrentDistribution.DiscardCurrentStageChanges();
                            Fecilitator.Instance.RequestAfterSaveAsDraft();
                        }
                        break;

                    case DistributionAction.UpdateTemplateField:
                        // Sends the view's header column to its template field only when it has
                        // changed.
                        UpdateCurrentTemplateField();
                        break;
                    case DistributionAction.LoadDistributionItems:
                        LoadDistributionItems();
                        break;
                    case DistributionAction.UpdateTemplateFileFirstPage:
                        {
                            if (null == mView.CurrentTemplateFile)
                                return;
                            // The first page and the pages per document go straight to the
                            // template file source. They are skipped when there is no distribution
                            // or template source.
                            if (null != Fecilitator.Instance.CurrentDistribution && Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource() != null)
                                Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource().UpdateFirstPage(mView.CurrentTemplateFile.FirstPage);
                            break;
                        }
                    case DistributionAction.UpdateTemplateFilePagesInDoc:
                        {
                            if (null == mView.CurrentTemplateFile)
                                return;
                            if (null != Fecilitator.Instance.CurrentDistribution && Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource() != null)
                                Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource().UpdatePagesInEachDocument(mView.CurrentTemplateFile.PagesInEachDocument);
                            break;
                        }
                    case DistributionAction.CheckIsContentChanged:
                        {
                            if (null != Fecilitator.Instance.CurrentDistribution)
                            {
                                // Answers the view's question about changed content. The view's
                                // flag keeps its old value when there is no current distribution.
                                mView.IsDistributionContentChanged = Fecilitator.Instance.CurrentDistribution.HasContentChanged();
                            }
                            break;
                        }
                    case DistributionAction.DownloadFileNamesToExcel:
                        // ExportSystemCodes exports the file-name headers for the current template
                        // path and returns the created file's name. An empty result shows the
                        // import-file-names error instead of the download message.
                        string fileName = CurrentUser.ExportSystemCodes(SystemCodesLookupsType.FileSplitExcelHeaders, ReportFormat.REPORT_EXCELFORMAT, null, mView.CurrentTemplateFile.FilePath);
                        if (String.IsNullOrEmpty(fileName))
                            mView.ShowErrorMessage(GetErrorMessage("TemplateFile_ImportFileNamesError"));
                        else
                            mView.ShowDownloadExcelFileMessage(fileName);
                        break;
                    case DistributionAction.ValidateDelimiterString:
                        if (null == mView.CurrentTemplateFile)
                            return;
                        if (null != Fecilitator.Instance.CurrentDistribution && Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource() != null)
                        {
                            // This action only reports: a failed check puts the mapped message in
                            // the view's delimiter error slot and leaves the delimiter as it was.
                            // DelimiterStringChanged is the action that writes it.
                            WSBResponse response = Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource().ValidateDelimiter(mView.CurrentTemplateFile.EditingDelimiterString);
                            if (response.MainResponse == Response.Failure)
                                mView.ShowDelimiterErrorMessage(GetErrorMessage(response.ErrorCode));
                        }
                        break;
                    case DistributionAction.DelimiterStringChanged:
                        if (null == mView.CurrentTemplateFile)
                            return;
                        if (null != Fecilitator.Instance.CurrentDistribution && Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource() != null)
                            Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource().UpdateDelimiter(mView.CurrentTemplateFile.EditingDelimiterString);
                        break;
                    case DistributionAction.SplittingTypeChanged:
                        if (null == mView.CurrentTemplateFile)
                            return;
                        // The split type goes straight to the template file source, with the same
                        // guards as the delimiter update.
                        if (null != Fecilitator.Instance.CurrentDistribution && Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource() != null)
                            Fecilitator.Instance.CurrentDistribution.GetTemplateFileSource().UpdateSplittingType(mView.CurrentTemplateFile.SplitType);
                        break;
                    case DistributionAction.ReplaceDocumentsOptionChanged:
                        if (null != Fecilitator.Instance.CurrentDistribution)
                        {
                            // The view's replace-existing-documents choice is written directly to
                            // the distribution; there is no response to check.
                            Fecilitator.Instance.CurrentDistribution.ReplaceExistingDocuments = mView.ReplaceExistingDocuments;
                        }
                        break;
                }
            }
            catch (UserCancelledException ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Info, LogMessagePriority.Low);
            }
        }

        /// <summary>
        /// Returns the first sync job proxy whose PostingName equals the current distribution's
        /// Name (ordinal, case-sensitive), or null when the list is null, empty or has no match.
        /// The current distribution must be set whenever the list is not empty, since its Name is
        /// read in the loop; every call here is made inside the CreateDistribution branch after
        /// that check.
        /// </summary>
        private ISyncJob GetSyncJob()
        {
            ISyncJob syncJob = null;
            ISyncJob[] syncJobs = CurrentUser.getSyncJobProxyList();
            if (syncJobs != null && syncJobs.Length > 0)
            {
                foreach (ISyncJob syncJobProxy in syncJobs)
                {
                    // Null entries in the proxy list are skipped.
                    if (syncJobProxy != null)
                    {
                        if (syncJobProxy.PostingName == Fecilitator.Instance.CurrentDistribution.Name)
                        {
                            syncJob = syncJobProxy;
                            break;
                        }
                    }
                }
            }
            return syncJob;
        }

        /// <summary>
        /// Shows the outcome of the posting and offers to open the generated posting log.
        /// </summary>
        /// <param name="isFreezeFailed">Whether the exchange could not be frozen</param>
        private void ProcessActionOnUpdateLog(bool isFreezeFailed)
        {
            // Nothing is shown when no sync job matches the posting. With a job, the outcome
            // depends on the log: no path, or a path to a file that does not exist, gives a status
            // message, and an existing file gives an offer to open it.
            ISyncJob syncJobProxy = GetSyncJob();
            if (syncJobProxy != null)
            {
                string logPath = syncJobProxy.getGeneratedSyncReportLogFilePath();

                // Without a log path, only the PartiallyCompleted and Failed statuses produce a
                // message; any other status returns silently.
                if (string.IsNullOrEmpty(logPath))
                {
                    if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.PartiallyCompleted)
                    {
                        string errorMessage = GetErrorMessage("FileSplit_PostingPartiallyCompleted");
                        // When the exchange could not be frozen, the freeze-failed message
                        // replaces the status message and a FileSplitError event is tracked. Its
                        // Error value differs across the four branches, so the no-log and
                        // missing-file cases can be told apart.
                        if (isFreezeFailed)
                        {
                            errorMessage = GetErrorMessage("FS_Freeze_Postings_Failed");
                            CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FileSplitError, new Dictionary<string, object>() { { "Action", "Freeze Issue" }, { "Error Message", "Because the posting or rollback was not completed, the exchange could not be frozen. Please use Lanvivio Platform on the Web to freeze the exchange." }, { "Origin", "Posting" }, { "Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId }, { "Error", "No Posting Log Generated And Posting Partially Failed" }, { "Mode", CurrentUser.FileSplitMode.ToString() } });
                        }
                        mView.ShowErrorMessage(errorMessage);
                    }
                    else if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.Failed)
                    {
                        string errorMessage = GetErrorMessage("FileSplit_PostingFailed");
                        if (isFreezeFailed)
                        {
                            errorMessage = GetErrorMessage("FS_Freeze_Postings_Failed");
                            CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FileSplitError, new Dictionary<string, object>() { { "Action", "Freeze Issue" }, { "Error Message", "Because the posting or rollback was not completed, the exchange could not be frozen. Please use Lanvivio Platform on the Web to freeze the exchange." }, { "Origin", "Posting" }, { "Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId }, { "Error", "No Posting Log Generated And Posting Failed" }, { "Mode", CurrentUser.FileSplitMode.ToString() } });
                        }
                        mView.ShowErrorMessage(errorMessage);
                    }
                    return;
                }

                if (!string.IsNullOrEmpty(logPath))
                {
                    // FileInfo.Exists is false whether the file was removed or never written. Both
                    // cases get the same status messages as above, only with different Error
                    // labels.
                    FileInfo logInfo = new FileInfo(logPath);
                    if (!logInfo.Exists)
                    {
                        if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.PartiallyCompleted)
                        {
                            string errorMessage = GetErrorMessage("FileSplit_PostingPartiallyCompleted");
                            if (isFreezeFailed)
                            {
                                errorMessage = GetErrorMessage("FS_Freeze_Postings_Failed");
                                CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FileSplitError, new Dictionary<string, object>() { { "Action", "Freeze Issue" }, { "Error Message", "Because the posting or rollback was not completed, the exchange could not be frozen. Please use Lanvivio Platform on the Web to freeze the exchange." }, { "Origin", "Posting" }, { "Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId }, { "Error", "Posting Partially Failed" }, { "Mode", CurrentUser.FileSplitMode.ToString() } });
                            }
                            mView.ShowErrorMessage(errorMessage);
                        }
                        else if (Fecilitator.Instance.CurrentDistribution.Status == DistributionStatus.Failed)
                        {
                            string errorMessage = GetErrorMessage("FileSplit_PostingFailed");
                            if (isFreezeFailed)
                            {
                                errorMessage = GetErrorMessage("FS_Freeze_Postings_Failed");
                                CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.FileSplitError, new Dictionary<string, object>() { { "Action", "Freeze Issue" }, { "Error Message", "Because the posting or rollback was not completed, the exchange could not be frozen. Please use Lanvivio Platform on the Web to freeze the exchange." }, { "Origin", "Posting" }, { "Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId }, { "Error", "Posting Failed" }, { "Mode", CurrentUser.FileSplitMode.ToString() } });
                            }
                            mView.ShowErrorMessage(errorMessage);
                        }
                        return;
                    }
                }

                // The path is wrapped in double quotes so that a path containing spaces reaches
                // the started process as one argument.
                string fileOpenPath = "\"" + logPath + "\"";

                Dictionary<string, object> customParemeters = new Dictionary<string, object>();
                customParemeters.Add("Feature", "View Log");
                customParemeters.Add("Action", "Create Posting");

                // The prompt depends on the sync job's display status, cast to SyncJobStatus. Only
                // a yes answer tries to start the process.
                if (mView.ShowMessageForUpdateLog((SyncJobStatus)((IBusinessObject)syncJobProxy).DisplayStatus))
                {
                    try
                    {
                        // Process.Start throws Win32Exception when the executable cannot be found
                        // or started, and that case shows the Updater_OfficeNotInstalled message.
                        // Other exceptions show their own text. On any exception the User
                        // Selection entry is not added, so the event goes out without it.
                        Process.Start("excel.exe", fileOpenPath);
                        customParemeters.Add("User Selection", "true");

                    }
                    catch (ArgumentException ex)
                    {
                        mView.ShowErrorMessage(ex.Message);
                    }
                    catch (InvalidOperationException ex)
                    {
                        mView.ShowErrorMessage(ex.Message);
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        mView.ShowErrorMessage(ILResources.GetString("Updater_OfficeNotInstalled"));
                    }
                    catch (Exception ex)
                    {
                        mView.ShowErrorMessage(ex.Message);
                    }
                }
                else
                {
                    customParemeters.Add("User Selection", "false");
                }

                // The View Log event is sent whether or not the user chose to open the log.
                CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.Save, customParemeters);
                customParemeters.Clear();
            }
        }

        /// <summary>
        /// Validates the new distribution name entered in the view.
        /// </summary>
        private void ValidateDistributionName()
        {

            // With no current user or no new name, the method returns without touching ValidName,
            // so the view keeps its previous validity.
            if (null == CurrentUser || null == mView.NewName)
                return;

            // A new posting has no current distribution, so null is passed as the old name. An
            // existing posting passes its current name, for example Q1 Report as the old name
            // against Q1 Report Final as the new one.
            WSBResponse response = CurrentUser.IsValidDistributionName(Fecilitator.Instance.CurrentDistribution != null ? Fecilitator.Instance.CurrentDistribution.Name : null, mView.NewName);

            if (response.MainResponse == Response.Failure)
            {
                // ValidName is set on both outcomes, so each validation replaces the previous
                // result.
                mView.ValidName = false;
                mView.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
            }
            else
            {
                mView.ValidName = true;
            }
        }

        /// <summary>
        /// Shows the error message of a failed response.
        /// </summary>
        /// <param name="response">Response to process</param>
        private void ProcessResponse(WSBResponse response)
        {

            // Successful responses are ignored. A failure whose code has no mapped message is also
            // silent, unlike the CreateDistribution and UpdateStage branches, which fall back to
            // the raw code.
            if (response.MainResponse == Response.Failure)
            {
                string error = GetErrorMessage(response.ErrorCode);
                if (!String.IsNullOrEmpty(error))
                    mView.ShowErrorMessage(error);
            }

        }

        /// <summary>
        /// Saves the current distribution as a draft, first asking the user when that is needed. It
        /// returns true only when SaveAsDraft ran and succeeded, and false when there is no current
        /// distribution. Outside shared handling it saves directly. In shared handling, an existing
        /// created posting or a modified one asks the user first, a modified posting without the
        /// Save action shows the in-progress message, and any other posting saves directly.
        /// </summary>
        private bool ProcessSaveAsDraft()
        {
            bool proceedToNext = false;

            bool allowSharedFilePosting = false;
            if (CurrentUser != null)
            {
                UserPreferences userPreferences = GetUserPreferences();
                if (userPreferences != null && userPreferences.General != null)
                {
                    // Shared handling needs both the FileSplitSharedModeOn preference and a user
                    // FileSplitMode of Shared. This is the same rule RefreshSharedModeSettings
                    // uses for mView.SharedMode.
                    allowSharedFilePosting = userPreferences.General.FileSplitSharedModeOn && CurrentUser.FileSplitMode == FileSplitModeType.Shared;
                }
            }

            if (Fecilitator.Instance.CurrentDistribution != null)
            {
                if (allowSharedFilePosting)
                {
                    if (Fecilitator.Instance.CurrentDistribution.IsDistributionExisting &&
                        Fecilitator.Instance.CurrentDistribution.IsDistributionCreated)
                    {
                        // The prompt returns a nullable answer, and GetValueOrDefault treats null
                        // the same as no.
                        bool? createdSharedFile = mView.ShowMessageCreatedPostingExist(GetErrorMessage("FileSplit_CreatedPostingExist"));

                        if (createdSharedFile.GetValueOrDefault())
                        {
                            proceedToNext = SaveAsDraft();
                        }
                    }
                    else if (Fecilitator.Instance.CurrentDistribution.IsDistributionModified)
                    {
                        // When Save is not an available action, the message is shown and
                        // proceedToNext stays false.
                        if (!Fecilitator.Instance.CurrentDistribution.IsActionAvailable(AvailableActions.Save))
                        {
                            mView.ShowErrorMessage(GetErrorMessage("FileSplit_PostingInProgress"));
                        }
                        else
                        {
                            bool? updateSharedFileModified = mView.ShowMessagePostingModified(GetErrorMessage("FileSplit_PostingModified"));

                            if (updateSharedFileModified.GetValueOrDefault())
                            {
                                proceedToNext = SaveAsDraft();
                            }
                        }
                    }
                    else
                    {
                        proceedToNext = SaveAsDraft();
                    }
                }
                else
                {
                    proceedToNext = SaveAsDraft();
                }
            }

            return proceedToNext;
        }

        /// <summary>
        /// Saves with SaveAsDraft(false) and hands the response to the view through ActionResponse
        /// before inspecting it, so the view gets the response on failure too. A failure shows the
        /// mapped message when it has a code and always returns false. Every call here comes after
        /// the current distribution was checked for null.
        /// </summary>
        private bool SaveAsDraft()
        {
            bool canContinue = true;

            WSBResponse response = Fecilitator.Instance.CurrentDistribution.SaveAsDraft(false);
            mView.ActionResponse = response;
            if (response.MainResponse == Response.Failure)
            {
                if (!string.IsNullOrEmpty(response.ErrorCode))
                {
                    mView.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
                }

                canContinue = false;
            }

            return canContinue;
        }

        /// <summary>
        /// Event handling function for the event raised
        /// by Core Engine when a Business Object is marked dirty
        /// and needs to be refreshed in View
        /// </summary>
        /// <param name="bizObjectList">List of Business Objects have been modified</param>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            // Null or empty collections are ignored. Each object must be non-null, have an Id and
            // be a file-split business object. Only those for which findUIObject returns a UI
            // object are passed to UpdateUIObject, one at a time in collection order.
            if (null == bizObjectList || bizObjectList.Count < 1)
                return;

            foreach (IBusinessObject bizObject in bizObjectList)
            {
                if (null != bizObject && null != bizObject.Id && bizObject is IFileSplitBusinessObject)
                {
                    IUIObject uiObject = findUIObject(bizObject);
                    if (null != uiObject)
                    {
                        UpdateUIObject(uiObject, bizObject);
                    }
                }
            }
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// The view, typed as the wizard interface; every action and refresh goes through it.
        /// </summary>
        private IDistributionWizard mView;
        /// <summary>
        /// True only while the presenter is assigning mView.CurrentDataFile; the data-file action
        /// branches return at once while it is set.
        /// </summary>
        private bool dataFileLoading = false;
        /// <summary>
        /// Filled once in Initialize and searched with GetWorkspaceById during posting.
        /// </summary>
        private IWorkspace[] workspaceList = null;
        /// <summary>
        /// Set by the CreateDistribution branch after a posting attempt or a maintenance draft, and
        /// read by OnStartDistributionWizard once ShowWizard returns.
        /// </summary>
        private bool showUpdaterWindow = false;
        /// <summary>
        /// Configuration flags read in Initialize and passed unchanged into each
        /// DistributionItemUIObject that LoadDistributionItem builds.
        /// </summary>
        private bool allowExchangeSelection = false;
        private bool allowFolderSelection = false;
        /// <summary>
        /// Update the UI Based on the dirty object and the action taken
        /// </summary>
        /// <param name="uiObject">UI Object correspoding to UI Object to be updated</param>
        /// <param name="businessObject">Business Object corresponding to the UI Object to be updated</param>
        private void UpdateUIObject(IUIObject uiObject, IBusinessObject businessObject)
        {
            // Nothing is refreshed while the current action is SaveAsDraft or CancelChanges, so
            // objects reported dirty during those actions leave the view as it is. Otherwise the
            // UI object's type selects the branch. Each branch either builds a new UI object and
            // pairs it through unbind then bind, or updates the existing UI object in place.
            if (null == uiObject || null == businessObject)
                return;

            if (mView.CurrentAction == DistributionAction.SaveAsDraft ||
                mView.CurrentAction == DistributionAction.CancelChanges)
            {
                return;
            }

            if (uiObject is DistributionUIObject)
            {
                IDistribution distribution = businessObject as IDistribution;
                if (null != distribution)
                {
                    // While an item is being edited, only the distribution metadata is refreshed,
                    // and the Fecilitator's distribution is left unchanged.
                    if (mView.CurrentAction == DistributionAction.EditCurrentDistributionItem)
                    {
                        UpdateDistributionMetada();
                        return;
                    }
                    // The UI object is rebuilt from the business object rather than updated, and
                    // it replaces the view's CurrentDistribution.
                    DistributionUIObject distributionUIObject =
                        new DistributionUIObject(1, distribution.Name, distribution.BatchID, distribution.DistributionType,
                        distribution.Stage, distribution.Status, distribution.WorkspaceId, distribution.CreateDateTime, distribution.LastUpdateDateTime,
                        distribution.LastProcessingDateTime, distribution.IsAnyError, distribution.IsValid, distribution.Size, distribution.HasAnyUpload);
                    unbind(distribution);
                    mView.CurrentDistribution = distributionUIObject;
                    bind(distributionUIObject, distribution);

                }
                // The Fecilitator's current distribution becomes the business object that was
                // reported dirty, so later actions work on that instance.
                Fecilitator.Instance.CurrentDistribution = distribution;
                // During a delete the item grid is reloaded here, because
                // DeleteCurrentDistributionItem does not refresh the view itself.
                if (mView.CurrentAction == DistributionAction.DeleteCurrentDistributionItem)
                {
                    LoadDistributionItems();
                }

                // Settings are cached on the Fecilitator for a spreadsheet posting at the Settings
                // stage or any other type at the Data stage, the same pairs for which UpdateStage
                // requests a settings update.
                if (null != distribution && ((null != Fecilitator.Instance.CurrentDistribution && Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.SpreadSheet &&
                                    Fecilitator.Instance.CurrentDistribution.Stage == DistributionStage.Settings)
                                    ||
                                    (Fecilitator.Instance.CurrentDistribution.DistributionType != DistributionType.SpreadSheet &&
                                    Fecilitator.Instance.CurrentDistribution.Stage == DistributionStage.Data)))
                    Fecilitator.Instance.CurrentDistributionSetting = distribution.GetDistributionSettings();

            }
            else if (uiObject is TemplateFileUIObject)
            {
                ITemplateFile templateFile = businessObject as ITemplateFile;
                if (null != templateFile)
                {
                    // The ExchangeFolderToExcel type shows the template's folder path, and every
                    // other type shows its file path. The error text is empty for a valid template
                    // and is the mapped message otherwise.
                    TemplateFileUIObject templateFileUIObject = new TemplateFileUIObject(GetDistributionType() == DistributionType.ExchangeFolderToExcel ? templateFile.FolderPath : templateFile.FilePath, templateFile.FirstPage, templateFile.PagesInEachDocument,
                        templateFile.TotalPages, templateFile.IsValid ? String.Empty : GetErrorMessage(templateFile.ErrorCode), templateFile.MaxPagesAllowedInEachDocument, templateFile.Delimiter, templateFile.DelimiterErrorCode, templateFile.SplittingType);
                    unbind(templateFile);
                    mView.CurrentTemplateFile = templateFileUIObject;
                    bind(templateFileUIObject, templateFile);

                    // The old field list is emptied, and a new BindingList is created only when
                    // the template has fields. A template without fields leaves the view with the
                    // emptied list.
                    if (mView.TemplateFields != null)
                    {
                        mView.TemplateFields.Clear();
                    }

                    ICollection<ITemplateField> templateFields = templateFile.GetTemplateFields();
                    if (null != templateFields && templateFields.Count > 0)
                    {
                        mView.TemplateFields = new BindingList<TemplateFieldUIObject>();
                        foreach (ITemplateField templateField in templateFields)
                        {
                            if (null != templateField)
                            {
                                TemplateFieldUIObject templateFieldUIObject = new TemplateFieldUIObject(templateField.Name, templateField.MappedExcelField);
                                unbind(templateField);
                                bind(templateFieldUIObject, templateField);
                                mView.TemplateFields.Add(templateFieldUIObject);
                            }
                        }
                    }
                }
            }
            else if (uiObject is DataFileUIObject)
            {
                IDataSource currentDataSoureFile = businessObject as IDataSource;
                if (null != currentDataSoureFile)
                {
                    // The data file refresh goes through UpdateDataFile, which builds a new UI
                    // object and wraps the view assignment in dataFileLoading.
                    UpdateDataFile(currentDataSoureFile, uiObject as DataFileUIObject);
                    return;
                }
            }
            else if (uiObject is DistributionItemUIObject)
            {
                // Items are updated in place by UpdateDistributionItem, which returns without
                // change if either cast gave null.
                UpdateDistributionItem(businessObject as IDistributionItem, uiObject as DistributionItemUIObject);
                return;
            }
            else if (uiObject is TemplateFieldUIObject)
            {

                // Template fields are updated in place, keeping the same UI object and its
                // binding.
                ITemplateField templateField = businessObject as ITemplateField;
                if (null != templateField)
                {
                    (uiObject as TemplateFieldUIObject).HeaderColumn = templateField.MappedExcelField;
                    (uiObject as TemplateFieldUIObject).Name = templateField.Name;
                }
            }
            else if (uiObject is DistributionDetailsUIObject)
            {
                // UpdateDistributionSetting returns without change when either argument is null.
                UpdateDistributionSetting(businessObject as IDistributionSetting, uiObject as DistributionSettingsUIObject);
            }
        }


        /// <summary>
        /// Returns DistributionType.None when the Fecilitator has no current distribution, so the
        /// template path choice then falls back to the file path.
        /// </summary>
        private DistributionType GetDistributionType()
        {
            if (Fecilitator.Instance.CurrentDistribution != null)
                return Fecilitator.Instance.CurrentDistribution.DistributionType;
            return DistributionType.None;
        }

        /// <summary>
        /// Rebuilds the whole wizard view from the Fecilitator's current distribution: shared-mode
        /// settings, distribution metadata, template file, data file, distribution settings and,
        /// for spreadsheet postings, template fields. With no current distribution only the
        /// shared-mode settings are refreshed.
        /// </summary>
        private void LoadDistributionData()
        {
            ILCLogging.LogDebug(string.Format("Load distribution Data: Current Distribution Stage {0} Current Action {1}", mView.CurrentDistribution != null ? mView.CurrentDistribution.Stage.ToString() : " ", mView.CurrentAction.ToString()));
            // Shared-mode values are refreshed first, so mView.SharedMode is up to date for the
            // shared-mode checks in the CreateDistribution branch.
            RefreshSharedModeSettings();
            IDistribution currentDistribution = Fecilitator.Instance.CurrentDistribution;
            if (null == currentDistribution)
                return;

            unbind(currentDistribution);
            ILCLogging.LogEnter();
            // The UI object is rebuilt rather than updated; the release of the old binding, the
            // new bind and the view assignment all happen before the template and data parts load.
            DistributionUIObject distributionUIObject =
                new DistributionUIObject(1, currentDistribution.Name, currentDistribution.BatchID, currentDistribution.DistributionType,
                currentDistribution.Stage, currentDistribution.Status, currentDistribution.WorkspaceId, currentDistribution.CreateDateTime, currentDistribution.LastUpdateDateTime,
                currentDistribution.LastProcessingDateTime, currentDistribution.IsAnyError, currentDistribution.IsValid, currentDistribution.Size, currentDistribution.HasAnyUpload);
            bind(distributionUIObject, currentDistribution);
            mView.CurrentDistribution = distributionUIObject;
            mView.ReplaceExistingDocuments = currentDistribution.ReplaceExistingDocuments;
            mView.ShowReplaceDocuments = currentDistribution.IsReplaceOptionAvailable();

            IDistributionSetting distributionSetting = currentDistribution.GetDistributionSettings();
            // The group column is hidden when the settings have FLUP enabled, and shown when there
            // are no settings at all.
            bool showGroup = distributionSetting != null ? !distributionSetting.IsFLUPEnabled : true;
            mView.ShowGroupColumn = showGroup;

            ITemplateFile templateFile = currentDistribution.GetTemplateFileSource();
            if (null != currentDistribution.GetTemplateFileSource())
            {
                unbind(templateFile);
                // The template path follows the same rule as in UpdateUIObject: the folder path
                // for ExchangeFolderToExcel, the file path otherwise.
                TemplateFileUIObject templateFileUIObject = new TemplateFileUIObject(GetDistributionType() == DistributionType.ExchangeFolderToExcel ? templateFile.FolderPath : templateFile.FilePath, templateFile.FirstPage, templateFile.PagesInEachDocument, templateFile.TotalPages, templateFile.IsValid ? String.Empty : GetErrorMessage(templateFile.ErrorCode), templateFile.MaxPagesAllowedInEachDocument, templateFile.Delimiter, templateFile.DelimiterErrorCode, templateFile.SplittingType);
                bind(templateFileUIObject, templateFile);
                mView.CurrentTemplateFile = templateFileUIObject;
            }
            else //so that the first page number doesn't get overridden
            {
                mView.CurrentTemplateFile = null;
            }

            IDataSource templatDataSource = currentDistribution.DataFileSource;
            if (null != templatDataSource)
            {
                DataFileUIObject dataFileUIObject = new DataFileUIObject(templatDataSource.FilePath, templatDataSource.FirstRowToImport,
                        templatDataSource.LastRow, templatDataSource.SelectedSheet, templatDataSource.ColumnIdentifier,
                        templatDataSource.TotalColumns, templatDataSource.TotalRows, templatDataSource.SheetList,
                        templatDataSource.UniqueExcelField, templatDataSource.ExcelHeaders, templatDataSource.ColumnHeaderRow, GetErrorMessage(templatDataSource.ErrorCode));
                // ExcelHeaders on the view is replaced only when the data source has a non-empty
                // header array; otherwise the previous headers stay.
                if (Fecilitator.Instance.CurrentDistribution.DataFileSource != null)
                {
                    if (null != Fecilitator.Instance.CurrentDistribution.DataFileSource.ExcelHeaders && Fecilitator.Instance.CurrentDistribution.DataFileSource.ExcelHeaders.Length > 0)
                        mView.ExcelHeaders = GetBindingList(Fecilitator.Instance.CurrentDistribution.DataFileSource.ExcelHeaders);
                }
                unbind(templatDataSource);
                bind(dataFileUIObject, templatDataSource);
                // The flag is raised before the view assignment, and the error message is set
                // first. Any data-file action caused by assigning CurrentDataFile is ignored, and
                // the view receives the finished object.
                dataFileLoading = true;
                // For the old-format error, the mapped message is formatted with the data file
                // path.
                if (templatDataSource.ErrorCode == "ExcelHelper_OldFormatTypeLibrary")
                {
                    dataFileUIObject.ErrorMessage = string.Format(GetErrorMessage(templatDataSource.ErrorCode), templatDataSource.FilePath);
                }
                mView.CurrentDataFile = dataFileUIObject;
                dataFileLoading = false;
            }
            else
            {
                // Clearing the data file uses the same guard, so the null assignment cannot push
                // values to a data source.
                dataFileLoading = true;
                mView.CurrentDataFile = null;
                dataFileLoading = false;
            }

            //Inorder to avoid distribution setting call to the back-end from UI threadthat is already
            // triggered in the previous step. Calling it from presenter/BO layer and updating the
            // distribution settings beforehand for better UI responsiveness.
            if (null != Fecilitator.Instance.CurrentDistribution)
            {
                // Stages are compared by their numeric enum values, which assumes Data is declared
                // before Preview. A spreadsheet posting prefetches settings only for stages
                // strictly between Data and Preview, while any other type also includes Data
                // itself.
                if (Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.SpreadSheet &&
                    (int)Fecilitator.Instance.CurrentDistribution.Stage > (int)DistributionStage.Data &&
                    (int)Fecilitator.Instance.CurrentDistribution.Stage < (int)DistributionStage.Preview)
                {
                    Fecilitator.Instance.CurrentDistributionSetting = currentDistribution.GetDistributionSettings();
                    Fecilitator.Instance.CurrentDistribution.MergePersistedCFsWithExchangeCFs();
                    Fecilitator.Instance.RequestUpdateDistributionSetting(); //Merge action if required
                }
                else
                    if (Fecilitator.Instance.CurrentDistribution.DistributionType != DistributionType.SpreadSheet &&
                        (int)Fecilitator.Instance.CurrentDistribution.Stage >= (int)DistributionStage.Data &&
                        (int)Fecilitator.Instance.CurrentDistribution.Stage < (int)DistributionStage.Preview)
                {
                    Fecilitator.Instance.CurrentDistributionSetting = currentDistribution.GetDistributionSettings();
                    // For types other than spreadsheet, the persisted custom fields are merged
                    // with the exchange's only when the posting is not New. Spreadsheet postings
                    // in their range always merge.
                    if (Fecilitator.Instance.CurrentDistribution.Status != DistributionStatus.New)
                        Fecilitator.Instance.CurrentDistribution.MergePersistedCFsWithExchangeCFs();
                    Fecilitator.Instance.RequestUpdateDistributionSetting(); //Merge action if required
                }
            }

            // The template field list is emptied or created before it is refilled, so the view
            // never shows fields from a previously loaded distribution.
            if (mView.TemplateFields != null)
            {
                mView.TemplateFields.Clear();
            }
            else
            {
                mView.TemplateFields = new BindingList<TemplateFieldUIObject>();
            }

            {
                // Only spreadsheet postings fill template fields, and only when a template source
                // exists; other types leave the list empty.
                if (Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.SpreadSheet && null != currentDistribution.GetTemplateFileSource())
                {
                    ICollection<ITemplateField> templateFields = currentDistribution.GetTemplateFileSource().GetTemplateFields();
                    if (null != templateFields && templateFields.Count > 0)
                    {

                        foreach (ITemplateField templateField in templateFields)
                        {
                            if (null != templateField)
                            {
                                TemplateFieldUIObject templateFieldUIObject = new TemplateFieldUIObject(templateField.Name, templateField.MappedExcelField);
                                unbind(templateField);
                                bind(templateFieldUIObject, templateField);
                                mView.TemplateFields.Add(templateFieldUIObject);
                            }
                        }
                    }
                }
            }

            ILCLogging.LogExit();
        }

        /// <summary>
        /// Copies each displayed setting from the business object onto the existing settings UI
        /// object, then pairs them through unbind and bind and sets the object on the view.
        /// FileNameasPDF, FolderNameLookup, GroupLookup and PublicationTitle are read without null
        /// checks, so each must be non-null on the setting.
        /// </summary>
        private void UpdateDistributionSetting(IDistributionSetting distributionSetting, DistributionSettingsUIObject distributionSettingsUIObject)
        {
            if (distributionSetting == null || distributionSettingsUIObject == null)
                return;

            distributionSettingsUIObject.Name = distributionSetting.DisplayName;
            distributionSettingsUIObject.DateFormat = distributionSetting.DateFormat;
            distributionSettingsUIObject.EffectiveDate = distributionSetting.EffectiveDate;

            distributionSettingsUIObject.FileNameAfterMappingColumnText = distributionSetting.FileNameasPDF.AfterMappingColumnText;

            distributionSettingsUIObject.FileNameBeforeMappingColumnText = distributionSetting.FileNameasPDF.BeforeMappingColumnText;

            distributionSettingsUIObject.FileNameUseMapingColumn = distributionSetting.FileNameasPDF.UseMapingColumn;

            distributionSettingsUIObject.FolderNameAfterMappingColumnText = distributionSetting.FolderNameLookup.AfterMappingColumnText;

            distributionSettingsUIObject.FolderNameBeforeMappingColumnText = distributionSetting.FolderNameLookup.BeforeMappingColumnText;

            distributionSettingsUIObject.FolderNameUseMapingColumn = distributionSetting.FolderNameLookup.UseMapingColumn;

            distributionSettingsUIObject.GroupAfterMappingColumnText = distributionSetting.GroupLookup.AfterMappingColumnText;

            distributionSettingsUIObject.GroupBeforeMappingColumnText = distributionSetting.GroupLookup.BeforeMappingColumnText;

            distributionSettingsUIObject.GroupUseMapingColumn = distributionSetting.GroupLookup.UseMapingColumn;

            distributionSettingsUIObject.IsCreateFolder = distributionSetting.IsCreateFolder;

            distributionSettingsUIObject.IsCreateGroup = distributionSetting.IsCreateGroup;

            distributionSettingsUIObject.IsDefault = distributionSetting.IsDefault;

            distributionSettingsUIObject.PreventPrinting = distributionSetting.PreventPrinting;

            distributionSettingsUIObject.IsSaveLocally = distributionSetting.IsSaveLocally;

            distributionSettingsUIObject.PreventSaving = distributionSetting.PreventSaving;

            distributionSettingsUIObject.LocalPath = distributionSetting.LocalPath;

            distributionSettingsUIObject.Name = distributionSetting.Name;

            distributionSettingsUIObject.Permission = distributionSetting.Permission;

            distributionSettingsUIObject.PublicationAfterMappingColumnText = distributionSetting.PublicationTitle.AfterMappingColumnText;

            distributionSettingsUIObject.PublicationBeforeMappingColumnText = distributionSetting.PublicationTitle.BeforeMappingColumnText;

            distributionSettingsUIObject.PublicationUseMapingColumn = distributionSetting.PublicationTitle.UseMapingColumn;

            distributionSettingsUIObject.SendAlertOption = distributionSetting.SendAlertOption;

            distributionSettingsUIObject.Upload = distributionSetting.Upload;

            distributionSettingsUIObject.ExchangeID = distributionSetting.WorkspaceID;

            distributionSettingsUIObject.IsExactMatch = distributionSetting.IsExactMatch;

            if (distributionSetting != null)
            {
                unbind(distributionSetting);

                bind(distributionSettingsUIObject, distributionSetting);
            }

            // The same UI object that was passed in is set on the view, so references the view
            // already holds see the copied values.
            mView.CurrentDistributionSetting = distributionSettingsUIObject;
        }


        /// <summary>
        /// Nothing happens without a selected template field or when the paired business object is
        /// not an ITemplateField. The mapping is sent only when the view's header column differs
        /// from MappedExcelField, so picking the same column again makes no call.
        /// </summary>
        private void UpdateCurrentTemplateField()
        {

            if (null == mView.CurrentTemplateField)
                return;

            if (findBusinessObject(mView.CurrentTemplateField) is ITemplateField)
            {
                ITemplateField currentTemplateField = findBusinessObject(mView.CurrentTemplateField) as ITemplateField;

                if (null == currentTemplateField)
                    return;

                if (mView.CurrentTemplateField.HeaderColumn != currentTemplateField.MappedExcelField)
                {
                    currentTemplateField.UpdateMappedExcelField(mView.CurrentTemplateField.HeaderColumn);
                }
            }

        }

        /// <summary>
        /// Builds a fresh list from the current distribution's items and gives it to the view even
        /// when it is empty, so a distribution with no items clears the grid. Null items are left
        /// out, and so are items for which LoadDistributionItem returns null. With no current
        /// distribution the view is not changed.
        /// </summary>
        private void LoadDistributionItems()
        {
            ILCLogging.LogDebug(string.Format("Load distribution items: Current Distribution Stage {0} Current Action {1}", mView.CurrentDistribution != null ? mView.CurrentDistribution.Stage.ToString() : "", mView.CurrentAction.ToString()));
            if (null == Fecilitator.Instance.CurrentDistribution)
            {
                DistributionStage stage = mView.NewDistributionStage;
                return;
            }

            ICollection<IDistributionItem> distributionItems = Fecilitator.Instance.CurrentDistribution.GetDistributionItems();
            BindingList<DistributionItemUIObject> distributionItemUIObjects = new BindingList<DistributionItemUIObject>();
            if (null != distributionItems && distributionItems.Count > 0)
            {
                ILCLogging.LogEnter();
                ILCLogging.LogDebug("Distribution Items Count is : " + distributionItems.Count);
                foreach (IDistributionItem distributionItem in distributionItems)
                {
                    if (null != distributionItem)
                    {
                        DistributionItemUIObject distributionItemUIObject = LoadDistributionItem(distributionItem);
                        if (null != distributionItemUIObject)
                        {
                            distributionItemUIObjects.Add(distributionItemUIObject);

                        }
                    }
                }

            }
            // The view's list is replaced as a whole rather than edited, so earlier item UI
            // objects are no longer shown.
            mView.DistributionItems = distributionItemUIObjects;
            ILCLogging.LogExit();
        }

        /// <summary>
        /// Builds a new UI object for one item. IsFlupEnabled is passed together with its negation,
        /// so exactly one of those two constructor flags is true. Errors are cleared, and for an
        /// invalid item each named column receives the mapped message for its own error code.
        /// </summary>
        private DistributionItemUIObject LoadDistributionItem(IDistributionItem distributionItem)
        {
            if (null == distributionItem)
                return null;

            DistributionItemUIObject distributionItemUIObject = new DistributionItemUIObject(distributionItem.MappingColumnName, distributionItem.GroupName,
                    distributionItem.WorkspaceName, distributionItem.IsValid, distributionItem.GeneratedFilePath, distributionItem.TargetFolderPath,
                    distributionItem.GroupName, distributionItem.PublicationTitle, distributionItem.Upload, distributionItem.WorkspaceId, distributionItem.ErrorMessage, distributionItem.IsRowDataInValid,
                    allowExchangeSelection, distributionItem.IsFlupEnabled, !distributionItem.IsFlupEnabled, allowFolderSelection,
                    distributionItem.MatchingDocumentFound, distributionItem.FileName, distributionItem.UniqueDocumentFound,distributionItem.SendMeAlertCopy,distributionItem.GeneratedFilePath);
            distributionItemUIObject.ClearErrors();

            if (!distributionItem.IsValid)
            {
                distributionItemUIObject.ClearErrors();
                // The column names passed to SetColumnError are fixed strings; an item with an
                // empty error code for a column gets whatever GetErrorMessage returns for that
                // code.
                distributionItemUIObject.SetColumnError("FileName", GetErrorMessage(distributionItem.FileNameErrorCode));
                distributionItemUIObject.SetColumnError("FolderName", GetErrorMessage(distributionItem.FolderNameErrorCode));
                distributionItemUIObject.SetColumnError("PublicationTitle", GetErrorMessage(distributionItem.PublicationTitleErrorCode));
                distributionItemUIObject.SetColumnError("WorkspaceID", GetErrorMessage(distributionItem.WorkspaceIDErrorCode));
                distributionItemUIObject.SetColumnError("GroupName", GetErrorMessage(distributionItem.GroupNameErrorCode));
                distributionItemUIObject.SetColumnError("Permission", GetErrorMessage(distributionItem.PermissionErrorCode));
                distributionItemUIObject.SetColumnError("EffectiveDate", GetErrorMessage(distributionItem.EffectiveDateErrorCode));
                distributionItemUIObject.SetColumnError("SendAlert", GetErrorMessage(distributionItem.SendAlertErrorCode));
                distributionItemUIObject.SetColumnError("AlertSubject", GetErrorMessage(distributionItem.SubjectErrorCode));
                distributionItemUIObject.SetColumnError("AlertNote", GetErrorMessage(distributionItem.MessageErrorCode));
            }

            // The item's old binding is released before the new UI object is bound, as in every
            // other rebuild in this presenter.
            unbind(distributionItem);
            bind(distributionItemUIObject, distributionItem);
            return distributionItemUIObject;
        }

        /// <summary>
        /// Stores the business item on the Fecilitator before LaunchEditDistributionItem runs, so
        /// it is already set when the edit view opens. Returns without launching when no row is
        /// selected or no item is paired with it.
        /// </summary>
        private void EditCurrentDistributionItem()
        {
            if (null == mView.CurrentEditItem)
                return;

            if (findBusinessObject(mView.CurrentEditItem) is IDistributionItem)
            {
                IDistributionItem distributionItem = findBusinessObject(mView.CurrentEditItem) as IDistributionItem;

                if (null == distributionItem)
                    return;

                Fecilitator.Instance.CurrentDistributionItem = distributionItem;

                mView.LaunchEditDistributionItem();
            }

        }


        /// <summary>
        /// Collects the business items paired with every selected row and deletes them in one
        /// DeleteDistributionItem call; a null or empty selection returns first. The grid is
        /// refreshed later, through OnDirtyObject and UpdateUIObject, while this action is current.
        /// </summary>
        private void DeleteCurrentDistributionItem()
        {
            List<IDistributionItem> DiToDelete = new List<IDistributionItem>();
            if (mView.DeletePostingItemsList == null || mView.DeletePostingItemsList.Count == 0) return;

            IDistribution distribution = Fecilitator.Instance.CurrentDistribution;
            foreach (DistributionItemUIObject dItem in mView.DeletePostingItemsList)
            {
                IDistributionItem distributionItem = findBusinessObject(dItem) as IDistributionItem;
                DiToDelete.Add(distributionItem);
            }
            distribution.DeleteDistributionItem(DiToDelete);
        }

        /// <summary>
        /// Unlike LoadDistributionItem, this updates the existing UI object in place, so it keeps
        /// its place in the view's list. The two literal true arguments are passed for every
        /// refreshed item. Errors are then cleared and set again the same way, and the pair is
        /// bound again.
        /// </summary>
        private void UpdateDistributionItem(IDistributionItem distributionItem, DistributionItemUIObject itemUIObject)
        {
            if (null == distributionItem || null == itemUIObject)
                return;

            itemUIObject.UpdateDistributionItemUIObject(distributionItem.MappingColumnName, distributionItem.GroupName, distributionItem.WorkspaceName, distributionItem.IsValid, distributionItem.GeneratedFilePath,
                distributionItem.TargetFolderPath, distributionItem.GroupName, distributionItem.PublicationTitle, distributionItem.Upload, distributionItem.WorkspaceId, distributionItem.Permission,
                distributionItem.EffectiveDate, distributionItem.PreventPrinting, distributionItem.PreventSaving, distributionItem.SendAlert, distributionItem.ErrorMessage, distributionItem.IsEffectiveDateEnabled,
                distributionItem.IsDRMEnabled, distributionItem.OverridePreferenceImmediateAlert, distributionItem.OverridePreferenceImmediateAlertEnabled, distributionItem.CanAssignPermissionsOnExecution,
                distributionItem.CanApplyPermissions, distributionItem.ShowApplyFolderPermissionsOption, distributionItem.AssignPermissionsOnExecution, distributionItem.ApplyPermissions, distributionItem.ApplyFolderPermissions,
                distributionItem.MatchingDocumentFound, distributionItem.Subject, distributionItem.Message,
                distributionItem.IsDefaultSubject, distributionItem.IsDefaultMessage, GetErrorMessage(distributionItem.SubjectErrorCode), GetErrorMessage(distributionItem.MessageErrorCode), distributionItem.FileName,
                true, true, distributionItem.IsFlupEnabled, distributionItem.UniqueDocumentFound,distributionItem.SendMeAlertCopy);
            itemUIObject.ClearErrors();
            if (!distributionItem.IsValid)
            {
                itemUIObject.ClearErrors();
                itemUIObject.SetColumnError("FileName", GetErrorMessage(distributionItem.FileNameErrorCode));
                itemUIObject.SetColumnError("FolderName", GetErrorMessage(distributionItem.FolderNameErrorCode));
                itemUIObject.SetColumnError("PublicationTitle", GetErrorMessage(distributionItem.PublicationTitleErrorCode));
                itemUIObject.SetColumnError("WorkspaceID", GetErrorMessage(distributionItem.WorkspaceIDErrorCode));
                itemUIObject.SetColumnError("GroupName", GetErrorMessage(distributionItem.GroupNameErrorCode));
                itemUIObject.SetColumnError("Permission", GetErrorMessage(distributionItem.PermissionErrorCode));
                itemUIObject.SetColumnError("EffectiveDate", GetErrorMessage(distributionItem.EffectiveDateErrorCode));
                itemUIObject.SetColumnError("SendAlert", GetErrorMessage(distributionItem.SendAlertErrorCode));
                itemUIObject.SetColumnError("AlertSubject", GetErrorMessage(distributionItem.SubjectErrorCode));
                itemUIObject.SetColumnError("AlertNote", GetErrorMessage(distributionItem.MessageErrorCode));
            }
            unbind(distributionItem);
            bind(itemUIObject, distributionItem);
        }


        /// <summary>
        /// The parameter is replaced by a new UI object built from the data source, so the object
        /// passed in is left unchanged and the view receives the new one. A template/data mismatch
        /// is shown as a message and removed from the inline error, and the old-format error is
        /// formatted with the file path.
        /// </summary>
        private void UpdateDataFile(IDataSource currentDataSoureFile, DataFileUIObject itemUIObject)
        {
            if (null == currentDataSoureFile || null == itemUIObject)
                return;

            itemUIObject = new DataFileUIObject(currentDataSoureFile.FilePath, currentDataSoureFile.FirstRowToImport,
                        currentDataSoureFile.LastRow, currentDataSoureFile.SelectedSheet, currentDataSoureFile.ColumnIdentifier,
                        currentDataSoureFile.TotalColumns, currentDataSoureFile.TotalRows, currentDataSoureFile.SheetList,
                        currentDataSoureFile.UniqueExcelField, currentDataSoureFile.ExcelHeaders, currentDataSoureFile.ColumnHeaderRow, GetErrorMessage(currentDataSoureFile.ErrorCode));
            unbind(currentDataSoureFile);
            bind(itemUIObject, currentDataSoureFile);
            if (currentDataSoureFile.ErrorCode == "FileSplit_TemplateFolderDataFileFileNotMatch")
            {
                mView.ShowErrorMessage(GetErrorMessage(currentDataSoureFile.ErrorCode));
                itemUIObject.ErrorMessage = string.Empty;
            }
            if (currentDataSoureFile.ErrorCode == "ExcelHelper_OldFormatTypeLibrary")
            {
                itemUIObject.ErrorMessage = string.Format(GetErrorMessage(currentDataSoureFile.ErrorCode), currentDataSoureFile.FilePath);
            }
            // The view assignment is wrapped in dataFileLoading, so data-file actions caused by it
            // are ignored.
            dataFileLoading = true;
            mView.CurrentDataFile = itemUIObject;
            dataFileLoading = false;
        }

        private IDistributionSetting GetDefaultValueSet()
        {
            return null;
        }

        /// <summary>
        /// mView.SharedMode is true only when FileSplitSharedModeOn is set and the user's mode is
        /// Shared. With no user, or no general preferences, both view values keep what they held
        /// before.
        /// </summary>
        private void RefreshSharedModeSettings()
        {
            if (CurrentUser != null)
            {
                UserPreferences userPreferences = GetUserPreferences();
                if (userPreferences != null && userPreferences.General != null)
                {
                    mView.SharedMode = userPreferences.General.FileSplitSharedModeOn && CurrentUser.FileSplitMode == FileSplitModeType.Shared;
                    mView.SharedModeLocation = userPreferences.General.FileSplitSharedModePath;
                }
            }
        }

        /// <summary>
        /// Refreshes only the distribution part of the view: a new DistributionUIObject, the
        /// replace-documents option and the group-column flag. It leaves the template, data file
        /// and items alone, and does nothing when the Fecilitator has no current distribution.
        /// </summary>
        private void UpdateDistributionMetada()
        {
            IDistribution distribution = Fecilitator.Instance.CurrentDistribution;
            if (null != distribution)
            {
                unbind(distribution);
                DistributionUIObject distributionUIObject =
                    new DistributionUIObject(1, distribution.Name, distribution.BatchID, distribution.DistributionType,
                    distribution.Stage, distribution.Status, distribution.WorkspaceId, distribution.CreateDateTime, distribution.LastUpdateDateTime,
                    distribution.LastProcessingDateTime, distribution.IsAnyError, distribution.IsValid, distribution.Size, distribution.HasAnyUpload);
                bind(distributionUIObject, distribution);
                mView.CurrentDistribution = distributionUIObject;
                mView.ReplaceExistingDocuments = distribution.ReplaceExistingDocuments;
                mView.ShowReplaceDocuments = distribution.IsReplaceOptionAvailable();

                IDistributionSetting distributionSetting = distribution.GetDistributionSettings();

                // As in LoadDistributionData, the group column is hidden only when FLUP is enabled
                // on existing settings.
                bool showGroup = distributionSetting != null ? !distributionSetting.IsFLUPEnabled : true;

                mView.ShowGroupColumn = showGroup;
            }

        }
        #endregion

        /// <summary>
        /// Counts the items whose GeneratedFilePath is null or empty; these are the same items
        /// GetNotFoundIdentifierList names. For example, 10 items with 3 empty paths gives 3, and
        /// no distribution or no items gives 0.
        /// </summary>
        public int GetNotFoundIdentifierCount()
        {
            int count = 0;

            IDistribution newPostingDistribution = Fecilitator.Instance.CurrentDistribution;
            if (null != newPostingDistribution)
            {
                IDistributionItem[] distributionItems = newPostingDistribution.GetDistributionItems();

                if (null != distributionItems && distributionItems.Length > 0)
                {


                    IDistributionItem[] emptyDistributionItems = Array.FindAll(distributionItems, x => string.IsNullOrEmpty(x.GeneratedFilePath));
                    if (null != emptyDistributionItems && emptyDistributionItems.Length > 0)
                    {
                        count = emptyDistributionItems.Length;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Returns the MappingColumnName of each item with an empty GeneratedFilePath, in item
        /// order with duplicates kept. The list is empty when there is no distribution or no such
        /// item.
        /// </summary>
        public List<string> GetNotFoundIdentifierList()
        {
            List<string> notFoundIdentifierList = new List<string>();

            IDistribution newPostingDistribution = Fecilitator.Instance.CurrentDistribution;
            if (null != newPostingDistribution)
            {
                IDistributionItem[] distributionItems = newPostingDistribution.GetDistributionItems();

                if (null != distributionItems && distributionItems.Length > 0)
                {
                    IDistributionItem[] emptyDistributionItems = Array.FindAll(distributionItems, x => string.IsNullOrEmpty(x.GeneratedFilePath));
                    if (null != emptyDistributionItems && emptyDistributionItems.Length > 0)
                    {
                        foreach (IDistributionItem item in emptyDistributionItems)
                        {
                            notFoundIdentifierList.Add(item.MappingColumnName);
                        }
                    }
                }
            }

            return notFoundIdentifierList;
        }

        /// <summary>
        /// Returns false when there is no current distribution or it has no settings, and otherwise
        /// the settings' IsExactMatch value.
        /// </summary>
        public bool IsExactMatchEnabled()
        {
            bool isEnabled = false;

            IDistribution newPostingDistribution = Fecilitator.Instance.CurrentDistribution;
            if (null != newPostingDistribution)
            {
                if (null != newPostingDistribution.GetDistributionSettings())
                {
                    isEnabled = newPostingDistribution.GetDistributionSettings().IsExactMatch;
                }
            }

            return isEnabled;
        }

        /// <summary>
        /// Copies each conflicted identifier pair into a new list, in the order
        /// GetConflictedIdentifiers returns them. The index i advances with the loop, so
        /// conflictedIdentifiers[i] is always the current row. An empty list means no distribution
        /// or no conflicts.
        /// </summary>
        public List<Tuple<string, string>> GetConflictedIdentifers()
        {
            List<Tuple<string, string>> errorRowInfo = new List<Tuple<string, string>>();
            IDistribution newPostingDistribution = Fecilitator.Instance.CurrentDistribution;
            if (null != newPostingDistribution)
            {
                Tuple<string, string>[] conflictedIdentifiers = newPostingDistribution.GetConflictedIdentifiers();

                if (null != conflictedIdentifiers && conflictedIdentifiers.Length > 0)
                {
                    int i = 0;                   
                    foreach (var row in conflictedIdentifiers)
                    {
                        errorRowInfo.Add(new Tuple<string, string>(conflictedIdentifiers[i].Item1, conflictedIdentifiers[i].Item2));
                        i++;
                    }
                }
            }
            return errorRowInfo;
        }

        /// <summary>
        /// Returns how many conflicted identifier pairs there are, or 0 when there is no
        /// distribution or none are returned. For the same distribution state it equals the Count
        /// of GetConflictedIdentifers.
        /// </summary>
        public int GetConflictCount()
        {
            int conflictCount = 0;

            IDistribution newPostingDistribution = Fecilitator.Instance.CurrentDistribution;
            if (null != newPostingDistribution)
            {
                Tuple<string, string>[] conflictedIdentifiers = newPostingDistribution.GetConflictedIdentifiers();

                if (null != conflictedIdentifiers && conflictedIdentifiers.Length > 0)
                {
                    conflictCount = conflictedIdentifiers.Length;
                }
            }

            return conflictCount;
        }
    }
}
