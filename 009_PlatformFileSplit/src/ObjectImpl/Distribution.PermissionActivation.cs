/*
 * Runs the permission-activation and alert phase of a distribution whose items already point at
 * documents in a workspace. ProcessPermissionActivation loads the distribution, marks it
 * ActivatingPermissions, saves a draft, refreshes the workspace with its folders, documents, users
 * and groups, and then picks the items that still need permissions or an alert. For each picked
 * item it either clears the document's group permissions or assigns the item's group, pushes the
 * permissions to the server and records success or failure on the item. It then builds alerts,
 * sends them in one call and matches the returned reports back to items through
 * IsSuccessfulAlertActivation. Progress is reported through currentJob, which must be set before
 * the call, and a caught failure or a status left at ActivatingPermissions is turned into a failed
 * distribution by SetPermissionActivationFailed.
 */
using System;
using System.Data.SQLite;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform;
using Lanvivio.Common.WSBMessage;
using Lanvivio.Common.WSBMessage.Message;
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities.Platform;
using System.Linq;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl.Jobs;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// class abstracting a Distribution object that contains a set of document transfers to be
    /// performed between various SPs of a workspace and a workspace. This object will control the
    /// document transfer functionality.
    /// </summary>
    [Serializable]
    public class Distribution : AbstractFileSplitBusinessObject, Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution
    {
        /// <summary>
        /// Backing field for Name; the value appears in the log lines written when permission
        /// activation throws, so failures can be tied to a posting.
        /// </summary>
        internal string name;

        /// <summary>
        /// Id of the workspace the distribution posts into; it is used to fetch the workspace from
        /// the current user and to check whether a named group still exists.
        /// </summary>
        internal string workspaceId;

        /// <summary>
        /// Set to true only when loading folders or documents by smart filters fails during
        /// permission activation, just before the method aborts with an exception.
        /// </summary>
        public bool FolderDocumentLoadFailed { get; set; }

        /// <summary>
        /// Variable to hold the entire distribution items
        /// </summary>
        private List<DistributionItem> distributionItems = null;

        /// <summary>
        /// Holds the current stage of the distribution instance
        /// </summary>
        private DistributionStage stage = DistributionStage.Created;

        /// <summary>
        /// variable to store job
        /// </summary>
        private AbstractJob currentJob;

        /// <summary>
        ///  bool value to hold is error
        /// </summary>
        private bool isAnyError = false;

        /// <summary>
        /// Holds the current progress of the distribution instance
        /// </summary>
        private DistributionStatus status = DistributionStatus.None;

        /// <summary>
        /// Variable to hold reference of the job exception
        /// </summary>
        public ILCBaseApplicationException jobException;

        /// <summary>
        /// Gets or sets current job associated with the revered start.
        /// </summary>
        /// <value>Background job.</value>
        public AbstractJob CurrentJob
        {
            get { return this.currentJob; }
            set { this.currentJob = value; }
        }

        /// <summary>
        /// Gets or sets the name of the distribution instance
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Gets or sets the name of the workspace.
        /// </summary>
        /// <value>Workspace name</value>
        public string WorkspaceName { get; set; }

        /// <summary>
        /// Public view of the status field; ProcessPermissionActivation sets it to
        /// ActivatingPermissions on entry, and the finally block treats that value still being
        /// present at exit as an unfinished run.
        /// </summary>
        public DistributionStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
        /// <summary>
        /// This method process permission activation of distribution
        /// </summary>
        /// <returns>Returns the WSB response</returns>
        public WSBResponse ProcessPermissionActivation()
        {
            // currentJob is dereferenced before the try block, so it must be assigned before this
            // method runs; a null job throws here and none of the failure handling below applies.
            // Progress stays at 25 for every step until the final update to 100.
            currentJob.UpdateStatus(ILResources.ILResources.GetString("DistributionStatus_ActivatingPermissions"), 25, ProcessingStatus.Pending);
            ILCLogging.HandleLogging("Entering Method - Distribution.ProcessPermissionActivation at :" + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            bool isAnyPermissionActivationFailed = false;
            WSBResponse response = new WSBResponse();
            AbstractWorkspace ws = null;
            try
            {
                currentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.Pending);
                // LoadDistribution runs before the status change so that the items and settings it
                // loads are in place before the status is overwritten below.
                LoadDistribution();
                // Filled by the alert send further down, or with one error report per alert when
                // that send throws, so its positions line up with alertList.
                List<ServerReport> serverReports = new List<ServerReport>();
                Status = DistributionStatus.ActivatingPermissions;
                currentJob.UpdateStatus(ILResources.ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.Pending);
                // Persists the ActivatingPermissions status before any server work, so an
                // interrupted run leaves a draft that shows the distribution mid-activation.
                SaveAsDraft(false);
                currentJob.UpdateStatus(ILResources.ILResources.GetString("DistributionStatus_ActivatingPermissions"), 25, ProcessingStatus.Pending);
                ws = (AbstractWorkspace)Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
                if (ws == null)
                {
                    throw new NullReferenceException("Distribution Workspace Not Found - WorkspaceID = " + workspaceId);
                }
                // The cached workspace is dropped first so that the objects read below come from a
                // fresh load; workspaces without ArcEnabled are also re-read from the server here.
                ws.RemoveWorkspaceFromCache();
                if (!ws.ArcEnabled)
                {
                    ws.RetrieveWorkspaceFromServer();
                }
                ICommunicator wsCommunicator = ws.getCommunicator();
                // The multi-factor entry is fetched before the workspace agreement is accepted,
                // and both steps run only when the workspace has a communicator.
                if (wsCommunicator != null)
                {
                    ws.GetMultiFactorEntry(null, null, null);
                    wsCommunicator.acceptWorkspaceAgreement(ws.ILuri);
                }
                List<String> folderIds = new List<String>();
                // Any other status ends in the exception at the bottom of this branch, which the
                // general catch turns into a failed distribution.
                if (Status == DistributionStatus.ExecutedPermissionsPending || Status == DistributionStatus.ActivatingPermissions)
                {
                    List<DistributionItem> distributionItemToActivatePermission = new List<DistributionItem>();
                    // The folder and document load only happens for ArcEnabled workspaces. Without
                    // ArcEnabled the selection loop below picks nothing, so the run ends in the
                    // "no pending posting item" exception.
                    if (distributionItems != null && ws.ArcEnabled)
                    {
                        if (Lanvivio.Platform.Context.currentContext.User.IsFileSplitMode())
                        {
                            // Takes the folder of every item that has a document id. For example
                            // items in folders F1, F1 and F2 give three ids, which Distinct below
                            // reduces to F1 and F2 before documents are fetched.
                            folderIds = distributionItems.Where(originalItem => !string.IsNullOrEmpty(originalItem.documentId)).Select(originalItem => originalItem.folderId).ToList();
                            if (folderIds != null && folderIds.Count() > 0)
                            {
                                // Folders are loaded before documents are requested by smart
                                // filters; if either load reports failure the run is aborted,
                                // since later lookups by document id would not find the content.
                                ws.GetOnlyFolders(true);
                                folderIds = folderIds.Distinct().ToList();
                                ws.RetrieveDocumentsBySmartFilters(folderIds, true);
                                if (ws.FoldersLoadFailed || ws.DocumentsLoadFailed)
                                {
                                    FolderDocumentLoadFailed = true;
                                    throw new Exception("FS Activating Permissions - Failed to load documents and/or folders for workspace");
                                }
                            }
                            else
                            {
                                throw new Exception("FS Activating Permissions - Failed to activate permissions as no document or folder ids found");
                            }
                        }
                        else
                        {
                            // The run depends on the file split mode being active on the current
                            // user; if it is not, this exception is caught below and the
                            // distribution is marked failed.
                            throw new Exception("FS Activating Permissions - Failed to activate permissions as filesplit screen is closed before application get filtered documents from lanvivio platform.");
                        }
                    }
                    // An item is picked when it has a document id and either still needs
                    // permissions that were not deferred to execution, or wants an alert posted on
                    // execution that has not been sent. Items picked only for the alert skip the
                    // permission loop but still go through the alert loop.
                    foreach (DistributionItem distributionItem in distributionItems)
                    {
                        if (ws.ArcEnabled && !string.IsNullOrEmpty(distributionItem.documentId))
                        {
                            if (!distributionItem.AssignPermissionsOnExecution && !distributionItem.PermissionsActivated)
                            {
                                distributionItemToActivatePermission.Add(distributionItem);
                            }
                            else if (distributionItem.SendAlert == SendAlertType.PostOnExecution && !distributionItem.AlertSend)
                            {
                                distributionItemToActivatePermission.Add(distributionItem);
                            }
                        }
                    }

                    // The users list is made non-null and the cached group list is set to null, so
                    // the two calls below start from empty state before group assignment and user
                    // lookups rely on them.
                    if (ws.workspaceUsers == null)
                    {
                        ws.workspaceUsers = new List<AbstractWorkspaceUser>();
                    }
                    if (ws.workspaceGroups != null)
                    {
                        ws.workspaceGroups = null;
                    }
                    ws.GetWorkspaceUsers();
                    ws.GetWorkspaceGroups(true);

                    if (distributionItemToActivatePermission.Count > 0)
                    {
                        if (Lanvivio.Platform.Context.currentContext.User.IsFileSplitMode())
                        {
                            // Content permissions are fetched only when folder permissioning is
                            // on, because only then does the per-document logic below read or
                            // clear group permissions that depend on folder settings.
                            if (ws.GetWorkspaceSettings().FolderPermissioningEnabled)
                            {
                                currentJob.UpdateStatus(ILResources.ILResources.GetString("FS_RetrievingPermissions"), 25, ProcessingStatus.Pending);
                                if (ws.CanFetchContentPermissions())
                                {
                                    wsCommunicator.GetWorkspaceContentPermissions(ws);
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("Failed to activate permissions as filesplit screen is closed.");
                        }

                        // counter only advances when the server accepts an item, so the progress
                        // text counts successes. With three items where the first fails, the
                        // second still shows "1 of 3".
                        int totalCount = distributionItemToActivatePermission.Count;
                        int counter = 1;

                        foreach (DistributionItem distributionItem in distributionItemToActivatePermission)
                        {
                            // Repeats the first selection rule, so items picked only for their
                            // alert are skipped in this loop.
                            if (!distributionItem.AssignPermissionsOnExecution && !distributionItem.PermissionsActivated)
                            {
                                try
                                {
                                    // A missing document is reported to the user as a deleted file
                                    // in the else branch below.
                                    AbstractDocument document = ws.GetContentAsBusinessObject(distributionItem.documentId) as AbstractDocument;
                                    if (document != null)
                                    {
                                        // With folder permissioning on, an item that either does
                                        // not apply its own permissions or applies folder
                                        // permissions gets its group permission list emptied and
                                        // marked UPDATED; it is then sent to the server without a
                                        // group assignment. Every other item goes through the
                                        // group assignment branch.
                                        bool isFolderInherited = true;
                                        if (ws.GetWorkspaceSettings().FolderPermissioningEnabled)
                                        {
                                            if (!distributionItem.ApplyPermissions || distributionItem.ApplyFolderPermissions)
                                            {
                                                if (document.GroupPermissionList == null)
                                                {
                                                    document.GroupPermissionList = new List<GroupPermission>();
                                                }
                                                document.GroupPermissionList.Clear();
                                                document.setStatus(ChangeStatus.UPDATED);
                                                isFolderInherited = false;
                                            }
                                        }
                                        if (isFolderInherited)
                                        {
                                            // Group assignment needs a group name; without one the
                                            // item is failed with the generic activation error and
                                            // the loop moves to the next item.
                                            if (!string.IsNullOrEmpty(distributionItem.GroupName))
                                            {
                                                List<AbstractContent> documentInstances = new List<AbstractContent>();
                                                documentInstances.Add(document);
                                                // AssignGroupPermissions fills the document's group
                                                // permissions from the item's group; an empty result
                                                // means the group could not be applied, which the
                                                // else branch turns into a failed item.
                                                AssignGroupPermissions(distributionItem, ws, documentInstances);
                                                IGroupPermission[] groupPermissions = document.GetGroupPermissions();
                                                if (groupPermissions != null && groupPermissions.Length > 0)
                                                {
                                                    foreach (IGroupPermission groupPermission in groupPermissions)
                                                    {
                                                        // A group permission whose group has no current id
                                                        // is created on the server first, using the name
                                                        // from its details, and the new id is written back
                                                        // to the group and to distributionItem.groupId. That
                                                        // groupId is what the alert loop uses when folder
                                                        // permissioning is off.
                                                        if (string.IsNullOrEmpty(groupPermission.WorkspaceUserGroup.CurrentID))
                                                        {
                                                            if (groupPermission.WorkspaceUserGroup.GroupDetails != null)
                                                            {
                                                                (groupPermission.WorkspaceUserGroup as AbstractUserGroup).Name = groupPermission.WorkspaceUserGroup.GroupDetails.GroupName;
                                                                (groupPermission.WorkspaceUserGroup as AbstractUserGroup).FtsEnabled = "F";
                                                                (groupPermission.WorkspaceUserGroup as AbstractUserGroup).GroupType = "WORKSPACE";
                                                            }
                                                            IWorkspaceUserGroup workspaceUserGroup = wsCommunicator.CreateWorkspaceGroup(groupPermission.WorkspaceUserGroup as AbstractUserGroup);
                                                            (groupPermission.WorkspaceUserGroup as AbstractUserGroup).CurrentID = workspaceUserGroup.CurrentID;
                                                            distributionItem.groupId = (groupPermission.WorkspaceUserGroup as AbstractUserGroup).CurrentID;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // An empty permission list is reported as a deleted
                                                    // group when the named group no longer exists in the
                                                    // workspace, and as the generic activation error
                                                    // otherwise.
                                                    if (!WSBHelper.IsWorkspaceGroupExist(distributionItem.GroupName, workspaceId))
                                                    {
                                                        distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_GroupDeletedPermissionFailed"));
                                                    }
                                                    else
                                                    {
                                                        distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                                    }
                                                    isAnyPermissionActivationFailed = true;
                                                    distributionItem.PermissionsActivated = false;
                                                    distributionItem.Status = DistributionItemStatus.FailedError;
                                                    distributionItem.MarkDirty();
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                ILCException.HandleException(new Exception("Filesplit Activate Permissions - No group name specified for activating permissions"));
                                                distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                                isAnyPermissionActivationFailed = true;
                                                distributionItem.PermissionsActivated = false;
                                                distributionItem.Status = DistributionItemStatus.FailedError;
                                                distributionItem.MarkDirty();
                                                continue;
                                            }
                                        }
                                        // Permissions are pushed one document at a time; a null
                                        // report counts as a failure just like a report whose
                                        // status is not PASSED.
                                        currentJob.UpdateStatus(string.Format(ILResources.ILResources.GetString("FS_AssigningPermissions"), counter, totalCount), 25, ProcessingStatus.Pending);
                                        ServerReport report = ws.getCommunicator().UpdateDocumentPermissions(document);
                                        if (report != null)
                                        {
                                            if (report.CommandStatus == SyncCommandStatus.PASSED)
                                            {
                                                distributionItem.Status = DistributionItemStatus.PermissionsActivated;
                                                distributionItem.PermissionsActivated = true;
                                                distributionItem.MarkDirty();
                                                counter++;
                                            }
                                            else
                                            {
                                                isAnyPermissionActivationFailed = true;
                                                distributionItem.PermissionsActivated = false;
                                                // Two specific error code and sub code pairs get
                                                // their own user messages; any other failed report
                                                // gets the generic activation error.
                                                if (report.ErrorCode == "401" && report.SubCode == "1-1-3")
                                                {
                                                    //file deleted in ws.
                                                    distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_FileDeleted"));
                                                }
                                                else
                                                if (report.ErrorCode == "400" && report.SubCode == "3-1")
                                                {
                                                    //group deleted.
                                                    distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_GroupDeletedPermissionFailed"));
                                                }
                                                else
                                                {
                                                    distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                                }
                                                distributionItem.Status = DistributionItemStatus.FailedError;
                                                distributionItem.MarkDirty();
                                            }
                                        }
                                        else
                                        {
                                            isAnyPermissionActivationFailed = true;
                                            distributionItem.PermissionsActivated = false;
                                            distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                            distributionItem.Status = DistributionItemStatus.FailedError;
                                            distributionItem.MarkDirty();
                                        }
                                    }
                                    else
                                    {
                                        isAnyPermissionActivationFailed = true;
                                        distributionItem.PermissionsActivated = false;
                                        distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_FileDeleted"));
                                        distributionItem.Status = DistributionItemStatus.FailedError;
                                        distributionItem.MarkDirty();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // An exception for one item is logged and recorded on that
                                    // item only, so the loop carries on with the remaining items.
                                    ILCException.HandleException(ex);
                                    isAnyPermissionActivationFailed = true;
                                    distributionItem.PermissionsActivated = false;
                                    distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                    distributionItem.Status = DistributionItemStatus.FailedError;
                                    distributionItem.MarkDirty();
                                }
                            }
                        }

                        //send alert on execution
                        var alertList = new List<ILAlert>();
                        // WillPostManually items are included here, but only if they were picked
                        // above, which needs either unactivated permissions or a PostOnExecution
                        // alert.
                        foreach (DistributionItem distributionItem in distributionItemToActivatePermission)
                        {
                            if (distributionItem.SendAlert == SendAlertType.WillPostManually || distributionItem.SendAlert == SendAlertType.PostOnExecution)
                            {
                                if (!distributionItem.AlertSend)
                                {
                                    // When no subject was entered, a default one is built from a
                                    // resource template, the file name and the workspace name, and
                                    // stored back on the item.
                                    if (String.IsNullOrEmpty(distributionItem.Subject))
                                    {
                                        distributionItem.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.ILResources.GetString("Alert_ARC_Subject_Create_Doc"), distributionItem.FileName, distributionItem.WorkspaceName);
                                    }
                                    AbstractDocument document = ws.GetContentAsBusinessObject(distributionItem.documentId) as AbstractDocument;
                                    if (document != null)
                                    {
                                        // With folder permissioning on, one alert is built for
                                        // every group permission on the document that allows
                                        // seeing it; groups with SeeAllowed NONE get no alert.
                                        if (ws.GetWorkspaceSettings().FolderPermissioningEnabled)
                                        {
                                            IGroupPermission[] groupPermissions = document.GetGroupPermissions();
                                            if (groupPermissions != null && groupPermissions.Length > 0)
                                            {
                                                foreach (IGroupPermission groupPermission in groupPermissions)
                                                {
                                                    if (groupPermission.SeeAllowed != PermissionApplied.NONE)
                                                    {
                                                        ILAlert alert = new ILAlert();
                                                        alert.GroupId = groupPermission.WorkspaceUserGroup.CurrentID;
                                                        alert.GroupName = groupPermission.WorkspaceUserGroup.GroupDetails.GroupName;
                                                        alert.WorkspaceName = ws.ILname;
                                                        alert.OverridePreferenceImmediateAlert = distributionItem.OverridePreferenceImmediateAlert;
                                                        alert.IsDefaultSubject = distributionItem.IsDefaultSubject;
                                                        alert.IsDefaultMessage = distributionItem.IsDefaultMessage;
                                                        if (ws.ArcEnabled)
                                                        {
                                                            // The recipient, subject, body, attached document
                                                            // and event type are only filled for ArcEnabled
                                                            // workspaces; the attached file name is the item's
                                                            // file name with ".pdf" added.
                                                            alert.WorkspaceURI = ws.getWorkSpaceID();
                                                            alert.GroupType = "WORKSPACE";
                                                            alert.RecipientType = "WORKSPACEGROUP";
                                                            alert.Subject = CommonUtilities.TruncateAlertSubject(distributionItem.Subject);
                                                            alert.Body = distributionItem.Message;
                                                            alert.DocumentList.Add(distributionItem.documentId, distributionItem.FileName + ".pdf");
                                                            // The alert is sent as an update only when a
                                                            // matching document was found and replaced; every
                                                            // other case is sent as a create event.
                                                            if (distributionItem.MatchingDocumentFound && distributionItem.ReplaceExistingDocument)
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
                                        else
                                        {
                                            // Without folder permissioning a single alert goes to
                                            // the item's groupId, which is filled when the group
                                            // was created during this run or already held by the
                                            // item. An item without a groupId gets no group alert.
                                            if (!string.IsNullOrEmpty(distributionItem.groupId))
                                            {
                                                ILAlert alert = new ILAlert();
                                                alert.GroupId = distributionItem.groupId;
                                                alert.GroupName = distributionItem.GroupName;
                                                alert.WorkspaceName = ws.ILname;
                                                alert.OverridePreferenceImmediateAlert = distributionItem.OverridePreferenceImmediateAlert;
                                                alert.IsDefaultSubject = distributionItem.IsDefaultSubject;
                                                alert.IsDefaultMessage = distributionItem.IsDefaultMessage;
                                                if (ws.ArcEnabled)
                                                {
                                                    alert.WorkspaceURI = ws.getWorkSpaceID();
                                                    alert.GroupType = "WORKSPACE";
                                                    alert.RecipientType = "WORKSPACEGROUP";
                                                    alert.Subject = CommonUtilities.TruncateAlertSubject(distributionItem.Subject);
                                                    alert.Body = distributionItem.Message;
                                                    alert.DocumentList.Add(distributionItem.documentId, distributionItem.FileName + ".pdf");
                                                    if (distributionItem.MatchingDocumentFound && distributionItem.ReplaceExistingDocument)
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
                                        // A copy for the current user is added only when that user
                                        // can be found among the workspace users loaded earlier.
                                        if (distributionItem.SendMeAlertCopy)
                                        {
                                            IWorkspaceUser workspaceUser = ws.GetWorkspaceUser(Lanvivio.Platform.Context.currentContext.User.Name);
                                            if (workspaceUser != null)
                                            {
                                                ILAlert alert = new ILAlert();
                                                alert.UserId = workspaceUser.CurrentId;
                                                alert.FirstName = workspaceUser.UserDetails.FirstName;
                                                alert.LastName = workspaceUser.UserDetails.LastName;
                                                alert.WorkspaceName = ws.ILname;
                                                alert.OverridePreferenceImmediateAlert = distributionItem.OverridePreferenceImmediateAlert;
                                                alert.IsDefaultMessage = distributionItem.IsDefaultMessage;
                                                alert.IsDefaultSubject = distributionItem.IsDefaultSubject;
                                                if (ws.ArcEnabled)
                                                {
                                                    alert.WorkspaceURI = ws.getWorkSpaceID();
                                                    alert.RecipientType = "WORKSPACEUSER";
                                                    alert.Subject = CommonUtilities.TruncateAlertSubject(distributionItem.Subject);
                                                    alert.Body = distributionItem.Message;
                                                    alert.DocumentList.Add(distributionItem.documentId, distributionItem.FileName + ".pdf");
                                                    if (distributionItem.MatchingDocumentFound && distributionItem.ReplaceExistingDocument)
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
                        }
                        // With no alerts built, this block is skipped and alert items keep
                        // AlertSend false without an error message.
                        if (alertList.Count > 0)
                        {
                            List<String> FailedAlertDocumentIds = null;
                            try
                            {
                                currentJob.UpdateStatus(ILResources.ILResources.GetString("FS_SendingAlerts"), 25, ProcessingStatus.Pending);
                                // All alerts are sent in one call and the returned reports are
                                // matched to alerts by position in IsSuccessfulAlertActivation.
                                serverReports = ws.getCommunicator().SendAlert(alertList);
                            }
                            catch (PermissionException exception)
                            {
                                // On a failed send, one report with an error code is added per
                                // alert, so position matching still works and every alert item
                                // ends as AlertSendFailed.
                                ILCException.HandleException(exception, LogMessageType.DirectToFile);
                                foreach (ILAlert alert in alertList)
                                {
                                    ServerReport report = new ServerReport();
                                    report.ErrorCode = "FileSplit_FailedSendAlertPermissionIssue";
                                    serverReports.Add(report);
                                }
                            }
                            catch (Exception exception)
                            {
                                ILCException.HandleException(exception, LogMessageType.DirectToFile);
                                foreach (ILAlert alert in alertList)
                                {
                                    ServerReport report = new ServerReport();
                                    report.ErrorCode = "FileSplit_FailedSendAlert";
                                    serverReports.Add(report);
                                }
                            }
                            foreach (DistributionItem distributionItem in distributionItemToActivatePermission)
                            {
                                if (distributionItem.SendAlert == SendAlertType.PostOnExecution || distributionItem.SendAlert == SendAlertType.WillPostManually)
                                {
                                    if (!distributionItem.AlertSend)
                                    {
                                        // FailedAlertDocumentIds is passed as null here, so only
                                        // the report matched to the item's document decides the
                                        // outcome.
                                        if (IsSuccessfulAlertActivation(distributionItem, serverReports, alertList, ws.ArcEnabled, FailedAlertDocumentIds))
                                        {
                                            distributionItem.AlertSend = true;
                                            distributionItem.Status = DistributionItemStatus.AlertSent;
                                            distributionItem.MarkDirty();
                                        }
                                        else
                                        {
                                            isAnyPermissionActivationFailed = true;
                                            distributionItem.AlertSend = false;
                                            distributionItem.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_FailedSendAlert"));
                                            distributionItem.Status = DistributionItemStatus.AlertSendFailed;
                                            distributionItem.MarkDirty();
                                        }
                                    }
                                }
                            }
                        }
                        if (ws != null)
                        {
                            // The local workspace objects and cache entry are cleared once
                            // activation and alerts are done, so the next use loads the workspace
                            // fresh.
                            ws.ClearWorkspaceObjects();
                            ws.DeleteLocalWorkspace();
                            ws.RemoveWorkspaceFromCache();
                        }
                        // The response is SUCCESS even when some items failed; per-item failures
                        // are only reflected in isAnyError and in each item's status and messages.
                        response.MainResponse = Response.SUCCESS;
                        if (isAnyPermissionActivationFailed)
                        {
                            isAnyError = isAnyPermissionActivationFailed;
                        }
                        // Writing the field moves the status away from ActivatingPermissions
                        // before the draft is saved, so the finally block does not mark this run
                        // as failed.
                        status = DistributionStatus.DistributionActivatedPermissions;
                        currentJob.UpdateStatus(ILResources.ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.Pending);
                        SaveAsDraft(false);
                        MarkDirty();
                    }
                    else
                    {
                        throw new Exception("Failed to activate permissions as no pending posting item found.");
                    }
                }
                else
                {
                    throw new Exception("Failed to activate permissions - posting status not set to ExecutedPermissionsPending or ActivatingPermissions.");
                }
                // Reached only when no exception was thrown, so the job is reported complete at
                // 100 only for a run that got through every step.
                currentJob.UpdateStatus(ILResources.ILResources.GetString("DistributionStatus_PermissionsActivated"), 100, ProcessingStatus.Complete);
            }
            catch (WebServiceCommunicationException exception)
            {
                // This catch and the next three record the exception on the job and in
                // jobException but leave the status alone; the finally block then marks the
                // distribution failed if the status is still ActivatingPermissions.
                currentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, exception);
                this.jobException = exception;
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("During permission activation web service communication exception thrown with posting: " + Name, LogMessageType.DirectToFile);
            }
            catch (MultiFactorAuthenticationException exception)
            {
                currentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, exception);
                this.jobException = exception;
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("During permission activation MultiFactorAuthentication exception thrown with posting: " + Name, LogMessageType.DirectToFile);
            }
            catch (SessionExpiredException exception)
            {
                currentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, exception);
                this.jobException = exception;
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("During permission activation session expired exception thrown with posting: " + Name, LogMessageType.DirectToFile);
            }
            catch (PermissionException exception)
            {
                currentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, exception);
                this.jobException = exception;
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("During permission activation Permission exception thrown with posting: " + Name, LogMessageType.DirectToFile);
            }
            catch (System.Exception exception)
            {
                // Only this general catch sets the response to FAIL and marks the distribution
                // failed directly, which moves the status off ActivatingPermissions so the finally
                // block does not do it again.
                response.MainResponse = Response.FAIL;
                SetPermissionActivationFailed();
                currentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, exception);
                this.jobException = new ILCBaseApplicationException(exception.ToString());
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("Exception thrown when permission activated with posting: " + Name, LogMessageType.DirectToFile);
            }
            finally
            {
                // Catches runs that ended with the status still at ActivatingPermissions, for
                // example after one of the specific exceptions above, and reports them as failed
                // with their own exception.
                if (status == DistributionStatus.ActivatingPermissions)
                {
                    SetPermissionActivationFailed();
                    Exception ex = new Exception("FS Activating Permissions - Status not updated - marking it failed");
                    currentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, ex);
                    this.jobException = new ILCBaseApplicationException(ex.ToString());
                }
            }
            ILCLogging.HandleLogging("Existing Method - Distribution.ProcessPermissionActivation at :" + System.DateTime.Now, LogMessageType.Trace, LogMessagePriority.Medium);
            return response;
        }

        /// <summary>
        /// Marks the whole distribution as failed: it sets the failed status and stage, sets every
        /// non-null item to FailedError with the generic activation message and HasChanges false,
        /// saves a draft, and marks both the distribution and the current user dirty. Items that
        /// succeeded earlier in the run are overwritten too.
        /// </summary>
        private void SetPermissionActivationFailed()
        {
            Status = DistributionStatus.DistributionFailed;
            stage = DistributionStage.DistributionActivatePermissionFailed;
            isAnyError = true;
            if (distributionItems != null && distributionItems.Count > 0)
            {
                foreach (DistributionItem item in distributionItems)
                {
                    if (item != null)
                    {
                        item.HasChanges = false;
                        item.Status = DistributionItemStatus.FailedError;
                        item.AddErrorMessage(ILResources.ILResources.GetString("FileSplit_ActivatePermissionsError"));
                    }
                }
            }
            SaveAsDraft(false);
            MarkDirty();
            Lanvivio.Platform.Context.currentContext.User.MarkDirty();
        }

        /// <summary>
        /// Decides whether an item's alert was delivered by finding the first alert whose document
        /// list (ArcEnabled) or publication list contains the item's key and reading the server
        /// report at the same position. For alerts [A: doc1, B: doc1, C: doc2] with reports [ok,
        /// error, ok], doc1 is judged by A only and returns true.
        /// </summary>
        private bool IsSuccessfulAlertActivation(DistributionItem distItem, List<ServerReport> serverReports, List<ILAlert> alertList, bool arcEnabled, List<string> failedAlertDocumentIds)
        {
            bool result = false;
            // An item that already failed permission activation is never counted as having its
            // alert sent.
            if (distItem.Status == DistributionItemStatus.FailedError)
            {
                return false;
            }
            // An empty report or alert list gives false, so every alert item is then marked
            // AlertSendFailed.
            if (distItem == null || serverReports == null || serverReports.Count == 0 || alertList == null || alertList.Count == 0)
            {
                return result;
            }
            bool docIdFound = false;
            string docKeyForAlert = string.Empty;
            // ArcEnabled workspaces match alerts by document id; other workspaces match by
            // publication id.
            if (arcEnabled)
            {
                docKeyForAlert = distItem.documentId;
            }
            else
            {
                docKeyForAlert = distItem.publicationId;
            }
            // A key listed among the failed alert documents is treated as a failed alert without
            // looking at the reports.
            if (failedAlertDocumentIds != null && failedAlertDocumentIds.Contains(docKeyForAlert))
            {
                return false;
            }
            for (int i = 0; i < alertList.Count; i++)
            {
                var alert = alertList[i];
                Dictionary<string, string> fileIdFileName = null;
                if (arcEnabled)
                {
                    fileIdFileName = alert.DocumentList;
                }
                else
                {
                    fileIdFileName = alert.PublicationList;
                }

                if (fileIdFileName != null && fileIdFileName.Count > 0)
                {
                    foreach (KeyValuePair<string, string> keyValue in fileIdFileName)
                    {
                        if (docKeyForAlert == keyValue.Key)
                        {
                            // Relies on serverReports holding one report per alert in the same
                            // order; a report with an empty error code counts as delivered.
                            var serverReport = serverReports[i];
                            if (serverReport != null && String.IsNullOrEmpty(serverReport.ErrorCode))
                            {
                                result = true;
                            }
                            docIdFound = true;
                            break;
                        }
                    }
                }
                // Only the first alert that carries the item's key is checked; if no alert carries
                // it, result stays false.
                if (docIdFound)
                {
                    break;
                }
            }
            return result;
        }
    }
}
