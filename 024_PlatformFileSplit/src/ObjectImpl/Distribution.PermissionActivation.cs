/*
 * Activates document permissions and sends alerts for a file-split distribution as one background
 * job step. The job reloads the distribution, saves it as a draft, then refreshes the workspace
 * from the server. It picks the items that still need permissions or a pending alert. For each one
 * it assigns group permissions and pushes them to the server, creating missing workspace groups
 * along the way. It then builds one batch of alerts and sends it, and uses
 * IsSuccessfulAlertActivation to match each server report back to its item. Progress goes to
 * CurrentJob, and each item's outcome is recorded on that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Logging;
namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region Public Methods
        /// <summary>
        /// Runs the activation and returns a WSBResponse. MainResponse is set to Success once the
        /// selected items are processed, even if some items failed; those failures only raise
        /// isAnyError. It is set to Failure when Status is outside the accepted states. The catch
        /// blocks and the branch with no pending items leave MainResponse unassigned. Failures
        /// inside the method are reported through CurrentJob and jobException rather than thrown to
        /// the caller.
        /// </summary>
        public WSBResponse ProcessPermissionActivation()
        {
            // Every intermediate progress update in this method passes 25 as the percentage. Only
            // the final completed or failed updates pass 100.
            CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ActivatingPermissions"), 25, ProcessingStatus.InProgress, null, null);
            ILCLogging.HandleLogging("Entering Method - Distribution.ProcessPermissionActivation at :" + DateTime.Now, LogMessageType.Warn, LogMessagePriority.Low);

            bool isError = false;
            WSBResponse response = new WSBResponse();
            AbstractWorkspace workspaceObj = null;

            try
            {
                // This update and the ones before each server call change only the status text.
                // The percentage stays at 25.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress, null, null);
                //Populate distribution class.
                LoadDistribution();

                List<ServerReport> response1 = new List<ServerReport>();
                // The Status setter is used here, and SaveAsDraft below persists it. The saved
                // draft therefore shows ActivatingPermissions before any server work starts.
                Status = DistributionStatus.ActivatingPermissions;

                CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.InProgress, null, null);
                // The draft is saved before the workspace is reloaded. Item state loaded by
                // LoadDistribution is therefore stored before the long-running server calls.
                SaveAsDraft(false);
                
                //After the draft in this state, need to enter member name which has permission to POST, so when posting removing committed objects and recreating at server
                workspaceObj = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
                // The workspace is evicted from cache first. When ArcEnabled is false, it is then
                // fetched again from the server, so the permission and document data used below is
                // fresh.
                CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ActivatingPermissions"), 25, ProcessingStatus.InProgress, null, null);
                if (workspaceObj != null)
                {
                    workspaceObj.RemoveWorkspaceFromCache();
                }
                if (!workspaceObj.ArcEnabled) { workspaceObj.RetrieveWorkspaceFromServer(); }
                   
                // The multi-factor entry and the workspace agreement acceptance run before any
                // permission or alert call made through this communicator. They are skipped when
                // no communicator is returned.
                var commObj = workspaceObj.getCommunicator();
                if (commObj != null)
                {
                    workspaceObj.GetMultiFactorEntry(null, null, null);
                    commObj.acceptWorkspaceAgreement(workspaceObj.ILuri);
                }
                // Holds the folder ids whose documents are retrieved below. It stays empty when
                // ArcEnabled is false.
                List<string> filteredFolderIds = new List<string>();
                // Status was set to ActivatingPermissions a few lines above, or to in-process by
                // the client's job check meanwhile; the fail branch below is taken only when
                // LoadDistribution or SaveAsDraft changes Status otherwise.
                if (Status == DistributionStatus.ActivatingPermissions || Status == DistributionStatus.CreatingAlerts || Status == DistributionStatus.ACTIVATION_IN_PROCESS)
                {
                    // Collects the items this run acts on. A later loop reads the same list for
                    // both the permission pass and the alert pass.
                    List<DistributionItem> distItemsToCreatePermission = new List<DistributionItem>();
                    // Documents are retrieved only in ARC mode and only while file-split mode is
                    // active. When either check fails, the error goes through
                    // ILCException.HandleException.
                    if (distributionItems != null && workspaceObj.ArcEnabled)
                    {
                        if (Context.currentContext.User.IsFileSplitMode())
                        {
                            // Takes the folder id of each item that has a document id. For
                            // example, items in folders F1, F1 and F2 that all have documents give
                            // [F1, F1, F2], and Distinct below reduces this to [F1, F2].
                            filteredFolderIds = distributionItems.Where(originalItem => !string.IsNullOrEmpty(originalItem.documentId)).Select(originalItem => originalItem.folderId).ToList();
                            if (filteredFolderIds != null && filteredFolderIds.Count() > 0)
                            {
                                // The folder list is loaded before
                                // RetrieveDocumentsBySmartFilters. That call then fetches only the
                                // documents in the distinct folders of the selected items.
                                workspaceObj.GetOnlyFolders(true);
                                filteredFolderIds = filteredFolderIds.Distinct().ToList();
                                workspaceObj.RetrieveDocumentsBySmartFilters(filteredFolderIds, true);
                            }
                            else
                            {
                                ILCException.HandleException(new Exception("Failed to activate permissions as no document or folder ids found."));
                            }
                        }
                        else
                        {
                            ILCException.HandleException(new Exception("Failed to activate permissions as filesplit screen is closed before application get filtered documents from lanvivio platform."));
                        }
                    }
                    // An item is selected only in an ARC workspace and only when it has a document
                    // id. Because of this, a non-ARC workspace always ends with an empty list and
                    // reaches the "no pending posting item" branch.
                    foreach (DistributionItem item in distributionItems)
                    {
                        if (workspaceObj.ArcEnabled && !string.IsNullOrEmpty(item.documentId))
                        {
                            // The first case is an item that still needs permissions now. Its
                            // permissions are neither activated nor left to execution time.
                            if (!item.AssignPermissionsOnExecution && !item.PermissionsActivated)
                            {
                                distItemsToCreatePermission.Add(item);
                            }
                            else if (item.SendAlert == SendAlertType.ImmediateDeferredToTargetTime && !item.AlertSend)
                            {
                                // The second case is an item whose permissions are already handled
                                // but whose deferred-to-target-time alert has not been sent. It
                                // goes through the alert pass only. ImmediateNonDeferred items are
                                // selected only through the first case.
                                distItemsToCreatePermission.Add(item);
                            }
                        }
                    }
                    // Makes sure the user list exists. Any cached group list is also cleared
                    // before GetWorkspaceUsers and GetWorkspaceGroups(true) run.
                    if (workspaceObj.workspaceUsers == null)
                    {
                        workspaceObj.workspaceUsers = new List<AbstractWorkspaceUser>();
                    }
                    if (workspaceObj.workspaceGroups != null)
                    {
                        workspaceObj.workspaceGroups = null;
                    }
                    workspaceObj.GetWorkspaceUsers();
                    workspaceObj.GetWorkspaceGroups(true);

                    if (distItemsToCreatePermission.Count > 0)
                    {
                        if (Context.currentContext.User.IsFileSplitMode())
                        {
                            // Content permissions are fetched from the server only when folder
                            // permissioning is enabled and file-split mode is still active.
                            if (workspaceObj.GetWorkspaceSettings().FolderPermissioningEnabled)
                            {
                                CurrentJob.UpdateStatus(ILResources.GetString("FS_RetrievingPermissions"), 25, ProcessingStatus.InProgress, null, null);
                                commObj.GetWorkspaceContentPermissions(workspaceObj);
                            }
                        }
                        else
                        {
                            ILCException.HandleException(new Exception("Failed to activate permissions as filesplit screen is closed."));
                        }

                        // The progress text below shows counter out of totalPermsCount. counter
                        // goes up only after a Complete server response, so failed items do not
                        // advance it.
                        int totalPermsCount = distItemsToCreatePermission.Count;
                        int counter = 1;

                        foreach (var item in distItemsToCreatePermission)
                        {
                            // The same condition as at selection is checked again. Items selected
                            // only for a pending alert skip the permission step and go straight to
                            // the alert pass.
                            if (!item.AssignPermissionsOnExecution && !item.PermissionsActivated)
                            {
                                try
                                {

                                    // A null result here means the document id no longer resolves
                                    // in the workspace. The else branch further down reports this
                                    // as a deleted file.
                                    AbstractDocument document = workspaceObj.GetContentAsBusinessObject(item.documentId) as AbstractDocument;
                                    if (document != null)
                                    {
                                        // Without folder permissioning, permissions are assigned
                                        // only when the item names a group. An item with no
                                        // GroupName goes to UpdateDocumentPermissions with the
                                        // document unchanged.
                                        if (!workspaceObj.GetWorkspaceSettings().FolderPermissioningEnabled)
                                        {
                                            if (!string.IsNullOrEmpty(item.GroupName))
                                            {
                                                List<AbstractContent> currentContent = new List<AbstractContent>();
                                                currentContent.Add(document);
                                                AssignGroupPermissions(item, workspaceObj, currentContent);
                                                // AssignGroupPermissions is expected to have
                                                // attached permissions to the document. An empty
                                                // result is treated as a failure for this item.
                                                IGroupPermission[] groupPermissions = document.GetGroupPermissions();
                                                if (groupPermissions != null && groupPermissions.Length > 0)
                                                {
                                                    foreach (IGroupPermission permission in groupPermissions)
                                                    {
                                                        // A group with an empty CurrentID does not exist on
                                                        // the server yet. It is created there, and the
                                                        // returned id is written back to the permission and
                                                        // to item.groupId. The alert pass later reads
                                                        // item.groupId when folder permissioning is off.
                                                        if (string.IsNullOrEmpty(permission.WorkspaceUserGroup.CurrentID))
                                                        {
                                                            if (permission.WorkspaceUserGroup.GroupDetails != null)
                                                            {
                                                                (permission.WorkspaceUserGroup as AbstractUserGroup).Name = permission.WorkspaceUserGroup.GroupDetails.GroupName;
                                                                (permission.WorkspaceUserGroup as AbstractUserGroup).FtsEnabled = "F";
                                                                (permission.WorkspaceUserGroup as AbstractUserGroup).GroupType = "WORKSPACE";
                                                            }
                                                            // Name, FtsEnabled and GroupType are filled from
                                                            // GroupDetails before the group is created. The
                                                            // group is still created if GroupDetails is null.
                                                            IWorkspaceUserGroup workspaceUserGroup = commObj.CreateWorkspaceGroup(permission.WorkspaceUserGroup as AbstractUserGroup);
                                                            (permission.WorkspaceUserGroup as AbstractUserGroup).CurrentID = workspaceUserGroup.CurrentID;
                                                            item.groupId = (permission.WorkspaceUserGroup as AbstractUserGroup).CurrentID;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The message tells two cases apart: a group that no
                                                    // longer exists in the workspace, and any other
                                                    // assignment failure. Either way the item is marked
                                                    // failed, and continue skips the server update for
                                                    // this document.
                                                    if (!WSBHelper.IsWorkspaceGroupExist(item.GroupName, workspaceId))
                                                    {
                                                        item.AddErrorMessage(ILResources.GetString("FileSplit_GroupDeletedPermissionFailed"));
                                                    }
                                                    else
                                                    {
                                                        item.AddErrorMessage(ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                                    }
                                                    isError = true;
                                                    item.PermissionsActivated = false;
                                                    item.Status = DistributionItemStatus.FailedToActivatedPermissions;
                                                    item.MarkDirty();
                                                    continue;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (workspaceObj.GetWorkspaceSettings().FolderPermissioningEnabled)
                                            {
                                                // With folder permissioning, when the item does not
                                                // apply its own permissions or applies folder
                                                // permissions, the document's group list is emptied.
                                                // The document is then flagged PermissionChanged, so
                                                // the update below carries an empty group list.
                                                if (!item.ApplyPermissions || item.ApplyFolderPermissions)
                                                {
                                                    if (document.GroupPermissionList == null)
                                                    {
                                                        document.GroupPermissionList = new List<GroupPermission>();
                                                    }

                                                    // The list is created first if it is null. Clear()
                                                    // can then run without a null check.
                                                    document.GroupPermissionList.Clear();

                                                    document.setStatus(ChangeStatus.PermissionChanged);
                                                }
                                                else if (!string.IsNullOrEmpty(item.GroupName))
                                                {
                                                    // This is the same group assignment and group
                                                    // creation as in the non-folder branch above. It
                                                    // runs only when the item applies its own
                                                    // permissions and names a group.
                                                    List<AbstractContent> currentContent = new List<AbstractContent>();
                                                    currentContent.Add(document);
                                                    AssignGroupPermissions(item, workspaceObj, currentContent);

                                                    IGroupPermission[] groupPermissions = document.GetGroupPermissions();

                                                    if (groupPermissions != null && groupPermissions.Length > 0)
                                                    {
                                                        foreach (IGroupPermission permission in groupPermissions)
                                                        {
                                                            if (string.IsNullOrEmpty(permission.WorkspaceUserGroup.CurrentID))
                                                            {
                                                                if (permission.WorkspaceUserGroup.GroupDetails != null)
                                                                {
                                                                    (permission.WorkspaceUserGroup as AbstractUserGroup).Name = permission.WorkspaceUserGroup.GroupDetails.GroupName;
                                                                    (permission.WorkspaceUserGroup as AbstractUserGroup).FtsEnabled = "F";
                                                                    (permission.WorkspaceUserGroup as AbstractUserGroup).GroupType = "WORKSPACE";
                                                                }
                                                                IWorkspaceUserGroup workspaceUserGroup = commObj.CreateWorkspaceGroup(permission.WorkspaceUserGroup as AbstractUserGroup);
                                                                (permission.WorkspaceUserGroup as AbstractUserGroup).CurrentID = workspaceUserGroup.CurrentID;
                                                                item.groupId = (permission.WorkspaceUserGroup as AbstractUserGroup).CurrentID;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // This failure handling matches the non-folder
                                                        // branch. The item is marked failed and skipped
                                                        // without a server update.
                                                        if (!WSBHelper.IsWorkspaceGroupExist(item.GroupName, workspaceId))
                                                        {
                                                            item.AddErrorMessage(ILResources.GetString("FileSplit_GroupDeletedPermissionFailed"));
                                                        }
                                                        else
                                                        {
                                                            item.AddErrorMessage(ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                                        }

                                                        isError = true;
                                                        item.PermissionsActivated = false;
                                                        item.Status = DistributionItemStatus.FailedToActivatedPermissions;
                                                        item.MarkDirty();
                                                        continue;
                                                    }
                                                }
                                            }
                                        }

                                        // Reports the position of this update among the selected
                                        // items, using counter and totalPermsCount.
                                        CurrentJob.UpdateStatus(string.Format(ILResources.GetString("FS_AssigningPermissions"), counter, totalPermsCount), 25, ProcessingStatus.InProgress, null, null);
                                        // Sends the document's current permissions to the server.
                                        // If the response is null, the item's status and flags are
                                        // left as they were, and isError is not set.
                                        ServerReport response3 = workspaceObj.getCommunicator().UpdateDocumentPermissions(document);
                                        if (response3 != null)
                                        {
                                            // Only a Complete command status counts as success.
                                            // Any other status marks the item failed and chooses a
                                            // message from the error and sub-code pair.
                                            if (response3.CommandStatus == SyncCommandStatus.Complete)
                                            {
                                                item.Status = DistributionItemStatus.PermissionsActivated;
                                                item.PermissionsActivated = true;
                                                item.MarkDirty();
                                                counter++;
                                            }
                                            else
                                            {
                                                isError = true;
                                                item.PermissionsActivated = false;
                                                // Two specific error and sub-code pairs are mapped
                                                // to the deleted-file message and the deleted-group
                                                // message. Every other failure gets the generic
                                                // activation error.
                                                if (response3.ErrorCode == "401" && response3.SubCode == "1-1-3")
                                                {
                                                    item.AddErrorMessage(ILResources.GetString("FileSplit_FileDeleted"));
                                                }
                                                else if (response3.ErrorCode == "400" && response3.SubCode == "3-1")
                                                {
                                                    item.AddErrorMessage(ILResources.GetString("FileSplit_GroupDeletedPermissionFailed"));
                                                }
                                                else
                                                {
                                                    item.AddErrorMessage(ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                                }
                                                item.Status = DistributionItemStatus.FailedToActivatedPermissions;
                                                item.MarkDirty();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isError = true;
                                        item.PermissionsActivated = false;
                                        item.AddErrorMessage(ILResources.GetString("FileSplit_FileDeleted"));
                                        item.Status = DistributionItemStatus.FailedToActivatedPermissions;
                                        item.MarkDirty();
                                    }
                                }
                                catch (PermissionException permEx)
                                {
                                    ILCException.HandleException(permEx);
                                    isError = true;
                                    item.PermissionsActivated = false;
                                    item.AddErrorMessage(ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                    item.Status = DistributionItemStatus.FailedToActivatedPermissions;
                                    item.MarkDirty();
                                }
                            }
                        }

                        // Builds all alerts for the batch. An item is included only if its alert
                        // type is immediate (deferred or not) and it has not been sent yet.
                        List<ILAlert> alertList = new List<ILAlert>();
                        foreach (var item in distItemsToCreatePermission)
                        {
                            if (item.SendAlert == SendAlertType.ImmediateDeferredToTargetTime || item.SendAlert == SendAlertType.ImmediateNonDeferred)
                            {
                                if (!item.AlertSend)
                                {
                                    // When the item has no subject, a default subject is built
                                    // from the resource template, the file name and the workspace
                                    // name.
                                    if (String.IsNullOrEmpty(item.Subject))
                                    {
                                        item.Subject = Lanvivio.Common.Utilities.CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), item.FileName, item.WorkspaceName);
                                    }

                                    // The document is looked up again because items selected only
                                    // for an alert skipped the permission pass. An item whose
                                    // document cannot be found gets no alert.
                                    AbstractDocument document = workspaceObj.GetContentAsBusinessObject(item.documentId) as AbstractDocument;
                                    if (document != null)
                                    {
                                        // With folder permissioning, each group permission whose
                                        // SeeAllowed is not None gets its own alert. One item can
                                        // therefore produce several alerts for the same document
                                        // id.
                                        if (workspaceObj.GetWorkspaceSettings().FolderPermissioningEnabled)
                                        {
                                            IGroupPermission[] groupPermissions = document.GetGroupPermissions();
                                            if (groupPermissions != null && groupPermissions.Length > 0)
                                            {
                                                foreach (var groupPermission in groupPermissions)
                                                {
                                                    if (groupPermission.SeeAllowed != PermissionApplied.None)
                                                    {
                                                        ILAlert alert = new ILAlert();
                                                        alert.GroupId = groupPermission.WorkspaceUserGroup.CurrentID;
                                                        // Reads GroupDetails.GroupName from each permission
                                                        // that gets an alert.
                                                        alert.GroupName = groupPermission.WorkspaceUserGroup.GroupDetails.GroupName;
                                                        alert.WorkspaceName = workspaceObj.ILname;
                                                        alert.OverridePreferenceImmediateAlert = item.OverridePreferenceImmediateAlert;
                                                        alert.IsDefaultSubject = item.IsDefaultSubject;
                                                        alert.IsDefaultMessage = item.IsDefaultMessage;
                                                        // Recipient, subject, body and document fields are
                                                        // filled only in ARC mode. The document is keyed by
                                                        // its id, and IsSuccessfulAlertActivation later
                                                        // matches on that key.
                                                        if (workspaceObj.ArcEnabled)
                                                        {
                                                            alert.WorkspaceURI = workspaceObj.getWorkSpaceID();
                                                            alert.GroupType = "WORKSPACE";
                                                            alert.RecipientType = "WORKSPACEGROUP";
                                                            alert.Subject = Lanvivio.Common.Utilities.CommonUtilities.TruncateAlertSubject(item.Subject);
                                                            alert.Body = item.Message;
                                                            alert.DocumentList.Add(item.documentId, item.FileName + ".pdf");
                                                            // UPDATE_EVENT is used only when a matching document
                                                            // was found and the item replaces it. Otherwise the
                                                            // event is CREATE_EVENT.
                                                            if (item.MatchingDocumentFound && item.ReplaceExistingDocument)
                                                                alert.EventType = "UPDATE_EVENT";
                                                            else
                                                                alert.EventType = "CREATE_EVENT";
                                                        }
                                                        alertList.Add(alert);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Without folder permissioning, one alert goes to the
                                            // item's stored group id. An item with no groupId, for
                                            // example when no group was created or assigned, gets
                                            // no alert.
                                            if (!string.IsNullOrEmpty(item.groupId))
                                            {
                                                ILAlert alert = new ILAlert();
                                                alert.GroupId = item.groupId;
                                                alert.GroupName = item.GroupName;
                                                alert.WorkspaceName = workspaceObj.ILname;
                                                alert.OverridePreferenceImmediateAlert = item.OverridePreferenceImmediateAlert;
                                                alert.IsDefaultSubject = item.IsDefaultSubject;
                                                alert.IsDefaultMessage = item.IsDefaultMessage;
                                                if (workspaceObj.ArcEnabled)
                                                {
                                                    alert.WorkspaceURI = workspaceObj.getWorkSpaceID();
                                                    alert.GroupType = "WORKSPACE";
                                                    alert.RecipientType = "WORKSPACEGROUP";
                                                    alert.Subject = Lanvivio.Common.Utilities.CommonUtilities.TruncateAlertSubject(item.Subject);
                                                    alert.Body = item.Message;
                                                    // The file name gets ".pdf" appended as the display
                                                    // name of the document in the alert's list.
                                                    alert.DocumentList.Add(item.documentId, item.FileName + ".pdf");
                                                    if (item.MatchingDocumentFound && item.ReplaceExistingDocument)
                                                        alert.EventType = "UPDATE_EVENT";
                                                    else
                                                        alert.EventType = "CREATE_EVENT";
                                                }
                                                alertList.Add(alert);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (alertList.Count > 0)
                        {
                            // This list stays null here. IsSuccessfulAlertActivation therefore
                            // skips its check against failed document ids.
                            List<string> failedAlertDocumentIds = null;
                            try
                            {
                                CurrentJob.UpdateStatus(ILResources.GetString("FS_SendingAlerts"), 25, ProcessingStatus.InProgress, null, null);
                                // The whole batch is sent in one call. Its reports are later
                                // matched to alerts by position.
                                response1 = workspaceObj.getCommunicator().SendAlert(alertList);
                            }
                            catch (PermissionException permEx)
                            {
                                // When sending fails, one report with an error code is added per
                                // alert. This keeps the reports lined up with alertList by index,
                                // so every item with an alert is judged failed.
                                foreach (var alert in alertList)
                                {
                                    ILCException.HandleException(permEx, LogMessageType.Error);
                                    ServerReport serverReport = new ServerReport();
                                    serverReport.ErrorCode = "FileSplit_FailedSendAlertPermissionIssue";
                                    response1.Add(serverReport);
                                }
                            }

                            // Each eligible item is marked sent or failed from the reports. An
                            // item that already failed permission activation is always judged
                            // failed here, so its status changes to FailedToSendAlert.
                            foreach (var item in distItemsToCreatePermission)
                            {
                                if (item.SendAlert == SendAlertType.ImmediateDeferredToTargetTime || item.SendAlert == SendAlertType.ImmediateNonDeferred)
                                {
                                    if (!item.AlertSend)
                                    {
                                        if (IsSuccessfulAlertActivation(item, response1, alertList, workspaceObj.ArcEnabled, failedAlertDocumentIds))
                                        {
                                            item.AlertSend = true;
                                            item.Status = DistributionItemStatus.AlertSend;
                                            item.MarkDirty();
                                        }
                                        else
                                        {
                                            isError = true;
                                            item.AlertSend = false;
                                            item.AddErrorMessage(ILResources.GetString("FileSplit_FailedSendAlert"));
                                            item.Status = DistributionItemStatus.FailedToSendAlert;
                                            item.MarkDirty();
                                        }
                                    }
                                }
                            }
                        }

                        // The local copy of the workspace is cleared, deleted and evicted from
                        // cache only in this branch, after processing.
                        if (workspaceObj != null)
                        {
                            workspaceObj.ClearWorkspaceObjects();
                            workspaceObj.DeleteLocalWorkspace();
                            workspaceObj.RemoveWorkspaceFromCache();
                        }

                        // Item-level failures do not change the overall result. They only set
                        // isAnyError, which the generic catch also sets.
                        response.MainResponse = Response.Success;
                        if (isError) { isAnyError = isError; }
                        // The field status is assigned here, not the Status property used earlier.
                        // SaveAsDraft then stores the distribution with the item results.
                        status = DistributionStatus.PermissionActivated;
                        CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.InProgress, null, null);
                        SaveAsDraft(false);
                        MarkDirty();
                    }
                    else
                    {
                        // This is reached when no item is selected, which includes every non-ARC
                        // workspace. The error is only reported, and response.MainResponse is not
                        // assigned.
                        ILCException.HandleException(new Exception("Failed to activate permissions as no pending posting item found."));
                    }
                }
                else
                {
                    // Status is outside the three accepted states, so no server permission or
                    // alert work runs.
                    response.MainResponse = Response.Failure;
                }
                // Reached on every path through the try block, including Failure and no pending
                // items. The job is marked completed at 100 each time.
                CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_PermissionsActivated"), 100, ProcessingStatus.Completed, null, null);
            }
            catch (WebServiceCommunicationException exWSE)
            {
                // Communication, multi-factor, session and permission exceptions each fail the job
                // and keep the exception in jobException. Unlike the generic handler, they leave
                // Status and the items unchanged and do not save.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, exWSE);
                this.jobException = exWSE;

                //Logging Exception
                ILCException.HandleException(exWSE);
                ILCLogging.HandleLogging("During permission activation web service communication exception thrown with posting: " + Name, LogMessageType.Error, LogMessagePriority.High);
            }
            catch (MultiFactorAuthenticationException exMultiFactorAuth)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, exMultiFactorAuth);
                this.jobException = exMultiFactorAuth;

                //Logging Exception
                ILCException.HandleException(exMultiFactorAuth);
                ILCLogging.HandleLogging("During permission activation MultiFactorAuthentication exception thrown with posting: " + Name, LogMessageType.Error, LogMessagePriority.High);
            }
            catch (SessionExpiredException exSessionExpired)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, exSessionExpired);
                this.jobException = exSessionExpired;

                //Logging Exception
                ILCException.HandleException(exSessionExpired);
                ILCLogging.HandleLogging("During permission activation session expired exception thrown with posting: " + Name, LogMessageType.Error, LogMessagePriority.High);
            }
            catch (PermissionException exPermission)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, exPermission);
                this.jobException = exPermission;

                //Logging Exception
                ILCException.HandleException(exPermission);
                ILCLogging.HandleLogging("During permission activation Permission exception thrown with posting: " + Name, LogMessageType.Error, LogMessagePriority.High);
            }
            catch (Exception ex)
            {
                // Any other exception marks the distribution and every item as failed, including
                // items that succeeded earlier. The draft is then saved with that state.
                Status = DistributionStatus.ErrorDuringActivatePermission;
                stage = DistributionStage.DoneWithError;
                isAnyError = true;
                if (distributionItems != null && distributionItems.Count > 0)
                {
                    foreach (var item in distributionItems)
                    {
                        // HasChanges is cleared on each item before its failure status and message
                        // are set.
                        item.HasChanges = false;
                        item.Status = DistributionItemStatus.FailedToActivatedPermissions;
                        item.AddErrorMessage(ILResources.GetString("FileSplit_ActivatePermissionsError"));
                    }
                }
                SaveAsDraft(false);
                MarkDirty();
                // The current user is marked dirty along with the distribution after the failed
                // state is saved.
                Context.currentContext.User.MarkDirty();
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, ex);
                // The original exception text is wrapped in an ILCBaseApplicationException, which
                // is kept as the job's exception.
                this.jobException = new ILCBaseApplicationException(ex.ToString());
                //Logging Exception
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exception thrown when permission activated with posting: " + Name, LogMessageType.Error, LogMessagePriority.High);
            }

            ILCLogging.HandleLogging("Existing Method - Distribution.ProcessPermissionActivation at :" + DateTime.Now, LogMessageType.Warn, LogMessagePriority.Low);
            return response;
        }

        /// <summary>
        /// Decides whether one item's alert succeeded by finding the first alert that lists the
        /// item's id. It then checks the server report at that alert's index. The reports must line
        /// up with alertList one to one. For example, with alerts [A(doc1), B(doc1), C(doc2)] and
        /// reports [ok, error, ok], doc1 matches A first and succeeds even though B failed, and
        /// doc2 matches C and succeeds. An item found in no alert returns false.
        /// </summary>
        private bool IsSuccessfulAlertActivation(DistributionItem distItem, List<ServerReport> serverReports, List<ILAlert> alertList, bool arcEnabled, List<string> failedAlertDocumentIds)
        {
            //This will return the success if any immidiate weather ARC alert or NON ARC (changed when platform started giving support)
            bool isSuccessAlerts = false;
            // An item whose permission activation failed is reported as failed whatever its alert
            // report says.
            if (distItem.Status == DistributionItemStatus.FailedToActivatedPermissions)
            {
                return false;
            }
            // Returns false when there are no reports or no alerts to match against.
            if (distItem == null || serverReports == null || serverReports.Count == 0 || alertList == null || alertList.Count == 0)
            {
                return isSuccessAlerts;
            }

            bool isAlertMatched = false;
            string idToCompare = string.Empty;

            // ARC alerts are matched by document id against DocumentList. Otherwise publication id
            // is matched against PublicationList. In this file, alerts fill DocumentList only, and
            // only when ArcEnabled is true.
            if (arcEnabled)
            {
                idToCompare = distItem.documentId;
            }
            else
            {
                idToCompare = distItem.publicationId;
            }

            // A listed failed id makes the item fail without looking at the reports.
            if (failedAlertDocumentIds != null && failedAlertDocumentIds.Contains(idToCompare))
            {
                return false;
            }

            //It giving weather any error we need to loop all alerts here
            for (int alertIndex = 0; alertIndex < alertList.Count; alertIndex++)
            {
                // Alerts are read in order, and the loop stops at the first alert that contains
                // the id.
                ILAlert alert = alertList[alertIndex];
                Dictionary<string, string> alertDocumentsList = null;
                if (arcEnabled)
                {
                    alertDocumentsList = alert.DocumentList;
                }
                else
                {
                    alertDocumentsList = alert.PublicationList;
                }

                if (alertDocumentsList != null && alertDocumentsList.Count > 0)
                {
                    foreach (var documentList in alertDocumentsList)
                    {
                        if (idToCompare == documentList.Key)
                        {
                            // The alert's position selects its report. A non-null report with an
                            // empty ErrorCode counts as success.
                            ServerReport serverReport = serverReports[alertIndex];
                            if (serverReport != null && string.IsNullOrEmpty(serverReport.ErrorCode))
                            {
                                isSuccessAlerts = true;
                            }
                            // Matching stops after the first alert containing the id, whether that
                            // report succeeded or failed. Later alerts for the same document are
                            // not considered.
                            isAlertMatched = true;
                            break;
                        }
                    }
                }

                if (isAlertMatched)
                {
                    break;
                }
            }

            return isSuccessAlerts;
        }
        #endregion

    }
}
