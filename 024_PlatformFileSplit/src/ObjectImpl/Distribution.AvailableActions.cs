/*
 * Works out which actions a distribution offers from its status, its workspace, two configuration
 * switches and the state of its items, rebuilding the shared availActionsList on every call.
 * HasAnyDelayAlert and HasAnyDelayPermissions scan the items for that decision and for the
 * diagnostic dump. The class also makes shallow clones, reads the user's saved copy of the
 * distribution from disk under lockObj, and starts execution and loading jobs. SetTempDetails
 * takes its loading time from that saved copy, replaceAlertSubject rewrites default alert
 * subjects, and DumpDistributionDetails sends the whole state as one text block to the error log.
 */
#region References

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Context = Lanvivio.Platform.Context;
using  Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject;
using  Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.PersistenceHelper;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using System.Threading;
using PlatformFileSplit.ObjectImpl.Jobs;
using System.Text;
using Lanvivio.Common.Utilities.Logging;

#endregion

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// Represents the Distribution business object.
    /// </summary>
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region methods

        /// <summary>
        /// Returns the field availActionsList itself rather than a new list, so a list a caller
        /// kept from an earlier call is cleared and refilled by the next one. Actions are appended
        /// in a fixed order, ending with the admin-only ones. Example: a DRAFT distribution in a
        /// reachable workspace gets ViewDistributionOption, SaveAsNew, RenameDistribution,
        /// EditDistribution, DeleteDistribution, ExecutePosting, SetMapping and DownloadDocuments,
        /// and nothing else.
        /// </summary>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // The list is a field shared across calls, so it is emptied first. Without this,
            // actions from an earlier status would remain, and the empty-list return below would
            // hand back stale entries.
            availActionsList.Clear();
            // The workspace is looked up by workspaceId through the current user. A null result
            // means the user cannot reach it, which still counts as allowed when workspaceId
            // itself is null or empty.
            AbstractWorkspace oWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.workspaceId);
            // Actions are offered when the user can reach the workspace, or when no workspace is
            // assigned yet. Otherwise the list is returned empty.
            if (oWorkspace != null || string.IsNullOrEmpty(workspaceId))
            {
                if (!availActionsList.Contains(AvailableActions.ViewDistributionOption))
                {
                    availActionsList.Add(AvailableActions.ViewDistributionOption);
                }
                // SaveAsNew, like ViewDistributionOption and SetMapping, is added in every status
                // once the workspace test passes.
                availActionsList.Add(AvailableActions.SaveAsNew);

                // Rename is offered for a draft only, as ValidateIfActionAvailable has it.
                if (status == DistributionStatus.DRAFT)
                {
                    availActionsList.Add(AvailableActions.RenameDistribution);
                }

                // Roll back is offered in the states ProcessRollBackJob rolls back from, resume for
                // a posting whose run was interrupted (stored as Processing).
                if (status == DistributionStatus.Completed || status == DistributionStatus.PartiallyCompleted
                    || status == DistributionStatus.Failed || status == DistributionStatus.PREPARING_FOR_ROLLBACK)
                {
                    availActionsList.Add(AvailableActions.RollBackDistribution);
                }
                if (status == DistributionStatus.Processing)
                {
                    // Processing is also excluded from Edit and Download below, so an interrupted
                    // posting can be resumed but not edited or downloaded.
                    availActionsList.Add(AvailableActions.ResumePostingExecution);
                }

                // Edit is offered only in statuses not listed here, that is, before the
                // distribution enters approval, processing or any finished, failed or purged
                // state.
                if (!availActionsList.Contains(AvailableActions.EditDistribution)
                    && status != DistributionStatus.Completed
                    && status != DistributionStatus.preparing
                    && status != DistributionStatus.processing_flup
                    && status != DistributionStatus.processed
                    && status != DistributionStatus.PartiallyCompleted
                    && status != DistributionStatus.delayed_purging
                    && status != DistributionStatus.delayed_cancelled
                    && status != DistributionStatus.ALERT_ACTIVE
                    && status != DistributionStatus.Failed
                    && status != DistributionStatus.alert_purged
                    && status != DistributionStatus.delayed_failed
                    && status != DistributionStatus.permission_purged
                    && status != DistributionStatus.Pending
                    && status != DistributionStatus.Processing)
                {
                    // Example: Pending is on the list, so a distribution waiting for approval
                    // cannot be edited, while DRAFT passes every test and can be.
                    availActionsList.Add(AvailableActions.EditDistribution);
                }

                // Remove and Upload are blocked only for completed, active and delayed-cancelled
                // distributions. Failed and purged ones can still be removed or uploaded again.
                if (!availActionsList.Contains(AvailableActions.DeleteDistribution)
                    && status != DistributionStatus.Completed
                    && status != DistributionStatus.PartiallyCompleted
                    && status != DistributionStatus.delayed_cancelled
                    && status != DistributionStatus.ALERT_ACTIVE)
                {
                    // Example: Failed passes all four tests, so a failed distribution can be
                    // removed, while a PartiallyCompleted one cannot.
                    availActionsList.Add(AvailableActions.DeleteDistribution);
                }

                // Calculate is offered only in statuses that wait for approval or can be retried
                // after failure or purging.
                if (status == DistributionStatus.Completed
                    || status == DistributionStatus.Failed
                    || status == DistributionStatus.alert_purged
                    || status == DistributionStatus.Pending
                    || status == DistributionStatus.delayed_failed
                    || status == DistributionStatus.permission_purged)
                {
                    // DRAFT is not among these statuses, so a distribution that has never been
                    // posted is not offered Calculate.
                    availActionsList.Add(AvailableActions.Calculate);
                }

                // ExecutePosting is excluded in exactly the four statuses that exclude
                // DeleteDistribution, so the two always appear together. Example: Failed gets
                // both, and ALERT_ACTIVE gets neither.
                if (!availActionsList.Contains(AvailableActions.ExecutePosting)
                    && status != DistributionStatus.Completed
                    && status != DistributionStatus.PartiallyCompleted
                    && status != DistributionStatus.delayed_cancelled
                    && status != DistributionStatus.ALERT_ACTIVE)
                {
                    availActionsList.Add(AvailableActions.ExecutePosting);
                }

                // Read once and used by both AlertStatusReport branches below. A false value
                // removes that report in every status.
                bool isArchiveEnabled = BusinessConfiguration.GetComparedConfigValue("FileSplitEnableAlertsStatusReport");
                // Assigned only just before EnableAdminMenus, so it is read from configuration
                // again on every call that passes the workspace test.
                string isFSAdminEnabled;

                if (status == DistributionStatus.Completed)
                {
                    // With no workspace found, which can happen here only when workspaceId is
                    // empty, the report is not offered even when the global switch is on.
                    if (oWorkspace != null && oWorkspace.ArcEnabled && isArchiveEnabled)
                    {
                        availActionsList.Add(AvailableActions.AlertStatusReport);
                    }
                    // The item scan runs only for Completed distributions.
                    bool isHasAnyDelayAlert = HasAnyDelayAlert();
                    bool isFlupEnabled = true;
                    // This is true only when the distribution itself has IsFlupEnabled false.
                    // ApproveAlerts needs that and at least one item whose alert is delayed.
                    isFlupEnabled = !IsFlupEnabled;
                    if (isHasAnyDelayAlert && isFlupEnabled)
                    {
                        // Example: a Completed distribution with IsFlupEnabled false and one item
                        // whose SendAlert is SendAlertDelay gets ActivateDistributionAlert. With
                        // IsFlupEnabled true, or with no delayed item, it does not.
                        availActionsList.Add(AvailableActions.ActivateDistributionAlert);
                    }
                }

                // A distribution report needs both the workspace archive flag and the global
                // configuration switch.
                if (((status == DistributionStatus.Failed || status == DistributionStatus.alert_purged) && oWorkspace != null && oWorkspace.ArcEnabled) && isArchiveEnabled)
                {
                    // Completed is handled by the branch above, so this branch and that one never
                    // both add AlertStatusReport in the same call. Failed and alert_purged are the
                    // other two statuses that can get it.
                    availActionsList.Add(AvailableActions.AlertStatusReport);
                }

                if (status == DistributionStatus.Pending)
                {
                    // HasAnyDelayPermissions looks for items whose Status is delaying_permissions.
                    // It runs only for Pending distributions.
                    bool isHasAnyDelayPermissions = HasAnyDelayPermissions();
                    bool isFlupEnabled = true;
                    isFlupEnabled = !IsFlupEnabled;
                    // ApprovePermissions also requires FLUP to be off in the settings, as well as
                    // on the distribution.
                    if (isHasAnyDelayPermissions && isFlupEnabled && !distributionSettings.IsFLUPEnabled)
                    {
                        // distributionSettings is read only when the first two tests pass.
                        // Example: a Pending distribution with one item in delaying_permissions
                        // and IsFlupEnabled false on both the distribution and its settings gets
                        // ActivateDistributionPermissions. Setting either flag to true removes it.
                        availActionsList.Add(AvailableActions.ActivateDistributionPermissions);
                    }
                }

                if (!availActionsList.Contains(AvailableActions.SetMapping))
                {
                    // Offered in every status that reaches this point.
                    availActionsList.Add(AvailableActions.SetMapping);
                }

                // Download is blocked in almost every status, so it is offered only while the
                // distribution is still being set up.
                if (!availActionsList.Contains(AvailableActions.DownloadDocuments)
                    && status != DistributionStatus.Completed
                    && status != DistributionStatus.Pending
                    && status != DistributionStatus.preparing
                    && status != DistributionStatus.processing_flup
                    && status != DistributionStatus.processed
                    && status != DistributionStatus.PartiallyCompleted
                    && status != DistributionStatus.Failed
                    && status != DistributionStatus.delayed_cancelled
                    && status != DistributionStatus.ALERT_ACTIVE
                    && status != DistributionStatus.alert_purged
                    && status != DistributionStatus.delayed_failed
                    && status != DistributionStatus.permission_purged
                    && status != DistributionStatus.Processing
                    && status != DistributionStatus.delayed_purging)
                {
                    // Example: DRAFT passes every test here, while Pending, Failed and Processing
                    // are all blocked.
                    availActionsList.Add(AvailableActions.DownloadDocuments);
                }
                // Admin-only actions are added last, from a configuration string rather than a
                // compared boolean.
                isFSAdminEnabled = BusinessConfiguration.GetConfigurationValue("FileSplitAdminEnabled");

                // EnableAdminMenus appends to the same list, so any admin action comes after all
                // the ones added above.
                EnableAdminMenus(isFSAdminEnabled);
            }

            // When the workspace test fails, this is the list as cleared above, which is empty,
            // not null.
            return availActionsList;
        }

        /// <summary>
        /// Admin menus need the configuration string to read true after trimming, in any letter
        /// case. " TRUE " qualifies, while "yes", "1" or a null or empty value adds nothing.
        /// </summary>
        private void EnableAdminMenus(String isFSAdminEnabled)
        {
            if (!String.IsNullOrEmpty(isFSAdminEnabled) && isFSAdminEnabled.Trim().ToLower() == "true")
            {
                if (!availActionsList.Contains(AvailableActions.ModifyStatus))
                {
                    // ModifyStatus needs a completed distribution whose recorded login time
                    // differs from the current user's last login. The same session that completed
                    // it therefore cannot modify its status.
                    if (status == DistributionStatus.Completed
                        && lastLoginDateTime != null)
                    {
                        // CompareTo gives 0 only for identical date-time values, so a login time
                        // that differs in either direction, by any amount, passes the test. A null
                        // lastLoginDateTime never reaches this line, so such a distribution never
                        // gets ModifyStatus.
                        int value = lastLoginDateTime.Value.CompareTo(Context.currentContext.User.LastLoginDate);
                        if (value != 0)
                        {
                            availActionsList.Add(AvailableActions.ModifyStatus);
                        }
                    };
                }
            }
        }

        /// <summary>
        /// check if has any alert which is set to Delay
        /// </summary>
        /// <returns></returns>
        private bool HasAnyDelayAlert()
        {
            bool isAnyDelayAlert = false;
            // Stops at the first matching item. A null item list, an empty list, or a list of only
            // null items gives false.
            if (distributionItems != null)
            {
                foreach (DistributionItem dItem in distributionItems)
                {
                    if (dItem != null
                        && (dItem.SendAlert == SendAlertType.SendAlertDelay))
                    {
                        isAnyDelayAlert = true;
                        break;
                    }
                }
            }
            return isAnyDelayAlert;
        }

        /// <summary>
        /// check if has any alert which is set to Delay permission
        /// </summary>
        /// <returns></returns>
        private bool HasAnyDelayPermissions()
        {
            bool isAnyDelayPermissions = false;
            if (distributionItems != null)
            {
                // Same scan as HasAnyDelayAlert, but it tests each item's Status for
                // delaying_permissions instead of its SendAlert setting. It returns at the first
                // hit and gives false for a null or empty list.
                foreach (DistributionItem dItem in distributionItems)
                {
                    if (dItem != null
                        && dItem.Status == DistributionItemStatus.delaying_permissions)
                    {
                        isAnyDelayPermissions = true;
                        break;
                    }
                }
            }
            return isAnyDelayPermissions;
        }

        public override AbstractBusinessObject clone()
        {
            // Fields are copied one by one while cloning is true, and cloning is set back to false
            // just before the copy is returned. Fields not assigned here, such as
            // stageProcessingStatus, replaceExistingDocuments and availActionsList, keep whatever
            // the new object's constructor gives them.
            cloning = true;
            Distribution oDistribution = new Distribution();
            // The clone gets the same Id, so it names the same distribution and workspace as the
            // original.
            oDistribution.Id = this.Id;
            oDistribution.createDateTime = this.createDateTime;
            oDistribution.LastLoginDateTime = this.LastLoginDateTime;
            oDistribution.dataFileSource = this.dataFileSource;
            // Only the reference is copied, so the clone and the original share the same item
            // list, settings and custom fields. Changing an item through either one changes both.
            oDistribution.distributionItems = this.distributionItems;
            oDistribution.distributionType = this.distributionType;
            oDistribution.isAnyError = this.isAnyError;
            oDistribution.isValid = this.isValid;
            oDistribution.hasAnyUpload = this.hasAnyUpload;
            oDistribution.lastProcessingDateTime = this.lastProcessingDateTime;
            oDistribution.lastUpdateDateTime = this.lastUpdateDateTime;
            oDistribution.mailMegeTempFilePath = this.mailMegeTempFilePath;
            oDistribution.name = this.name;
            oDistribution.BatchID = this.BatchID;
            oDistribution.size = this.size;
            oDistribution.stage = this.stage;
            oDistribution.status = this.status;
            oDistribution.templateFileSource = this.templateFileSource;
            oDistribution.DistributionSettings = this.DistributionSettings;
            oDistribution.workspaceId = this.workspaceId;
            oDistribution.workspaceName = this.workspaceName;
            oDistribution.CustomFieldsList = this.CustomFieldsList;
            oDistribution.tempPersistCF = this.tempPersistCF;
            cloning = false;
            return oDistribution;
        }

        /// <summary>
        /// Gets all the distribution items of the distribution.
        /// </summary>
        /// <returns>List of IDistibution items.</returns>
        public IDistributionItem[] GetDistributionItems()
        {
            // Returns a new array on each call, so replacing its entries does not change the item
            // list, but the entries are the same item objects. A null item list gives null rather
            // than an empty array, so callers must check for it.
            if (distributionItems != null)
            {
                return distributionItems.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Retrieves distribution items
        /// </summary>
        /// <returns>IDistributionItem[]</returns>
        public IDistributionItem[] RetrieveDistributionItems()
        {
            // Same result as GetDistributionItems, including null when there is no item list.
            return GetDistributionItems();
        }

        private void UpdateStageStatus(DistributionStage postingStage, int progress, ProcessingStatus processStatus)
        {
            // The StageProgress is created on first use, and after that all three values are
            // overwritten on every call. Progress is stored as given, with no range check.
            if (stageProcessingStatus == null)
            {
                stageProcessingStatus = new StageProgress();
            }
            // The stage is stored as its localized display text, not as the enum value.
            stageProcessingStatus.ProcessStage = ILResources.GetEnumString(postingStage);
            stageProcessingStatus.Progress = progress;
            stageProcessingStatus.Status = processStatus;
        }

        private void replaceAlertSubject(bool replaceDocuments)
        {
            // A null or empty item list leaves everything unchanged, and no workspace lookup is
            // made.
            if (distributionItems != null && distributionItems.Count > 0)
            {
                // The workspace is looked up here with GetWorkspaceById, not getWorkspace as
                // elsewhere in this class.
                AbstractWorkspace oWorkspace = (AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(this.WorkspaceId);
                // Both subject texts are fetched once before the loop and shared by every item.
                string updateSubject = oWorkspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Update).DocumentAlertSubjectText;
                string createSubject = oWorkspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Create).DocumentAlertSubjectText;

                // The workspace's own subject text takes priority. The resource strings are used
                // only when that text is null or empty.
                if (string.IsNullOrEmpty(updateSubject))
                {
                    updateSubject = ILResources.GetString("Alert_ARC_Subject_Update_Doc");
                }

                if (string.IsNullOrEmpty(createSubject))
                {
                    createSubject = ILResources.GetString("Alert_ARC_Subject_Create_Doc");
                }

                foreach (DistributionItem dItem in distributionItems)
                {
                    // Both operands are evaluated here, and the result is the same as with the &&
                    // operator.
                    if (dItem.IsDefaultSubject & replaceDocuments)
                    {
                        // Trace of the branches: with replaceDocuments true, a default-subject
                        // item gets the update subject only if a matching document was found, and
                        // otherwise keeps its current subject. With replaceDocuments false, a
                        // default-subject item always gets the create subject. Items whose
                        // IsDefaultSubject is false never have their subject changed.
                        if (dItem.MatchingDocumentFound)
                        {
                            dItem.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(updateSubject, dItem.FileName,
                            dItem.WorkspaceName);
                        }
                    }
                    else
                    {
                        if (dItem.IsDefaultSubject)
                        {
                            dItem.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(createSubject, dItem.FileName,
                            dItem.WorkspaceName);
                        }
                    }

                    // An item is marked for replacement only when replacement is requested and a
                    // matching document exists. In every other case the flag is set to false, so
                    // an earlier true value does not survive.
                    if (replaceDocuments)
                    {
                        if (dItem.MatchingDocumentFound)
                        {
                            dItem.ReplaceExistingDocument = true;
                        }
                        else
                        {
                            dItem.ReplaceExistingDocument = false;
                        }
                    }
                    else
                    {
                        dItem.ReplaceExistingDocument = false;
                    }
                }
            }
        }

        public bool PreCallCheck()
        {
            bool isSuccess = false;
            AbstractWorkspace oWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.WorkspaceId);
            // Returns false only when the current user has no workspace for WorkspaceId. Otherwise
            // it calls GetUserId and GetMultiFactorEntry and returns true. Their results are not
            // examined, so a failure in either reaches the caller only as an exception.
            if (oWorkspace != null)
            {
                //MFA Validation
                oWorkspace.getCommunicator().GetUserId();
                oWorkspace.GetMultiFactorEntry(null, null, null);
                
                isSuccess = true;
            }
            return isSuccess;
        }

        /// <summary>
        /// Executes the disribution.
        /// </summary>
        /// <returns>The job for the execution of the disribution.</returns>
        public IJob Execute()
        {
            // The job gets its distribution first, is then brought online and registered under the
            // workspace id from this distribution's Id, and is processed only after that. It is
            // returned once Process returns.
            ExecutePostingJob job = new ExecutePostingJob();
            job.ActiveDistribution = this;
            job.online();
            job.register(this.Id.WorkspaceId);
            job.Process();
            return job;
        }

        public IJob LoadDistributionJob()
        {
            // Same sequence as Execute, with a LoadDistributionJob in place of the posting job.
            LoadDistributionJob job = new LoadDistributionJob();
            job.ActiveDistribution = this;
            job.online();
            job.register(this.Id.WorkspaceId);
            job.Process();
            return job;
        }

        public void SetTempDetails()
        {
            // Reads the saved copy from disk and takes its file write time as LoadingDateTime.
            // When no saved file matches or the read fails, LoadingDateTime keeps its current
            // value.
            Distribution oDistributionTemp = GetCurrentCopy();
            if (oDistributionTemp != null)
            {
                LoadingDateTime = oDistributionTemp.TempLastModifiedDateTime;
            }
        }

        public Distribution GetCurrentCopy()
        {
            // The lock taken here is released in the finally block on every path.
            Monitor.Enter(lockObj);
            try
            {
            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            // Saved distributions live in the Distributions folder under this user's file-split
            // default path, one file per distribution, named after it with a .dat extension.
            string dirDist = PersistenceHelper.GetFileSplitDefaultPathForUser(Context.currentContext.User.Name);

            foreach (FileInfo fInfo in PersistenceHelper.persistenceManager.GetFilesInDirectories(Path.Combine(dirDist, "Distributions")))
            {
                // Both sides are lower-cased so file names that differ only in case are treated as
                // the same distribution.
                if (fInfo.Name.ToLower() == (this.Name + ".dat").ToLower())
                {
                    Distribution persistedDistribution = null;
                    try
                    {
                        PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                        // Configuration is set again just before the read, so the persistence
                        // helper reads in file-split mode even if its configuration changed since
                        // the start of the method.
                        persistedDistribution = PersistenceHelper.retrievePersistedData(Path.Combine(Path.Combine(dirDist, "Distributions"), fInfo.Name)) as Distribution;
                        // This records the write time of the saved file. SetTempDetails uses it as
                        // the loading time. If the read fails, persistedDistribution stays null and this line is
                        // skipped.
                        persistedDistribution.TempLastModifiedDateTime = fInfo.GetLastWriteTime(DateTime.MinValue);
                    }
                    catch (Exception ex)
                    {
                        // A failed read is reported twice, once through the exception handler and
                        // once as a high-priority error naming the file. The method still returns
                        // at this first matching file and does not try later ones.
                        ILCException.HandleException(ex);
                        ILCLogging.HandleLogging("failed to Set temp details: " + fInfo.Name, LogMessageType.Error, LogMessagePriority.High);
                    }
                    // Only the first file whose name matches Name plus ".dat" is used. The match
                    // ignores case, so "Report.DAT" matches a distribution named "report". Null
                    // means either no match or a failed read.
                    return persistedDistribution;
                }
            }
            // Reached when no file in the folder matches the name.
            return null;
            }
            finally
            {
                Monitor.Exit(lockObj);
            }
        }

        /// <summary>
        /// Writes the distribution, its settings and each of its items as one block of name = value
        /// lines. Everything runs inside a try with an empty catch, so if any getter throws, the
        /// dump stops there and nothing reaches the log or the caller.
        /// </summary>
        private void DumpDistributionDetails()
        {
            try
            {
                StringBuilder sbDistributionDetails = new StringBuilder();

                sbDistributionDetails.AppendLine("-------------------------------------------------");
                sbDistributionDetails.AppendLine("Execute Posting Dump - Posting Name = " + Name);
                sbDistributionDetails.AppendLine("DistributionType = " + DistributionType.ToString());
                sbDistributionDetails.AppendLine("HasAnyUpload = " + hasAnyUpload.ToString()
                    + " HasChanges = " + HasChanges.ToString() + "IsValid = " + IsValid.ToString());
                sbDistributionDetails.AppendLine("MailMegeTempFilePath = " + mailMegeTempFilePath);

                // A null Workspace, null ConflictEntries, null settings or a null item list leaves
                // its lines out instead of writing them empty.
                if (Workspace != null)
                {
                    sbDistributionDetails.AppendLine("WorkspaceId = " + Workspace.getWorkSpaceID());
                }
                sbDistributionDetails.AppendLine("ReplaceExistingDocuments = " + replaceExistingDocuments.ToString());
                if (ConflictEntries != null)
                {
                    sbDistributionDetails.AppendLine("ConflictedEntries = " + ConflictEntries.Count);
                }

                // These three lines run the item scans, so the item list is walked several times
                // before the per-item section.
                sbDistributionDetails.AppendLine("HasAnyDelayAlert = " + HasAnyDelayAlert().ToString());
                sbDistributionDetails.AppendLine("HasAnyDelayPermissions = " + HasAnyDelayPermissions().ToString());
                sbDistributionDetails.AppendLine("HasAnyDistItemForUpload = " + HasAnyDistItemForUpload().ToString());
                sbDistributionDetails.AppendLine("IsDistributionCreated = " + IsDistributionCreated.ToString());
                sbDistributionDetails.AppendLine("IsDistributionModified = " + IsDistributionModified.ToString());
                sbDistributionDetails.AppendLine("Folder Create Allowed | IsFlupEnabled = " + IsFlupEnabled.ToString());

                if (DistributionSettings != null)
                {
                    sbDistributionDetails.AppendLine("-----Distribution Settings-----");
                    sbDistributionDetails.AppendLine("DistributionSettings.ApplyPermissions = " + DistributionSettings.ApplyPermissions.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.AssignPermissionsOnExecution = " + DistributionSettings.AssignPermissionsOnExecution.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.CanApplyPermissions = " + DistributionSettings.CanApplyPermissions.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.CanAssignPermissionsOnExecution = " + DistributionSettings.CanAssignPermissionsOnExecution.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.DistSettingType = " + DistributionSettings.DistSettingType.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.EnableOverrideAlertPreference = " + DistributionSettings.EnableOverrideAlertPreference.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.ExampleTargetFolder = " + DistributionSettings.ExampleTargetFolder);
                    sbDistributionDetails.AppendLine("DistributionSettings.ExampleTargetFolderErrorCode = " + DistributionSettings.ExampleTargetFolderErrorCode);
                    sbDistributionDetails.AppendLine("DistributionSettings.HasChanges = " + DistributionSettings.HasChanges.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsCreateFolder = " + DistributionSettings.IsCreateFolder.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsCreateGroup = " + DistributionSettings.IsCreateGroup.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsCustomAlertAvailable = " + DistributionSettings.IsCustomAlertAvailable.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsCustomFieldsAvailable = " + DistributionSettings.IsCustomFieldsAvailable.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsDefault = " + DistributionSettings.IsDefault.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsDefaultMessage = " + DistributionSettings.IsDefaultMessage.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsDefaultSubject = " + DistributionSettings.IsDefaultSubject.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsDistributionSettingModified = " + DistributionSettings.IsDistributionSettingModified.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsDRMEnabled = " + DistributionSettings.IsDRMEnabled.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsEffectiveDateEnabled = " + DistributionSettings.IsEffectiveDateEnabled.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsExactMatch = " + DistributionSettings.IsExactMatch.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsFileSplitTotalRowsExceedsLimit = " + DistributionSettings.IsFileSplitTotalRowsExceedsLimit.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsFLUPEnabled = " + DistributionSettings.IsFLUPEnabled.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsFlupTotalRowsExceedsLimit = " + DistributionSettings.IsFlupTotalRowsExceedsLimit.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsFolderPermissionEnabled = " + DistributionSettings.IsFolderPermissionEnabled.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsNew = " + DistributionSettings.IsNew.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsSaveLocally = " + DistributionSettings.IsSaveLocally.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.IsValid = " + DistributionSettings.IsValid.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.LocalPath = " + DistributionSettings.LocalPath);
                    sbDistributionDetails.AppendLine("DistributionSettings.LocalPathErrorCode = " + DistributionSettings.LocalPathErrorCode);
                    sbDistributionDetails.AppendLine("DistributionSettings.Message = " + DistributionSettings.Message);
                    sbDistributionDetails.AppendLine("DistributionSettings.MessageErrorCode = " + DistributionSettings.MessageErrorCode);
                    sbDistributionDetails.AppendLine("DistributionSettings.Name = " + DistributionSettings.Name);
                    sbDistributionDetails.AppendLine("DistributionSettings.NameErrorCode = " + DistributionSettings.NameErrorCode);
                    sbDistributionDetails.AppendLine("DistributionSettings.OverrideUserAlertPreference = " + DistributionSettings.OverrideUserAlertPreference.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.PreventPrinting = " + DistributionSettings.PreventPrinting.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.PreventSaving = " + DistributionSettings.PreventSaving.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.SendAlertOption = " + DistributionSettings.SendAlertOption.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.Subject = " + DistributionSettings.Subject);
                    sbDistributionDetails.AppendLine("DistributionSettings.SubjectErrorCode = " + DistributionSettings.SubjectErrorCode);
                    sbDistributionDetails.AppendLine("DistributionSettings.Upload = " + DistributionSettings.Upload.ToString());
                    sbDistributionDetails.AppendLine("DistributionSettings.WorkspaceID = " + DistributionSettings.WorkspaceID);
                    sbDistributionDetails.AppendLine("DistributionSettings.WorkspaceIdErrorCode = " + DistributionSettings.WorkspaceIdErrorCode);
                }
                if (DistributionItems != null)
                {
                    // Item numbers start at 1 and count only non-null items, so skipped null
                    // entries leave no gaps in the numbering.
                    int i = 1;
                    sbDistributionDetails.AppendLine("-----Distribution Items For - " + Name);
                    foreach (IDistributionItem oItem in DistributionItems)
                    {
                        if (oItem != null)
                        {
                            sbDistributionDetails.AppendLine("------------------Distribution Item - " + (i));
                            // Recipients are joined with commas only when at least one exists, so
                            // an empty recipient list adds no line.
                            if (oItem.AlertRecipientEmailId != null && oItem.AlertRecipientEmailId.Length > 0)
                            {
                                sbDistributionDetails.AppendLine("DistributionItem.AlertRecipientEmailId = " + String.Join(",", oItem.AlertRecipientEmailId));
                            }
                            sbDistributionDetails.AppendLine("DistributionItem.ApplyFolderPermissions = " + oItem.ApplyFolderPermissions.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.ApplyPermissions = " + oItem.ApplyPermissions.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.AssignPermissionsOnExecution = " + oItem.AssignPermissionsOnExecution.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.CanApplyPermissions = " + oItem.CanApplyPermissions.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.CanAssignPermissionsOnExecution = " + oItem.CanAssignPermissionsOnExecution.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.DisplayName = " + ((IBusinessObject)oItem).DisplayName);
                            // DisplayStatus and EffectiveDate are written only when they are
                            // non-null, so different items can produce different numbers of lines.
                            if (((IBusinessObject)oItem).DisplayStatus != null)
                            {
                                sbDistributionDetails.AppendLine("DistributionItem.DisplayStatus = " + ((IBusinessObject)oItem).DisplayStatus.ToString());
                            }
                            sbDistributionDetails.AppendLine("DistributionItem.DocumentName = " + oItem.DocumentName);
                            if (oItem.EffectiveDate != null)
                            {
                                sbDistributionDetails.AppendLine("DistributionItem.EffectiveDate = " + oItem.EffectiveDate.ToString());
                            }
                            sbDistributionDetails.AppendLine("DistributionItem.EffectiveDateErrorCode = " + oItem.EffectiveDateErrorCode);
                            sbDistributionDetails.AppendLine("DistributionItem.ErrorMessage = " + oItem.ErrorMessage);
                            sbDistributionDetails.AppendLine("DistributionItem.ExchangeHost = " + oItem.ExchangeHost);
                            sbDistributionDetails.AppendLine("DistributionItem.FileName = " + oItem.FileName);
                            sbDistributionDetails.AppendLine("DistributionItem.FileNameErrorCode = " + oItem.FileNameErrorCode);
                            sbDistributionDetails.AppendLine("DistributionItem.FileSize = " + oItem.FileSize);
                            sbDistributionDetails.AppendLine("DistributionItem.FolderName = " + oItem.FolderName);
                            sbDistributionDetails.AppendLine("DistributionItem.FolderNameErrorCode = " + oItem.FolderNameErrorCode);
                            sbDistributionDetails.AppendLine("DistributionItem.GeneratedFilePath = " + oItem.GeneratedFilePath);
                            sbDistributionDetails.AppendLine("DistributionItem.GroupName = " + oItem.GroupName);
                            sbDistributionDetails.AppendLine("DistributionItem.GroupNameErrorCode = " + oItem.GroupNameErrorCode);
                            sbDistributionDetails.AppendLine("DistributionItem.IsDefaultMessage = " + oItem.IsDefaultMessage.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.IsDefaultSubject = " + oItem.IsDefaultSubject.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.IsDRMEnabled = " + oItem.IsDRMEnabled.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.IsEffectiveDateEnabled = " + oItem.IsEffectiveDateEnabled.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.IsFlupEnabled = " + oItem.IsFlupEnabled.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.IsRowDataInValid = " + oItem.IsRowDataInValid.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.IsValid = " + oItem.IsValid.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.MappingColumnName = " + oItem.MappingColumnName);
                            sbDistributionDetails.AppendLine("DistributionItem.MatchingDocumentFound = " + oItem.MatchingDocumentFound.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.Message = " + oItem.Message);
                            sbDistributionDetails.AppendLine("DistributionItem.MessageErrorCode = " + oItem.MessageErrorCode);
                            sbDistributionDetails.AppendLine("DistributionItem.OverridePreferenceImmediateAlert = " + oItem.OverridePreferenceImmediateAlert.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.OverridePreferenceImmediateAlertEnabled = " + oItem.OverridePreferenceImmediateAlertEnabled.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.PermissionErrorCode = " + oItem.PermissionErrorCode);
                            sbDistributionDetails.AppendLine("DistributionItem.PreventPrinting = " + oItem.PreventPrinting.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.PreventSaving = " + oItem.PreventSaving.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.SendAlert = " + oItem.SendAlert.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.SendAlertErrorCode = " + oItem.SendAlertErrorCode);
                            sbDistributionDetails.AppendLine("DistributionItem.ShowApplyFolderPermissionsOption = " + oItem.ShowApplyFolderPermissionsOption.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.Status = " + oItem.Status.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.Subject = " + oItem.Subject);
                            sbDistributionDetails.AppendLine("DistributionItem.SubjectErrorCode = " + oItem.SubjectErrorCode);
                            sbDistributionDetails.AppendLine("DistributionItem.TargetFolderPath = " + oItem.TargetFolderPath);
                            sbDistributionDetails.AppendLine("DistributionItem.UniqueDocumentFound = " + oItem.UniqueDocumentFound.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.Upload = " + oItem.Upload.ToString());
                            sbDistributionDetails.AppendLine("DistributionItem.WorkspaceId = " + oItem.WorkspaceId);
                            sbDistributionDetails.AppendLine("DistributionItem.WorkspaceName = " + oItem.WorkspaceName);
                            i++;
                        }
                    }
                }
                if (sbDistributionDetails.Length > 0)
                {
                    // The dump goes out as a SystemException through the normal exception handler,
                    // so it appears in the error log and not in the general log.
                    ILCException.HandleException(new SystemException(sbDistributionDetails.ToString()));
                }
            }
            catch
            {
            }
        }

        #endregion methods
    }
}
