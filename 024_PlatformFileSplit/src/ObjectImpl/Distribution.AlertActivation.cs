/*
 * Runs the alert-activation step of a distribution (a posting) and starts its rollback and alert
 * status report jobs. AlertActivation, RollBack and DocumentAlertStatusReport each create a job
 * that holds this posting, bring it online, register it against the posting's workspace and
 * process it before returning it. ProcessAlertActivation does the alert work: it reloads and saves
 * the posting as queued, refreshes the workspace, builds alerts for eligible items, sends them in
 * one batch, then records each item's outcome and saves again. Progress and failures are reported
 * through CurrentJob, and errors are kept in jobException. Smaller helpers extend postingLog, copy
 * editable custom fields onto a document, create missing workspace groups and force permission
 * flags on.
 */
namespace PlatformFileSplit.ObjectImpl
{
    #region namespace(s)

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.CustomFields;
    using Lanvivio.Common.BusinessObject.Interface.FileSplit;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Common.Utilities.WSBException.CustomException;
    using Lanvivio.Platform;
    using Lanvivio.Platform.FileSplit.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl.Jobs;
    using PlatformFileSplit;
    using PlatformFileSplit.ObjectImpl;
    using PlatformFileSplit.ObjectImpl.Jobs;
    using ArrayList = System.Collections.ArrayList;

