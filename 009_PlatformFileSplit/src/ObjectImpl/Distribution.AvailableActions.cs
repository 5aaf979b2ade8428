/*
 * Decides which user actions a file-split distribution (posting) offers, and holds the helpers
 * around it: cloning, item access, alert-subject rewriting, job launching, reloading the persisted
 * copy and a diagnostic dump. getAvailableActions rebuilds the shared availActionsList field from
 * the current status, workspace settings, configuration flags and the state of the distribution
 * items, then hands off to EnableAdminMenus for the admin-only action. Execute and
 * LoadDistributionJob each create a job bound to this distribution and run it. GetCurrentCopy
 * reloads this posting's persisted ".dat" file, under a lock, from an in-memory cache or from
 * disk, and SetTempDetails copies that file's timestamp back onto this object.
 * DumpDistributionDetails writes the whole object graph to the exception log.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.ObjectImpl;
using PlatformFileSplit.Common;
using Lanvivio.Common.BusinessObject.Interface.Communicator;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities.Logging;
using PlatformFileSplit.ObjectImpl;
using Lanvivio.Common.BusinessObject.DataContracts;
using Lanvivio.Common.BusinessObject.Interface.CommunicatorSDKServices;
using Lanvivio.Platform;
using PlatformFileSplit.ObjectImpl.Jobs;
using FileUtility = Lanvivio.Common.Utilities.FileUtility;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Encryption;
using Lanvivio.FileNameUtil;
using Lanvivio.Common.Utilities.RestServiceCommon.DataContracts;
using Lanvivio.Platform.Communicator.Documents.Interface;
using Lanvivio.Common.Utilities.Exceptions;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region ILCAbstractContainerBusinessObject Members
        /// <summary>
        /// Builds the action list from scratch on every call by clearing the availActionsList
        /// field. The returned reference is that same field, so a caller holding the result sees it
        /// cleared and refilled by the next call. If the workspace lookup fails while a workspaceId
        /// is set, the list comes back empty. Worked example: status ExecutionFailed yields
        /// ViewDetails, DeletePosting, Resume, Execute and ViewPostingHistory, plus
        /// ViewDelayPermissions when its conditions hold.
        /// </summary>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            this.availActionsList.Clear();
            // The cast result may be null. A null workspace is tolerated only when the posting has
            // no workspaceId, so every later use of work checks it for null first.
            AbstractWorkspace work = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.workspaceId);
            if (work != null || String.IsNullOrEmpty(this.workspaceId))
            {
                // ViewDetails is offered whenever the workspace gate above passes, whatever the
                // status.
                if (!availActionsList.Contains(AvailableActions.ViewDetails))
                {
                    availActionsList.Add(AvailableActions.ViewDetails);
                }
                // EditPosting is withheld for all the ready, executing, executed, alert-status,
                // failed, completed and deleted statuses listed here. Complete below excludes
                // exactly the same sixteen statuses, so the two actions are always offered
                // together.
                if (!availActionsList.Contains(AvailableActions.EditPosting) && this.status != DistributionStatus.ReadyForExecution
                    && this.status != DistributionStatus.ExecutionSettingFailed
                    && this.status != DistributionStatus.Executed_AlertsStatus_InProgress
                    && this.status != DistributionStatus.Executed_AlertsStatus_ERRBDI
                    && this.status != DistributionStatus.Completed
                    && this.status != DistributionStatus.Executing
                    && this.status != DistributionStatus.Deleted
                    && this.status != DistributionStatus.Executed_AlertsStatus_Max
                    && this.status != DistributionStatus.Executed
                    && this.status != DistributionStatus.PartiallyExecuted
                    && this.status != DistributionStatus.Executed_AlertsStatus_Success
                    && this.status != DistributionStatus.Executed_AlertsStatus_PartialSuccess
                    && this.status != DistributionStatus.Executed_AlertsStatus_Failed
                    && this.status != DistributionStatus.FlupFolderCreation_Failed
                    && this.status != DistributionStatus.ExecutionFailed
                    && this.status != DistributionStatus.Executed_AlertsStatus_Min)
                {
                    availActionsList.Add(AvailableActions.EditPosting);
                }
                // DeletePosting and Execute further down share the same five excluded statuses. A
                // posting that is, for example, Executed_AlertsStatus_Failed can therefore still
                // be deleted and executed.
                if (!availActionsList.Contains(AvailableActions.DeletePosting) && this.status != DistributionStatus.Completed
                    && this.status != DistributionStatus.Executing
                    && this.status != DistributionStatus.Executed
                    && this.status != DistributionStatus.PartiallyExecuted
                    && this.status != DistributionStatus.Deleted)
                {
                    availActionsList.Add(AvailableActions.DeletePosting);
                }
                // Resume is offered for the ready state and for the failed or
                // finished-with-alert-status outcomes listed here. It is not offered for Executed,
                // PartiallyExecuted, Completed or the in-progress states.
                if (this.status == DistributionStatus.ReadyForExecution
                    || this.status == DistributionStatus.Executed_AlertsStatus_ERRBDI
                    || this.status == DistributionStatus.Executed_AlertsStatus_Success
                    || this.status == DistributionStatus.Executed_AlertsStatus_PartialSuccess
                    || this.status == DistributionStatus.ExecutionFailed
                    || this.status == DistributionStatus.Executed_AlertsStatus_Failed
                    || this.status == DistributionStatus.FlupFolderCreation_Failed)
                {
                    availActionsList.Add(AvailableActions.Resume);
                }
                if (!availActionsList.Contains(AvailableActions.Execute) && this.status != DistributionStatus.Completed
                    && this.status != DistributionStatus.Executing
                    && this.status != DistributionStatus.Executed
                    && this.status != DistributionStatus.PartiallyExecuted
                    && this.status != DistributionStatus.Deleted)
                {
                    availActionsList.Add(AvailableActions.Execute);
                }
                // Read once and reused by both ViewAlertStatus branches below. The action needs
                // this configuration flag and an ARC-enabled workspace at the same time.
                bool isArcAlertEnabled = BusinessConfiguration.GetComparedConfigValue("FileSplitEnableAlertsStatusReport");
                // In ReadyForExecution the posting can also offer ViewDelayAlerts. In the two
                // successful alert statuses only ViewAlertStatus is considered.
                if (this.status == DistributionStatus.ReadyForExecution)
                {
                    if (work != null && work.ArcEnabled && isArcAlertEnabled)
                    {
                        availActionsList.Add(AvailableActions.ViewAlertStatus);
                    }
                    // ViewDelayAlerts needs at least one item whose SendAlert is Delay, and it is
                    // suppressed whenever IsFlupEnabled is set on the posting.
                    bool hasAnyDelayAlert = HasAnyDelayAlert();
                    bool addAction = true;
                    if (this.IsFlupEnabled)
                    {
                        addAction = false;
                    }
                    if (hasAnyDelayAlert && addAction)
                    {
                        availActionsList.Add(AvailableActions.ViewDelayAlerts);
                    }
                }
                else if ((this.status == DistributionStatus.Executed_AlertsStatus_Success || this.status == DistributionStatus.Executed_AlertsStatus_PartialSuccess) && work != null && work.ArcEnabled && isArcAlertEnabled)
                {
                    availActionsList.Add(AvailableActions.ViewAlertStatus);
                }
                // ViewDelayPermissions is considered only after a failed execution or a failed
                // alert status. It needs an item in a permission status, and both IsFlupEnabled on
                // the posting and IsFLUPEnabled on distributionSettings must be false.
                if (this.status == DistributionStatus.ExecutionFailed || this.status == DistributionStatus.Executed_AlertsStatus_Failed)
                {
                    bool hasAnyDelayPermissions = HasAnyDelayPermissions();
                    bool addAction = true;
                    if (this.IsFlupEnabled)
                    {
                        addAction = false;
                    }
                    if (hasAnyDelayPermissions && addAction && !this.distributionSettings.IsFLUPEnabled)
                    {
                        availActionsList.Add(AvailableActions.ViewDelayPermissions);
                    }
                }
                // ViewPostingHistory, like ViewDetails, is offered whenever the workspace gate
                // passes.
                if (!availActionsList.Contains(AvailableActions.ViewPostingHistory))
                {
                    availActionsList.Add(AvailableActions.ViewPostingHistory);
                }
                if (!availActionsList.Contains(AvailableActions.Complete) && this.status != DistributionStatus.ReadyForExecution
                    && this.status != DistributionStatus.ExecutionFailed
                    && this.status != DistributionStatus.ExecutionSettingFailed
                    && this.status != DistributionStatus.Executed_AlertsStatus_InProgress
                    && this.status != DistributionStatus.Executed_AlertsStatus_ERRBDI
                    && this.status != DistributionStatus.Completed
                    && this.status != DistributionStatus.Executing
                    && this.status != DistributionStatus.Executed_AlertsStatus_Success
                    && this.status != DistributionStatus.Executed
                    && this.status != DistributionStatus.PartiallyExecuted
                    && this.status != DistributionStatus.Executed_AlertsStatus_PartialSuccess
                    && this.status != DistributionStatus.Executed_AlertsStatus_Failed
                    && this.status != DistributionStatus.FlupFolderCreation_Failed
                    && this.status != DistributionStatus.Deleted
                    && this.status != DistributionStatus.Executed_AlertsStatus_Min
                    && this.status != DistributionStatus.Executed_AlertsStatus_Max)
                {
                    availActionsList.Add(AvailableActions.Complete);
                }
                // The admin flag is passed on as a raw configuration string, and EnableAdminMenus
                // parses it. This step runs last, so ManageAccess is appended after all
                // status-based actions.
                string isFSAdminEnabled = BusinessConfiguration.GetConfigurationValue("FileSplitAdminEnabled");
                EnableAdminMenus(isFSAdminEnabled);
            }
            return this.availActionsList;
        }

        /// <summary>
        /// Adds ManageAccess only when every one of these holds: the configuration string trims and
        /// lowercases to "true" (so " TRUE " passes), the posting is Completed, and the posting has
        /// a stored last-login time. A null or empty string adds nothing.
        /// </summary>
        private void EnableAdminMenus(string isFSAdminEnabled)
        {
            if (!string.IsNullOrEmpty(isFSAdminEnabled)
                  && isFSAdminEnabled.Trim().ToLower() == "true"
                  && !availActionsList.Contains(AvailableActions.ManageAccess)
                  && this.status == DistributionStatus.Completed
                  && this.lastLoginDateTime.HasValue)
            {
                // CompareTo returns non-zero for any difference, earlier or later. ManageAccess is
                // therefore withheld only when the stored time equals the current user's
                // LastLoginDate exactly.
                if (this.lastLoginDateTime.Value.CompareTo(Lanvivio.Platform.Context.currentContext.User.LastLoginDate) != 0)
                {
                    availActionsList.Add(AvailableActions.ManageAccess);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as List.Find meets the first item with SendAlert equal to Delay.
        /// Find returns null when nothing matches. A null item list counts as no delay alert.
        /// </summary>
        private bool HasAnyDelayAlert()
        {
            bool hasAnyDelayAlert = false;
            if (distributionItems != null)
            {
                var result = this.distributionItems.Find(x => x.SendAlert == SendAlertType.Delay);
                if (result != null)
                {
                    hasAnyDelayAlert = true;
                }
            }
            return hasAnyDelayAlert;
        }

        /// <summary>
        /// Same pattern as HasAnyDelayAlert. It looks for any item whose status is Permission or
        /// PermissionAttributeInValid, and a null list gives false.
        /// </summary>
        private bool HasAnyDelayPermissions()
        {
            bool hasAnyDelayPermissions = false;
            if (distributionItems != null)
            {
                var result = this.distributionItems.Find(x => x.Status == DistributionItemStatus.Permission || x.Status == DistributionItemStatus.PermissionAttributeInValid);
                if (result != null)
                {
                    hasAnyDelayPermissions = true;
                }
            }
            return hasAnyDelayPermissions;
        }

        /// <summary>
        /// The cloning field is set while the properties are copied and reset just before the new
        /// object is returned. Reference-typed members such as distributionItems,
        /// DistributionSettings and CustomFieldsList are assigned straight across, so the clone
        /// refers to the same objects as the original.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            Distribution clone = new Distribution();
            clone.Id = base.Id;
            clone.createDateTime = this.createDateTime;
            clone.LastLoginDateTime = this.LastLoginDateTime;
            clone.dataFileSource = this.dataFileSource;
            clone.distributionItems = this.distributionItems;
            clone.distributionType = this.distributionType;
            clone.isAnyError = this.isAnyError;
            clone.isValid = this.isValid;
            clone.hasAnyUpload = this.hasAnyUpload;
            clone.lastProcessingDateTime = this.lastProcessingDateTime;
            clone.lastUpdateDateTime = this.lastUpdateDateTime;
            clone.mailMegeTempFilePath = this.mailMegeTempFilePath;
            clone.name = this.name;
            clone.BatchID = this.BatchID;
            clone.size = this.size;
            clone.stage = this.stage;
            clone.status = this.status;
            clone.templateFileSource = this.templateFileSource;
            clone.DistributionSettings = DistributionSettings;
            clone.workspaceId = this.workspaceId;
            clone.workspaceName = this.workspaceName;
            clone.CustomFieldsList = this.CustomFieldsList;
            clone.tempPersistCF = this.tempPersistCF;
            cloning = false;
            return clone;
        }
        #endregion

        #region Implementing IDistribution
        /// <summary>
        /// Retreives distribution items
        /// </summary>
        /// <returns></returns>
        public IDistributionItem[] GetDistributionItems()
        {
            // The caller gets a new array built from the current items, so adding to or removing
            // from the array does not change the posting's list. When no list exists the result is
            // null rather than an empty array.
            if (distributionItems != null)
            {
                return distributionItems.ToArray();
            }
            return null;
        }
        /// <summary>
        /// Retreives Distribution Items
        /// </summary>
        /// <returns></returns>
        public IDistributionItem[] RetrieveDistributionItems()
        {
            // Plain alias of GetDistributionItems, with the same null result when there are no
            // items.
            return GetDistributionItems();
        }
        #endregion

        #region Temp Persist Methods
        //Update stage and status of posting
        private void UpdateStageStatus(DistributionStage postingStage, int progress, ProcessingStatus processStatus)
        {
            // StageProgress is created lazily on first use. Later calls overwrite all three fields
            // of the same instance.
            if (stageProcessingStatus == null)
            {
                stageProcessingStatus = new StageProgress();
            }
            // The stage is stored as its localized display string from ILResources, not as the
            // enum value.
            stageProcessingStatus.ProcessStage = ILResources.GetEnumString(postingStage);
            stageProcessingStatus.Progress = progress;
            stageProcessingStatus.Status = processStatus;
        }

        /// <summary>
        /// Sets each item's alert subject and ReplaceExistingDocument flag from the
        /// replaceDocuments choice. A null or empty item list leaves everything untouched.
        /// </summary>
        private void replaceAlertSubject(bool replaceDocuments)
        {
            if (distributionItems != null && distributionItems.Count > 0)
            {
                // The workspace's configured subject texts for new-document and updated-document
                // alerts are the preferred templates.
                var workspaceObj = (AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(WorkspaceId);
                var defaultCreateAlertSubjectWithNoReplace = workspaceObj.GetDocumentAlertSubjectMessage(DocumentAlertType.NewDocumentAlert).DocumentAlertSubjectText;
                var defaultUpdateAlertSubjectWithReplace = workspaceObj.GetDocumentAlertSubjectMessage(DocumentAlertType.UpdateExistingDocumentAlert).DocumentAlertSubjectText;

                // When the workspace has no text configured, the built-in resource strings are
                // used instead, so both templates are non-empty before the loop runs.
                if (string.IsNullOrEmpty(defaultCreateAlertSubjectWithNoReplace))
                    defaultCreateAlertSubjectWithNoReplace = ILResources.GetString("Alert_ARC_Subject_Create_Doc");
                if (string.IsNullOrEmpty(defaultUpdateAlertSubjectWithReplace))
                    defaultUpdateAlertSubjectWithReplace = ILResources.GetString("Alert_ARC_Subject_Update_Doc");

                foreach (DistributionItem distributionItem in this.distributionItems)
                {
                    // Replace the alert subject accordingly only if the subject is default (not modified or sent by customer).
                    if (distributionItem.IsDefaultSubject && replaceDocuments && distributionItem.MatchingDocumentFound)
                    {
                        // TruncateAlertSubjectNewDoc combines the template with the item's file
                        // and workspace names.
                        distributionItem.Subject = Lanvivio.Common.Utilities.CommonUtilities.TruncateAlertSubjectNewDoc(defaultUpdateAlertSubjectWithReplace, distributionItem.FileName, distributionItem.WorkspaceName);
                    }
                    else if (distributionItem.IsDefaultSubject && !replaceDocuments)
                    {
                        distributionItem.Subject = Lanvivio.Common.Utilities.CommonUtilities.TruncateAlertSubjectNewDoc(defaultCreateAlertSubjectWithNoReplace, distributionItem.FileName, distributionItem.WorkspaceName);
                    }

                    // set if it has to be replaced or not
                    if (replaceDocuments && distributionItem.MatchingDocumentFound)
                    {
                        distributionItem.ReplaceExistingDocument = true;
                    }
                    else
                    {
                        distributionItem.ReplaceExistingDocument = false;
                    }
                }
            }
        }
        #endregion

        #region Dist Pre Call Check
        /// <summary>
        /// Returns true only if the workspace is found and the communicator, user-id and
        /// multi-factor calls all return. An exception from any of those calls propagates to the
        /// caller instead of producing false.
        /// </summary>
        public bool PreCallCheck()
        {
            bool status = false;
            AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.WorkspaceId);
            if (workspace != null)
            {
                IWSSCommunicator wssClient = workspace.getCommunicator();
                string userId = wssClient.GetUserId();
                var multiFactorCode = workspace.GetMultiFactorEntry(null, null, null);
                status = true;
            }
            return status;
        }
        #endregion

        #region IDistributionBusinessObject Members
        public IJob Execute()
        {
            // Both job launchers follow the same order: attach this distribution, call online,
            // register under the posting's workspace id, then call Process. The job object is
            // returned after Process returns.
            ExecutePostingJob executePostingJob = new ExecutePostingJob();
            executePostingJob.ActiveDistribution = this;
            executePostingJob.online();
            executePostingJob.register(this.Id.WorkspaceId);
            executePostingJob.Process();
            return executePostingJob;
        }
        public IJob LoadDistributionJob()
        {
            LoadDistributionJob loadDistributionsJob = new LoadDistributionJob();
            loadDistributionsJob.ActiveDistribution = this;
            loadDistributionsJob.online();
            loadDistributionsJob.register(this.Id.WorkspaceId);
            loadDistributionsJob.Process();
            return loadDistributionsJob;
        }

        /// <summary>
        /// Use this to set pseudo properties that holds temp data of a posting
        /// Should be called after any GetCurrentCopy call
        /// </summary>
        public void SetTempDetails()
        {
            // Reloads the persisted copy of this posting and takes only its file timestamp. If no
            // copy is found or loading fails, LoadingDateTime keeps its previous value.
            Distribution currentCopyDistribution = this.GetCurrentCopy();
            //For posting create use  - LoadingDateTime to hold Source File Updated date
            if (currentCopyDistribution != null)
            {
                this.LoadingDateTime = currentCopyDistribution.TempLastModifiedDateTime;
            }
        }

        /// <summary>
        /// Need to call set tempdetails after this method
        /// </summary>
        /// <returns>Distribution</returns>
        public Distribution GetCurrentCopy()
        {
            // Monitor.Enter is paired with Monitor.Exit in the finally block, so the lock on
            // lockObj_GetCurrCopy is released on every return path and on exceptions.
            Monitor.Enter(lockObj_GetCurrCopy);
            try
            {
                PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                // The search covers the "Distributions" folder under the current user's file-split
                // path, which is the same path rebuilt below for the full file name.
                string usrFilePath = PersistenceHelper.GetFileSplitDefaultPathForUser(Context.currentContext.User.Name);
                foreach (Lanvivio.Common.Utilities.LongPaths.FileInfo f in PersistenceHelper.persistenceManager.GetFilesInDirectories(Lanvivio.Common.Utilities.LongPaths.Path.Combine(usrFilePath, "Distributions")))
                {
                    // The comparison ignores case, so a posting named "Q3Report" matches
                    // "q3report.DAT". The first match ends the search, whether or not loading
                    // succeeds.
                    if (f.Name.ToLower() == this.Name.ToLower() + ".dat")
                    {
                        Distribution distribution = null;
                        try
                        {
                            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                            Distribution distrib = null;
                            var persistedDBPath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(Lanvivio.Common.Utilities.LongPaths.Path.Combine(usrFilePath, "Distributions"), f.Name);

                            // A cached entry is looked up by path, ignoring case. Item1 is the
                            // path, Item2 the file's last write time, Item3 its length and Item4
                            // the stored distribution.
                            if ((DBPersistenceManager.Instance.DistributionsFromDBCache != null) &&
                                (DBPersistenceManager.Instance.DistributionsFromDBCache.Count > 0)
                                && DBPersistenceManager.Instance.DistributionsFromDBCache.Exists(x => string.Compare(x.Item1, persistedDBPath, true) == 0))
                            {
                                var item = DBPersistenceManager.Instance.DistributionsFromDBCache.Find(x => string.Compare(x.Item1, persistedDBPath, true) == 0);
                                var fileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(persistedDBPath);

                                // The cached object is used only if the file on disk still has the
                                // same last write time and length as when it was cached. Any
                                // change to either forces a reload from disk.
                                if ((DateTime.Compare(fileInfo.LastWriteTime, item.Item2) == 0)
                                    && (fileInfo.Length == item.Item3))
                                {
                                    distrib = item.Item4;
                                }
                            }

                            if (distrib == null)
                            {
                                // On a cache miss or a stale entry, the posting is read from the
                                // persisted file with retries.
                                distrib = (Distribution)PersistenceHelper.retrievePersistedDataWithRetry(persistedDBPath);
                            }

                            distribution = distrib;
                            // The file's last write time is recorded on the loaded object, and
                            // SetTempDetails later copies it onto this instance. DateTime.MinValue
                            // is passed to GetLastWriteTime.
                            distribution.TempLastModifiedDateTime = f.GetLastWriteTime(DateTime.MinValue);
                        }
                        catch (Exception ex)
                        {
                            // Any load failure is handled and logged, and the method then returns
                            // null for this matching file rather than throwing.
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                            ILCLogging.HandleLogging("failed to Set temp details: " + f.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
                        }
                        return distribution;
                    }
                }
                // No file in the folder matched this posting's name.
                return null;
            }
            finally
            {
                Monitor.Exit(lockObj_GetCurrCopy);
            }
        }
        #endregion

        #region Diagnostics
        /// <summary>
        /// Gathers the posting's fields, its settings and each item's fields into one text block,
        /// and reports it through HandleException as a SystemException. The empty catch at the end
        /// means a failure while building the dump never reaches the caller.
        /// </summary>
        private void DumpDistributionDetails()
        {
            try
            {
                StringBuilder dumpDetails = new StringBuilder();
                dumpDetails.AppendLine("-------------------------------------------------");
                dumpDetails.AppendLine("Execute Posting Dump - Posting Name = " + Name);
                dumpDetails.AppendLine("DistributionType = " + DistributionType.ToString());
                dumpDetails.AppendLine("HasAnyUpload = " + hasAnyUpload + " HasChanges = " + HasChanges + "IsValid = " + IsValid);
                dumpDetails.AppendLine("MailMegeTempFilePath = " + mailMegeTempFilePath);

                if (this.Workspace != null)
                {
                    dumpDetails.AppendLine("WorkspaceId = " + Workspace.getWorkSpaceID());
                }
                dumpDetails.AppendLine("ReplaceExistingDocuments = " + replaceExistingDocuments);
                if (ConflictEntries != null)
                {
                    dumpDetails.AppendLine("ConflictedEntries = " + ConflictEntries.Count);
                }
                // These helpers re-scan the item list, so the dump shows the values they compute
                // at dump time.
                dumpDetails.AppendLine("HasAnyDelayAlert = " + HasAnyDelayAlert());
                dumpDetails.AppendLine("HasAnyDelayPermissions = " + HasAnyDelayPermissions());
                dumpDetails.AppendLine("HasAnyDistItemForUpload = " + HasAnyDistItemForUpload());
                dumpDetails.AppendLine("IsDistributionCreated = " + IsDistributionCreated);
                dumpDetails.AppendLine("IsDistributionModified = " + IsDistributionModified);
                dumpDetails.AppendLine("Folder Create Allowed | IsFlupEnabled = " + IsFlupEnabled);

                // The settings block is skipped entirely when DistributionSettings is null.
                if (DistributionSettings != null)
                {
                    dumpDetails.AppendLine("-----Distribution Settings-----");
                    dumpDetails.AppendLine("DistributionSettings.ApplyPermissions = " + DistributionSettings.ApplyPermissions);
                    dumpDetails.AppendLine("DistributionSettings.AssignPermissionsOnExecution = " + DistributionSettings.AssignPermissionsOnExecution);
                    dumpDetails.AppendLine("DistributionSettings.CanApplyPermissions = " + DistributionSettings.CanApplyPermissions);
                    dumpDetails.AppendLine("DistributionSettings.CanAssignPermissionsOnExecution = " + DistributionSettings.CanAssignPermissionsOnExecution);
                    dumpDetails.AppendLine("DistributionSettings.DistSettingType = " + DistributionSettings.DistSettingType);
                    dumpDetails.AppendLine("DistributionSettings.EnableOverrideAlertPreference = " + DistributionSettings.EnableOverrideAlertPreference);
                    dumpDetails.AppendLine("DistributionSettings.ExampleTargetFolder = " + DistributionSettings.ExampleTargetFolder);
                    dumpDetails.AppendLine("DistributionSettings.ExampleTargetFolderErrorCode = " + DistributionSettings.ExampleTargetFolderErrorCode);
                    dumpDetails.AppendLine("DistributionSettings.HasChanges = " + DistributionSettings.HasChanges);
                    dumpDetails.AppendLine("DistributionSettings.IsCreateFolder = " + DistributionSettings.IsCreateFolder);
                    dumpDetails.AppendLine("DistributionSettings.IsCreateGroup = " + DistributionSettings.IsCreateGroup);
                    dumpDetails.AppendLine("DistributionSettings.IsCustomAlertAvailable = " + DistributionSettings.IsCustomAlertAvailable);
                    dumpDetails.AppendLine("DistributionSettings.IsCustomFieldsAvailable = " + DistributionSettings.IsCustomFieldsAvailable);
                    dumpDetails.AppendLine("DistributionSettings.IsDefault = " + DistributionSettings.IsDefault);
                    dumpDetails.AppendLine("DistributionSettings.IsDefaultMessage = " + DistributionSettings.IsDefaultMessage);
                    dumpDetails.AppendLine("DistributionSettings.IsDefaultSubject = " + DistributionSettings.IsDefaultSubject);
                    dumpDetails.AppendLine("DistributionSettings.IsDistributionSettingModified = " + DistributionSettings.IsDistributionSettingModified);
                    dumpDetails.AppendLine("DistributionSettings.IsDRMEnabled = " + DistributionSettings.IsDRMEnabled);
                    dumpDetails.AppendLine("DistributionSettings.IsEffectiveDateEnabled = " + DistributionSettings.IsEffectiveDateEnabled);
                    dumpDetails.AppendLine("DistributionSettings.IsExactMatch = " + DistributionSettings.IsExactMatch);
                    dumpDetails.AppendLine("DistributionSettings.IsFileSplitTotalRowsExceedsLimit = " + DistributionSettings.IsFileSplitTotalRowsExceedsLimit);
                    dumpDetails.AppendLine("DistributionSettings.IsFLUPEnabled = " + DistributionSettings.IsFLUPEnabled);
                    dumpDetails.AppendLine("DistributionSettings.IsFlupTotalRowsExceedsLimit = " + DistributionSettings.IsFlupTotalRowsExceedsLimit);
                    dumpDetails.AppendLine("DistributionSettings.IsFolderPermissionEnabled = " + DistributionSettings.IsFolderPermissionEnabled);
                    dumpDetails.AppendLine("DistributionSettings.IsNew = " + DistributionSettings.IsNew);
                    dumpDetails.AppendLine("DistributionSettings.IsSaveLocally = " + DistributionSettings.IsSaveLocally);
                    dumpDetails.AppendLine("DistributionSettings.IsValid = " + DistributionSettings.IsValid);
                    dumpDetails.AppendLine("DistributionSettings.LocalPath = " + DistributionSettings.LocalPath);
                    dumpDetails.AppendLine("DistributionSettings.LocalPathErrorCode = " + DistributionSettings.LocalPathErrorCode);
                    dumpDetails.AppendLine("DistributionSettings.Message = " + DistributionSettings.Message);
                    dumpDetails.AppendLine("DistributionSettings.MessageErrorCode = " + DistributionSettings.MessageErrorCode);
                    dumpDetails.AppendLine("DistributionSettings.Name = " + DistributionSettings.Name);
                    dumpDetails.AppendLine("DistributionSettings.NameErrorCode = " + DistributionSettings.NameErrorCode);
                    dumpDetails.AppendLine("DistributionSettings.OverrideUserAlertPreference = " + DistributionSettings.OverrideUserAlertPreference);
                    dumpDetails.AppendLine("DistributionSettings.PreventPrinting = " + DistributionSettings.PreventPrinting);
                    dumpDetails.AppendLine("DistributionSettings.PreventSaving = " + DistributionSettings.PreventSaving);
                    dumpDetails.AppendLine("DistributionSettings.SendAlertOption = " + DistributionSettings.SendAlertOption);
                    dumpDetails.AppendLine("DistributionSettings.Subject = " + DistributionSettings.Subject);
                    dumpDetails.AppendLine("DistributionSettings.SubjectErrorCode = " + DistributionSettings.SubjectErrorCode);
                    dumpDetails.AppendLine("DistributionSettings.SendMeAlertCopy = " + DistributionSettings.SendMeAlertCopy);
                    dumpDetails.AppendLine("DistributionSettings.Upload = " + DistributionSettings.Upload);
                    dumpDetails.AppendLine("DistributionSettings.WorkspaceID = " + DistributionSettings.WorkspaceID);
                    dumpDetails.AppendLine("DistributionSettings.WorkspaceIdErrorCode = " + DistributionSettings.WorkspaceIdErrorCode);
                }

                if (DistributionItems != null)
                {
                    // Items are numbered from 1. index advances only for non-null items, so the
                    // numbers count the items actually printed.
                    int index = 1;
                    dumpDetails.AppendLine("-----Distribution Items For - " + Name);
                    foreach (IDistributionItem distItem in DistributionItems)
                    {
                        if (distItem != null)
                        {
                            dumpDetails.AppendLine("------------------Distribution Item - " + index);
                            // Recipient addresses are joined with commas, and the line is omitted
                            // when the array is null or empty.
                            if (distItem.AlertRecipientEmailId != null && distItem.AlertRecipientEmailId.Length != 0)
                            {
                                dumpDetails.AppendLine("DistributionItem.AlertRecipientEmailId = " + string.Join(",", distItem.AlertRecipientEmailId));
                            }
                            dumpDetails.AppendLine("DistributionItem.ApplyFolderPermissions = " + distItem.ApplyFolderPermissions);
                            dumpDetails.AppendLine("DistributionItem.ApplyPermissions = " + distItem.ApplyPermissions);
                            dumpDetails.AppendLine("DistributionItem.AssignPermissionsOnExecution = " + distItem.AssignPermissionsOnExecution);
                            dumpDetails.AppendLine("DistributionItem.CanApplyPermissions = " + distItem.CanApplyPermissions);
                            dumpDetails.AppendLine("DistributionItem.CanAssignPermissionsOnExecution = " + distItem.CanAssignPermissionsOnExecution);
                            dumpDetails.AppendLine("DistributionItem.DisplayName = " + distItem.DisplayName);
                            // Nullable members are checked before ToString so a missing value
                            // cannot throw and abort the dump.
                            if (distItem.DisplayStatus != null)
                            {
                                dumpDetails.AppendLine("DistributionItem.DisplayStatus = " + distItem.DisplayStatus.ToString());
                            }
                            dumpDetails.AppendLine("DistributionItem.DocumentName = " + distItem.DocumentName);
                            if (distItem.EffectiveDate != null)
                            {
                                dumpDetails.AppendLine("DistributionItem.EffectiveDate = " + distItem.EffectiveDate.ToString());
                            }
                            dumpDetails.AppendLine("DistributionItem.EffectiveDateErrorCode = " + distItem.EffectiveDateErrorCode);
                            dumpDetails.AppendLine("DistributionItem.ErrorMessage = " + distItem.ErrorMessage);
                            dumpDetails.AppendLine("DistributionItem.ExchangeHost = " + distItem.ExchangeHost);
                            dumpDetails.AppendLine("DistributionItem.FileName = " + distItem.FileName);
                            dumpDetails.AppendLine("DistributionItem.FileNameErrorCode = " + distItem.FileNameErrorCode);
                            dumpDetails.AppendLine("DistributionItem.FileSize = " + distItem.FileSize);
                            dumpDetails.AppendLine("DistributionItem.FolderName = " + distItem.FolderName);
                            dumpDetails.AppendLine("DistributionItem.FolderNameErrorCode = " + distItem.FolderNameErrorCode);
                            dumpDetails.AppendLine("DistributionItem.GeneratedFilePath = " + distItem.GeneratedFilePath);
                            dumpDetails.AppendLine("DistributionItem.GroupName = " + distItem.GroupName);
                            dumpDetails.AppendLine("DistributionItem.GroupNameErrorCode = " + distItem.GroupNameErrorCode);
                            dumpDetails.AppendLine("DistributionItem.IsDefaultMessage = " + distItem.IsDefaultMessage);
                            dumpDetails.AppendLine("DistributionItem.IsDefaultSubject = " + distItem.IsDefaultSubject);
                            dumpDetails.AppendLine("DistributionItem.IsDRMEnabled = " + distItem.IsDRMEnabled);
                            dumpDetails.AppendLine("DistributionItem.IsEffectiveDateEnabled = " + distItem.IsEffectiveDateEnabled);
                            dumpDetails.AppendLine("DistributionItem.IsFlupEnabled = " + distItem.IsFlupEnabled);
                            dumpDetails.AppendLine("DistributionItem.IsRowDataInValid = " + distItem.IsRowDataInValid);
                            dumpDetails.AppendLine("DistributionItem.IsValid = " + distItem.IsValid);
                            dumpDetails.AppendLine("DistributionItem.MappingColumnName = " + distItem.MappingColumnName);
                            dumpDetails.AppendLine("DistributionItem.MatchingDocumentFound = " + distItem.MatchingDocumentFound);
                            dumpDetails.AppendLine("DistributionItem.Message = " + distItem.Message);
                            dumpDetails.AppendLine("DistributionItem.MessageErrorCode = " + distItem.MessageErrorCode);
                            dumpDetails.AppendLine("DistributionItem.OverridePreferenceImmediateAlert = " + distItem.OverridePreferenceImmediateAlert);
                            dumpDetails.AppendLine("DistributionItem.OverridePreferenceImmediateAlertEnabled = " + distItem.OverridePreferenceImmediateAlertEnabled);
                            dumpDetails.AppendLine("DistributionItem.PermissionErrorCode = " + distItem.PermissionErrorCode);
                            dumpDetails.AppendLine("DistributionItem.PreventPrinting = " + distItem.PreventPrinting);
                            dumpDetails.AppendLine("DistributionItem.PreventSaving = " + distItem.PreventSaving);
                            dumpDetails.AppendLine("DistributionItem.SendAlert = " + distItem.SendAlert);
                            dumpDetails.AppendLine("DistributionItem.SendAlertErrorCode = " + distItem.SendAlertErrorCode);
                            dumpDetails.AppendLine("DistributionItem.SendMeAlertCopy = " + distItem.SendMeAlertCopy);
                            dumpDetails.AppendLine("DistributionItem.ShowApplyFolderPermissionsOption = " + distItem.ShowApplyFolderPermissionsOption);
                            dumpDetails.AppendLine("DistributionItem.Status = " + distItem.Status);
                            dumpDetails.AppendLine("DistributionItem.Subject = " + distItem.Subject);
                            dumpDetails.AppendLine("DistributionItem.SubjectErrorCode = " + distItem.SubjectErrorCode);
                            dumpDetails.AppendLine("DistributionItem.TargetFolderPath = " + distItem.TargetFolderPath);
                            dumpDetails.AppendLine("DistributionItem.UniqueDocumentFound = " + distItem.UniqueDocumentFound);
                            dumpDetails.AppendLine("DistributionItem.Upload = " + distItem.Upload);
                            dumpDetails.AppendLine("DistributionItem.WorkspaceId = " + distItem.WorkspaceId);
                            dumpDetails.AppendLine("DistributionItem.WorkspaceName = " + distItem.WorkspaceName);
                            index++;
                        }
                    }

                }
                // The text is sent to the exception handler wrapped in a SystemException, so the
                // dump goes to the same sink as other handled errors.
                if (dumpDetails.Length > 0)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(new SystemException(dumpDetails.ToString()));
                }
            }
            catch { }
        }
        #endregion
    }
}
