/*
 * Maps the results of executed sync commands back onto this distribution's items, sends immediate
 * alerts for items that ended up completed, and checks the distribution's validity stage by stage.
 * UpdateDistributionItemDetails pairs every uploadable item with every matching command. It copies
 * the server ids, names and versions onto the item and sets its status to POSTED, COMPLETED,
 * GROUPCREATED or ERROR. SendAlert reads those statuses and document ids to choose which items get
 * alerts, sends all alerts in one batch and records the outcome in each item's AlertSend flag.
 * CheckStageValidity recomputes isValid for the current stage and marks the object dirty when the
 * value changes. ValidateIfDistributionExisting looks for a name clash in share mode while holding
 * a lock.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Security.Permissions;
using System.Linq;

using System.Runtime.Serialization.Formatters.Binary;

using System.Runtime;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using System.Threading;
using Lanvivio.Common.FileSplit;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Platform.SyncManager;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using Lanvivio.Common.Utilities.LongPaths;
using static Lanvivio.Common.Utilities.Utilities;
using Lanvivio.FileSplit.SplitStatus;
using Lanvivio.Common.Utilities.Alerts;
using Lanvivio.Platform.ObjectImpl;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region Update Posting Status of ILC
        /// <summary>
        /// Compares each item whose Upload is set against every command in the array, so the work
        /// grows as items times commands. A command affects an item only when its ItemType and
        /// runtime class both fit a branch and its index or group name matches the item. Several
        /// commands can match one item, for example a folder create, a document create and a
        /// permission update. In that case the last matching command decides the status, but the
        /// success branches check Status != ERROR, so a later success never lifts an item out of
        /// ERROR. The order of syncCommands therefore affects the final status.
        /// </summary>
        private void UpdateDistributionItemDetails(ISyncCommand[] syncCommands)
        {
            ILCLogging.HandleLogging("Started UpdateDistributionItemDetails for posting " + Name, LogMessageType.INFORM, LogMessagePriority.LOW);
            // Shared by all branches. Each branch assigns it before reading it, so a message left
            // over from an earlier item is never reused.
            string serverErrorMessage = string.Empty;

            AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);

            foreach (DistributionItem eachItem in distributionItems)
            {
                // Items without Upload are skipped entirely: their ids, lists and statuses keep
                // whatever values they already had.
                if (eachItem.Upload)
                {
                    foreach (ISyncCommand eachCommand in syncCommands)
                    {
                        // The branches form one else-if chain, so each command is handled by at
                        // most one of them. A FOLDER command of some other class falls through
                        // every branch and is ignored.
                        if (eachCommand.ItemType == ItemType.FOLDER && eachCommand is SyncCreateFolderCommand)
                        {
                            SyncCreateFolderCommand syncCreateFolderCommand = eachCommand as SyncCreateFolderCommand;
                            // Folder commands are matched by index, not by id. folderId is copied
                            // before the status check, so a failed create still overwrites it with
                            // the command's CurrentID.
                            if (eachItem.folderIndex.Equals(syncCreateFolderCommand.Folder.Id.Index))
                            {
                                eachItem.folderId = syncCreateFolderCommand.Folder.CurrentID;
                                // Both conditions are required. For example, an item that a
                                // failing document command already set to ERROR stays ERROR even
                                // when its folder command succeeds.
                                if (eachCommand.hasStatus(SyncCommandStatus.SUCCESSFUL) && eachItem.Status != DistributionItemStatus.ERROR)
                                {
                                    // Items that neither assign permissions on execution nor have
                                    // IsFlupEnabled stop at POSTED. All others become COMPLETED,
                                    // and only COMPLETED items are picked up by SendAlert.
                                    if (!eachItem.AssignPermissionsOnExecution && !eachItem.IsFlupEnabled)
                                    {
                                        eachItem.Status = DistributionItemStatus.POSTED;
                                    }
                                    else
                                    {
                                        eachItem.Status = DistributionItemStatus.COMPLETED;
                                    }

                                }
                                else
                                {
                                    // The "400"/"4-2-1" pair gets a fixed resource message. Any
                                    // other failure that carries a WSBErrorCode gets the server
                                    // message. A failure with neither code still sets ERROR but
                                    // adds no message.
                                    if (syncCreateFolderCommand.ErrorCode == "400" && syncCreateFolderCommand.SubCode == "4-2-1")
                                    {
                                        //Restore operation is performed and server is not able to restore the specified folder.
                                        eachItem.AddErrorMessage(ILResources.GetString("Filesplit_FolderDeletedFolderCreationFailed"));
                                    }
                                    else if (syncCreateFolderCommand.WSBErrorCode != null)
                                    {
                                            serverErrorMessage = GetServerErrorMessage(syncCreateFolderCommand.WSBErrorCode);
                                            eachItem.AddErrorMessage(serverErrorMessage);
                                    }
                                    eachItem.Status = DistributionItemStatus.ERROR;
                                }


                            }
                        }
                        else if (eachCommand.ItemType == ItemType.DOCUMENT && eachCommand is SyncCreateDocumentCommand)
                        {

                            // Document create results are matched on documentIndex. Apart from
                            // setting the status, this branch also collects the document id for
                            // the alert lists and may set the distribution's BatchID.
                            SyncCreateDocumentCommand syncCreateDocumentCommand = eachCommand as SyncCreateDocumentCommand;
                            if (syncCreateDocumentCommand.Document.Id.Index.Equals(eachItem.documentIndex))
                            {
                                // Null or empty ids are skipped, and the ContainsKey check keeps a
                                // repeated id from being added a second time. SendAlert hands this
                                // collection to the alerts as their DocumentList.
                                if (!string.IsNullOrEmpty(syncCreateDocumentCommand.Document.CurrentID) && !eachItem.documentList.ContainsKey(syncCreateDocumentCommand.Document.CurrentID))
                                {
                                    eachItem.documentList.Add(syncCreateDocumentCommand.Document.CurrentID, syncCreateDocumentCommand.Document.Name);
                                }
                                // The id, version, name and order number come from the command
                                // even when it failed, replacing any earlier values.
                                eachItem.documentId = syncCreateDocumentCommand.Document.CurrentID;
                                eachItem.documentVersion = syncCreateDocumentCommand.Document.Version;
                                eachItem.documentName = syncCreateDocumentCommand.Document.Name;
                                eachItem.iLorderNumber = syncCreateDocumentCommand.Document.ILorderNumber;
                                // BatchID belongs to the distribution, not the item. When several
                                // matching commands carry a batch id, the last non-empty one in
                                // the array wins.
                                if (!string.IsNullOrEmpty(syncCreateDocumentCommand.BatchID))
                                {
                                    BatchID = syncCreateDocumentCommand.BatchID;
                                }
                                if (eachCommand.hasStatus(SyncCommandStatus.SUCCESSFUL) && eachItem.Status != DistributionItemStatus.ERROR)
                                {
                                    if (!eachItem.AssignPermissionsOnExecution && !eachItem.IsFlupEnabled)
                                    {
                                        eachItem.Status = DistributionItemStatus.POSTED;
                                    }
                                    else
                                    {
                                        eachItem.Status = DistributionItemStatus.COMPLETED;
                                    }
                                }
                                else
                                {
                                    eachItem.Status = DistributionItemStatus.ERROR;
                                    if (syncCreateDocumentCommand.ErrorCode == "400" && syncCreateDocumentCommand.SubCode == "4-2-1")
                                    {
                                        //Restore operation is performed and server is not able to restore the specified folder.
                                        eachItem.AddErrorMessage(ILResources.GetString("Filesplit_FolderDeletedFolderCreationFailed"));
                                    }
                                    else if (syncCreateDocumentCommand.WSBErrorCode != null )
                                    {
                                        // This one WSBErrorCode is mapped to a local resource
                                        // message. Every other code is looked up through
                                        // GetServerErrorMessage.
                                        if ( syncCreateDocumentCommand.WSBErrorCode == "IL_ARC_400_3_1")
                                        {
                                            serverErrorMessage = ILResources.GetString("Filesplit_InvalidPermissionedGroup");                                            
                                        }
                                        else
                                        {
                                            serverErrorMessage = GetServerErrorMessage(syncCreateDocumentCommand.WSBErrorCode);                                            
                                        }
                                        eachItem.AddErrorMessage(serverErrorMessage);
                                    }
                                    eachItem.Status = DistributionItemStatus.ERROR;
                                }


                            }
                        }
                        else if (eachCommand.ItemType == ItemType.DOCUMENT && eachCommand is SyncUpdateDocumentCommand)
                        {
                            // An update command refreshes only documentId and documentList. The
                            // version, name and order number keep the values they had before.
                            SyncUpdateDocumentCommand syncUpdateDocumentCommand = eachCommand as SyncUpdateDocumentCommand;
                            if (syncUpdateDocumentCommand.Document.Id.Index.Equals(eachItem.documentIndex))
                            {
                                if (!string.IsNullOrEmpty(syncUpdateDocumentCommand.Document.CurrentID) && !eachItem.documentList.ContainsKey(syncUpdateDocumentCommand.Document.CurrentID))
                                {
                                    eachItem.documentList.Add(syncUpdateDocumentCommand.Document.CurrentID, syncUpdateDocumentCommand.Document.Name);
                                }
                                eachItem.documentId = syncUpdateDocumentCommand.Document.CurrentID;

                                if (eachCommand.hasStatus(SyncCommandStatus.SUCCESSFUL) && eachItem.Status != DistributionItemStatus.ERROR)
                                {
                                    if (!eachItem.AssignPermissionsOnExecution && !eachItem.IsFlupEnabled)
                                    {
                                        eachItem.Status = DistributionItemStatus.POSTED;
                                    }
                                    else
                                    {
                                        eachItem.Status = DistributionItemStatus.COMPLETED;
                                    }
                                }
                                else
                                {
                                    eachItem.Status = DistributionItemStatus.ERROR;
                                    // Uses the "replace failed" resource string, while the create
                                    // branches use the "creation failed" one for the same code
                                    // pair.
                                    if (syncUpdateDocumentCommand.ErrorCode == "400" && syncUpdateDocumentCommand.SubCode == "4-2-1")
                                    {
                                        //Restore operation is performed and server is not able to restore the specified folder.
                                        eachItem.AddErrorMessage(ILResources.GetString("Filesplit_FolderDeletedFolderReplaceFailed"));
                                    }
                                    else if (syncUpdateDocumentCommand.WSBErrorCode != null)
                                    {
                                        serverErrorMessage = GetServerErrorMessage(syncUpdateDocumentCommand.WSBErrorCode);
                                        eachItem.AddErrorMessage(serverErrorMessage);
                                    }

                                }


                            }
                        }
                        else if (eachCommand.ItemType == ItemType.DOCUMENT && eachCommand is SyncUpdateDocumentPermissionCommand)
                        {
                            // Permission commands change only the status and PermissionsActivated.
                            // They never touch ids or the document and publication lists.
                            SyncUpdateDocumentPermissionCommand syncUpdateDocumentPermissionCommand = eachCommand as SyncUpdateDocumentPermissionCommand;
                            if (syncUpdateDocumentPermissionCommand.Document.Id.Index.Equals(eachItem.documentIndex))
                            {


                                if (eachCommand.hasStatus(SyncCommandStatus.SUCCESSFUL) && eachItem.Status != DistributionItemStatus.ERROR)
                                {
                                    if (!eachItem.AssignPermissionsOnExecution && !eachItem.IsFlupEnabled)
                                    {
                                        eachItem.Status = DistributionItemStatus.POSTED;
                                    }
                                    else
                                    {
                                        eachItem.Status = DistributionItemStatus.COMPLETED;
                                    }
                                }
                                else
                                {
                                    // Unlike the other failure branches, this one always adds a
                                    // message, falling back to a generic activation error. It also
                                    // calls MarkDirty on the item.
                                    eachItem.PermissionsActivated = false;
                                    // "401"/"1-1-3" gets the file-deleted message and "400"/"3-1"
                                    // gets the group-deleted message. Any other code pair gets the
                                    // generic message.
                                    if (syncUpdateDocumentPermissionCommand.ErrorCode == "401" && syncUpdateDocumentPermissionCommand.SubCode == "1-1-3")
                                    {
                                        eachItem.AddErrorMessage(ILResources.GetString("FileSplit_FileDeleted"));
                                    }
                                    else if (syncUpdateDocumentPermissionCommand.ErrorCode == "400" && syncUpdateDocumentPermissionCommand.SubCode == "3-1")
                                    {
                                        eachItem.AddErrorMessage(ILResources.GetString("FileSplit_GroupDeletedPermissionFailed"));
                                    }
                                    else
                                    {
                                        eachItem.AddErrorMessage(ILResources.GetString("FileSplit_ActivatePermissionsError"));
                                    }
                                    eachItem.Status = DistributionItemStatus.ERROR;
                                    eachItem.MarkDirty();
                                }


                            }
                        }
                        else if (eachCommand.ItemType == ItemType.PREVIOUS_VERSION_DOCUMENT && eachCommand is SyncCreateDocumentCommand)
                        {
                            // A previous-version document becomes COMPLETED on success whatever
                            // its permission and Flup settings are. It is not added to
                            // documentList and does not change BatchID.
                            SyncCreateDocumentCommand syncCreateDocumentCommand = eachCommand as SyncCreateDocumentCommand;
                            if (syncCreateDocumentCommand.Document.Id.Index.Equals(eachItem.documentIndex))
                            {

                                eachItem.documentId = syncCreateDocumentCommand.Document.CurrentID;
                                eachItem.documentVersion = syncCreateDocumentCommand.Document.Version;
                                eachItem.documentName = syncCreateDocumentCommand.Document.Name;
                                eachItem.iLorderNumber = syncCreateDocumentCommand.Document.ILorderNumber;
                                if (eachCommand.hasStatus(SyncCommandStatus.SUCCESSFUL) && eachItem.Status != DistributionItemStatus.ERROR)
                                {
                                    eachItem.Status = DistributionItemStatus.COMPLETED;
                                }
                                else
                                {
                                    eachItem.Status = DistributionItemStatus.ERROR;
                                    if (syncCreateDocumentCommand.WSBErrorCode != null)
                                    {
                                        serverErrorMessage = GetServerErrorMessage(syncCreateDocumentCommand.WSBErrorCode);
                                        eachItem.AddErrorMessage(serverErrorMessage);
                                    }
                                }


                            }
                        }
                        else if (eachCommand.ItemType == ItemType.PUBLICATION && eachCommand is SyncCreateFolderCommand)
                        {
                            // Publications are matched on publicationIndex. Successful ones are
                            // always COMPLETED, and their ids are collected in publicationList,
                            // which becomes the alert's PublicationList in SendAlert.
                            SyncCreateFolderCommand syncCreateFolderCommand = eachCommand as SyncCreateFolderCommand;
                            if (eachItem.publicationIndex.Equals(syncCreateFolderCommand.Folder.Id.Index))
                            {
                                if (!string.IsNullOrEmpty(syncCreateFolderCommand.Folder.CurrentID) && !eachItem.publicationList.ContainsKey(syncCreateFolderCommand.Folder.CurrentID))
                                {
                                    eachItem.publicationList.Add(syncCreateFolderCommand.Folder.CurrentID, syncCreateFolderCommand.Folder.Name);
                                }
                                eachItem.publicationId = syncCreateFolderCommand.Folder.CurrentID;
                                if (eachCommand.hasStatus(SyncCommandStatus.SUCCESSFUL) && eachItem.Status != DistributionItemStatus.ERROR)
                                {
                                    eachItem.Status = DistributionItemStatus.COMPLETED;

                                }
                                else
                                {
                                    if (syncCreateFolderCommand.WSBErrorCode != null)
                                    {
                                        serverErrorMessage = GetServerErrorMessage(syncCreateFolderCommand.WSBErrorCode);
                                        eachItem.AddErrorMessage(serverErrorMessage);
                                    }
                                    eachItem.Status = DistributionItemStatus.ERROR;
                                }


                            }
                        }
                        else if (eachCommand.ItemType == ItemType.NEWUSERGROUP && eachCommand is SyncCreateGroupCommand)
                        {
                            // Groups are matched by name after trimming and lower-casing both
                            // sides, so " Sales " matches "sales".
                            SyncCreateGroupCommand syncCreateGroupCommand = eachCommand as SyncCreateGroupCommand;
                            if (eachItem.GroupName.Trim().ToLower() == syncCreateGroupCommand.Group.GroupDetails.GroupName.Trim().ToLower())
                            {
                                eachItem.groupId = syncCreateGroupCommand.Group.CurrentID;
                                if (eachCommand.hasStatus(SyncCommandStatus.SUCCESSFUL) && eachItem.Status != DistributionItemStatus.ERROR)
                                {
                                    if (!eachItem.AssignPermissionsOnExecution && !eachItem.IsFlupEnabled)
                                    {
                                        eachItem.Status = DistributionItemStatus.POSTED;

                                    }
                                    else
                                    {
                                        // For items that assign permissions or have Flup enabled,
                                        // a group created without both a matching and a unique
                                        // document stops at GROUPCREATED. For example, with
                                        // isMatchingDocumentFound true and isUniqueDocumentFound
                                        // false the status is GROUPCREATED. Only when both flags
                                        // are true does the item become COMPLETED.
                                        if ((!eachItem.isMatchingDocumentFound || !eachItem.isUniqueDocumentFound))
                                        {
                                            eachItem.Status = DistributionItemStatus.GROUPCREATED;
                                        }
                                        else
                                        {
                                            eachItem.Status = DistributionItemStatus.COMPLETED;
                                        }
                                    }
                                }
                                else
                                {
                                    // newGroupCreated is cleared only when the failure carries a
                                    // WSBErrorCode. A failure without that code still sets ERROR
                                    // but leaves the flag as it was.
                                    if (syncCreateGroupCommand.WSBErrorCode != null)
                                    {
                                        eachItem.newGroupCreated = false;
                                        serverErrorMessage = GetServerErrorMessage(syncCreateGroupCommand.WSBErrorCode);
                                        eachItem.AddErrorMessage(serverErrorMessage);
                                    }
                                    eachItem.Status = DistributionItemStatus.ERROR;
                                }


                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region Send Deferred Alerts

        /// <summary>
        /// Works in four phases: preload the folders and documents, build the alerts, send them in
        /// one call, then record the outcome on each item. An item qualifies only if it is
        /// COMPLETED, set to IMMEDIATE alerts, not already alerted and has a documentId. The same
        /// four-part filter appears three times below, and all three copies must stay the same, or
        /// items will be alerted and recorded inconsistently. Exceptions while building are logged
        /// and swallowed, and any alerts built before the failure are still sent.
        /// </summary>
        private void SendAlert()
        {
            ILCLogging.HandleLogging("Started to send alerts for posting:" + Name, LogMessageType.INFORM, LogMessagePriority.LOW);
            List<ILAlert> alertData = new List<ILAlert>();

            AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
            // Outside ARC the top-level folders are loaded here, before the try block. In ARC the
            // folders and documents are loaded inside the try, and only in file split mode.
            if (!workspace.ArcEnabled)
            {
                workspace.getTopLevelFolders();
            }

            try
            {
                bool groupPermissionLoaded = false;
                // Read once so that the permission preload below does not ask the user object
                // again for each item.
                bool isFilesplitModeOn = Context.currentContext.User.IsFileSplitMode();
                //******** Get the list of folder and parent folder which positing has done
                if (distributionItems != null && Context.currentContext.User.IsFileSplitMode() && workspace.ArcEnabled)
                {
                    List<string> documentParentFolderIdList = new List<string>();
                    // Collects the parent folder ids of the qualifying items, using the same
                    // filter as the build and record loops.
                    documentParentFolderIdList = distributionItems.Where(originalItem => originalItem.Status == DistributionItemStatus.COMPLETED && originalItem.SendAlert == SendAlertType.IMMEDIATE && !originalItem.AlertSend && !string.IsNullOrEmpty(originalItem.documentId)).Select(originalItem => originalItem.folderId).ToList(); //Take folder list

                    if (documentParentFolderIdList != null && documentParentFolderIdList.Count() > 0)
                    {
                        // The folders are loaded before the documents are retrieved from them.
                        workspace.GetOnlyFolders(false);

                        // Duplicates are removed so each folder is retrieved once. For example,
                        // three items in two folders lead to two folder ids.
                        documentParentFolderIdList = documentParentFolderIdList.Distinct().ToList();
                        workspace.RetrieveDocumentsBySmartFilters(documentParentFolderIdList, false); //this will load all docs and permission for all the folders
                    }
                }


                foreach (DistributionItem eachItem in distributionItems)
                {
                    // Items failing any part of this filter get no alert here and are skipped
                    // again in the record loop below.
                    if (eachItem.Status == DistributionItemStatus.COMPLETED && eachItem.SendAlert == SendAlertType.IMMEDIATE && !eachItem.AlertSend && !string.IsNullOrEmpty(eachItem.documentId))
                    {                        
                        // If the document cannot be found in the workspace, no alert is built for
                        // the item, but the record loop still judges it.
                        AbstractDocument currDocument = workspace.GetContentAsBusinessObject(eachItem.documentId) as AbstractDocument;
                        if (currDocument != null)
                        {
                            // With folder permissioning, one alert goes to each group whose
                            // document permission allows seeing it. Without it, a single alert
                            // goes to the item's own group, and only when groupId is set.
                            if (workspace.GetWorkspaceSettings().FolderPermissioningEnabled)
                            {

                                // groupPermissionLoaded limits the workspace-wide permission fetch
                                // to at most once per call. The fetch happens only in file split
                                // mode and only when the workspace reports that it can fetch
                                // content permissions.
                                if (isFilesplitModeOn && !groupPermissionLoaded)
                                {
                                    groupPermissionLoaded = true;
                                    if (workspace.CanFetchContentPermissions())
                                    {
                                        workspace.getCommunicator().GetWorkspaceContentPermissions(workspace);
                                    }
                                }

                                IGroupPermission[] groupPermissions = currDocument.GetGroupPermissions();
                                if (groupPermissions != null && groupPermissions.Length != 0)
                                {
                                    foreach (IGroupPermission groupPermission in groupPermissions)
                                    {
                                        // Groups whose see permission is DISABLED are skipped. For
                                        // example, a document with three group permissions, one of
                                        // them DISABLED, yields two alerts.
                                        if (groupPermission.SeeAllowed != PermissionApplied.DISABLED)
                                        {
                                            ILAlert newAlert = new ILAlert();
                                            newAlert.GroupId = groupPermission.WorkspaceUserGroup.CurrentID;
                                            newAlert.GroupName = groupPermission.WorkspaceUserGroup.GroupDetails.GroupName;
                                            newAlert.WorkspaceName = workspace.ILname;
                                            newAlert.DocumentList = eachItem.documentList;
                                            newAlert.PublicationList = eachItem.publicationList;
                                            newAlert.OverridePreferenceImmediateAlert = eachItem.OverridePreferenceImmediateAlert;
                                            newAlert.IsDefaultSubject = eachItem.IsDefaultSubject;
                                            newAlert.IsDefaultMessage = eachItem.IsDefaultMessage;
                                            // In ARC the item's own subject and message are used,
                                            // and the event is UPDATE_EVENT only when a matching
                                            // document was found and ReplaceExistingDocument is
                                            // set. Otherwise it is CREATE_EVENT.
                                            if (workspace.ArcEnabled)
                                            {
                                                newAlert.WorkspaceURI = workspace.getWorkSpaceID();
                                                newAlert.GroupType = "WORKSPACE";
                                                newAlert.RecipientType = "WORKSPACEGROUP";
                                                newAlert.Subject = CommonUtilities.TruncateAlertSubject(eachItem.Subject);
                                                newAlert.Body = eachItem.Message;
                                                if (eachItem.MatchingDocumentFound && eachItem.ReplaceExistingDocument)
                                                {
                                                    newAlert.EventType = "UPDATE_EVENT";
                                                }
                                                else
                                                {
                                                    newAlert.EventType = "CREATE_EVENT";
                                                }
                                            }
                                            else
                                            {
                                                // Outside ARC a fixed resource subject and body are
                                                // used, each with a leading space. The event type
                                                // depends on the publication list: when the list is
                                                // empty it is replaced by the item's publication and
                                                // the event is "update", when it has entries the
                                                // event is "create", and when it is null no event
                                                // type is set.
                                                newAlert.WorkspaceURI = workspace.ILuri;
                                                newAlert.GroupType = "PRIVATE";

                                                newAlert.Subject = CommonUtilities.TruncateAlertSubject(" " + ILResources.GetString("Alert_Subject"));
                                                newAlert.Body = " " + ILResources.GetString("Alert_Body");

                                                if (newAlert.PublicationList != null)
                                                {
                                                    if (newAlert.PublicationList.Count == 0)
                                                    {
                                                        // A new one-entry dictionary is assigned here
                                                        // instead of adding to the list taken from the item.
                                                        newAlert.PublicationList = new Dictionary<string, string> { { eachItem.publicationId, eachItem.PublicationTitle } };
                                                        newAlert.EventType = "update";
                                                    }
                                                    else
                                                    {
                                                        newAlert.EventType = "create";
                                                    }
                                                }
                                            }
                                            alertData.Add(newAlert);
                                        }
                                    }
                                }

                            }
                            else if (!string.IsNullOrEmpty(eachItem.groupId))
                            {
                                // Used when folder permissioning is off. The recipient is the
                                // item's own group id and name, not the groups that hold
                                // permissions on the document.
                                ILAlert newAlert = new ILAlert();
                                newAlert.GroupId = eachItem.groupId;
                                newAlert.GroupName = eachItem.GroupName;
                                newAlert.WorkspaceName = workspace.ILname;
                                newAlert.DocumentList = eachItem.documentList;
                                newAlert.PublicationList = eachItem.publicationList;
                                newAlert.OverridePreferenceImmediateAlert = eachItem.OverridePreferenceImmediateAlert;
                                newAlert.IsDefaultSubject = eachItem.IsDefaultSubject;
                                newAlert.IsDefaultMessage = eachItem.IsDefaultMessage;
                                if (workspace.ArcEnabled)
                                {
                                    newAlert.WorkspaceURI = workspace.getWorkSpaceID();
                                    // Apart from the recipient, the ARC fields here follow the
                                    // same rules as in the permission branch above.
                                    newAlert.GroupType = "WORKSPACE";  // for ARC Based euvirnment
                                    newAlert.RecipientType = "WORKSPACEGROUP";  // for sending alert as RecipientType in UWS
                                    newAlert.Subject = CommonUtilities.TruncateAlertSubject(eachItem.Subject);
                                    newAlert.Body = eachItem.Message;
                                    if (eachItem.MatchingDocumentFound && eachItem.ReplaceExistingDocument)
                                    {
                                        newAlert.EventType = "UPDATE_EVENT";
                                    }
                                    else
                                    {
                                        newAlert.EventType = "CREATE_EVENT";
                                    }
                                }
                                else
                                {
                                    newAlert.WorkspaceURI = workspace.ILuri;
                                    newAlert.GroupType = "PRIVATE"; // for ILC based euvirnment
                                    newAlert.Subject = CommonUtilities.TruncateAlertSubject(" " + ILResources.GetString("Alert_Subject"));
                                    newAlert.Body = " " + ILResources.GetString("Alert_Body");

                                    if (newAlert.PublicationList != null)
                                    {
                                        if (newAlert.PublicationList.Count == 0)
                                        {
                                            // Unlike the permission branch, this adds the item's
                                            // publication to the list the alert received from the
                                            // item instead of replacing that list.
                                            newAlert.PublicationList.Add(eachItem.publicationId, eachItem.PublicationTitle);
                                            newAlert.EventType = "update";
                                        }
                                        else
                                        {
                                            newAlert.EventType = "create";
                                        }
                                    }
                                }
                                alertData.Add(newAlert);
                            }

                            // Adds one more alert addressed to the signed-in user, who is looked
                            // up by name in the workspace. No copy is built if the user is not
                            // found.
                            if (eachItem.SendMeAlertCopy)
                            {
                                IWorkspaceUser currUser = workspace.GetWorkspaceUser(Context.currentContext.User.Name);
                                if (currUser != null)
                                {
                                    ILAlert newAlert = new ILAlert();
                                    newAlert.UserId = currUser.CurrentId;
                                    newAlert.FirstName = currUser.UserDetails.FirstName;
                                    newAlert.LastName = currUser.UserDetails.LastName;
                                    newAlert.WorkspaceName = workspace.ILname;
                                    newAlert.OverridePreferenceImmediateAlert = eachItem.OverridePreferenceImmediateAlert;
                                    newAlert.IsDefaultMessage = eachItem.IsDefaultMessage;
                                    newAlert.IsDefaultSubject = eachItem.IsDefaultSubject;
                                    // In ARC the copy lists the item's document under its FileName
                                    // with ".pdf" appended. Outside ARC the copy carries only the
                                    // common fields set above.
                                    if (workspace.ArcEnabled)
                                    {
                                        newAlert.WorkspaceURI = workspace.getWorkSpaceID();
                                        newAlert.RecipientType = "WORKSPACEUSER";
                                        newAlert.Subject = CommonUtilities.TruncateAlertSubject(eachItem.Subject);
                                        newAlert.Body = eachItem.Message;
                                        newAlert.DocumentList.Add(eachItem.documentId, eachItem.FileName + ".pdf");
                                        if (eachItem.MatchingDocumentFound && eachItem.ReplaceExistingDocument)
                                        {
                                            newAlert.EventType = "UPDATE_EVENT";
                                        }
                                        else
                                        {
                                            newAlert.EventType = "CREATE_EVENT";
                                        }
                                    }
                                    alertData.Add(newAlert);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so the alerts already in alertData
                // still go to the send step below.
                ILCException.HandleException(ex, LogMessageType.ERROR);
            }

            // Starts empty so that when nothing is sent, the outcome check receives an empty
            // report list instead of null.
            List<ServerReport> reports = new List<ServerReport>();
            List<string> responseAlertID = null;

            try
            {
                // All alerts for the distribution go in one call, and the call is skipped when no
                // alert was built.
                if (alertData.Count > 0)
                    reports = workspace.getCommunicator().SendAlert(alertData);
            }
            catch (PermissionException pEx)
            {
                // Adds one failure report per built alert, each with the FileSplit_FailedSendAlert
                // error code. Exceptions of other types are not caught here and leave the method
                // before any AlertSend flag is set.
                foreach (ILAlert eachAlert in alertData)
                {
                    ILCException.HandleException(pEx, LogMessageType.ERROR);
                    ServerReport report = new ServerReport();
                    report.ErrorCode = "FileSplit_FailedSendAlert";
                    reports.Add(report);
                }
            }

            int index = 0;
            foreach (DistributionItem eachItem in distributionItems)
            {
                if (eachItem.Status == DistributionItemStatus.COMPLETED && eachItem.SendAlert == SendAlertType.IMMEDIATE && !eachItem.AlertSend && !string.IsNullOrEmpty(eachItem.documentId))
                {
                    // IsSuccessfulAlertActivation makes the per-item decision from the reports,
                    // the built alerts and the ARC flag. Once AlertSend is true, the !AlertSend
                    // filter excludes the item from later calls.
                    if (this.IsSuccessfulAlertActivation(eachItem, reports, alertData, workspace.ArcEnabled, responseAlertID))
                    {
                        eachItem.AlertSend = true;
                    }
                    else
                    {
                        // The item stays COMPLETED with AlertSend false, so the same filter picks
                        // it up again on the next call.
                        eachItem.AlertSend = false;
                        eachItem.AddErrorMessage(ILResources.GetString("FileSplit_FailedSendAlert"));
                    }

                    index++;
                }
            }
        }

        #endregion

        #region Distribution Validations
        /// <summary>
        /// Recomputes isValid for the current stage and DistributionType. Stages not handled here
        /// leave isValid unchanged. POST can only clear the flag, never set it. The object is
        /// marked dirty only when the value actually changes, and the method returns the new value.
        /// </summary>
        public bool CheckStageValidity()
        {
            // Snapshot of the old value, compared at the end to decide whether MarkDirty is
            // needed.
            bool originalValidityData = isValid;

            if (stage == DistributionStage.SETTINGS)
            {
                // SETTINGS stage: hyperlinked files, changed documents and folder attachments each
                // have their own validator, and every other type falls back to the third
                // validator.
                if (this.DistributionType == DistributionType.UPLOAD_HYPERLINKED_FILES)
                {
                    isValid = SecondDistributionOptionValidator.ValidateValueSetStage(this.DistributionSettings);
                }
                else if (this.DistributionType == DistributionType.UPLOAD_CHANGED_DOCUMENTS)
                {
                    // For changed documents the check is on the template fields against the data
                    // file's unique Excel field, not on DistributionSettings.
                    isValid = FirstDistributionOptionValidator.ValidateMatchFieldStage(this.templateFileSource.TemplateFields, this.dataFileSource.UniqueExcelField);
                }
                else if (this.DistributionType == DistributionType.UPLOAD_FOLDER_ATTACHMENTS)
                {
                    isValid = FourthDistributionOptionValidator.ValidateValueSetStage(this.DistributionSettings);
                }
                else
                {
                    isValid = ThirdDistributionOptionValidator.ValidateValueSetStage(this.DistributionSettings);
                }
            }
            else if (stage == DistributionStage.CREATED)
            {
                if (this.DistributionType == DistributionType.UPLOAD_CHANGED_DOCUMENTS)
                {
                    isValid = FirstDistributionOptionValidator.ValidateCreatedStage(this.dataFileSource, this.templateFileSource);
                }
                else if (this.DistributionType == DistributionType.UPLOAD_HYPERLINKED_FILES)
                {
                    isValid = SecondDistributionOptionValidator.ValidateCreatedStage(this.dataFileSource, this.templateFileSource);
                }
                else if (this.DistributionType == DistributionType.UPLOAD_FOLDER_ATTACHMENTS)
                {
                    isValid = FourthDistributionOptionValidator.ValidateCreatedStage(this.dataFileSource, this.templateFileSource);
                }
                else
                {
                    // For types without their own CREATED validator, validity is just the template
                    // source's IsValid flag.
                    if (!templateFileSource.IsValid)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                }
            }
            else if (stage == DistributionStage.PERMISSIONS)
            {
                // PERMISSIONS stage: changed documents use the first validator, and all other
                // types, including hyperlinked files and folder attachments, use the third.
                if (this.DistributionType == DistributionType.UPLOAD_CHANGED_DOCUMENTS)
                {
                    isValid = FirstDistributionOptionValidator.ValidateValueSetStage(this.DistributionSettings);
                }
                else
                {
                    isValid = ThirdDistributionOptionValidator.ValidateValueSetStage(this.DistributionSettings);
                }
            }
            else if (stage == DistributionStage.TARGET)
            {
                // TARGET stage starts valid. Any invalid item makes the distribution invalid, and
                // a null or empty item list is invalid as well.
                isValid = true;
                if (this.distributionItems != null && this.distributionItems.Count > 0)
                {
                    // Falls back to the first item's workspace. Each valid item with Upload set
                    // then overrides it, so the last such item wins. For example, with valid items
                    // A(ws1, no upload), B(ws2, upload) and C(ws3, upload), workspaceId becomes
                    // ws3.
                    string wsId = this.distributionItems.ElementAt(0).WorkspaceId;
                foreach (DistributionItem eachItem in this.distributionItems)
                {
                    if (!eachItem.IsValid)
                    {
                        isValid = false;
                        
                    }
                        else if(eachItem.Upload)
                        {
                            wsId = eachItem.WorkspaceId;
                        }
                    }
                    // workspaceId changes only when every item is valid. With any invalid item,
                    // the previous workspaceId is kept.
                    if (isValid == true)
                    {
                        workspaceId = wsId;
                    }
            }
                else
                {
                    isValid = false;
                }
            }
            else if (stage == DistributionStage.POST)
            {
                // POST stage starts from the current isValid and can only clear it. It does so
                // when the template file no longer exists on disk.
                if ((templateFileSource != null) && !File.Exists(templateFileSource.FilePath))
                {
                    isValid = false;
                }
                // Folder-attachment distributions also need their template source folder to still
                // exist.
                if (this.DistributionType == DistributionType.UPLOAD_FOLDER_ATTACHMENTS && !Directory.Exists(this.templateFileSource.FolderPath))
                {
                    isValid = false;
                }
            }

            if (isValid != originalValidityData)
            {
                // Dirty marking is skipped when the value is unchanged, so an unchanged check does
                // not mark the object for saving.
                this.MarkDirty();
            }
            return isValid;
        }

        /// <summary>
        /// Reports whether a distribution with the same name already exists. Names are compared
        /// case-insensitively, and the check runs only when the current user is in SHARE_MODE with
        /// a non-empty shared path. In every other case the result is false.
        /// </summary>
        public bool ValidateIfDistributionExisting()
        {
            // The lock serializes concurrent name checks. It is released in the finally block
            // below.
            Monitor.Enter(lockValidateObj);
            try
            {
            // The persistence configuration is set to the file split platform before the
            // distribution list is read.
            PersistenceHelper.SetConfiguration(PlatfromType.FILE_SPLIT);
            if (Context.currentContext != null && Context.currentContext.User != null && Context.currentContext.User.FileSplitMode == Lanvivio.Common.FileSplitModeType.SHARE_MODE && !string.IsNullOrEmpty(Context.currentContext.User.FileSplitSharedModePath))
            {
                // DisplayAll asks for the full list, not a filtered view, so no existing name is
                // missed.
                SearchFilterCriteria search = new SearchFilterCriteria { DisplayAll = true };
                IDistribution[] distributionList = Context.currentContext.User.GetDistributionsList(search, true);


                foreach (IDistribution distribution in distributionList)
                {
                    // Compares lower-cased names, so "Q1 Report" and "q1 report" count as the
                    // same. Returning from inside the try still runs the finally block, which
                    // releases the lock.
                    if (distribution.Name.ToLower() == this.Name.ToLower())
                    {
                        return true;
                    }
                }
            }
            // Also reached when the context, the user, the mode or the shared path rules out the
            // check.
            return false;
            }
            finally
            {
                Monitor.Exit(lockValidateObj);
            }
        }
        #endregion
    }
}
