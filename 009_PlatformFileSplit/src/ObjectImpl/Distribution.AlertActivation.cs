/*
 * Runs the file split distribution's load and alert-activation work, and starts the jobs for alert
 * activation, rollback and the document alert status report. Each job-starting method builds a
 * job, attaches this distribution as ActiveDistribution, brings the job online, registers it under
 * the distribution's workspace id, processes it and then returns it. ProcessAlertActivation loads
 * the distribution, marks it PROCESSING and saves a draft, then refreshes the workspace. It turns
 * each posted item that is due an immediate alert into ILAlert objects, sends them all in one call
 * and writes each item's outcome back before saving again. Progress and failures go to CurrentJob
 * and jobException, while Status, stage and isAnyError record the overall result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using PlatformFileSplit.ObjectImpl.Jobs;
using Lanvivio.Common;
using ILResources = Lanvivio.Common.ILResources.ILResources;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        /// <summary>
        /// Loads the active file split distribution selected by customer for further processing
        /// </summary>
        public void ProcessLoadDistributionJob()
        {
            // Progress is set to 25 before loading and to 100 on either completion or failure, so
            // whenever this method returns normally the job shows 100.
            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.INPROCESS);
            ILCLogging.HandleLogging("Entering Method - Distribution.ProcessLoadDistributionJob at :" + System.DateTime.Now, LogMessageType.Verbose);
            try
            {
                LoadDistribution();
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.COMPLETED);
            }
            catch (WebServiceCommunicationException webExp)
            {
                // Each of these four exception types is recorded in jobException, marked FAILED on
                // the job, logged and then swallowed. Callers see a normal return and must inspect
                // the job to learn of the failure.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, webExp);
                jobException = webExp;
                ILCException.HandleException(webExp);
                ILCLogging.HandleLogging("During load distribution web service communication exception thrown with posting: " + Name, LogMessageType.Error);
            }
            catch (MultiFactorAuthenticationException multiFactorAuthExp)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, multiFactorAuthExp);
                jobException = multiFactorAuthExp;
                ILCException.HandleException(multiFactorAuthExp);
                ILCLogging.HandleLogging("During load distribution MultiFactorAuthentication exception thrown with posting: " + Name, LogMessageType.Error);
            }
            catch (SessionExpiredException sessionExp)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, sessionExp);
                jobException = sessionExp;
                ILCException.HandleException(sessionExp);
                ILCLogging.HandleLogging("During load distribution session expired exception thrown with posting: " + Name, LogMessageType.Error);
            }
            catch (PermissionException pExp)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, pExp);
                jobException = pExp;
                ILCException.HandleException(pExp);
                ILCLogging.HandleLogging("During load distribution Permission exception thrown with posting: " + Name, LogMessageType.Error);
            }
            catch (Exception exp)
            {
                // Any other exception is logged and raised again to the caller, without updating
                // the job status or jobException.
                ILCException.HandleException(exp);
                ILCLogging.HandleLogging("Exception thrown when load distribution with posting: " + Name, LogMessageType.Error);
                throw exp;
            }
            ILCLogging.HandleLogging("Existing Method - Distribution.ProcessLoadDistributionJob at :" + System.DateTime.Now, LogMessageType.Verbose);
        }

        private void LogStorageDetails()
        {
            try
            {
                // Appends the storage path, the base directory and the SessionName environment
                // variable to postingLog, each on a new line. Any exception while reading them is
                // discarded, so building the log never stops the caller.
                postingLog = postingLog + Environment.NewLine + "Logging information: Storage path: " + BusinessConfiguration.GetDataStoragePath();
                postingLog = postingLog + Environment.NewLine + "Base directory path: " + AppDomain.CurrentDomain.BaseDirectory;
                postingLog = postingLog + Environment.NewLine + "Session name: " + Environment.GetEnvironmentVariable("SessionName");
            }
            catch (Exception)
            {

            }
        }

        //Task:4464
        private void ApplyCF(AbstractDocument doc, AbstractWorkspace workspace)
        {
            // Nothing is applied unless the distribution settings report custom fields as
            // available.
            if (DistributionSettings.IsCustomFieldsAvailable)
            {
                //Check whether any cf values are set
                bool IsCFModified = false;
                // Walks the active published document-type custom fields from the distribution
                // settings. Each editable one is written to the document, with a null value stored
                // as an empty string, and every call also passes the workspace's own active
                // published document-type fields.
                foreach (ICustomField parentCF in DistributionSettings.GetActivePublishedCustomFieldsForEdit(CustomFieldType.DOCUMENT_TYPE, true))
                {
                    if (parentCF.IsEditable)
                    {
                        doc.SetCustomFields(parentCF.FieldId, parentCF.FieldValue == null ? "" : parentCF.FieldValue, workspace.GetActivePublishedCustomFields(CustomFieldType.DOCUMENT_TYPE));
                        IsCFModified = true;
                    }

                    // Child fields are looked up for the parent's current value and are copied
                    // whether or not the parent itself was editable, again only those marked
                    // editable. For example, a non-editable parent with value "East" whose
                    // children for "East" are two editable fields writes those two children and
                    // sets the flag.
                    ICustomField[] childCFs = parentCF.GetChildrens(parentCF.FieldValue);
                    if (childCFs != null && childCFs.Length > 0)
                    {
                        foreach (ICustomField childCF in childCFs)
                        {
                            if (childCF.IsEditable)
                            {
                                doc.SetCustomFields(childCF.FieldId, childCF.FieldValue == null ? "" : childCF.FieldValue, workspace.GetActivePublishedCustomFields(CustomFieldType.DOCUMENT_TYPE));
                                IsCFModified = true;
                            }
                        }
                    }
                }

                // The document is flagged CUSTOMFIELD_MODIFIED only if at least one field was
                // written; if none were editable, its status is left as it was.
                if (IsCFModified)
                    doc.setStatus(ChangeStatus.CUSTOMFIELD_MODIFIED); //When updating custom field values mark the cf status as modified

            }
        }

        private void CreateGroups(AbstractWorkspace workspace)
        {
            // A null or empty DistributionItems array makes this method a no-op.
            if (DistributionItems != null && DistributionItems.Length > 0)
            {
                foreach (DistributionItem item in DistributionItems)
                {
                    // A group is created only when all of these hold: the item names a group, no
                    // group of that name exists in the workspace identified by workspaceId, the
                    // settings allow group creation, this item has not already created the group,
                    // and item-level rather than folder permissions apply. newGroupCreated keeps a
                    // second call from creating the same group again.
                    if (!string.IsNullOrEmpty(item.GroupName) && !WSBHelper.IsWorkspaceGroupExist(item.GroupName, workspaceId) && DistributionSettings.IsCreateGroup && !item.newGroupCreated && !item.ApplyFolderPermissions && item.ApplyPermissions)
                    {
                        // The item's group name is set both as the group's Name and in the
                        // GroupDetails that are sent to the server.
                        WorkspaceUserGroup workspaceGroup = workspace.ObjectFactory.createWorksapceGroup(workspace);
                        workspaceGroup.Name = item.GroupName;
                        workspaceGroup.GroupDetails.GroupName = item.GroupName;
                        // Arc-enabled workspaces get WORKSPACE groups with FtsEnabled "F"; other
                        // workspaces get PRIVATE groups with FtsEnabled null.
                        if (workspace.ArcEnabled)
                        {
                            workspaceGroup.FtsEnabled = "F";
                            workspaceGroup.GroupType = "WORKSPACE";
                        }
                        else
                        {
                            workspaceGroup.FtsEnabled = null;
                            workspaceGroup.GroupType = "PRIVATE";
                        }
                        try
                        {
                            // Only GroupDetails is passed to CreateWorkspaceGroup. A failure is
                            // logged and swallowed and newGroupCreated stays false, so the
                            // remaining items are still processed and a later call will try this
                            // item again.
                            workspace.CreateWorkspaceGroup(workspaceGroup.GroupDetails);
                            item.newGroupCreated = true;
                        }
                        catch (Exception exp)
                        {
                            ILCException.HandleException(exp);
                        }
                    }
                }
            }
        }

        private void UpdateDistributionSettingValues()
        {
            if (this.distributionSettings != null)
            {
                // When the user may not choose ApplyPermissions or AssignPermissionsOnExecution,
                // that flag is forced to true if it is off. Flags the user is allowed to choose
                // are left untouched.
                if (!this.distributionSettings.CanApplyPermissions && !distributionSettings.ApplyPermissions)
                    this.distributionSettings.ApplyPermissions = true;

                if (!this.distributionSettings.CanAssignPermissionsOnExecution && !distributionSettings.AssignPermissionsOnExecution)
                    this.distributionSettings.AssignPermissionsOnExecution = true;

                // The settings are marked dirty even when neither flag changed.
                this.distributionSettings.MarkDirty();

            }
        }

        public IJob AlertActivation()
        {
            // The job receives this distribution before online, register and Process are called,
            // so Process can reach it through ActiveDistribution. The job is registered under this
            // distribution's workspace id, and the same object is returned so the caller can
            // follow its status.
            ActivateAlertJob locActivateAlertJob = new ActivateAlertJob();
            locActivateAlertJob.ActiveDistribution = this;

            locActivateAlertJob.online();
            locActivateAlertJob.register(this.Id.WorkspaceId);
            locActivateAlertJob.Process();

            return locActivateAlertJob;
        }

        /// <summary>
        /// Activates alerts for successful posting operation
        /// </summary>
        /// <returns></returns>
        public WSBResponse ProcessAlertActivation()
        {
            // Progress stays at 25 through every intermediate step and reaches 100 only on
            // completion or in a failure path.
            CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ActivatingAlert"), 25, ProcessingStatus.INPROCESS);
            ILCLogging.HandleLogging("Entering Method - Distribution.AlertActivation at :" + System.DateTime.Now, LogMessageType.Verbose);

            // isAnyFailure collects per-item send failures. The response starts empty and is set
            // to SUCCESS or EXCEPTION along the paths below.
            bool isAnyFailure = false;
            WSBResponse response = new WSBResponse();
            try
            {
                //load distribution and populated all distribution meta data related to that
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.INPROCESS);
                LoadDistribution();
                List<ServerReport> resultReport = new List<ServerReport>();

                // Status becomes PROCESSING and is saved as a draft before any server work. If the
                // run ends with Status still PROCESSING, the finally block turns it into a
                // failure.
                Status = DistributionStatus.PROCESSING;
                CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.INPROCESS);
                SaveAsDraft(false);

                AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
                //loading of workspace object and setting session for cloned distribution objects
                CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ActivatingAlert"), 25, ProcessingStatus.INPROCESS);

                // The workspace is dropped from the cache and reloaded. Non-Arc workspaces are
                // fetched again from the server, while Arc workspaces only have their settings
                // reset and reloaded.
                if (workspace != null)
                {
                    workspace.RemoveWorkspaceFromCache();
                }
                if (!workspace.ArcEnabled)
                {
                    workspace.RetrieveWorkspaceFromServer();
                }
                else
                {
                    workspace.ResetWorkSpaceSettingLoad();
                    workspace.GetWorkspaceSettings();
                }
                ICommunicator communicator = workspace.getCommunicator();

                // When a communicator is available, the multi-factor entry is fetched and the
                // workspace agreement for the workspace's ILuri is accepted before any folder,
                // document or alert calls.
                if (communicator != null)
                {
                    workspace.GetMultiFactorEntry();
                    communicator.acceptWorkspaceAgreement(workspace.ILuri);
                }

                // Status was set to PROCESSING just above, so the else branch is reached only if a
                // step in between changed it to something other than ALERT_START.
                if (Status == DistributionStatus.ALERT_START || Status == DistributionStatus.PROCESSING)
                {
                    //Get all distribution item metadata from file split website using Folder ID
                    List<DistributionItem> documentEligibleForAlert = new List<DistributionItem>();
                    List<string> folderIDs = new List<string>();

                    if (distributionItems != null && workspace.ArcEnabled)
                    {
                        // In Arc workspaces, the folder ids of all items that have a documentId
                        // are collected and de-duplicated, then the folders and the documents in
                        // those folders are loaded. For example, items in folders f1, f1 and f2,
                        // plus one item with no documentId, give the list f1, f2.
                        folderIDs = distributionItems.Where(originalItem => !String.IsNullOrEmpty(originalItem.documentId)).Select(originalItem => originalItem.folderId).ToList();
                        if (folderIDs != null && folderIDs.Count() > 0)
                        {
                            workspace.GetOnlyFolders(true);
                            folderIDs = folderIDs.Distinct().ToList();
                            workspace.RetrieveDocumentsBySmartFilters(folderIDs, true);

                            // A folder or document load failure sets FolderDocumentLoadFailed and
                            // throws, as does an empty folder list. Both land in the general
                            // catch, which marks the whole activation failed.
                            if (workspace.FoldersLoadFailed || workspace.DocumentsLoadFailed)
                            {
                                FolderDocumentLoadFailed = true;
                                throw new Exception("FS Activating Alerts - Error fetching folder and document metadata from workspace");
                            }
                        }
                        else
                        {
                            throw new Exception("FS Activating Alerts - No folder IDs retrieved for processing");
                        }
                    }

                    //Doing only for successfully posted documents
                    foreach (DistributionItem item in distributionItems)
                    {
                        // An item counts as posted when it has a documentId in an Arc workspace,
                        // or a publicationId otherwise. Items without one get no alert and keep
                        // their current status.
                        if (workspace.ArcEnabled)
                        {
                            if (!string.IsNullOrEmpty(item.documentId))
                                documentEligibleForAlert.Add(item);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(item.publicationId))
                                documentEligibleForAlert.Add(item);
                        }
                    }
                    // The user list is made non-null and the group list is cleared before both are
                    // loaded again, so GetWorkspaceGroups starts from no groups.
                    if (workspace.workspaceUsers == null)
                    {
                        workspace.workspaceUsers = new List<AbstractWorkspaceUser>();
                    }
                    if (workspace.workspaceGroups != null)
                    {
                        workspace.workspaceGroups = null;
                    }
                    workspace.GetWorkspaceUsers();
                    workspace.GetWorkspaceGroups(true);

                    // With no eligible items, the method throws, which through the general catch
                    // marks the distribution and every item failed.
                    if (documentEligibleForAlert.Count > 0)
                    {
                        //if FWP is enabled only need to fetch content permissions
                        if (Context.currentContext.User.IsFileSplitMode() && workspace.GetWorkspaceSettings().FolderPermissioningEnabled)
                        {
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_RetrievingPermissions"), 25, ProcessingStatus.INPROCESS);

                            // Api has timeout issue because of that raising issue for workspaces more then 5000, Adding bypass
                            if (workspace.CanFetchContentPermissions())
                            {
                                // Content permissions are loaded for the whole workspace once,
                                // before the per-item loop reads each document's group
                                // permissions.
                                communicator.GetWorkspaceContentPermissions(workspace);
                            }
                        }

                        // alertList gathers the alerts for all eligible items so they can be sent
                        // together in a single call.
                        List<ILAlert> alertList = new List<ILAlert>();

                        foreach (DistributionItem item in documentEligibleForAlert)
                        {
                            // Only items set to IMMEDIATE alerts that have not yet been sent are
                            // turned into alerts. The status loop further down uses the same test,
                            // so items skipped here keep their previous state.
                            if (item.SendAlert == SendAlertType.IMMEDIATE && !item.AlertSend)
                            {
                                // A missing subject is filled from the new-document subject
                                // resource, using the item's file name and workspace name, and the
                                // result is kept on the item.
                                if (String.IsNullOrEmpty(item.Subject))
                                    item.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), item.FileName, item.WorkspaceName);

                                // The content is looked up by documentId in both workspace modes.
                                // If no document comes back, the item produces no alerts, not even
                                // the copy to the current user.
                                AbstractDocument documentContentBO = workspace.GetContentAsBusinessObject(item.documentId) as AbstractDocument;

                                if (documentContentBO != null)
                                {
                                    // With folder permissioning on, recipients come from the
                                    // document's own group permissions: one alert per permission
                                    // whose SeeAllowed is not NONE, provided the item's group
                                    // exists in the item's workspace. For example, three
                                    // permissions of which two are not NONE give two alerts, each
                                    // addressed to that permission's group rather than the item's
                                    // group.
                                    if (workspace.GetWorkspaceSettings().FolderPermissioningEnabled)
                                    {
                                        IGroupPermission[] contentGroupPermissionList = documentContentBO.GetGroupPermissions();

                                        if (contentGroupPermissionList != null && contentGroupPermissionList.Length > 0)
                                        {
                                            foreach (var resultPermission in contentGroupPermissionList)
                                            {
                                                if (WSBHelper.IsWorkspaceGroupExist(item.GroupName, item.WorkspaceId) && resultPermission.SeeAllowed != PermissionApplied.NONE)
                                                {
                                                    ILAlert alert = new ILAlert();
                                                    alert.GroupId = ((IUserGroup)resultPermission.WorkspaceUserGroup).CurrentID;
                                                    alert.GroupName = resultPermission.WorkspaceUserGroup.GroupDetails.GroupName;
                                                    alert.WorkspaceName = workspace.ILname;
                                                    alert.OverridePreferenceImmediateAlert = item.OverridePreferenceImmediateAlert;
                                                    alert.IsDefaultMessage = item.IsDefaultMessage;
                                                    alert.IsDefaultSubject = item.IsDefaultSubject;

                                                    // Arc alerts use the item's subject and message and
                                                    // list the document as the file name plus ".pdf".
                                                    // The event is UPDATE_EVENT only when a matching
                                                    // document was found and replaced, otherwise
                                                    // CREATE_EVENT.
                                                    if (workspace.ArcEnabled)
                                                    {
                                                        alert.WorkspaceURI = workspace.getWorkSpaceID();
                                                        alert.GroupType = "WORKSPACE";
                                                        alert.RecipientType = "WORKSPACEGROUP";
                                                        alert.Subject = CommonUtilities.TruncateAlertSubject(item.Subject);
                                                        alert.Body = item.Message;
                                                        alert.DocumentList.Add(item.documentId, item.FileName + ".pdf");

                                                        if (item.MatchingDocumentFound && item.ReplaceExistingDocument)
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
                                                        // Non-Arc alerts use the shared subject and body
                                                        // resources, each with a leading space, and list the
                                                        // publication by id and title. They report "create"
                                                        // for a newly created publication and "update"
                                                        // otherwise.
                                                        alert.WorkspaceURI = workspace.ILuri;
                                                        alert.GroupType = "PRIVATE";
                                                        alert.Subject = CommonUtilities.TruncateAlertSubject(" " + ILResources.GetString("Alert_Subject"));
                                                        alert.Body = " " + ILResources.GetString("Alert_Body");
                                                        alert.PublicationList.Add(item.publicationId, item.PublicationTitle);
                                                        if (item.newPublicationCreated)
                                                        {
                                                            alert.EventType = "create";
                                                        }
                                                        else
                                                        {
                                                            alert.EventType = "update";
                                                        }
                                                    }
                                                    alertList.Add(alert);
                                                }
                                            }
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(item.groupId) && WSBHelper.IsWorkspaceGroupExist(item.GroupName, item.WorkspaceId))
                                    {
                                        ILAlert alert = new ILAlert();
                                        alert.GroupId = item.groupId;
                                        alert.GroupName = item.GroupName;
                                        alert.WorkspaceName = workspace.ILname;
                                        alert.OverridePreferenceImmediateAlert = item.OverridePreferenceImmediateAlert;
                                        alert.IsDefaultMessage = item.IsDefaultMessage;
                                        alert.IsDefaultSubject = item.IsDefaultSubject;
                                        if (workspace.ArcEnabled)
                                        {
                                            alert.WorkspaceURI = workspace.getWorkSpaceID();
                                            alert.GroupType = "WORKSPACE";
                                            alert.RecipientType = "WORKSPACEGROUP";
                                            alert.Subject = CommonUtilities.TruncateAlertSubject(item.Subject);
                                            alert.Body = item.Message;
                                            alert.DocumentList.Add(item.documentId, item.FileName + ".pdf");
                                            if (item.MatchingDocumentFound && item.ReplaceExistingDocument)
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
                                            alert.WorkspaceURI = workspace.ILuri;
                                            alert.GroupType = "PRIVATE";
                                            alert.Subject = CommonUtilities.TruncateAlertSubject(" " + ILResources.GetString("Alert_Subject"));
                                            alert.Body = " " + ILResources.GetString("Alert_Body");
                                            alert.PublicationList.Add(item.publicationId, item.PublicationTitle);
                                            if (item.newPublicationCreated)
                                            {
                                                alert.EventType = "create";
                                            }
                                            else
                                            {
                                                alert.EventType = "update";
                                            }
                                        }
                                        alertList.Add(alert);
                                    }
                                    // The copy to the current user is added whenever that user is
                                    // found in the workspace. Only in Arc workspaces does it get a
                                    // URI, subject, body, document and event type, with recipient
                                    // type WORKSPACEUSER and no group fields.
                                    if (item.SendMeAlertCopy)
                                    {
                                        IWorkspaceUser workspaceuser = workspace.GetWorkspaceUser(Context.currentContext.User.Name);
                                        if (workspaceuser != null)
                                        {
                                            ILAlert alert = new ILAlert();
                                            alert.UserId = workspaceuser.CurrentId;
                                            alert.FirstName = workspaceuser.UserDetails.FirstName;
                                            alert.LastName = workspaceuser.UserDetails.LastName;
                                            alert.WorkspaceName = workspace.ILname;
                                            alert.OverridePreferenceImmediateAlert = item.OverridePreferenceImmediateAlert;
                                            alert.IsDefaultMessage = item.IsDefaultMessage;
                                            alert.IsDefaultSubject = item.IsDefaultSubject;
                                            if (workspace.ArcEnabled)
                                            {
                                                alert.WorkspaceURI = workspace.getWorkSpaceID();
                                                alert.RecipientType = "WORKSPACEUSER";
                                                alert.Subject = CommonUtilities.TruncateAlertSubject(item.Subject);
                                                alert.Body = item.Message;
                                                alert.DocumentList.Add(item.documentId, item.FileName + ".pdf");
                                                if (item.MatchingDocumentFound && item.ReplaceExistingDocument)
                                                {
                                                    alert.EventType = "UPDATE_EVENT";
                                                }
                                                else
                                                {
                                                    alert.EventType = "CREATE_EVENT";
                                                }
                                            }
                                            alertList.Add(alert);
                                        }
                                    }
                                }
                            }
                        }

                        List<String> pairIds = null;
                        //alert sending
                        try
                        {
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_SendingAlerts"), 25, ProcessingStatus.INPROCESS);
                            // All alerts go out in one SendAlert call, and the returned reports
                            // are kept for the status pass below.
                            resultReport = workspace.getCommunicator().SendAlert(alertList);
                        }
                        catch (PermissionException pexp)
                        {
                            // If sending fails, one error report is added per alert, so the report
                            // list still holds one entry for each alert, and the exception is
                            // logged once per alert. For example, four alerts and a
                            // PermissionException give four reports with code
                            // FileSplit_FailedSendAlertPermissionIssue.
                            foreach (ILAlert alert in alertList)
                            {
                                ILCException.HandleException(pexp, LogMessageType.Error);
                                ServerReport report = new ServerReport();
                                report.ErrorCode = "FileSplit_FailedSendAlertPermissionIssue";
                                resultReport.Add(report);
                            }
                        }
                        catch (Exception exp)
                        {
                            // Any other send failure is handled the same way, using the general
                            // FileSplit_FailedSendAlert code.
                            foreach (ILAlert alert in alertList)
                            {
                                ILCException.HandleException(exp, LogMessageType.Error);
                                ServerReport report = new ServerReport();
                                report.ErrorCode = "FileSplit_FailedSendAlert";
                                resultReport.Add(report);
                            }
                        }

                        //update distribution item final status
                        int counter = 0;
                        foreach (DistributionItem item in documentEligibleForAlert)
                        {
                            if (item.SendAlert == SendAlertType.IMMEDIATE && !item.AlertSend)
                            {
                                // Each item is set to SUCCESS with AlertSend true, or to FAILED
                                // with an error message and AlertSend false, according to
                                // IsSuccessfulAlertActivation over the reports and alerts. Because
                                // only unsent items are processed, AlertSend true keeps the item
                                // out of any later run.
                                if (IsSuccessfulAlertActivation(item, resultReport, alertList, workspace.ArcEnabled, pairIds))
                                {
                                    item.AlertSend = true;
                                    item.Status = DistributionItemStatus.SUCCESS;
                                    item.MarkDirty();
                                }
                                else
                                {
                                    isAnyFailure = true;
                                    item.AlertSend = false;
                                    item.AddErrorMessage(ILResources.GetString("FileSplit_FailedSendAlert"));
                                    item.Status = DistributionItemStatus.FAILED;
                                    item.MarkDirty();
                                }
                                counter++;
                            }
                        }

                        // The response is SUCCESS and the status ALERT_SUCCESS even when some
                        // items failed. Partial failure shows only through isAnyError and the
                        // items' own statuses.
                        response.MainResponse = Response.SUCCESS;
                        if (isAnyFailure)
                            this.isAnyError = isAnyFailure;

                        this.status = DistributionStatus.ALERT_SUCCESS;
                        CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.INPROCESS);
                        SaveAsDraft(false);

                        MarkDirty();
                    }
                    else
                    {
                        throw new Exception("FS Activating Alerts - no distribution items to process");
                    }
                }
                else
                {
                    // A wrong starting status sets the EXCEPTION response and then throws into the
                    // general catch, which marks everything failed.
                    response.MainResponse = Response.EXCEPTION;
                    throw new Exception("FS Activating Alerts - Distribution status not set for processing - " + status.ToString());
                }
                CurrentJob.UpdateStatus(ILResources.GetString("DistributionItemStatus_SuccessfulAlertActivation"), 100, ProcessingStatus.COMPLETED);
            }
            catch (WebServiceCommunicationException webExp)
            {
                // The four specific exceptions are recorded on the job and logged, and Status is
                // not changed here. If it is still PROCESSING, the finally block marks the
                // distribution and its items failed.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, webExp);
                jobException = webExp;
                ILCException.HandleException(webExp);
                ILCLogging.HandleLogging("During alert activation web service communication exception thrown with posting: " + Name, LogMessageType.Error);
            }
            catch (MultiFactorAuthenticationException multiFactorAuthExp)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, multiFactorAuthExp);
                jobException = multiFactorAuthExp;
                ILCException.HandleException(multiFactorAuthExp);
                ILCLogging.HandleLogging("During alert activation MultiFactorAuthentication exception thrown with posting: " + Name, LogMessageType.Error);
            }
            catch (SessionExpiredException sessionExp)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, sessionExp);
                jobException = sessionExp;
                ILCException.HandleException(sessionExp);
                ILCLogging.HandleLogging("During alert activation session expired exception thrown with posting: " + Name, LogMessageType.Error);
            }
            catch (PermissionException pExp)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, pExp);
                jobException = pExp;
                ILCException.HandleException(pExp);
                ILCLogging.HandleLogging("During alert activation Permission exception thrown with posting: " + Name, LogMessageType.Error);
            }
            catch (Exception exp)
            {
                // Every other exception marks everything failed at once, including those thrown
                // above for load failures, missing items or a wrong status. The exception text is
                // stored in jobException as an ILCBaseApplicationException.
                response.MainResponse = Response.EXCEPTION;
                SetActivateAlertsFailed();
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, exp);
                jobException = new ILCBaseApplicationException(exp.ToString());
                ILCException.HandleException(exp);
                ILCLogging.HandleLogging("Exception thrown when activating alert with posting: " + Name, LogMessageType.Error);
            }
            finally
            {
                // A run that leaves Status at PROCESSING is treated as failed, whichever path it
                // took. After the general catch, SetActivateAlertsFailed has already set Status to
                // FAILED, so this block is skipped there.
                if (this.Status == DistributionStatus.PROCESSING)
                {
                    response.MainResponse = Response.EXCEPTION;
                    SetActivateAlertsFailed();
                    Exception exp = new Exception("FS Activaging Alerts - Failed to Activate Alerts - Status not updated");
                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.FAILED, null, exp);
                    jobException = new ILCBaseApplicationException(exp.ToString());
                }
            }
            ILCLogging.HandleLogging("Existing Method - Distribution.AlertActivation at :" + System.DateTime.Now, LogMessageType.Verbose);
            return response;
        }

        private void SetActivateAlertsFailed()
        {
            // Marks the distribution FAILED at the POST stage with isAnyError set. Each item is
            // then set FAILED with the alert-activation message and has its HasChanges flag
            // cleared.
            this.Status = DistributionStatus.FAILED;
            this.stage = DistributionStage.POST;
            this.isAnyError = true;

            if (this.distributionItems != null && this.distributionItems.Count > 0)
            {
                foreach (DistributionItem item in this.distributionItems)
                {
                    item.HasChanges = false;
                    item.Status = DistributionItemStatus.FAILED;
                    item.AddErrorMessage(ILResources.GetString("Filesplit_AlertActivationFailed"));
                }
            }

            // The draft is saved and the distribution and current user are marked dirty. Status is
            // then set to FAILED again before a second save.
            SaveAsDraft(false);
            MarkDirty();

            Context.currentContext.User.MarkDirty();
            this.Status = DistributionStatus.FAILED;
            SaveAsDraft(false);

        }

        //Task:4632 Rollback all activity
        public IJob RollBack()
        {
            // Follows the same sequence as AlertActivation: attach the distribution, bring the job
            // online, register it under the workspace id, process it and return it.
            RollbackPostingJob locRollbackPosting = new RollbackPostingJob();
            locRollbackPosting.ActiveDistribution = this;

            locRollbackPosting.online();
            locRollbackPosting.register(this.Id.WorkspaceId);
            locRollbackPosting.Process();
            return locRollbackPosting;
        }
        #region Alert Report - Phase 2

        public IJob DocumentAlertStatusReport()
        {
            // Uses the same attach, online, register and process sequence for the document alert
            // status report job.
            DocumentAlertStatusReportJob alertReport = new DocumentAlertStatusReportJob();
            alertReport.ActiveDistribution = this;
            alertReport.online();
            alertReport.register(this.Id.WorkspaceId);
            alertReport.Process();
            return alertReport;
        }

        #endregion
    }
}
