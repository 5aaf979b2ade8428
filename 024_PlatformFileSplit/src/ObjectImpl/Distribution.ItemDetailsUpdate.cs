/*
 * Turns the results of a sync run into per-item outcomes on a distribution, sends alerts for the
 * items that succeeded, and answers three questions: is the distribution valid for its current
 * stage, does another distribution already use its name, and has it changed since it was loaded.
 * UpdateDistributionItemDetails pairs each uploaded item with every sync command, matching by
 * folder, document or publication index or by group name. It copies server IDs and document
 * details onto the item and sets its status to COMPLETED, SUCCESS, NEWGROUP or FAILED, with error
 * messages. SendAlert acts only on items whose status is SUCCESS, the status those completed
 * commands produce, and that still need an alert. It builds their alerts, sends them in one batch
 * through the workspace communicator, and records on each item whether its alert went out.
 * CheckStageValidity, ValidateIfDistributionExisting and ValidateIfDistributionModified are
 * standalone checks that share only the distribution's fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.Utilities.LongPaths;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region Private Methods        
        /// <summary>
        /// Based on the sync command respone updates the DistributionItem details
        /// </summary>
        /// <param name="syncCommands"></param>
        private void UpdateDistributionItemDetails(ISyncCommand[] syncCommands)
        {
            ILCLogging.HandleLogging("Started UpdateDistributionItemDetails for posting " + this.Name, LogMessageType.Debug);
            String destErrMsg = String.Empty;

            AbstractWorkspace ws = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
            // Every item is compared with every command, so the work grows with items times
            // commands. An item whose Upload flag is false keeps its status and fields untouched.
            foreach (DistributionItem item in this.distributionItems)
            {
                if (item.Upload)
                {
                    foreach (ISyncCommand command in syncCommands)
                    {
                        // The branch is chosen by the command's ItemType together with its
                        // concrete class. A Document command is handled as a create, an update or
                        // a permission update depending on which class it is, and ARC and
                        // Publication items have branches of their own.
                        if (command.ItemType == ItemType.Folder && command as SyncCreateFolderCommand != null)
                        {
                            SyncCreateFolderCommand commandCast = command as SyncCreateFolderCommand;
                            // Folder commands are matched to the item by index, because the server
                            // ID is only known once the command has run. It is read from the
                            // command and stored on the item here.
                            if (item.folderIndex.Equals(commandCast.Folder.Id.Index))
                            {
                                // The folder ID is copied whether or not the command succeeded.
                                item.folderId = commandCast.Folder.CurrentID;
                                // An item that is already FAILED stays FAILED even when this
                                // command completed, so one failing command among several matching
                                // ones leaves the item failed. On success, an item with no
                                // permissions to assign on execution and with flup disabled
                                // becomes COMPLETED; otherwise it becomes SUCCESS. SendAlert acts
                                // only on SUCCESS items.
                                if (command.hasStatus(SyncCommandStatus.Complete) && item.Status != DistributionItemStatus.FAILED)
                                {
                                    if (!item.AssignPermissionsOnExecution && item.IsFlupEnabled==false)                                         
                                    {
                                        item.Status = DistributionItemStatus.COMPLETED;
                                    }
                                    else
                                    {
                                        item.Status = DistributionItemStatus.SUCCESS;
                                    }
                                }
                                else
                                {
                                    // Error 400 with subcode 4-2-1 gets a fixed resource message.
                                    // Otherwise a non-null WSB error code is turned into text by
                                    // GetServerErrorMessage. If neither applies, the item fails
                                    // with no added message.
                                    if (commandCast.ErrorCode == "400" && commandCast.SubCode == "4-2-1")
                                    {
                                        item.AddErrorMessage(Lanvivio.Common.ILResources.ILResources.GetString("Filesplit_FolderDeletedFolderCreationFailed"));
                                    }
                                    else if (commandCast.WSBErrorCode != null)
                                    {
                                        destErrMsg = GetServerErrorMessage(commandCast.WSBErrorCode);
                                        item.AddErrorMessage(destErrMsg);
                                    }
                                    item.Status = DistributionItemStatus.FAILED;
                                }
                            }
                        }
                        else if (command.ItemType == ItemType.Document && command as SyncCreateDocumentCommand != null)
                        {
                            SyncCreateDocumentCommand commandCast = command as SyncCreateDocumentCommand;
                            // Document create commands are matched on the document index rather
                            // than on the document's server ID.
                            if (commandCast.Document.Id.Index.Equals(item.documentIndex))
                            {
                                // documentList gathers each server ID and name reported for this
                                // item. An empty ID is skipped, and the ContainsKey check keeps
                                // one entry per ID when the same ID is reported again.
                                if (!String.IsNullOrEmpty(commandCast.Document.CurrentID) && !item.documentList.ContainsKey(commandCast.Document.CurrentID))
                                {
                                    item.documentList.Add(commandCast.Document.CurrentID, commandCast.Document.Name);
                                }
                                // Unlike documentList, which accumulates, these scalar fields are
                                // overwritten by the latest matching command.
                                item.documentId = commandCast.Document.CurrentID;
                                item.documentVersion = commandCast.Document.Version;
                                item.documentName = commandCast.Document.Name;
                                item.iLorderNumber = commandCast.Document.ILorderNumber;
                                // Any create command that carries a batch ID sets it on the whole
                                // distribution, so the last non-empty batch ID wins.
                                if (!String.IsNullOrEmpty(commandCast.BatchID))
                                {
                                    this.BatchID = commandCast.BatchID;
                                }

                                // Same success rule as for folders: an earlier failure sticks, and
                                // the flags choose between COMPLETED and SUCCESS.
                                if (command.hasStatus(SyncCommandStatus.Complete) && item.Status != DistributionItemStatus.FAILED)
                                {
                                    if (!item.AssignPermissionsOnExecution && item.IsFlupEnabled==false)
                                    {
                                        item.Status = DistributionItemStatus.COMPLETED;
                                    }
                                    else
                                    {
                                        item.Status = DistributionItemStatus.SUCCESS;
                                    }
                                }
                                else
                                {
                                    item.Status = DistributionItemStatus.FAILED;
                                    // The 400 / 4-2-1 pair gets the folder-deleted creation
                                    // message here as well. Other errors go through the WSB error
                                    // code.
                                    if (commandCast.ErrorCode == "400" && commandCast.SubCode == "4-2-1")
                                    {
                                        item.AddErrorMessage(Lanvivio.Common.ILResources.ILResources.GetString("Filesplit_FolderDeletedFolderCreationFailed"));
                                    }
                                    else if (commandCast.WSBErrorCode != null)
                                    {
                                        // This one WSB code is shown as an invalid permissioned
                                        // group message. Every other code goes through
                                        // GetServerErrorMessage.
                                        if (commandCast.WSBErrorCode == "IL_ARC_400_3_1")
                                        {
                                            destErrMsg = Lanvivio.Common.ILResources.ILResources.GetString("Filesplit_InvalidPermissionedGroup");
                                        }
                                        else
                                        {
                                            destErrMsg = GetServerErrorMessage(commandCast.WSBErrorCode);
                                        } 
                                        item.AddErrorMessage(destErrMsg);                                       
                                    }
                                    item.Status = DistributionItemStatus.FAILED;
                                }
                            }
                            
                        }
                        else if (command.ItemType == ItemType.Document && command as SyncUpdateDocumentCommand != null)
                        {
                            SyncUpdateDocumentCommand commandUpdCast = command as SyncUpdateDocumentCommand;
                            // An update command refreshes documentList and documentId only.
                            // Version, name and order number keep the values they had before.
                            if (commandUpdCast.Document.Id.Index.Equals(item.documentIndex))
                            {
                                if (!String.IsNullOrEmpty(commandUpdCast.Document.CurrentID) && !item.documentList.ContainsKey(commandUpdCast.Document.CurrentID))
                                {
                                    item.documentList.Add(commandUpdCast.Document.CurrentID, commandUpdCast.Document.Name);
                                }
                                item.documentId = commandUpdCast.Document.CurrentID;
                                if (command.hasStatus(SyncCommandStatus.Complete) && item.Status != DistributionItemStatus.FAILED)
                                {
                                    if (!item.AssignPermissionsOnExecution && item.IsFlupEnabled==false)
                                    {
                                        item.Status = DistributionItemStatus.COMPLETED;
                                    }
                                    else
                                    {
                                        item.Status = DistributionItemStatus.SUCCESS;
                                    }
                                }
                                else
                                {
                                    item.Status = DistributionItemStatus.FAILED;
                                    // The same 400 / 4-2-1 pair produces the folder-deleted
                                    // replace message instead of the creation message.
                                    if (commandUpdCast.ErrorCode == "400" && commandUpdCast.SubCode == "4-2-1")
                                    {
                                        item.AddErrorMessage(Lanvivio.Common.ILResources.ILResources.GetString("Filesplit_FolderDeletedFolderReplaceFailed"));
                                    }
                                    else if (commandUpdCast.WSBErrorCode != null)
                                    {
                                        destErrMsg = GetServerErrorMessage(commandUpdCast.WSBErrorCode);
                                        item.AddErrorMessage(destErrMsg);                                        
                                    }
                                }
                            }
                        }
                        else if (command.ItemType == ItemType.Document && command as SyncUpdateDocumentPermissionCommand != null)
                        {
                            SyncUpdateDocumentPermissionCommand commandUpdDocPermissionCast = command as SyncUpdateDocumentPermissionCommand;

                            // Permission commands are matched on the document index, like the
                            // other document commands.
                            if (commandUpdDocPermissionCast.Document.Id.Index.Equals(item.documentIndex))
                            {
                                if (command.hasStatus(SyncCommandStatus.Complete) && item.Status != DistributionItemStatus.FAILED)
                                {
                                    if (!item.AssignPermissionsOnExecution && item.IsFlupEnabled==false)
                                    {
                                        item.Status = DistributionItemStatus.COMPLETED;
                                    }
                                    else
                                    {
                                        item.Status = DistributionItemStatus.SUCCESS;
                                    }
                                }
                                else
                                {
                                    // On failure, permissions are flagged as not activated and
                                    // exactly one message is always added: 401 / 1-1-3 means the
                                    // file was deleted, 400 / 3-1 means the group was deleted, and
                                    // anything else gets the generic activation error.
                                    item.PermissionsActivated = false;
                                    if (commandUpdDocPermissionCast.ErrorCode == "401" && commandUpdDocPermissionCast.SubCode == "1-1-3")
                                    {
                                        item.AddErrorMessage(Lanvivio.Common.ILResources.ILResources.GetString("FileSplit_FileDeleted"));
                                    }
                                    else if (commandUpdDocPermissionCast.ErrorCode == "400" && commandUpdDocPermissionCast.SubCode == "3-1")
                                    {
                                        item.AddErrorMessage(Lanvivio.Common.ILResources.ILResources.GetString("FileSplit_GroupDeletedPermissionFailed"));
                                    }
                                    else
                                    {
                                        item.AddErrorMessage(Lanvivio.Common.ILResources.ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                    }
                                    item.Status = DistributionItemStatus.FAILED;
                                    // Of all the branches in this method, only this permission
                                    // failure calls MarkDirty on the item.
                                    item.MarkDirty();
                                }
                            }
                        }
                        else if (command.ItemType == ItemType.ARC && command as SyncCreateDocumentCommand != null)
                        {
                            // An ARC item never becomes COMPLETED. On success it is always
                            // SUCCESS, whatever its permission or flup settings.
                            SyncCreateDocumentCommand commandCast = command as SyncCreateDocumentCommand;
                            // ARC items copy the same document fields as a document create, but
                            // they do not pick up a batch ID.
                            if (commandCast.Document.Id.Index.Equals(item.documentIndex))
                            {
                                if (!String.IsNullOrEmpty(commandCast.Document.CurrentID) && !item.documentList.ContainsKey(commandCast.Document.CurrentID))
                                {
                                    item.documentList.Add(commandCast.Document.CurrentID, commandCast.Document.Name);
                                }
                                item.documentId = commandCast.Document.CurrentID;
                                item.documentVersion = commandCast.Document.Version;
                                item.documentName = commandCast.Document.Name;
                                item.iLorderNumber = commandCast.Document.ILorderNumber;

                                if (command.hasStatus(SyncCommandStatus.Complete) && item.Status != DistributionItemStatus.FAILED)
                                {
                                    item.Status = DistributionItemStatus.SUCCESS;
                                }
                                else
                                {
                                    item.Status = DistributionItemStatus.FAILED;
                                    // On failure a message is added only when a WSB error code is
                                    // present.
                                    if (commandCast.WSBErrorCode != null)
                                    {
                                        destErrMsg = GetServerErrorMessage(commandCast.WSBErrorCode);
                                        item.AddErrorMessage(destErrMsg);
                                    }
                                }
                            }
                        }
                        else if (command.ItemType == ItemType.Publication && command as SyncCreateFolderCommand != null)
                        {
                            SyncCreateFolderCommand commandCast = command as SyncCreateFolderCommand;

                            // Publications are matched by publicationIndex. publicationList
                            // accumulates server IDs and names with the same empty-ID and
                            // duplicate-ID guards as documentList.
                            if (item.publicationIndex.Equals(commandCast.Folder.Id.Index))
                            {
                                if (!String.IsNullOrEmpty(commandCast.Folder.CurrentID) && !item.publicationList.ContainsKey(commandCast.Folder.CurrentID))
                                {
                                    item.publicationList.Add(commandCast.Folder.CurrentID, commandCast.Folder.Name);
                                }
                                item.publicationId = commandCast.Folder.CurrentID;

                                // A completed publication always becomes SUCCESS, regardless of
                                // the permission and flup flags.
                                if (command.hasStatus(SyncCommandStatus.Complete) && item.Status != DistributionItemStatus.FAILED)
                                {
                                    item.Status = DistributionItemStatus.SUCCESS;
                                }
                                else
                                {
                                    if (commandCast.WSBErrorCode != null)
                                    {
                                        destErrMsg = GetServerErrorMessage(commandCast.WSBErrorCode);
                                        item.AddErrorMessage(destErrMsg);                                        
                                    }
                                    item.Status = DistributionItemStatus.FAILED;
                                }
                            }
                        }
                        else if (command.ItemType == ItemType.Group && command as SyncCreateGroupCommand != null)
                        {
                            SyncCreateGroupCommand commandCast = command as SyncCreateGroupCommand;

                            // Groups are matched by name after trimming and lower-casing both
                            // sides. For example, " Sales " and "sales" match.
                            if (item.GroupName.Trim().ToLower() == commandCast.Group.GroupDetails.GroupName.Trim().ToLower())
                            {
                                item.groupId = commandCast.Group.CurrentID;

                                if (command.hasStatus(SyncCommandStatus.Complete) && item.Status != DistributionItemStatus.FAILED)
                                {
                                    if (!item.AssignPermissionsOnExecution && item.IsFlupEnabled==false)                                            
                                    {
                                        item.Status = DistributionItemStatus.COMPLETED;
                                    }
                                    else
                                    {
                                        // With permissions or flup in play, a new group whose item
                                        // had no matching document, or no unique one, gets
                                        // NEWGROUP instead of SUCCESS.
                                        if (!item.isMatchingDocumentFound || !item.isUniqueDocumentFound)
                                        {
                                            item.Status = DistributionItemStatus.NEWGROUP;
                                        }
                                        else
                                        {
                                            item.Status = DistributionItemStatus.SUCCESS;
                                        }                                            
                                    }                                          
                                }
                                else
                                {
                                    if (commandCast.WSBErrorCode != null)
                                    {
                                        // newGroupCreated is reset only when the server returned a
                                        // WSB error code. A failure without one leaves the flag as
                                        // it was.
                                        item.newGroupCreated = false;
                                        destErrMsg = GetServerErrorMessage(commandCast.WSBErrorCode);
                                        item.AddErrorMessage(destErrMsg);                                        
                                    }
                                    item.Status = DistributionItemStatus.FAILED;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// sends the alert upon successful upload
        /// </summary>
        private void SendAlert()
        {
            ILCLogging.HandleLogging("Started to send alerts for posting:" + this.Name, LogMessageType.Debug);
            // Alerts for all qualifying items are first collected here and then sent in a single
            // communicator call.
            List<ILAlert> ALERTList = new List<ILAlert>();

            AbstractWorkspace ws = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
            // For workspaces without ARC, the top-level folders are loaded before any content is
            // looked up.
            if (ws.ArcEnabled == false)
                ws.getTopLevelFolders();

            List<ServerReport> results;
            List<String> archDocumentIDList = null;
            int locValue;

            try
            {
                #region CS39929 & CS76584        
                bool isContentPermissionsLoaded = false;
                bool isFileSplitMode = Context.currentContext.User.IsFileSplitMode();
                // In file split mode on an ARC workspace, the folders and documents of every
                // qualifying item are fetched in bulk up front. The per-item
                // GetContentAsBusinessObject calls then work from that loaded content.
                if(distributionItems != null && Context.currentContext.User.IsFileSplitMode() && ws.ArcEnabled == true)
                {
                    #region Pre-load Folder/docs to avoid multiple query against server

                    List<string> folderIdList = new List<string>();
                    // This filter must match the qualifying test in both loops below. Otherwise
                    // the pre-load and the items actually alerted drift apart.
                    folderIdList = distributionItems.Where(originalItem => originalItem.Status == DistributionItemStatus.SUCCESS && originalItem.SendAlert == SendAlertType.SendAlertTrue && originalItem.AlertSend == false && !String.IsNullOrEmpty(originalItem.documentId)).Select(originalItem => originalItem.folderId).ToList();
                    if (folderIdList != null && folderIdList.Count() > 0)
                    {
                        ws.GetOnlyFolders(false);
                        // Duplicates are removed so that each folder is requested once. For
                        // example, items in folders F1, F1 and F2 give [F1, F2].
                        folderIdList = folderIdList.Distinct().ToList();
                        ws.RetrieveDocumentsBySmartFilters(folderIdList, false);
                    }
                    #endregion
                }

                foreach (DistributionItem item in distributionItems)
                {
                    // An item qualifies only if its status is SUCCESS, it asked for an alert, the
                    // alert has not been sent yet, and it has a document ID. Items that already
                    // have AlertSend set are skipped, so calling this again does not resend their
                    // alerts.
                    if (item.Status == DistributionItemStatus.SUCCESS && item.SendAlert == SendAlertType.SendAlertTrue && item.AlertSend == false && !String.IsNullOrEmpty(item.documentId))
                    {
                        
                        // If the document cannot be resolved, no alert is built for the item. The
                        // final loop still checks the item against the send results.
                        AbstractDocument doc = ws.GetContentAsBusinessObject(item.documentId) as AbstractDocument;

                        if (doc != null)
                        {
                            // With folder permissioning, the recipients are every group that has a
                            // permission on the document. Without it, the only recipient is the
                            // item's own group, and only when a group ID is set.
                            if (ws.GetWorkspaceSettings().FolderPermissioningEnabled)
                            {
                                // Before retrieving the doc/folder permissions, load all 
                                // content permissions for the workspace in bulk, in one call only.
                                if (isFileSplitMode && !isContentPermissionsLoaded)
                                {
                                    // The flag is set before the call, so the bulk permission load
                                    // is attempted at most once per SendAlert call, even if it
                                    // throws.
                                    isContentPermissionsLoaded = true;
                                    ws.getCommunicator().GetWorkspaceContentPermissions(ws);
                                }

                                IGroupPermission[] groupPermissions = doc.GetGroupPermissions();
                                if (groupPermissions != null && groupPermissions.Length > 0)
                                {
                                    foreach (IGroupPermission groupPermissionItem in groupPermissions)
                                    {
                                        // Groups whose see permission is None get no alert.
                                        if (groupPermissionItem.SeeAllowed != PermissionApplied.None)
                                        {
                                            ILAlert sendItemAlert = new ILAlert();
                                            sendItemAlert.GroupId = groupPermissionItem.WorkspaceUserGroup.CurrentID;
                                            sendItemAlert.GroupName = groupPermissionItem.WorkspaceUserGroup.GroupDetails.GroupName;
                                            sendItemAlert.WorkspaceName = ws.ILname;
                                            // The alert is given the item's own document and
                                            // publication lists.
                                            sendItemAlert.DocumentList = item.documentList;
                                            sendItemAlert.PublicationList = item.publicationList;
                                            sendItemAlert.OverridePreferenceImmediateAlert = item.OverridePreferenceImmediateAlert;
                                            sendItemAlert.IsDefaultSubject = item.IsDefaultSubject;
                                            sendItemAlert.IsDefaultMessage = item.IsDefaultMessage;

                                            // ARC workspaces address the workspace group by
                                            // workspace ID and use the item's own subject and
                                            // message. Other workspaces use the URI, a private
                                            // group type and fixed resource texts.
                                            if (ws.ArcEnabled)
                                            {
                                                sendItemAlert.WorkspaceURI = ws.getWorkSpaceID();
                                                sendItemAlert.GroupType = "WORKSPACE";
                                                sendItemAlert.RecipientType = "WORKSPACEGROUP";

                                                // The subject is truncated by
                                                // CommonUtilities.TruncateAlertSubject before
                                                // sending.
                                                sendItemAlert.Subject = CommonUtilities.TruncateAlertSubject(item.Subject);
                                                sendItemAlert.Body = item.Message;

                                                // UPDATE_EVENT is used only when a matching document
                                                // was found and the item replaces it. Any other
                                                // combination is reported as CREATE_EVENT.
                                                if (item.MatchingDocumentFound == true && item.ReplaceExistingDocument == true)
                                                {
                                                    sendItemAlert.EventType = "UPDATE_EVENT";
                                                }
                                                else
                                                {
                                                    sendItemAlert.EventType = "CREATE_EVENT";
                                                }
                                            }
                                            else
                                            {
                                                //this is for server validation
                                                sendItemAlert.WorkspaceURI = ws.ILuri;
                                                sendItemAlert.GroupType = "PRIVATE";

                                                // The fixed subject and body each start with a
                                                // single space before the resource text.
                                                sendItemAlert.Subject = CommonUtilities.TruncateAlertSubject(" " + Lanvivio.Common.ILResources.ILResources.GetString("Alert_Subject"));
                                                sendItemAlert.Body = " " + Lanvivio.Common.ILResources.ILResources.GetString("Alert_Body");

                                                if (sendItemAlert.PublicationList != null)
                                                {
                                                    // An empty publication list means the publication
                                                    // already existed. The alert gets its own list with
                                                    // the item's publication and the event is "update".
                                                    // A list with entries means "create". A null list
                                                    // leaves the event type unset.
                                                    if (sendItemAlert.PublicationList.Count == 0)
                                                    {
                                                        sendItemAlert.PublicationList = new Dictionary<string, string> { { item.publicationId, item.PublicationTitle } };
                                                        sendItemAlert.EventType = "update";
                                                    }
                                                    else
                                                    {
                                                        sendItemAlert.EventType = "create";
                                                    }
                                                }
                                            }
                                            ALERTList.Add(sendItemAlert);
                                        }
                                    }
                                }
                            }
                            else if (!String.IsNullOrEmpty(item.groupId))
                            {
                                // One alert per item, addressed to the item's group.
                                ILAlert sendItemAlert = new ILAlert();
                                sendItemAlert.GroupId = item.groupId;
                                sendItemAlert.GroupName = item.GroupName;
                                sendItemAlert.WorkspaceName = ws.ILname;
                                sendItemAlert.DocumentList = item.documentList;
                                sendItemAlert.PublicationList = item.publicationList;
                                sendItemAlert.OverridePreferenceImmediateAlert = item.OverridePreferenceImmediateAlert;
                                sendItemAlert.IsDefaultSubject = item.IsDefaultSubject;
                                sendItemAlert.IsDefaultMessage = item.IsDefaultMessage;

                                if (ws.ArcEnabled)
                                {
                                    sendItemAlert.WorkspaceURI = ws.getWorkSpaceID();
                                    sendItemAlert.GroupType = "WORKSPACE";
                                    sendItemAlert.RecipientType = "WORKSPACEGROUP";

                                    sendItemAlert.Subject = CommonUtilities.TruncateAlertSubject(item.Subject);
                                    sendItemAlert.Body = item.Message;

                                    if (item.MatchingDocumentFound == true && item.ReplaceExistingDocument == true)
                                    {
                                        sendItemAlert.EventType = "UPDATE_EVENT";
                                    }
                                    else
                                    {
                                        sendItemAlert.EventType = "CREATE_EVENT";
                                    }
                                }
                                else
                                {
                                    //this is for server validation
                                    sendItemAlert.WorkspaceURI = ws.ILuri;
                                    sendItemAlert.GroupType = "PRIVATE";

                                    sendItemAlert.Subject = CommonUtilities.TruncateAlertSubject(" " + Lanvivio.Common.ILResources.ILResources.GetString("Alert_Subject"));
                                    sendItemAlert.Body = " " + Lanvivio.Common.ILResources.ILResources.GetString("Alert_Body");

                                    if (sendItemAlert.PublicationList != null)
                                    {
                                        if (sendItemAlert.PublicationList.Count == 0)
                                        {
                                            // Unlike the folder-permissioning branch, which builds
                                            // a new dictionary, this branch adds the publication
                                            // entry to the list the alert already holds.
                                            sendItemAlert.PublicationList.Add(item.publicationId, item.PublicationTitle);
                                            sendItemAlert.EventType = "update";
                                        }
                                        else
                                        {
                                            sendItemAlert.EventType = "create";
                                        }
                                    }
                                }

                                ALERTList.Add(sendItemAlert);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged and building stops. Alerts already added to the list are
                // still sent below.
                ILCException.HandleException(ex, LogMessageType.Error);
            }

            results = new List<ServerReport>();
            archDocumentIDList = null;
            try
            {
                // With no alerts, no call is made and results stays an empty list.
                if (ALERTList.Count > 0)
                {
                    results = ws.getCommunicator().SendAlert(ALERTList);
                }
            }
            catch (PermissionException ex)
            {
                // A PermissionException produces one failure report for each alert, so results has
                // as many entries as ALERTList. Exceptions of any other type are not caught here
                // and leave SendAlert.
                foreach (ILAlert itemAlert in ALERTList)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    ServerReport svrErrorReport = new ServerReport();
                    svrErrorReport.ErrorCode = "FileSplit_FailedSendAlert";
                    results.Add(svrErrorReport);
                }
            }

            locValue = 0;
            // This uses the same qualifying test as the build loop, so each qualifying item is
            // judged by IsSuccessfulAlertActivation against the send results, even if no alert was
            // built for it.
            foreach (DistributionItem item in distributionItems)
            {
                if (item.Status == DistributionItemStatus.SUCCESS && item.SendAlert == SendAlertType.SendAlertTrue && item.AlertSend == false && !String.IsNullOrEmpty(item.documentId))
                {
                    if (IsSuccessfulAlertActivation(item, results, ALERTList, ws.ArcEnabled, archDocumentIDList))
                    {
                        // Marking the alert as sent stops later calls from picking up the item
                        // again.
                        item.AlertSend = true;
                    }
                    else
                    {
                        // A failed item keeps AlertSend false, so a later call to SendAlert
                        // qualifies it again, and it receives the failed-alert message.
                        item.AlertSend = false;
                        item.AddErrorMessage(Lanvivio.Common.ILResources.ILResources.GetString("FileSplit_FailedSendAlert"));
                    }
                    locValue++;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Check whether every stages of distribution is valid or not
        /// </summary>
        /// <returns></returns>
        public Boolean CheckStageValidity()
        {
            // The previous value is kept so that the distribution is marked dirty only when the
            // outcome changes.
            Boolean isLatestValid = isValid;
            // VALUE_SET: DOCUMENTS checks template fields against the unique data-file field.
            // DOCUMENTS_PERMISSIONS and FILE_FOLDER use their own settings validators, and any
            // other type falls back to the third validator.
            if (stage == DistributionStage.VALUE_SET)
            {
                if (DistributionType == DistributionType.DOCUMENTS_PERMISSIONS)
                {
                    isValid = SecondDistributionOptionValidator.ValidateValueSetStage(DistributionSettings);
                }
                else if (DistributionType == DistributionType.DOCUMENTS)
                {
                    isValid = FirstDistributionOptionValidator.ValidateMatchFieldStage(templateFileSource.TemplateFields, dataFileSource.UniqueExcelField);
                }
                else if (DistributionType == DistributionType.FILE_FOLDER)
                {
                    isValid = FourthDistributionOptionValidator.ValidateValueSetStage(DistributionSettings);
                }
                else
                {
                    isValid = ThirdDistributionOptionValidator.ValidateValueSetStage(DistributionSettings);
                }
            }
            else if (stage == DistributionStage.CREATED)
            {
                // CREATED: the three named types run their validators on both file sources. Any
                // other type is judged only by the template source's IsValid flag.
                if (DistributionType == DistributionType.DOCUMENTS)
                {
                    isValid = FirstDistributionOptionValidator.ValidateCreatedStage(dataFileSource, templateFileSource);
                }
                else if (DistributionType == DistributionType.DOCUMENTS_PERMISSIONS)
                {
                    isValid = SecondDistributionOptionValidator.ValidateCreatedStage(dataFileSource, templateFileSource);
                }
                else if(DistributionType == DistributionType.FILE_FOLDER)
                {
                    isValid = FourthDistributionOptionValidator.ValidateCreatedStage(dataFileSource, templateFileSource);
                }
                else if (templateFileSource.IsValid==false)
                {
                    isValid = false;
                }
                else
                {
                    isValid = true;
                }
            }
            else if (stage == DistributionStage.NOT_INITIALIZED)
            {
                // NOT_INITIALIZED: DOCUMENTS uses the first validator's value-set check, and every
                // other type uses the third validator's.
                if (DistributionType == DistributionType.DOCUMENTS)
                {
                    isValid = FirstDistributionOptionValidator.ValidateValueSetStage(DistributionSettings);
                }
                else
                {
                    isValid = ThirdDistributionOptionValidator.ValidateValueSetStage(DistributionSettings);
                }
            }
            else if (stage == DistributionStage.Document)
            {
                // The document stage is valid only if there is at least one item and every item is
                // valid. An empty or null list is invalid.
                isValid = true;
                // The workspace ID starts as the first item's and is replaced by each valid
                // uploaded item's in turn, so the last one wins. For example, items A (ws1, not
                // uploaded), B (ws2, uploaded) and C (ws3, uploaded) give ws3. It is stored only
                // when every item is valid.
                if (distributionItems != null && distributionItems.Count>0)
                {
                    String locWorkspaceId = distributionItems[0].WorkspaceId;
                    foreach (DistributionItem item in distributionItems)
                    {
                        // The loop does not stop at the first invalid item. It goes on only to
                        // track the workspace ID.
                        if (item.IsValid == false)
                        {
                            isValid = false;
                        }
                        else
                        {
                            if (item.Upload)
                            {
                                locWorkspaceId = item.WorkspaceId;
                            }
                        }
                    }
                    if (isValid)
                    {
                        workspaceId = locWorkspaceId;
                    }
                }
                else
                {
                    isValid = false;
                }
            }
            else if (stage == DistributionStage.PUBLISHED)
            {
                //If the distribution update is pending then due to fatal exception we will not remove the file/folder
                //Hence validating the existence of the files/folders now.
                if (templateFileSource != null)
                {
                    // PUBLISHED can only turn isValid to false, when a file or folder is missing.
                    // Otherwise it keeps its earlier value, as it does for any stage not listed
                    // here.
                    if (!File.Exists(templateFileSource.FilePath))
                        isValid = false;
                }
                //for folder/file template, check for folder existense also
                if (DistributionType == DistributionType.FILE_FOLDER)
                {
                    if (!Directory.Exists(templateFileSource.FolderPath))
                        isValid = false;
                }
            }

            // MarkDirty runs only when the result differs from the value held on entry.
            if (isValid != isLatestValid)
            {
                this.MarkDirty();
            }
            return isValid;
        }

        /// <summary>
        /// Gets a list of distribution and checks whether any distribution with given display name is present, if present return true
        /// </summary>
        /// <returns></returns>
        public Boolean ValidateIfDistributionExisting()
        {
            // The lock makes the duplicate check run one at a time. It is released in the finally
            // block.
            System.Threading.Monitor.Enter(lockObj);
            try
            {
            // The persistence configuration is switched to file split before the distribution list
            // is read.
            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);

            // The name is checked only in shared file split mode with a shared path set. In every
            // other mode the method returns false without searching.
            if (Context.currentContext != null &&
                        Context.currentContext.User != null && Context.currentContext.User.FileSplitMode == FileSplitModeType.Shared &&
                        !String.IsNullOrEmpty(Context.currentContext.User.FileSplitSharedModePath))
            {
                var communicator = new Communicator.FileSplitCommunicator();
                SearchFilterCriteria search = new SearchFilterCriteria();
                search.DisplayAll = true;
                // DisplayAll asks for every distribution. Names are compared after lower-casing,
                // so "Q1 Report" and "q1 report" count as the same.
                var listDistributionsData = Context.currentContext.User.GetDistributionsList(search, true);
                foreach (IDistribution existingDistribution in listDistributionsData)
                {
                    if (existingDistribution.Name.ToLower() == this.Name.ToLower())
                    {
                        // Returning from inside the try block still runs the finally block, so the
                        // lock is released on every path.
                        return true;
                    }
                }                                         
            }
            return false;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }

        /// <summary>
        /// Gets a list of distribution and checks whether modified date time is different or not
        /// </summary>
        /// <returns></returns>
        public Boolean ValidateIfDistributionModified()
        {
            // The distribution is reported as modified when the current copy's last-modified time
            // differs from this object's loading time, whether it is earlier or later. If there is
            // no current copy, the result is false.
            Distribution locCurrentVersion = (Distribution)this.GetCurrentCopy();
            if (locCurrentVersion != null && DateTime.Compare(this.LoadingDateTime, locCurrentVersion.TempLastModifiedDateTime) != 0)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
