/*
 * Turns folder-creation sync commands into nested folder-tree request nodes, and turns server
 * responses for folder updates and moves into command statuses and report rows. buildTreeList
 * places each command's folder under a parent node already in the tree through createNestedTree,
 * and newfoldernode fills each node with identity, order, note, group permissions and changed
 * custom fields. SetCustomFieldsForFolder runs before each node is built, so values copied from a
 * source workspace are on the folder when newfoldernode reads it. On the response side,
 * processErrorResponse dispatches on the command's type name, processFolderUpdate writes the
 * outcome through the shared ResponseError field, and the two report builders map each response to
 * one ServerReport.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common;
using Lanvivio.Platform.Arc;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Private Methods
        /// <summary>
        /// Builds a single combined tree (returned through folderTreeOut) and an array holding one
        /// root per top-level subtree. The list order matters: a folder joins a parent only if that
        /// parent was added earlier. For example, with the order A, then B (child of A), then C
        /// (parent missing), the result is two roots, [A→B] and [C]. If B comes before A, B becomes
        /// a separate top-level root.
        /// </summary>
        private folderTreeRequestRootNode[] buildTreeList(List<SyncCreateFolderCommand> syncFolderCmds, out folderTreeRequestRootNode folderTreeOut)
        {
            // The holder root whose FolderNode list gathers the top-level folders. Children hang
            // below them through each node's Foldernode list.
            folderTreeRequestRootNode nestedFolderTree = new folderTreeRequestRootNode();
            foreach (SyncCreateFolderCommand syncFolder in syncFolderCmds)
            {
                // The first command always becomes a top-level node, because there is no tree yet
                // to search for its parent.
                if (nestedFolderTree.FolderNode.Count == 0)
                {
                    SetCustomFieldsForFolder(syncFolder);
                    nestedFolderTree.FolderNode.Add(newfoldernode(syncFolder.Folder as MnAFolder));
                }
                else if (!createNestedTree(nestedFolderTree.FolderNode, syncFolder.Folder as MnAFolder,syncFolder))
                {
                    // This is reached when createNestedTree found no node whose RegisteryId equals
                    // the folder's parent Id, or when the folder has no parent. The folder then
                    // starts a new top-level subtree.
                    SetCustomFieldsForFolder(syncFolder);
                    nestedFolderTree.FolderNode.Add(newfoldernode(syncFolder.Folder as MnAFolder));
                }
            }
            // Splits the combined tree into one request root per top-level node, keeping the
            // order. An empty command list gives an empty array and an empty combined tree.
            folderTreeRequestRootNode[] folderTreeNodeList = new folderTreeRequestRootNode[nestedFolderTree.FolderNode.Count];
            for (int i = 0; i < nestedFolderTree.FolderNode.Count; i++)
            {
                folderTreeRequestRootNode singleFolderTree = new folderTreeRequestRootNode();
                singleFolderTree.FolderNode.Add(nestedFolderTree.FolderNode[i]);
                folderTreeNodeList[i] = singleFolderTree;
            }
            // The out tree shares its node objects with the array entries. A change to a node
            // through one is seen through the other.
            folderTreeOut = nestedFolderTree;
            return folderTreeNodeList;
        }
        /// <summary>
        /// Copies custom field values from the matching folder in the source workspace onto this
        /// folder. This happens only when the folder's workspace has custom fields enabled and is
        /// marked PermissionChanged. Otherwise the folder is left untouched.
        /// </summary>
        private void SetCustomFieldsForFolder(SyncCreateFolderCommand syncFolderCommand)
        {
            // Both checks read the folder's workspace. A workspace without the PermissionChanged
            // status skips the lookup entirely.
            if (syncFolderCommand.Folder.Workspace.IsCustomFieldEnabled && syncFolderCommand.Folder.Workspace.hasStatus(ChangeStatus.PermissionChanged))
            {
                MnAFolder folder = syncFolderCommand.Folder as MnAFolder;
                string sourceWorkspaceId = folder.Workspace.getSourceWorkSpaceID();
                AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWorkspaceId) as AbstractWorkspace;
                // The return value is discarded. The call is made only for its effect on
                // sourceWorkspace before the content lookup on the next line.
                sourceWorkspace.getTopLevelFolders();
                // The source folder is found by this folder's SourceCurrentID, and its
                // CustomFields are passed on as CustomFieldValue[].
                AbstractFolder dicFolder = sourceWorkspace.GetContentAsBusinessObject(folder.SourceCurrentID) as AbstractFolder;
                folder.CopyCustomFieldsValue(dicFolder.CustomFields as CustomFieldValue[]);
            }
        }
        /// <summary>
        /// Walks the node lists depth-first. Each node visited adds one to the local counter and
        /// stores the value in the class field fldC, which is then returned. Example: a flat list
        /// of three nodes with treefoldCount 0 returns 3.
        /// </summary>
        private int chunkFolderTree(List<folderNode> Response, int treefoldCount)
        {
            foreach (folderNode node in Response)
            {

                // Updates the parameter and the shared field together. The value passed to the
                // child call comes from fldC.
                fldC = treefoldCount = (treefoldCount + 1);

                if (node.Foldernode.Count > 0)
                {
                    // The value returned by the recursive call is not kept locally. Only what that
                    // call leaves in fldC carries over.
                    chunkFolderTree(node.Foldernode, fldC);
                }

            }

            return fldC;
        }
        // create nested folder tree
        private bool createNestedTree(List<folderNode> FolderList, MnAFolder Node, SyncCreateFolderCommand createFolderCommand)
        {
            // Searches FolderList and all nested Foldernode lists for the node whose RegisteryId
            // equals Node.Parent.Id, and appends a new node for Node under each match. The result
            // is true if at least one match was found. A folder without a parent always returns
            // false, so the caller adds it at the top level.
            bool pnodeExist = false;

            // A root folder (Parent null) skips the search, and pnodeExist stays false.
            if (Node.Parent != null)
            {
                foreach (folderNode node in FolderList)
                {
                    // Matching uses the local Id stored in RegisteryId, not the server CurrentID
                    // held in node.Id. This lets a parent created in the same batch be matched
                    // before it has a server id.
                    if (node.RegisteryId == Node.Parent.Id)
                    {
                        SetCustomFieldsForFolder(createFolderCommand);
                        node.Foldernode.Add(newfoldernode(Node));
                        pnodeExist = true;
                    }
                    else if (node.Foldernode.Count > 0)
                    {
                        // The search goes down only into nodes that already have children. Leaf
                        // nodes that are not the parent end the branch.
                        if (createNestedTree(node.Foldernode, Node,createFolderCommand))
                        {
                            pnodeExist = true;
                        }
                    }
                }
            }
            return pnodeExist;
        }

        /// <summary>
        /// Maps one MnAFolder to a request folderNode. It covers identity and ordering fields, the
        /// note when changed, group permissions when any of the four permission-related workspace
        /// settings is on, and the folder's updated custom fields.
        /// </summary>
        private folderNode newfoldernode(MnAFolder folder)
        {
            MnAFolder SecFolder = folder as MnAFolder;
            folderNode node = new folderNode();
            node.Name = SecFolder.Name;
            // Id holds the server CurrentID. ParentID below is the parent's CurrentID when the
            // folder's own ParentID is empty, so both are server-side ids.
            node.Id = SecFolder.CurrentID;
            node.ParentID = SecFolder.ParentID;
            // Patch for ParentID - Not Getting Proper value in Arc level from Folder object, so added the below code
            if (string.IsNullOrEmpty(node.ParentID) && SecFolder.Parent != null && !string.IsNullOrEmpty(SecFolder.Parent.CurrentID))
            {
                node.ParentID = SecFolder.Parent.CurrentID;
            }
            // getOrderNumber() is converted to its string form for the request.
            node.OrderNumber = SecFolder.getOrderNumber().ToString();
            node.IndexingDisabled = SecFolder.Indexer.IndexingDisabled;
            node.VersionNumber = SecFolder.Version;
            // Local identity kept on the node so that createNestedTree can attach children created
            // in the same batch.
            node.RegisteryId = SecFolder.Id;
            // Note is sent only when it has changed. Otherwise the property is left unset.
            if (SecFolder.NoteHasChanged)
            {
                node.Note = SecFolder.Note;
            }

            // Permissions are built only if at least one of these settings is on. When all four
            // are off, FolderNodePermissions stays unset.
            if (SecFolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                SecFolder.Workspace.WorkspaceSettings.LimitedPublishingEnabled ||
                SecFolder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled ||
                SecFolder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
            {
                // Taken from the folder argument, which is the same object as SecFolder.
                IGroupPermission[] permissions = folder.GetGroupPermissions();
                List<FolderPermissionInfo> folderpermissionList = new List<FolderPermissionInfo>();
                // A null or empty permission array leaves FolderNodePermissions unset even when
                // the settings above are on.
                if (permissions != null && permissions.Length > 0)
                {
                    // Limited-publishing-only path: each non-deleted group gets only its create
                    // flags, with no access level, DRM or inheritance data.
                    if (!SecFolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        node.FolderNodePermissions = new FolderNodePermissions();
                        node.FolderNodePermissions.FolderNodePermissioned = new FolderNodePermissioned();
                        foreach (IGroupPermission permission in permissions)
                        {
                            // Groups marked Deleted are left out of the request.
                            if (!permission.WorkspaceUserGroup.hasStatus(ChangeStatus.Deleted))
                            {
                                FolderPermissionInfo folderPermInfo = new FolderPermissionInfo();
                                folderPermInfo.GranteeInfo = new GranteeInfo();
                                folderPermInfo.GranteeInfo.GranteeId = Convert.ToInt64(permission.WorkspaceUserGroup.CurrentID);
                                folderPermInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                // Each flag is "T" only for PermissionApplied.Full; any other
                                // value gives "F". A flag whose workspace setting is off stays
                                // unset.
                                if (folder.Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                                {
                                    if (permission.CreateAllowed == PermissionApplied.Full)
                                        folderPermInfo.GranteeInfo.CreateAllowed = "T";
                                    else
                                        folderPermInfo.GranteeInfo.CreateAllowed = "F";
                                }
                                if (folder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
                                {
                                    if (permission.FolderCreateAllowed == PermissionApplied.Full)
                                        folderPermInfo.GranteeInfo.FolderCreateAllowed = "T";
                                    else
                                        folderPermInfo.GranteeInfo.FolderCreateAllowed = "F";
                                }
                                if (folder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                                {
                                    if (permission.FolderCFUpdateAllowed == PermissionApplied.Full)
                                        folderPermInfo.GranteeInfo.FolderCFUpdateAllowed = "T";
                                    else
                                        folderPermInfo.GranteeInfo.FolderCFUpdateAllowed = "F";
                                }
                                folderpermissionList.Add(folderPermInfo);
                            }
                        }
                        // If every group was deleted, the FolderNodePermissions objects still
                        // exist but PermissionInfo stays unset.
                        if (folderpermissionList != null && folderpermissionList.Count > 0)
                        {
                            node.FolderNodePermissions.FolderNodePermissioned.PermissionInfo = folderpermissionList.ToArray();
                        }
                    }
                    else if (SecFolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled && permissions != null && permissions.Length > 0)
                    {
                        // Full folder-permissioning path. This branch is reached when
                        // FolderPermissioningEnabled is on and there is at least one permission.
                        node.FolderNodePermissions = new FolderNodePermissions();
                        node.FolderNodePermissions.FolderNodePermissioned = new FolderNodePermissioned();
                        foreach (IGroupPermission permission in permissions)
                        {
                            if (!permission.WorkspaceUserGroup.hasStatus(ChangeStatus.Deleted))
                            {
                                // For a folder with an empty ParentID, inherited permissions are
                                // dropped. A folder that has a ParentID keeps all non-deleted
                                // groups, and the IsInherited flag below marks the inherited ones.
                                if (!string.IsNullOrEmpty(folder.ParentID) || !(folder.Workspace as ArcWorkspace).IsInheritedContentPermission(folder, permission as GroupPermission))
                                {
                                    FolderPermissionInfo folderPermInfo = new FolderPermissionInfo();
                                    folderPermInfo.GranteeInfo = new GranteeInfo();
                                    folderPermInfo.GranteeInfo.GranteeId = Convert.ToInt64(permission.WorkspaceUserGroup.CurrentID);
                                    folderPermInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                    if (folder.Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                                    {
                                        if (permission.CreateAllowed == PermissionApplied.Full)
                                            folderPermInfo.GranteeInfo.CreateAllowed = "T";
                                        else
                                            folderPermInfo.GranteeInfo.CreateAllowed = "F";
                                    }
                                    if (folder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
                                    {
                                        if (permission.FolderCreateAllowed == PermissionApplied.Full)
                                            folderPermInfo.GranteeInfo.FolderCreateAllowed = "T";
                                        else
                                            folderPermInfo.GranteeInfo.FolderCreateAllowed = "F";
                                    }
                                    if (folder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                                    {
                                        if (permission.FolderCFUpdateAllowed == PermissionApplied.Full)
                                            folderPermInfo.GranteeInfo.FolderCFUpdateAllowed = "T";
                                        else
                                            folderPermInfo.GranteeInfo.FolderCFUpdateAllowed = "F";
                                    }
                                    // No See access is sent as "REVOKED", with no DRM or
                                    // inheritance fields. Otherwise, full Control gives "CONTROL"
                                    // and any other level gives the PERMISSION constant.
                                    if (permission.Permission.IsSeeAllowed == PermissionApplied.None)
                                    {
                                        folderPermInfo.Permission = "REVOKED";
                                    }

                                    else
                                    { folderPermInfo.Permission = (permission.Permission.IsControlAllowed == PermissionApplied.Full) ? "CONTROL" : PERMISSION;                                        
                                        // DRM is set only when the workspace has DRM enabled.
                                        // Do_Not_Protect maps to DRM_NONE, Prevent_Print maps to
                                        // DRM_NOSAVENOPRINT, and every other protection type maps
                                        // to DRM_NOSAVE.
                                        if (SecFolder.Workspace.IsDRMEnabled)
                                        {
                                                if (permission.Permission.ProtectionType == ProtectionType.Do_Not_Protect)
                                                {
                                                    folderPermInfo.Drm = DRM_NONE;
                                                }
                                                else
                                                {
                                                    folderPermInfo.Drm = (permission.Permission.ProtectionType == ProtectionType.Prevent_Print) ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                                }
                                        }
                                        // Always "F" on this path.
                                        folderPermInfo.KeepExistingProtection = "F";
                                        // Checked again here for every granted permission, so a
                                        // kept permission on a parented folder can still be
                                        // flagged "T".
                                        folderPermInfo.IsInherited = (SecFolder.Workspace as ArcWorkspace).IsInheritedContentPermission(SecFolder, permission as GroupPermission) ? "T" : "F";
                                    }
                                    folderpermissionList.Add(folderPermInfo);
                                }
                            }
                        }
                        if (folderpermissionList != null && folderpermissionList.Count > 0)
                        {
                            node.FolderNodePermissions.FolderNodePermissioned.PermissionInfo = folderpermissionList.ToArray();
                        }
                    }
                }
            }

            // Only changed custom fields are sent. A null or empty dictionary leaves CustomFields
            // unset.
            Dictionary<string, string> field = SecFolder.getUpdatedCustomFields();
            if (field != null && field.Count > 0)
            {
                node.CustomFields = new CustomFields();
                // The array is sized to the dictionary count and filled in its enumeration order,
                // with the index advanced once per entry.
                node.CustomFields.fields = new Field[field.Count];
                int i = 0;
                foreach (var item in field)
                {
                    node.CustomFields.fields[i] = new Field();
                    node.CustomFields.fields[i].Id = item.Key;
                    node.CustomFields.fields[i].FieldValue = item.Value;
                    i++;
                }
            }
            return node;
        }

        /// <summary>
        /// Sends a failed command to the handler for its kind. Delete, move and permission commands
        /// share one handler each, for both the folder and the document variants.
        /// </summary>
        private void processErrorResponse(ARCResponse p_response, SyncCommand p_command)
        {
            // Matching uses the exact runtime type name, so a subclass of these commands would
            // fall into the default case.
            string cType = p_command.GetType().Name.ToString();

            switch (cType)
            {
                case "SyncUpdateFolderCommand":
                    processFolderUpdate(p_response, p_command as SyncUpdateFolderCommand);
                    break;
                case "SyncUpdateDocumentCommand":
                    processdocumentUpdate(p_response, p_command as SyncUpdateDocumentCommand);
                    break;
                case "SyncDeleteFolderCommand":
                    processDelete(p_response, p_command);
                    break;
                case "SyncDeleteDocumentCommand":
                    processDelete(p_response, p_command);
                    break;
                case "SyncMoveFolderCommand":
                    processMove(p_response, p_command);
                    break;
                case "SyncMoveDocumentCommand":
                    processMove(p_response, p_command);
                    break;
                case "SyncUpdateFolderPermissionCommand":
                    processUpdatePermission(p_response, p_command);
                    break;
                case "SyncUpdateDocumentPermissionCommand":
                    processUpdatePermission(p_response, p_command);
                    break;
                // Unlisted command types (for example, create commands) are ignored here.
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the final status of a folder-update command from the server response. Error details
        /// pass through the shared ResponseError field before they are copied onto the command.
        /// EndDateTime is set on every path.
        /// </summary>
        private void processFolderUpdate(ARCResponse p_response, SyncUpdateFolderCommand p_command)
        {
            ARCResponse response = p_response;
            // The cast gives null for any other response type, and then the failure branch runs.
            UpdateFolderResponse CreateFolderresponse = p_response as UpdateFolderResponse;

            // Failure path: the server's failureResponse status is used when present, otherwise a
            // generic 400 / GEN_0000 error.
            if (CreateFolderresponse == null || CreateFolderresponse.m_updateFolderResponse == null)
            {
                if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                {
                    ResponseError.Message = response.failureResponse.m_status.message;
                    ResponseError.Code = response.failureResponse.m_status.code;
                    ResponseError.SubCode = response.failureResponse.m_status.subcode;
                }
                else
                {
                    // The contact-admin text is set only when no message is already held. A
                    // message left in ResponseError by an earlier call is kept and reported.
                    if (ResponseError.Message == string.Empty)
                    {
                        ResponseError.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                    }
                    ResponseError.Code = "400";
                    ResponseError.SubCode = "GEN_0000";
                }

                // A failed update still counts as finished, so Progress is set to 100.
                p_command.setStatus(SyncCommandStatus.Error);
                p_command.Progress = 100;
                p_command.ErrorReason = ResponseError.Message;
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.WSB);

                //Logging the error response
                string errorMsg = "";
                // The raw response XML, when present, is added to the logged exception so the
                // server reply can be inspected.
                if (p_response != null && !string.IsNullOrEmpty(p_response.ResponseXML))
                {
                    errorMsg = p_response.ResponseXML;
                }
                ILCException.HandleException(new Exception("Error Code = " + ResponseError.Code + " Sub Error Code = " + ResponseError.SubCode +
                                                           " Message = " + ResponseError.Message + System.Environment.NewLine + "XML = " + errorMsg));
            }
            else if (CreateFolderresponse.m_updateFolderResponse != null)
            {
                if (CreateFolderresponse.m_updateFolderResponse.Status != null)
                {
                    // Code and SubCode both take Status.code. The HTTP check below parses SubCode
                    // with int.Parse, so a non-numeric code throws here.
                    ResponseError.SubCode = CreateFolderresponse.m_updateFolderResponse.Status.code;
                    ResponseError.Code = CreateFolderresponse.m_updateFolderResponse.Status.code; 
                    ResponseError.Message = CreateFolderresponse.m_updateFolderResponse.Status.message;
                    // Only a status that HttpStatusCodeParser maps to Ok completes the command.
                    // Any other parsed code marks it as Error.
                    if (HttpStatusCodeParser.ResponseStatus(int.Parse(ResponseError.SubCode)) == ILHttpStatusCode.Ok)
                    {
                        p_command.setStatus(SyncCommandStatus.Complete);
                        p_command.Progress = 100;
						// to populate syncReport grid when command executed successfuly

                        if (CreateFolderresponse.m_updateFolderResponse.FolderPartial != null && CreateFolderresponse.m_updateFolderResponse.FolderPartial[0] != null)
                        {
                            // The server's index, name and order of the first returned folder fill
                            // the report's "new" values. Its version is written back onto the
                            // local folder.
                            p_command.NewItemIndex = CreateFolderresponse.m_updateFolderResponse.FolderPartial[0].indexNumber;
                            p_command.NewItemName = CreateFolderresponse.m_updateFolderResponse.FolderPartial[0].name;
                            p_command.NewItemLocation = CreateFolderresponse.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                            (p_command.Folder as MnAFolder).Version = CreateFolderresponse.m_updateFolderResponse.FolderPartial[0].version;
                        }
                    }
                    else
                    {
                        // A non-Ok status from the server marks the command as failed but still
                        // finished.
                        p_command.setStatus(SyncCommandStatus.Error);
                        p_command.Progress = 100;
                    }
                }
                // Runs for success and failure alike, so a completed command also carries the
                // server's status message and converted code. If Status was null, these come from
                // whatever ResponseError already held.
                p_command.ErrorReason = ResponseError.Message;
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.WSB);

                // The "old" values are read from the local folder. This method changes only its
                // Version, so these are the local index and name.
                p_command.OldItemIndex = p_command.Folder.Indexer.Index;
                p_command.OldItemName = p_command.Folder.Name;

                logInfo("Server Send Error Response -- Code --> " + ResponseError.Code + " Sub Code--> " +ResponseError.SubCode+" Error Message--> "+ResponseError.Message);
            }
            // Set on both paths, after the status has been decided.
            p_command.EndDateTime = System.DateTime.Now;
        }

        /// <summary>
        /// Produces exactly one ServerReport per response, in the same order, with null entries
        /// included. The report type depends on the response: full move details, a move status
        /// alone, a failure status, or a generic error.
        /// </summary>
        private List<ServerReport> CreateMoveServerReports(List<ARCResponse> listResponse)
        {
            List<ServerReport> serverReports = new List<ServerReport>();
            // The fallback flag is reset for every response, so one generic error does not spill
            // into the next report.
            bool response = false;
            foreach (ARCResponse arcResponse in listResponse)
            {
                response = false;
                ServerReport serverReport = new ServerReport();
                if (arcResponse != null)
                {
                    MoveContentResponse MoveContentresponse = arcResponse as MoveContentResponse;
                    // Full-detail case: only the first entry of m_movedContent fills the report,
                    // even when more than one item was moved.
                    if (MoveContentresponse != null && MoveContentresponse.m_movedContentResponse != null && MoveContentresponse.m_movedContentResponse.m_moveDetail != null && MoveContentresponse.m_movedContentResponse.m_moveDetail.m_movedContentList != null && MoveContentresponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0] != null)
                    {
                        if (MoveContentresponse.m_movedContentResponse.m_status != null)
                        {
                            serverReport.Code = MoveContentresponse.m_movedContentResponse.m_status.code;
                            serverReport.Message = MoveContentresponse.m_movedContentResponse.m_status.message;
                        }
                        serverReport.SourceFolderId = MoveContentresponse.m_movedContentResponse.m_moveDetail.m_sourceFolderId;
                        // The moved item's id, type and version come from its m_entityId. The
                        // source folder id comes from the move detail.
                        serverReport.Id = MoveContentresponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Id;
                        serverReport.Type = MoveContentresponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Type;
                        serverReport.Version = MoveContentresponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Version;
                        serverReport.SortOrderAtSource = MoveContentresponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].sortOrderAtSource;
                        serverReport.Name = MoveContentresponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                        serverReport.IndexNumber = MoveContentresponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                        serverReport.ResponseString = MoveContentresponse.ResponseXML;
                    }
                    else if (MoveContentresponse != null && MoveContentresponse.m_movedContentResponse != null && MoveContentresponse.m_movedContentResponse.m_status != null)
                    {
                        serverReport.Code = MoveContentresponse.m_movedContentResponse.m_status.code;
                        serverReport.Message = MoveContentresponse.m_movedContentResponse.m_status.message;
                    }
                    else if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null)
                    {

                        // A failure response fills all codes and converts them to the WSB code. It
                        // is also passed to HandleARCError.
                        serverReport.Code = arcResponse.failureResponse.m_status.code;
                        serverReport.Message = arcResponse.failureResponse.m_status.message;
                        serverReport.ErrorCode = arcResponse.failureResponse.m_status.errorId;
                        serverReport.SubCode = arcResponse.failureResponse.m_status.subcode;
                        serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(arcResponse.failureResponse.m_status.code, arcResponse.failureResponse.m_status.subcode, ErrorCodeDestination.WSB);
                        // Called only for failure responses. Successful and status-only move
                        // responses skip it.
                        HandleARCError(arcResponse);
                    }
                    else
                    {
                        // A response that carries neither move data nor a failure status gets the
                        // generic error, the same as a null response.
                        response = true;
                    }
                }
                else
                {
                    // A null entry in the list still yields a report, with the generic error
                    // values.
                    response = true;
                }
                // Generic error: code 400, the contact-admin message, IL_ARC_GEN_0000 for every
                // error field, and an empty response string.
                if (response)
                {
                    serverReport.Code = "400";
                    serverReport.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                    serverReport.ErrorCode = "IL_ARC_GEN_0000";
                    serverReport.SubCode = "IL_ARC_GEN_0000";
                    serverReport.ResponseString = "";
                    serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
                }
                // Added on every iteration, so the output count always matches listResponse.Count.
                serverReports.Add(serverReport);
            }
            return serverReports;
        }

        /// <summary>
        /// Builds one ServerReport per update-folder response, in input order. It follows the same
        /// case order and generic fallback as CreateMoveServerReports.
        /// </summary>
        private List<ServerReport> CreateUpdateFolderServerReports(List<ARCResponse> listResponse)
        {
            List<ServerReport> serverReports = new List<ServerReport>();
            bool response = false;

            foreach (ARCResponse arcResponse in listResponse)
            {
                response = false;
                ServerReport serverReport = new ServerReport();
                if (arcResponse != null)
                {
                    UpdateFolderResponse updatefolderresponse = arcResponse as UpdateFolderResponse;

                    // Success case: the first returned folder gives the id, index, name, order and
                    // version. Code and Message are not set in this case.
                    if (updatefolderresponse != null && updatefolderresponse.m_updateFolderResponse != null && updatefolderresponse.m_updateFolderResponse.FolderPartial != null && updatefolderresponse.m_updateFolderResponse.FolderPartial[0] != null)
                    {
                        serverReport.Id = updatefolderresponse.m_updateFolderResponse.FolderPartial[0].id.ToString();
                        serverReport.IndexNumber = updatefolderresponse.m_updateFolderResponse.FolderPartial[0].indexNumber;
                        serverReport.Name = updatefolderresponse.m_updateFolderResponse.FolderPartial[0].name;
                        serverReport.OrderNumber = updatefolderresponse.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                        serverReport.Version = updatefolderresponse.m_updateFolderResponse.FolderPartial[0].version;
                        serverReport.ResponseString = updatefolderresponse.ResponseXML;
                        // The WSB code here comes from Status.code and Status.m_subcode.
                        serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(updatefolderresponse.m_updateFolderResponse.Status.code, updatefolderresponse.m_updateFolderResponse.Status.m_subcode, ErrorCodeDestination.WSB);
                    }
                    else if (updatefolderresponse != null && updatefolderresponse.m_updateFolderResponse != null && updatefolderresponse.m_updateFolderResponse.Status != null)
                    {
                        // Status-only case: every code field and the message come from the update
                        // status. ResponseString stays unset.
                        serverReport.Code = updatefolderresponse.m_updateFolderResponse.Status.code;
                        serverReport.Message = updatefolderresponse.m_updateFolderResponse.Status.message;
                        serverReport.ErrorCode = updatefolderresponse.m_updateFolderResponse.Status.m_errorId;
                        serverReport.SubCode = updatefolderresponse.m_updateFolderResponse.Status.m_subcode;
                        serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(updatefolderresponse.m_updateFolderResponse.Status.code, updatefolderresponse.m_updateFolderResponse.Status.m_subcode, ErrorCodeDestination.WSB);
                    }
                    else if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null)
                    {

                        // Failure response: the status fields are copied the same way as in the
                        // move reports, and HandleARCError is called.
                        serverReport.Code = arcResponse.failureResponse.m_status.code;
                        serverReport.Message = arcResponse.failureResponse.m_status.message;
                        serverReport.ErrorCode = arcResponse.failureResponse.m_status.errorId;
                        serverReport.SubCode = arcResponse.failureResponse.m_status.subcode;
                        serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(arcResponse.failureResponse.m_status.code, arcResponse.failureResponse.m_status.subcode, ErrorCodeDestination.WSB);
                        HandleARCError(arcResponse);
                    }
                    else
                    {
                        response = true;
                    }
                }
                else
                {
                    response = true;
                }
                // Null responses, other response types and responses without usable data get the
                // generic 400 / IL_ARC_GEN_0000 report.
                if (response)
                {
                    serverReport.Code = "400";
                    serverReport.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                    serverReport.ErrorCode = "IL_ARC_GEN_0000";
                    serverReport.SubCode = "IL_ARC_GEN_0000";
                    serverReport.ResponseString = "";
                    serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
                }
                serverReports.Add(serverReport);
            }
            // Logged once after all reports are built. The message ends with a label but no time
            // value is appended.
            logInfo("Communication Update Folder - End - Time -> ");
            return serverReports;
        }
        #endregion
    }
}
