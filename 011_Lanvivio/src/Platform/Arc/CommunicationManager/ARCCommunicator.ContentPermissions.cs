/*
 * Loads per-content permissions for a workspace from the server into the local content objects,
 * and sends folder permission changes from sync commands back to the server.
 * GetWorkspaceContentPermissions rebuilds the user and group permission lists on each matching
 * content object. It also fills OriginalPermissionList with the group grants as loaded.
 * UpdateFolderPermissions reads OriginalPermissionList, when folder permissioning is on, to decide
 * which groups to send as REVOKED. It copies alert and conversion settings from the first command
 * into instance fields, posts one update per folder, records the outcome on each command and can
 * then send one alert for every affected document.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml.Serialization;
    using HighSpeedFileTransfer;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Communicator.ARC.SerializedClass;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
    using Lanvivio.Platform.Arc.CommunicationManager.Request;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Platform.Arc.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.SyncManager;
    using FolderPermissionInfo = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo;
    using GranteeInfo = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo;
    using SerializedResponseObject = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Fetches content permissions for the whole workspace, with user permissions included, and
        /// rebuilds the permission lists of each content object the response names. Server failures
        /// and exceptions are passed to ILCException.HandleException and not thrown from here.
        /// </summary>
        public ServerReport GetWorkspaceContentPermissions(AbstractWorkspace workspace)
        {
            // Validation runs before the try block, so an invalid workspace is not caught by the
            // handler below.
            CommonUtilities.ValidateParameter("GetWorkspaceContentPermissions", workspace);
            var result = new ServerReport();
            var code = string.Empty;
            var subCode = string.Empty;
            try
            {
                GetContentPermissionsRequest request = new GetContentPermissionsRequest();
                // With this flag set the response can carry per-user grants, which go through the
                // IsWorkspaceUser "T" branch below.
                request.IncludeUserPermissions = true;
                request.GetContentPermissions(workspace.getWorkSpaceID());
                // If the result is not a GetContentPermissionsResponse, the cast yields null and
                // neither branch below runs, so no local lists change.
                GetContentPermissionsResponse response = m_communicator.Invoke(request) as GetContentPermissionsResponse;
                // An empty or missing permissions array counts the same as no response. Every
                // content object then keeps its previous lists, and only a failure payload, if
                // present, is reported.
                if ((response != null) && (response.contentPermissionsResponse != null) && (response.contentPermissionsResponse.ContentPermissionsList != null) && (response.contentPermissionsResponse.ContentPermissionsList.ContentPermissions != null) && (response.contentPermissionsResponse.ContentPermissionsList.ContentPermissions.Length > 0))
                {
                    // Called once, before the loop and ahead of the GetUserById lookups made for
                    // user grantees.
                    workspace.GetWorkspaceUsers();
                    SerializedResponseObject.ContentPermissions[] cps = response.contentPermissionsResponse.ContentPermissionsList.ContentPermissions;
                    foreach (SerializedResponseObject.ContentPermissions cp in cps)
                    {
                        // A content entry is used only if it has at least one permission record
                        // and its id is a key in the workspace's ServerObjectList. Ids unknown
                        // locally are skipped without error.
                        if ((cp != null) && (cp.Content != null) && (cp.Permissions != null) && (cp.Permissions.ContentPermissionInfo != null) && (cp.Permissions.ContentPermissionInfo.Length > 0) && (workspace.ServerObjectList != null) && workspace.ServerObjectList.ContainsKey(cp.Content.Id))
                        {
                            IBusinessObject bo = workspace.ServerObjectList[cp.Content.Id];
                            // Objects that are not AbstractContent are left untouched even when
                            // their id matches.
                            if ((bo != null) && (bo is AbstractContent))
                            {
                                // The user list is cleared in place when it exists, but the two
                                // group lists are always replaced with new instances. Any other
                                // reference to the old group lists therefore stops seeing updates.
                                if ((bo as AbstractContent).UserPermissionList != null)
                                {
                                    (bo as AbstractContent).UserPermissionList.Clear();
                                }
                                else
                                {
                                    (bo as AbstractContent).UserPermissionList = new List<UserPermission>();
                                }

                                (bo as AbstractContent).GroupPermissionList = new List<GroupPermission>();
                                (bo as AbstractContent).OriginalPermissionList = new List<GroupPermission>();
                                // Each record becomes a user permission, a group permission, or
                                // nothing. Records with IsWorkspaceUser other than "T" or "F", and
                                // inherited group records, are dropped.
                                foreach (SerializedResponseObject.ContentPermissionInfo cpInfo in cp.Permissions.ContentPermissionInfo)
                                {
                                    // User grantees are added whether or not the record is marked
                                    // inherited; only the group branch filters on IsInhertied.
                                    if (cpInfo.IsWorkspaceUser == "T")
                                    {
                                        // A grantee id that is not a current workspace user yields
                                        // null, and the record is skipped.
                                        IWorkspaceUser user = workspace.GetUserById(cpInfo.GranteeId);
                                        if (user != null)
                                        {
                                            bool canSee = false;
                                            bool canControl = false;
                                            bool canCreateContent = false;
                                            bool canCreateFolder = false;
                                            bool canEditFolderProps = false;
                                            ProtectionType protection = ProtectionType.Do_Not_Protect;
                                            // Permission "CONTROL" sets control and, through the
                                            // next check, see. The PERMISSION constant sets see
                                            // alone, and any other value leaves both false.
                                            if (cpInfo.Permission == "CONTROL")
                                            {
                                                canControl = true;
                                            }
                                            else if (cpInfo.Permission == PERMISSION)
                                            {
                                                canSee = true;
                                            }

                                            // Together these two checks keep the rule that control
                                            // is never granted without see.
                                            if (canControl)
                                            {
                                                canSee = true;
                                            }

                                            if (canSee == false)
                                            {
                                                canControl = false;
                                            }

                                            // DRM values other than the two constants, including
                                            // an empty one, leave the protection at
                                            // Do_Not_Protect.
                                            if (cpInfo.Drm == DRM_NOSAVE)
                                            {
                                                protection = ProtectionType.NoDownload;
                                            }
                                            else if (cpInfo.Drm == DRM_NOSAVENOPRINT)
                                            {
                                                protection = ProtectionType.NoDownloadOrPrint;
                                            }

                                            // Only the exact string "T" grants a create or edit
                                            // right; "F", null or any other value means no right.
                                            canCreateContent = cpInfo.CanCreateDoc == "T" ? true : false;
                                            canCreateFolder = cpInfo.CanCreateFolder == "T" ? true : false;
                                            canEditFolderProps = cpInfo.CanEditFolderCF == "T" ? true : false;
                                            canCreateFolder = cpInfo.CanCreateFolder == "T" ? true : false;
                                            canEditFolderProps = cpInfo.CanEditFolderCF == "T" ? true : false;

                                            // Each true flag maps to PermissionApplied.Full and
                                            // each false flag to None. A record with Permission
                                            // "CONTROL", Drm DRM_NOSAVE and CanCreateDoc "T" gives
                                            // see Full, control Full, create Full and protection
                                            // NoDownload.
                                            UserPermission userPerm = UserPermissionGenerator.Instance.GenerateUserPermission(workspace, user, protection, canSee ? PermissionApplied.Full : PermissionApplied.None, canControl ? PermissionApplied.Full : PermissionApplied.None, canCreateContent ? PermissionApplied.Full : PermissionApplied.None, canCreateFolder ? PermissionApplied.Full : PermissionApplied.None, canEditFolderProps ? PermissionApplied.Full : PermissionApplied.None);
                                            // The generator may return null, and in that case
                                            // nothing is added for this user.
                                            if (userPerm != null)
                                            {
                                                (bo as AbstractContent).UserPermissionList.Add(userPerm);
                                            }
                                        }
                                    }
                                    else if ((cpInfo.IsWorkspaceUser == "F") && (cpInfo.IsInhertied == "F"))
                                    {
                                        // Only group records with IsWorkspaceUser "F" and
                                        // IsInhertied "F" reach here. Groups not found in the
                                        // workspace are skipped.
                                        WorkspaceUserGroup group = workspace.GetWorkspaceUserGroup(cpInfo.GranteeId);
                                        if (group != null)
                                        {
                                            bool canSee = false;
                                            bool canControl = false;
                                            bool canCreateContent = false;
                                            bool canCreateFolder = false;
                                            bool canEditFolderProps = false;
                                            ProtectionType protection = ProtectionType.Do_Not_Protect;
                                            // Same mapping as the user branch: "CONTROL" implies
                                            // see, PERMISSION gives see alone, and anything else
                                            // gives neither.
                                            if (cpInfo.Permission == "CONTROL")
                                            {
                                                canControl = true;
                                            }
                                            else if (cpInfo.Permission == PERMISSION)
                                            {
                                                canSee = true;
                                            }

                                            if (canControl)
                                            {
                                                canSee = true;
                                            }

                                            if (canSee == false)
                                            {
                                                canControl = false;
                                            }

                                            if (cpInfo.Drm == DRM_NOSAVE)
                                            {
                                                protection = ProtectionType.NoDownload;
                                            }
                                            else if (cpInfo.Drm == DRM_NOSAVENOPRINT)
                                            {
                                                protection = ProtectionType.NoDownloadOrPrint;
                                            }

                                            canCreateContent = cpInfo.CanCreateDoc == "T" ? true : false;
                                            canCreateFolder = cpInfo.CanCreateFolder == "T" ? true : false;
                                            canEditFolderProps = cpInfo.CanEditFolderCF == "T" ? true : false;
                                            canCreateFolder = cpInfo.CanCreateFolder == "T";
                                            canEditFolderProps = cpInfo.CanEditFolderCF == "T";

                                            // The same group permission instance goes into both
                                            // GroupPermissionList and OriginalPermissionList.
                                            // OriginalPermissionList is the list
                                            // UpdateFolderPermissions later compares against to
                                            // find revoked groups.
                                            var groupPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(workspace, group, protection, canSee ? PermissionApplied.Full : PermissionApplied.None, canControl ? PermissionApplied.Full : PermissionApplied.None, canCreateContent ? PermissionApplied.Full : PermissionApplied.None, canCreateFolder ? PermissionApplied.Full : PermissionApplied.None, canEditFolderProps ? PermissionApplied.Full : PermissionApplied.None);
                                            if (groupPerm != null)
                                            {
                                                (bo as AbstractContent).GroupPermissionList.Add(groupPerm);
                                                (bo as AbstractContent).OriginalPermissionList.Add(groupPerm);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Runs once, after every content object has been rebuilt, with the full
                    // response array, including entries skipped above.
                    this.ApplyExplicitlyRevokedPermissions(workspace, cps);
                }
                else if ((response != null) && (response.failureResponse != null))
                {
                    // Server failure path: the status message becomes the exception text, and code
                    // plus subcode become a UI error code before the exception is handled.
                    WSBCommunicationException wsbEx = new WSBCommunicationException(response.failureResponse.m_status.message);
                    code = response.failureResponse.m_status.code;
                    subCode = response.failureResponse.m_status.subcode;
                    wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.UI);
                    ILCException.HandleException(wsbEx);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the fetch or rebuild is logged and handled here. Content
                // objects already processed keep their new lists, and the rest keep their old
                // ones.
                ILCLogging.HandleLogging("Exception in ARCCommunicator.GetWorkspaceContentPermissions() - " + ex.Message, LogMessageType.Error);
                ILCException.HandleException(ex);
            }

            return result;
        }

        /// <summary>
        /// Sends one folder permission update request per sync command, in list order, and sets
        /// each command's status, progress, error text and end time from the server reply.
        /// Afterwards it can alert on every document under the updated folders.
        /// </summary>
        public List<ServerReport> UpdateFolderPermissions(List<SyncUpdateFolderPermissionCommand> syncFolderPermCmds)
        {
            // The start and end log lines frame the whole batch, not each command.
            logInfo("Communication Update Folder Permission - Start - Time -> ");
            var syncStatiList = new List<ServerReport>();
            // Holds the command currently being sent, so the application-exception handler can
            // mark it failed. It is reset to null after each command finishes.
            SyncUpdateFolderPermissionCommand currentCmd = null;
            try
            {
                // Validation is inside the try block, so its exception goes through the same
                // handlers as send failures.
                CommonUtilities.ValidateParameter("Update Folder Permission Method", syncFolderPermCmds);
                var status = string.Empty;
                var code = string.Empty;
                var description = string.Empty;
                var serverErrorMsg = string.Empty;
                ArcWorkspace arcWorkspace;
                if ((syncFolderPermCmds != null) && (syncFolderPermCmds.Count > 0))
                {
                    // Alert and PDF conversion settings are taken from the first command only and
                    // stored in instance fields, so they apply to the whole batch.
                    this.sendAlert = syncFolderPermCmds[0].SendAlertForPermissioning;
                    this.convertOfficeDocsToPDF = syncFolderPermCmds[0].ConvertOfficeDocsToPDF;
                    this.convertImagesToPDF = syncFolderPermCmds[0].ConvertImagesToPDF;
                    // groupId and groupName are instance fields. When the first command has no key
                    // or value, they keep whatever value they already had.
                    if (syncFolderPermCmds[0].PermissionedWorkspaceGroup.Key != null)
                    {
                        this.groupId = syncFolderPermCmds[0].PermissionedWorkspaceGroup.Key.ToString();
                    }

                    if ((syncFolderPermCmds[0].PermissionedWorkspaceGroup.Value != null) && (this.groupId != null))
                    {
                        this.groupName = syncFolderPermCmds[0].PermissionedWorkspaceGroup.Value;
                    }

                    arcWorkspace = (ArcWorkspace)syncFolderPermCmds[0].Folder.Workspace;
                }

                var bizObjectCollectionForAlert = new List<MnADocument>();
                if (this.requestPro == null)
                {
                    this.requestPro = new Lanvivio.Common.Utilities.RequestProperty();
                }

                // A thrown exception leaves this loop, so commands after the failing one are not
                // sent in this call and keep their existing status.
                foreach (SyncUpdateFolderPermissionCommand syncFolderPermCmd in syncFolderPermCmds)
                {
                    // A command stays InProgress, and is sent again by a later sync, if session
                    // expiry, a communication failure or a non-application exception escapes while
                    // it is being handled; other application exceptions mark it Error.
                    syncFolderPermCmd.setStatus(SyncCommandStatus.InProgress);
                    // Set after InProgress so the catch handler below can find the command being
                    // sent.
                    currentCmd = syncFolderPermCmd;
                    AbstractFolder folder = syncFolderPermCmd.Folder;
                    var request = new Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateFolderPermissionRequest();
                    // The request names one entity, the folder by its current id, with type
                    // "FOLDER". All permission entries built below apply to that folder.
                    FolderPermissionUpdateRequest permUpdateRequest = new FolderPermissionUpdateRequest();
                    permUpdateRequest.ContentIdList = new ContentIdList();
                    permUpdateRequest.ContentIdList.Entity = new PermissionEntity();
                    permUpdateRequest.ContentIdList.Entity.Id = folder.CurrentID;
                    permUpdateRequest.ContentIdList.Entity.EntityType = "FOLDER";
                    permUpdateRequest.Permissions = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FolderPermissions();
                    List<FolderPermissionInfo> infoList = new List<FolderPermissionInfo>();
                    // First pass: one entry for each explicit group permission on the folder whose
                    // group is not marked Deleted.
                    IGroupPermission[] groupPerms = folder.GetGroupPermissions();
                    if (groupPerms != null && groupPerms.Length > 0)
                    {
                        foreach (IGroupPermission groupPerm in groupPerms)
                        {
                            if (!groupPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.Deleted))
                            {
                                FolderPermissionInfo info = new FolderPermissionInfo();
                                info.GranteeInfo = new GranteeInfo();
                                // Convert.ToInt64 throws on a non-numeric group id, which the
                                // general handler turns into a WSBCommunicationException.
                                info.GranteeInfo.GranteeId = Convert.ToInt64(groupPerm.WorkspaceUserGroup.CurrentID);
                                info.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                info.GranteeInfo.CreateAllowed = groupPerm.CreateAllowed == PermissionApplied.Full ? "T" : "F";
                                info.GranteeInfo.FolderCreateAllowed = groupPerm.FolderCreateAllowed == PermissionApplied.Full ? "T" : "F";
                                info.GranteeInfo.FolderCFUpdateAllowed = groupPerm.FolderCFUpdateAllowed == PermissionApplied.Full ? "T" : "F";
                                // A permission without see is sent as REVOKED with only the create
                                // flags set. DRM, inheritance and KeepExistingProtection are not
                                // filled in for it.
                                if (groupPerm.Permission.IsSeeAllowed == PermissionApplied.None)
                                {
                                    info.Permission = "REVOKED";
                                }
                                else
                                {
                                    // Control maps to "CONTROL", otherwise the PERMISSION
                                    // constant, which mirrors how GetWorkspaceContentPermissions
                                    // reads these values back.
                                    info.Permission = groupPerm.Permission.IsControlAllowed == PermissionApplied.Full ? "CONTROL" : PERMISSION;
                                    // DRM is sent only for DRM-enabled workspaces. Otherwise the
                                    // Drm field is left unset.
                                    if (folder.Workspace.IsDRMEnabled)
                                    {
                                        if (groupPerm.Permission.ProtectionType == ProtectionType.Do_Not_Protect)
                                        {
                                            info.Drm = DRM_NONE;
                                        }
                                        else
                                        {
                                            // Any protection other than NoDownloadOrPrint, and
                                            // other than Do_Not_Protect handled above, is sent as
                                            // DRM_NOSAVE.
                                            info.Drm = groupPerm.Permission.ProtectionType == ProtectionType.NoDownloadOrPrint ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                        }
                                    }

                                    // The inherited flag is computed only when folder
                                    // permissioning is on, and it assumes the workspace is an
                                    // ArcWorkspace.
                                    if (folder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                    {
                                        info.IsInherited = (folder.Workspace as ArcWorkspace).IsInheritedContentPermission(folder, groupPerm as GroupPermission) ? "T" : "F";
                                    }

                                    // Every granted entry asks the server not to keep existing
                                    // protection, so the DRM value sent here replaces it.
                                    info.KeepExistingProtection = "F";
                                }

                                infoList.Add(info);
                            }
                        }
                    }

                    // Second pass: adds REVOKED entries for groups that have no entry in the
                    // folder's current permissions. It is skipped entirely when the workspace
                    // reports no groups.
                    var groups = folder.Workspace.GetWorkspaceGroups(true);
                    if (groups != null && groups.Length > 0)
                    {
                        // With folder permissioning on, only groups in OriginalPermissionList,
                        // filled by GetWorkspaceContentPermissions, are candidates. Groups that
                        // were never granted on this folder are not sent.
                        if (folder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                        {
                            // The cast assumes the folder is an AbstractContent. If
                            // OriginalPermissionList is null, the foreach throws and the general
                            // handler wraps the exception.
                            foreach (GroupPermission originalGroupPerm in ((AbstractContent)folder).OriginalPermissionList)
                            {
                                if (!originalGroupPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.Deleted))
                                {
                                    // revoked becomes true when a current permission names the
                                    // same group id. Only groups left false get a REVOKED entry.
                                    bool revoked = false;
                                    if (groupPerms != null && groupPerms.Length > 0)
                                    {
                                        foreach (IGroupPermission groupPerm in groupPerms)
                                        {
                                            if (groupPerm.WorkspaceUserGroup.CurrentID == originalGroupPerm.WorkspaceUserGroup.CurrentID)
                                            {
                                                revoked = true;
                                                break;
                                            }
                                        }
                                    }

                                    // Example: originals A and B and current permission A only; B
                                    // is sent as REVOKED. A already has an entry from the first
                                    // pass.
                                    if (!revoked)
                                    {
                                        FolderPermissionInfo info = new FolderPermissionInfo();
                                        info.GranteeInfo = new GranteeInfo();
                                        info.GranteeInfo.GranteeId = Convert.ToInt64(originalGroupPerm.WorkspaceUserGroup.CurrentID);
                                        info.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                        info.Permission = "REVOKED";
                                        infoList.Add(info);
                                    }
                                }
                            }
                        }
                        else if (!folder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                        {
                            // With folder permissioning off, every non-deleted workspace group
                            // without a current permission is revoked. Groups A, B and C with a
                            // permission for A only send REVOKED for B and C.
                            foreach (IWorkspaceUserGroup group in groups)
                            {
                                if (!group.hasStatus(ChangeStatus.Deleted))
                                {
                                    bool revoked = false;
                                    if (groupPerms != null && groupPerms.Length > 0)
                                    {
                                        foreach (IGroupPermission groupPerm in groupPerms)
                                        {
                                            if (groupPerm.WorkspaceUserGroup.CurrentID == group.CurrentID)
                                            {
                                                revoked = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!revoked)
                                    {
                                        FolderPermissionInfo info = new FolderPermissionInfo();
                                        info.GranteeInfo = new GranteeInfo();
                                        info.GranteeInfo.GranteeId = Convert.ToInt64(group.CurrentID);
                                        info.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                        info.Permission = "REVOKED";
                                        infoList.Add(info);
                                    }
                                }
                            }
                        }
                    }

                    // The entries from both passes are serialized together into one XML payload
                    // per folder.
                    permUpdateRequest.Permissions.PermissionInfo = infoList.ToArray();
                    string payloadXML = SerializeToXml(permUpdateRequest, typeof(FolderPermissionUpdateRequest));
                    var requestPro = new Lanvivio.Common.Utilities.RequestProperty();
                    // long.Parse throws on a non-numeric folder or workspace id. The general
                    // handler then wraps it, and the command stays InProgress.
                    requestPro.FolderId = long.Parse(folder.CurrentID);
                    requestPro.WorkspaceId = long.Parse(folder.Workspace.getWorkSpaceID());
                    requestPro.Xml = payloadXML;
                    requestPro.Providecontext = "T";
                    requestPro.Httpstatus = "F";
                    request.UpdateFolderPermission(requestPro);
                    // If the result is not a ContentPermissionUpdateResponse, the cast gives null
                    // and the fallback error branch below runs.
                    ContentPermissionUpdateResponse permUpdateResponse = m_communicator.Invoke(request) as ContentPermissionUpdateResponse;
                    // Only a reply with a status object counts as an answer. Its code is used both
                    // as the HTTP-style status and as the error code.
                    if ((permUpdateResponse != null) && (permUpdateResponse.m_permissionUpdateResponse != null) && (permUpdateResponse.m_permissionUpdateResponse.Status != null))
                    {
                        code = permUpdateResponse.m_permissionUpdateResponse.Status.code;
                        status = permUpdateResponse.m_permissionUpdateResponse.Status.code;
                        description = permUpdateResponse.m_permissionUpdateResponse.Status.message;
                        // int.Parse throws on a non-numeric status code, which leaves this command
                        // InProgress through the general handler.
                        if (HttpStatusCodeParser.ResponseStatus(int.Parse(status)) == ILHttpStatusCode.Ok)
                        {
                            syncFolderPermCmd.setStatus(SyncCommandStatus.Complete);
                            syncFolderPermCmd.Progress = 100;
                            // On success, every MnADocument in the folder's flattened content is
                            // queued once for the alert and has Alert set. Documents shared by
                            // several folders are not added twice.
                            IBusinessObject[] content = folder.Workspace.GetFlatContentList(new IBusinessObject[] { folder });
                            if ((content != null) && content.Length > 0)
                            {
                                foreach (IBusinessObject con in content)
                                {
                                    if (con is MnADocument)
                                    {
                                        if (!bizObjectCollectionForAlert.Contains(con as MnADocument))
                                        {
                                            bizObjectCollectionForAlert.Add(con as MnADocument);
                                            (con as MnADocument).Alert = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            syncFolderPermCmd.setStatus(SyncCommandStatus.Error);
                            syncFolderPermCmd.Progress = 100;
                        }

                        // The server message is stored as ErrorReason on success as well as on
                        // failure.
                        syncFolderPermCmd.ErrorReason = description;
                        // Both arguments hold the same status code here, so the conversion is
                        // driven by that one value.
                        syncFolderPermCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, status, ErrorCodeDestination.UI);
                    }
                    else
                    {
                        // Fallback when no usable reply arrived: the command fails with a
                        // contact-admin message and the error code converted from "400" and
                        // "GEN_0000".
                        description = ILResources.GetString("SyncRpt_ContactAdmin");
                        code = "400";
                        status = "GEN_0000";
                        syncFolderPermCmd.setStatus(SyncCommandStatus.Error);
                        syncFolderPermCmd.Progress = 100;
                        syncFolderPermCmd.ErrorReason = description;
                        if (string.IsNullOrEmpty(serverErrorMsg))
                        {
                            syncFolderPermCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, status, ErrorCodeDestination.UI);
                        }
                        else
                        {
                            syncFolderPermCmd.WSBErrorCode = serverErrorMsg;
                        }
                    }

                    // End time is set for both success and failure, but not when an exception
                    // leaves the loop.
                    syncFolderPermCmd.EndDateTime = DateTime.Now;
                    // Clearing this before the next command keeps a later exception from
                    // re-marking a command that already finished.
                    currentCmd = null;
                }

                // sendAlert is an instance field. With an empty command list it keeps its value
                // from an earlier call, and then the alert receives null groups and empty texts.
                if (this.sendAlert)
                {
                    IWorkspaceUserGroup[] groupsToSendAlert = null;
                    string customAlertSubject = string.Empty;
                    string customAlertBody = string.Empty;
                    var WorkspaceGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                    var forceImmediateAlert = false;
                    // Alert targets, subject, note, per-group alerts and the immediate flag all
                    // come from the first command.
                    if (syncFolderPermCmds.Count > 0)
                    {
                        groupsToSendAlert = syncFolderPermCmds[0].GroupsToSendAlert;
                        customAlertSubject = syncFolderPermCmds[0].CustomAlertSubject;
                        customAlertBody = syncFolderPermCmds[0].CustomAlertNote;
                        WorkspaceGroupAlerts = syncFolderPermCmds[0].WSGroupAlerts;
                        forceImmediateAlert = syncFolderPermCmds[0].ForceImmediateAlert;
                    }

                    // One alert covers every document gathered from all successful folders in this
                    // batch.
                    this.SendAlert(bizObjectCollectionForAlert, groupsToSendAlert, UPDATE_ALERT_EVENT_TYPE, customAlertSubject, customAlertBody, WorkspaceGroupAlerts, forceImmediateAlert);
                }

                logInfo("Communication Update Folder Permission - End - Time -> ");
            }

            catch (ILCBaseApplicationException bex)
            {
                ILCException.HandleException(bex, LogMessageType.Error);
                // Session expiry and communication failures are rethrown so the caller can stop
                // syncing; other application errors are logged, the command being sent is marked
                // failed and the method returns normally.
                if (bex is SessionExpiredException || bex is WebServiceCommunicationException)
                {
                    throw bex;
                }
                // Only the command being sent is marked Error. Commands already completed keep
                // their results, and later ones are not touched.
                if (currentCmd != null)
                {
                    currentCmd.setStatus(SyncCommandStatus.Error);
                    currentCmd.Progress = 100;
                    currentCmd.ErrorReason = bex.Message;
                    currentCmd.EndDateTime = DateTime.Now;
                }
            }
            catch (System.Threading.ThreadAbortException threadExep)
            {
                // Thread aborts are handled without wrapping and are not rethrown by this code.
                ILCException.HandleException(threadExep);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                // Any other exception is wrapped in a WSBCommunicationException that keeps the
                // original as its inner exception. The command being sent stays InProgress.
                throw new WSBCommunicationException(ex.Message, ex);
            }

            return syncStatiList;
        }
    }
}