    #endregion

    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region Methods
        /// <summary>
        /// Appends the data storage path, the application base directory and the SessionName
        /// environment variable to postingLog, each on a new line. Any exception is swallowed.
        /// Because the first step is a single assignment, a throw from GetDataStoragePath leaves
        /// postingLog unchanged and skips the other two lines. A missing SessionName variable
        /// concatenates as an empty value after "Session name: ".
        /// </summary>
        private void LogStorageDetails()
        {
            try
            {
                postingLog = postingLog + Environment.NewLine + "Logging information: " +
                            "Storage path: " + BusinessConfiguration.GetDataStoragePath();
                postingLog = postingLog + Environment.NewLine + "Base directory path: " + AppDomain.CurrentDomain.BaseDirectory;
                postingLog = postingLog + Environment.NewLine + "Session name: " + Environment.GetEnvironmentVariable("SessionName");
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Copies editable document custom field values from the distribution settings
        /// onto the document, including editable child fields of each field's current value. A null
        /// value is stored as an empty string. The document is marked modified only if at least one
        /// field was set.
        /// </summary>
        private void ApplyCF(AbstractDocument doc, AbstractWorkspace workspace)
        {
            if (this.DistributionSettings.IsCustomFieldsAvailable)
            {
                var flag = false;
                // Each field returned for editing is checked on its own, and the flag records
                // whether any of them, or any of their children, was written.
                foreach (ICustomField oCustomField in this.DistributionSettings.GetActivePublishedCustomFieldsForEdit(CustomFieldType.Document, true))
                {
                    if (oCustomField.IsEditable)
                    {
                        // The workspace's active published document fields are fetched again for
                        // every field that is set, not once per call.
                        doc.SetCustomFields(oCustomField.FieldId, oCustomField.FieldValue == null ? "" : oCustomField.FieldValue,
                          workspace.GetActivePublishedCustomFields(CustomFieldType.Document));
                        flag = true;
                    }

                    // Children are looked up for every field, editable or not, so an editable
                    // child under a read-only parent is still copied to the document.
                    var mcfs = oCustomField.GetChildrens(oCustomField.FieldValue);
                    if (mcfs != null && mcfs.Length > 0)
                    {
                        foreach (var mcf in mcfs)
                        {
                            if (mcf.IsEditable)
                            {
                                doc.SetCustomFields(mcf.FieldId, mcf.FieldValue == null ? "" : mcf.FieldValue,
                                  workspace.GetActivePublishedCustomFields(CustomFieldType.Document));
                                flag = true;
                            }
                        }
                    }
                }
                if (flag)
                {
                    doc.setStatus(ChangeStatus.Updated);
                }
            }
        }
        ///<summary>
        ///create groups.
        ///</summary>
        ///<param name="workspace"></param>
        private void CreateGroups(AbstractWorkspace workspace)
        {
            // Creates at most one workspace group per item. A null or empty item array does
            // nothing.
            if (DistributionItems != null && DistributionItems.Length > 0)
            {
                foreach (DistributionItem distributionItem in DistributionItems)
                {
                    // An item is considered only when it names a group that does not already exist
                    // in the workspace identified by the workspaceId field.
                    if (!string.IsNullOrEmpty(distributionItem.GroupName) && !WSBHelper.IsWorkspaceGroupExist(distributionItem.GroupName, workspaceId))
                    {

                        // Creation also needs the group-creation setting on, no group created
                        // earlier for this item, and item-level rather than folder-level
                        // permissions.
                        if (DistributionSettings.IsCreateGroup && !distributionItem.newGroupCreated &&
                            !distributionItem.ApplyFolderPermissions && distributionItem.ApplyPermissions)
                        {
                            WorkspaceUserGroup wgroup =
                                    workspace.ObjectFactory.createWorksapceGroup(workspace);
                            wgroup.Name = distributionItem.GroupName;
                            wgroup.GroupDetails.GroupName = distributionItem.GroupName;
                            // ARC-enabled workspaces get workspace-type groups with FtsEnabled
                            // "F". Other workspaces get private groups with FtsEnabled null.
                            if (workspace.ArcEnabled)
                            {
                                wgroup.FtsEnabled = "F";
                                wgroup.GroupType = "WORKSPACE";
                            }
                            else
                            {
                                wgroup.FtsEnabled = null;
                                wgroup.GroupType = "PRIVATE";
                            }
                            try
                            {
                                // Only GroupDetails is sent to CreateWorkspaceGroup, so the name
                                // that reaches it is the one set on GroupDetails.
                                workspace.CreateWorkspaceGroup(wgroup.GroupDetails);
                                // The flag is set only after a successful create. A failed create
                                // is handled and the loop moves on, leaving the flag false so a
                                // later call can try again.
                                distributionItem.newGroupCreated = true;
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);
                            }

                        }
                    }
                }
            }
        }

        ///<summary>
        ///update distribution setting values.
        ///</summary>
        private void UpdateDistributionSettingValues()
        {
            // Does nothing when the settings field is null.
            if (this.distributionSettings != null)
            {
                // A permission flag the user is not allowed to change and that is off is forced
                // on. For example, CanApplyPermissions false with ApplyPermissions false becomes
                // ApplyPermissions true, and a flag that is already on is left as is.
                if (!this.distributionSettings.CanApplyPermissions && !this.distributionSettings.ApplyPermissions)
                {
                    this.distributionSettings.ApplyPermissions = true;
                }
                if (!this.distributionSettings.CanAssignPermissionsOnExecution && !this.distributionSettings.AssignPermissionsOnExecution)
                {
                    this.distributionSettings.AssignPermissionsOnExecution = true;
                }

                // The settings are marked dirty even when neither flag changed.
                this.distributionSettings.MarkDirty();
            }
        }
        ///<summary>
        ///Alert Activation
        ///</summary>
        ///<returns>The alert activation job</returns>
        public IJob AlertActivation()
        {
            // The job keeps a reference to this posting, and the caller gets the job back only
            // after Process has returned.
            var job = new ActivateAlertJob { ActiveDistribution = this };
            job.online();
            job.register(this.Id.WorkspaceId);
            job.Process();
            return job;
        }

        ///<summary>
        ///Process Alert Activation
        ///</summary> 
        ///<returns>Returns the alert activation response</returns>
        public WSBResponse ProcessAlertActivation()
        {
            // Every intermediate status update reports 25 percent. Only the final update, or a
            // failure, reports 100.
            CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ActivatingAlert"), 25, ProcessingStatus.InProgress, null, null);
            ILCLogging.HandleLogging("Entering Method - Distribution.AlertActivation at :" + DateTime.Now, LogMessageType.INFO, LogMessagePriority.LOW);
            var isAlertError = false;
            var retval = new WSBResponse();
            List<ServerReport> reportsList = new List<ServerReport>();
            try
            {
                //1. Retrieve Distribution                
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress, null, null);
                // The posting is reloaded before use, so the items and status checked below come
                // from the loaded state, not from what the caller held.
                this.LoadDistribution();

                // The queued status is saved before any workspace work, so the stored posting
                // shows it as queued while alerts are being prepared.
                Status = DistributionStatus.JOB_ARCV2_PENDING_ON_QUEUE_FOR_ALERT_ACTIVATION;
                CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.InProgress, null, null);
                this.SaveAsDraft(false);

                AbstractWorkspace currentWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
                CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ActivatingAlert"), 25, ProcessingStatus.InProgress, null, null);

                if (currentWorkspace != null)
                {
                    // Dropping the cached workspace makes the following retrieval or settings
                    // reload read from the server.
                    currentWorkspace.RemoveWorkspaceFromCache();
                }

                if (!currentWorkspace.ArcEnabled)
                {
                    // A non-ARC workspace is retrieved in full. An ARC workspace only has its
                    // settings load reset and its settings read again.
                    currentWorkspace.RetrieveWorkspaceFromServer();
                }
                else
                {
                    currentWorkspace.ResetWorkSpaceSettingLoad();
                    currentWorkspace.GetWorkspaceSettings();
                }
                var communicator = currentWorkspace.getCommunicator();
                if (communicator != null)
                {
                    // The multi-factor entry and the workspace agreement are handled first, before
                    // users, groups, permissions and alerts are requested through the
                    // communicator.
                    currentWorkspace.GetMultiFactorEntry(null, null, null);
                    communicator.acceptWorkspaceAgreement(currentWorkspace.ILuri);
                }

                // Status was set to the ARCV2 queued value just above, or to in-process by the
                // client's job check meanwhile; when SaveAsDraft or the workspace refresh changed
                // it otherwise, the response is Fail and no items are touched.
                if (this.Status == DistributionStatus.JOB_PENDING_FOR_ALERT_ACTIVATION || this.Status == DistributionStatus.JOB_ARCV2_PENDING_ON_QUEUE_FOR_ALERT_ACTIVATION || this.Status == DistributionStatus.ALERT_ACTIVATION_IN_PROCESS)
                {
                    //2. Process the distribution item by sending alert
                    var distributionItems = new List<DistributionItem>();
                    // For ARC workspaces, the documents of the items' folders are loaded up front
                    // so that GetContentAsBusinessObject can find each item's document later.
                    var disItemFolderIdList = new List<string>();
                    if (this.distributionItems != null && currentWorkspace.ArcEnabled)
                    {
                        // Only items that have a document id contribute their folder id. For
                        // example, items in folders A, A and B lead to one retrieval for the list
                        // [A, B] after Distinct.
                        disItemFolderIdList = this.distributionItems.Where(originalItem => !string.IsNullOrEmpty(originalItem.documentId)).Select(originalItem => originalItem.folderId).ToList();
                        if (disItemFolderIdList != null && disItemFolderIdList.Count() > 0)
                        {
                            currentWorkspace.GetOnlyFolders(true);
                            disItemFolderIdList = disItemFolderIdList.Distinct().ToList();
                            currentWorkspace.RetrieveDocumentsBySmartFilters(disItemFolderIdList, true);
                        }
                    }

                    // ARC items qualify by having a document id, non-ARC items by having a
                    // publication id. Items that fail this test are left out of alerting entirely,
                    // and their status is not changed.
                    foreach (var distributionItem in this.distributionItems)
                    {
                        if (currentWorkspace.ArcEnabled)
                        {
                            if (!string.IsNullOrEmpty(distributionItem.documentId))
                            {
                                distributionItems.Add(distributionItem);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(distributionItem.publicationId))
                            {
                                distributionItems.Add(distributionItem);
                            }
                        }
                    }

                    // The user list is made non-null and the group list cleared, so the calls that
                    // follow reload both from the workspace.
                    if (currentWorkspace.workspaceUsers == null)
                    {
                        currentWorkspace.workspaceUsers = new System.Collections.Generic.List<AbstractWorkspaceUser>();
                    }
                    if (currentWorkspace.workspaceGroups != null)
                    {
                        currentWorkspace.workspaceGroups = null;
                    }
                    currentWorkspace.GetWorkspaceUsers();
                    currentWorkspace.GetWorkspaceGroups(true);
                    // With no qualifying items, nothing is sent or saved: the status stays at the
                    // value checked above, MainResponse is not set in this branch, and the job
                    // still completes below.
                    if (distributionItems.Count > 0)
                    {
                        // Content permissions are fetched only in file split mode with folder
                        // permissioning, so that doc.GetGroupPermissions below returns the
                        // server's group permissions.
                        if (Context.currentContext.User.IsFileSplitMode() && currentWorkspace.GetWorkspaceSettings().FolderPermissioningEnabled)
                        {
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_RetrievingPermissions"), 25, ProcessingStatus.InProgress, null, null);
                            communicator.GetWorkspaceContentPermissions(currentWorkspace);
                        }
                        var alerts = new List<ILAlert>();
                        foreach (var di in distributionItems)
                        {
                            // Only items with a delayed alert that has not yet been sent get an
                            // alert. Immediate-alert items and items already sent are skipped here
                            // and again in the outcome loop.
                            if (di.SendAlert == SendAlertType.SendAlertDelay && !di.AlertSend)
                            {
                                // An empty subject is filled with the default new-document subject
                                // built from the file and workspace names, and the item keeps that
                                // subject.
                                if (string.IsNullOrEmpty(di.Subject))
                                {
                                    di.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), di.FileName, di.WorkspaceName);
                                }
                                // If the item's document cannot be loaded as a document, no alert
                                // is built for that item.
                                var doc = currentWorkspace.GetContentAsBusinessObject(di.documentId) as AbstractDocument;
                                if (doc != null)
                                {
                                    // With folder permissioning, one alert is built for each group
                                    // permission on the document whose see access is not None. For
                                    // example, three group permissions, two with see access, give
                                    // two alerts, provided the item's own group exists.
                                    if (currentWorkspace.GetWorkspaceSettings().FolderPermissioningEnabled)
                                    {
                                        var permissions = doc.GetGroupPermissions();
                                        if (permissions != null && permissions.Length > 0)
                                        {
                                            foreach (var permission in permissions)
                                            {
                                                // The existence check uses the item's group name and
                                                // workspace, not the group in the permission, so a
                                                // missing item group suppresses every alert for that
                                                // document.
                                                if (WSBHelper.IsWorkspaceGroupExist(di.GroupName, di.WorkspaceId) && permission.SeeAllowed != Lanvivio.Common.BusinessObject.PermissionApplied.None)
                                                {
                                                    var alert = new ILAlert();
                                                    alert.GroupId = permission.WorkspaceUserGroup.CurrentID;
                                                    alert.GroupName = permission.WorkspaceUserGroup.GroupDetails.GroupName;
                                                    alert.WorkspaceName = currentWorkspace.ILname;
                                                    alert.OverridePreferenceImmediateAlert = di.OverridePreferenceImmediateAlert;
                                                    alert.IsDefaultMessage = di.IsDefaultMessage;
                                                    alert.IsDefaultSubject = di.IsDefaultSubject;

                                                    // ARC alerts carry the item's subject and message
                                                    // and list the document under the file name with
                                                    // ".pdf" added. The event is UPDATE_EVENT only when
                                                    // a matching document was found and replacing it was
                                                    // chosen, otherwise CREATE_EVENT.
                                                    if (currentWorkspace.ArcEnabled)
                                                    {
                                                        alert.WorkspaceURI = currentWorkspace.getWorkSpaceID();
                                                        alert.GroupType = "WORKSPACE";
                                                        alert.RecipientType = "WORKSPACEGROUP";
                                                        alert.Subject = CommonUtilities.TruncateAlertSubject(di.Subject);
                                                        alert.Body = di.Message;
                                                        alert.DocumentList.Add(di.documentId, di.FileName + ".pdf");
                                                        if (di.MatchingDocumentFound && di.ReplaceExistingDocument)
                                                        {
                                                            alert.EventType = "UPDATE_EVENT";
                                                        }
                                                        else
                                                        {
                                                            alert.EventType = "CREATE_EVENT";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-ARC alerts use the resource subject and body
                                                        // with a leading space and list the publication. The
                                                        // event is "create" for a newly created publication
                                                        // and "update" otherwise.
                                                        alert.WorkspaceURI = currentWorkspace.ILuri;
                                                        alert.GroupType = "PRIVATE";
                                                        alert.Subject = CommonUtilities.TruncateAlertSubject(" " + ILResources.GetString("Alert_Subject"));
                                                        alert.Body = " " + ILResources.GetString("Alert_Body");
                                                        alert.PublicationList.Add(di.publicationId, di.PublicationTitle);
                                                        if (di.newPublicationCreated)
                                                        {
                                                            alert.EventType = "create";
                                                        }
                                                        else
                                                        {
                                                            alert.EventType = "update";
                                                        }
                                                    }
                                                    alerts.Add(alert);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without folder permissioning, a single alert goes to the
                                        // item's own group, and only when the item has a group id
                                        // and that group exists in the workspace.
                                        if (!string.IsNullOrEmpty(di.groupId) && WSBHelper.IsWorkspaceGroupExist(di.GroupName, di.WorkspaceId))
                                        {
                                            var alert = new ILAlert();
                                            alert.GroupId = di.groupId;
                                            alert.GroupName = di.GroupName;
                                            alert.WorkspaceName = currentWorkspace.ILname;
                                            alert.OverridePreferenceImmediateAlert = di.OverridePreferenceImmediateAlert;
                                            alert.IsDefaultMessage = di.IsDefaultMessage;
                                            alert.IsDefaultSubject = di.IsDefaultSubject;
                                            if (currentWorkspace.ArcEnabled)
                                            {
                                                alert.WorkspaceURI = currentWorkspace.getWorkSpaceID();
                                                alert.GroupType = "WORKSPACE";
                                                alert.RecipientType = "WORKSPACEGROUP";
                                                alert.Subject = CommonUtilities.TruncateAlertSubject(di.Subject);
                                                alert.Body = di.Message;
                                                alert.DocumentList.Add(di.documentId, di.FileName + ".pdf");
                                                if (di.MatchingDocumentFound && di.ReplaceExistingDocument)
                                                {
                                                    alert.EventType = "UPDATE_EVENT";
                                                }
                                                else
                                                {
                                                    alert.EventType = "CREATE_EVENT";
                                                }
                                            }
                                            else
                                            {
                                                alert.WorkspaceURI = currentWorkspace.ILuri;
                                                alert.GroupType = "PRIVATE";
                                                alert.Subject = CommonUtilities.TruncateAlertSubject(" " + ILResources.GetString("Alert_Subject"));
                                                alert.Body = " " + ILResources.GetString("Alert_Body");
                                                alert.PublicationList.Add(di.publicationId, di.PublicationTitle);
                                                if (di.newPublicationCreated)
                                                {
                                                    alert.EventType = "create";
                                                }
                                                else
                                                {
                                                    alert.EventType = "update";
                                                }
                                            }
                                            alerts.Add(alert);
                                        }

                                    }
                                }
                            }
                        }

                        List<string> alertDetails = null;
                        try
                        {
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_SendingAlerts"), 25, ProcessingStatus.InProgress, null, null);
                            // All alerts are sent in one call, and the server's reports replace
                            // the empty list created at the start.
                            reportsList = currentWorkspace.getCommunicator().SendAlert(alerts);
                        }
                        catch (PermissionException e)
                        {
                            // On a permission error, one report with the permission error code is
                            // added per alert, so the report list has as many entries as there are
                            // alerts.
                            foreach (var alert in alerts)
                            {
                                ILCException.HandleException(e, LogMessageType.ERROR);
                                var report = new ServerReport();
                                report.ErrorCode = "FileSplit_FailedSendAlertPermissionIssue";
                                reportsList.Add(report);
                            }
                        }

                        var index = 0;
                        foreach (var distributionItem in distributionItems)
                        {
                            if (distributionItem.SendAlert == SendAlertType.SendAlertDelay && !distributionItem.AlertSend)
                            {
                                // The outcome of each eligible item is decided from the reports
                                // and the alerts sent. The same filter as the building loop
                                // selects which items are judged.
                                if (IsSuccessfulAlertActivation(distributionItem, reportsList, alerts, currentWorkspace.ArcEnabled, alertDetails))
                                {
                                    distributionItem.AlertSend = true;
                                    distributionItem.Status = DistributionItemStatus.SUCCESSFUL_ALERT_ACTIVATION;
                                    distributionItem.MarkDirty();
                                }
                                else
                                {
                                    isAlertError = true;
                                    // A failed item keeps AlertSend false, so it passes the
                                    // delayed-alert filter again on a later activation.
                                    distributionItem.AlertSend = false;
                                    distributionItem.AddErrorMessage(ILResources.GetString("FileSplit_FailedSendAlert"));
                                    distributionItem.Status = DistributionItemStatus.FAILED_ALERT_ACTIVATION;
                                    distributionItem.MarkDirty();
                                }
                                index++;
                            }
                        }

                        //3. Save distribution status
                        retval.MainResponse = Response.Success;
                        // Alert failures on individual items only set isAnyError; the response
                        // stays Success and the posting still moves to ALERT_ACTIVE.
                        if (isAlertError)
                        {
                            this.isAnyError = isAlertError;
                        }
                        // The status field is set directly here, and the posting is saved again
                        // with ALERT_ACTIVE along with the item changes above.
                        this.status = DistributionStatus.ALERT_ACTIVE;
                        CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.InProgress, null, null);
                        this.SaveAsDraft(false);
                        this.MarkDirty();
                    }
                }
                else
                {
                    // The status is no longer one of the pending or in-process values after the
                    // reload, save and refresh, so no item is touched and the posting is not saved
                    // again here.
                    retval.MainResponse = Response.Failure;
                }
                // The job is reported as completed at 100 percent on both the success and the
                // failure branch.
                CurrentJob.UpdateStatus(ILResources.GetString("DistributionItemStatus_SuccessfulAlertActivation"), 100, ProcessingStatus.Completed, null, null);
            }
            catch (WebServiceCommunicationException webServiceCommunicationexception)
            {
                // For this exception and the three typed ones after it, the job is marked failed
                // and the exception kept in jobException. The posting's status and items are not
                // changed, and the posting is not saved.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, webServiceCommunicationexception);
                this.jobException = webServiceCommunicationexception;
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(webServiceCommunicationexception);
                ILCLogging.HandleLogging("During alert activation web service communication exception thrown with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
            }
            catch (MultiFactorAuthenticationException multiFactorAuthenticationException)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, multiFactorAuthenticationException);
                this.jobException = multiFactorAuthenticationException;
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(multiFactorAuthenticationException);
                ILCLogging.HandleLogging("During alert activation MultiFactorAuthentication exception thrown with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
            }
            catch (SessionExpiredException sessionException)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, sessionException);
                this.jobException = sessionException;
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(sessionException);
                ILCLogging.HandleLogging("During alert activation session expired exception thrown with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
            }
            catch (PermissionException permissionException)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, permissionException);
                this.jobException = permissionException;
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(permissionException);
                ILCLogging.HandleLogging("During alert activation Permission exception thrown with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
            }
            catch (Exception ex)
            {
                //During exception, mark posting status as failed alert activation
                this.Status = DistributionStatus.ALERT_ACTIVATION_FAILED_ARCV2;
                this.stage = DistributionStage.JOB_FOR_ALERT_ACTIVATION;
                this.isAnyError = true;
                // This uses the posting's own item list, not the filtered local list, so every
                // item is marked failed with HasChanges cleared and an error message added,
                // including items that never qualified for an alert.
                if (distributionItems != null && distributionItems.Count > 0)
                {
                    foreach (DistributionItem distributionItem in distributionItems)
                    {
                        distributionItem.HasChanges = false;
                        distributionItem.Status = DistributionItemStatus.FAILED_ALERT_ACTIVATION;
                        distributionItem.AddErrorMessage(ILResources.GetString("Filesplit_AlertActivationFailed"));
                    }
                }
                this.SaveAsDraft(false);
                this.MarkDirty();
                Context.currentContext.User.MarkDirty();
                // The failed status is assigned again before the second save, so that save writes
                // the failed status whatever the first save left in Status.
                this.Status = DistributionStatus.ALERT_ACTIVATION_FAILED_ARCV2;
                this.SaveAsDraft(false);

                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, ex);
                // The job exception wraps the full text of the original exception, stack trace
                // included, rather than the exception object.
                this.jobException = new ILCBaseApplicationException(ex.ToString());
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exception thrown when activating alert with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
            }
            // Logged on every path, since every exception is caught above and the response is
            // always returned.
            ILCLogging.HandleLogging("Existing Method - Distribution.AlertActivation at :" + DateTime.Now, LogMessageType.INFO, LogMessagePriority.LOW);
            return retval;
        }

        /// <summary>
        /// Rollback Posting
        /// </summary> 
        /// <returns>The rollback job</returns>
        public IJob RollBack()
        {
            // Uses the same online, register and process sequence as AlertActivation, with a
            // rollback job holding this posting.
            var job = new RollbackPostingJob { ActiveDistribution = this };
            job.online();
            job.register(this.Id.WorkspaceId);
            job.Process();
            return job;
        }
        /// <summary>
        /// Document Alert Status Report
        /// </summary> 
        /// <returns></returns>
        public IJob DocumentAlertStatusReport()
        {
            // Uses the same sequence again with a document alert status report job. The returned
            // job has already been processed when the caller gets it.
            var job = new DocumentAlertStatusReportJob { ActiveDistribution = this };
            job.online();
            job.register(this.Id.WorkspaceId);
            job.Process();
            return job;
        }
        #endregion
    }
}
