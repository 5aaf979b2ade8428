/*
 * Reads and writes content permissions on the ARC server through the shared m_communicator.
 * GetWorkspaceContentPermissions fetches the permission entries for one workspace. It rebuilds the
 * user, group and original group permission lists of each matching local content object in place,
 * then hands the raw entries to ApplyExplicitlyRevokedPermissions. UpdateFolderPermissions turns
 * each folder sync command into an XML permission-update request that lists granted and revoked
 * workspace groups, sends it, and records status and error codes on the command. It also collects
 * the documents under each successfully updated folder for an optional alert. Batch-wide fields
 * such as sendAlert, convertOfficeDocsToPDF and convertImagesToPDF are taken from the first
 * command before the per-command loop runs.
 */
#region Namespace Declaration

using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.DestinationManager.Interface;
using Lanvivio.Common.EventManager.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.StatisticsManager;
using Lanvivio.Common.StatisticsManager.Interface;
using Lanvivio.Common.SyncManager.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using SerializedRequestObject = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using ResponseCommonSerializeClass = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
	/// <summary>
	///     Communicator class for ARC
	///     public implementation of ICommunicator class that will perform all ARC 
	///     related work.
	/// </summary>
	public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
	{
        #region Content Permissions
        /// <summary>
        /// Asks the server for the workspace's content permissions, including per-user entries, and
        /// writes the results straight onto the workspace's content objects. Server failures and
        /// exceptions go to ILCException.HandleException inside this method rather than being
        /// thrown from it directly.
        /// </summary>
        public ServerReport GetWorkspaceContentPermissions(AbstractWorkspace workspace)
        {
            // Validates the workspace before any request is built, since its id is needed for the
            // request.
            CommonUtilities.ValidateParameter("GetWorkspaceContentPermissions", workspace);
            ServerReport report = new ServerReport();
            string wsberrorcode = string.Empty;
            string wsbsubcode = string.Empty;

            try
            {
                GetContentPermissionsRequest request = new GetContentPermissionsRequest();
                // Asks for per-user entries as well, which the IsWorkspaceUser "T" branch below
                // consumes.
                request.IncludeUserPermissions = true;
                request.GetContentPermissions(workspace.getWorkSpaceID());
                // The as-cast yields null for a null or differently typed response, in which case
                // nothing is changed and the report is returned as created.
                GetContentPermissionsResponse cResponse = m_communicator.Invoke(request) as GetContentPermissionsResponse;

                if (cResponse != null)
                {
                    // Every level of the response must be present and the list non-empty.
                    // Otherwise the failure response is checked, and if that is also null the
                    // workspace is left untouched.
                    if (cResponse.contentPermissionsResponse != null
                        && cResponse.contentPermissionsResponse.ContentPermissionsList != null
                        && cResponse.contentPermissionsResponse.ContentPermissionsList.ContentPermissions != null
                        && cResponse.contentPermissionsResponse.ContentPermissionsList.ContentPermissions.Length > 0)
                    {
                        // Called before the GetUserById lookups below; its return value is not
                        // used.
                        workspace.GetWorkspaceUsers();

                        // The same array is walked here and later passed whole to
                        // ApplyExplicitlyRevokedPermissions.
                        SerializedResponseObject.ContentPermissions[] contentPerms =
                            cResponse.contentPermissionsResponse.ContentPermissionsList.ContentPermissions;

                        foreach (SerializedResponseObject.ContentPermissions cp in contentPerms)
                        {
                            // An entry is skipped unless it has content and at least one
                            // permission info, and its content id is a key in
                            // workspace.ServerObjectList. Server content with no local counterpart
                            // is ignored.
                            if (cp != null
                                && cp.Content != null
                                && cp.Permissions != null
                                && cp.Permissions.ContentPermissionInfo != null
                                && cp.Permissions.ContentPermissionInfo.Length > 0
                                && workspace.ServerObjectList != null
                                && workspace.ServerObjectList.ContainsKey(cp.Content.Id))
                            {
                                IBusinessObject iObj = workspace.ServerObjectList[cp.Content.Id];
                                // Only AbstractContent objects receive permissions; any other
                                // business object stored under the id is left alone.
                                if (iObj != null && iObj is AbstractContent)
                                {
                                    // The existing user list is cleared in place, so the same list
                                    // instance is kept. The group and original lists are replaced
                                    // with new empty lists, so permissions are rebuilt from
                                    // scratch for each matched content.
                                    if ((iObj as AbstractContent).UserPermissionList != null)
                                    {
                                        (iObj as AbstractContent).UserPermissionList.Clear();
                                    }
                                    else
                                    {
                                        (iObj as AbstractContent).UserPermissionList = new List<UserPermission>();
                                    }
                                    (iObj as AbstractContent).GroupPermissionList = new List<GroupPermission>();
                                    (iObj as AbstractContent).OriginalPermissionList = new List<GroupPermission>();
                                    // Each info is classified by its string flags. IsWorkspaceUser
                                    // "T" becomes a user permission, and "F" with IsInhertied "F"
                                    // becomes a group permission. Inherited group entries and any
                                    // other flag values are skipped.
                                    foreach (SerializedResponseObject.ContentPermissionInfo cpInfo in cp.Permissions.ContentPermissionInfo)
                                    {
                                        //User
                                        if (cpInfo.IsWorkspaceUser == "T")
                                        {
                                            // Grantee ids that do not resolve to a workspace user
                                            // are skipped without error.
                                            IWorkspaceUser wUser = workspace.GetUserById(cpInfo.GranteeId);
                                            if (wUser != null)
                                            {
                                                bool isSeeAllowed = false;
                                                bool isControlAllowed = false;
                                                bool isFolderCreateAllowed = false;
                                                bool isFolderCFUpdateAllowed = false;
                                                bool CreateAllowed = false;
                                                ProtectionType protectionType = ProtectionType.NONE;
                                                // "CONTROL" sets control, and a value equal to
                                                // PERMISSION sets see; control then implies see. For
                                                // example, "CONTROL" gives see YES and control YES,
                                                // while an unrecognised value gives NO for both.
                                                if (cpInfo.Permission == "CONTROL")
                                                {
                                                    isControlAllowed = true;
                                                }
                                                else if (cpInfo.Permission == PERMISSION)
                                                {
                                                    isSeeAllowed = true;
                                                }
                                                if (isControlAllowed)
                                                {
                                                    isSeeAllowed = true;
                                                }
                                                // Keeps the rule that control is never granted
                                                // without see.
                                                if (!isSeeAllowed)
                                                {
                                                    isControlAllowed = false;
                                                }
                                                // Only the two known DRM constants change the
                                                // protection type; any other value, including null,
                                                // leaves NONE.
                                                if (cpInfo.Drm == DRM_NOSAVE)
                                                {
                                                    protectionType = ProtectionType.NOSAVE;
                                                }
                                                else if (cpInfo.Drm == DRM_NOSAVENOPRINT)
                                                {
                                                    protectionType = ProtectionType.NOSAVENOPRINT;
                                                }

                                                // These flags are "T"/"F" strings, and only an exact
                                                // "T" counts as allowed, so null or "F" both give
                                                // false.
                                                CreateAllowed = cpInfo.CanCreateDoc == "T" ? true : false;

                                                isFolderCreateAllowed = cpInfo.CanCreateFolder == "T" ? true : false;

                                                isFolderCFUpdateAllowed = cpInfo.CanEditFolderCF == "T" ? true : false;

                                            isFolderCreateAllowed = (cpInfo.CanCreateFolder == "T");
                                            isFolderCFUpdateAllowed = (cpInfo.CanEditFolderCF == "T");

                                                // The booleans are passed as PermissionApplied
                                                // YES/NO in the order see, control, create document,
                                                // create folder, edit folder CF. A null result from
                                                // the generator is not added.
                                                UserPermission user = UserPermissionGenerator.Instance.GenerateUserPermission(workspace, wUser,
                                                   protectionType,
                                                   isSeeAllowed ? PermissionApplied.YES : PermissionApplied.NO,
                                                   isControlAllowed ? PermissionApplied.YES : PermissionApplied.NO,
                                                   CreateAllowed ? PermissionApplied.YES : PermissionApplied.NO,
                                                   isFolderCreateAllowed ? PermissionApplied.YES : PermissionApplied.NO,
                                                   isFolderCFUpdateAllowed ? PermissionApplied.YES : PermissionApplied.NO);

                                                if (user != null)
                                                {
                                                    (iObj as AbstractContent).UserPermissionList.Add(user);
                                                }
                                            }



                                        }
                                        //Group
                                        else if (cpInfo.IsWorkspaceUser == "F" && cpInfo.IsInhertied == "F")
                                        {
                                            // Non-inherited group entries are resolved through the
                                            // workspace's groups; unknown grantee ids are skipped.
                                            WorkspaceUserGroup group = workspace.GetWorkspaceUserGroup(cpInfo.GranteeId);
                                            if (group != null)
                                            {
                                                bool isSeeAllowed = false;
                                                bool isControlAllowed = false;
                                                bool isFolderCreateAllowed = false;
                                                bool isFolderCFUpdateAllowed = false; 
                                                bool CreateAllowed = false;
                                                ProtectionType protectionType = ProtectionType.NONE;
                                                // Uses the same mapping as the user branch:
                                                // "CONTROL" implies see, PERMISSION gives see only,
                                                // and anything else gives neither.
                                                if (cpInfo.Permission == "CONTROL")
                                                {
                                                    isControlAllowed = true;
                                                }
                                                else if (cpInfo.Permission == PERMISSION)
                                                {
                                                    isSeeAllowed = true;
                                                }
                                                if (isControlAllowed)
                                                {
                                                    isSeeAllowed = true;
                                                }
                                                if (!isSeeAllowed)
                                                {
                                                    isControlAllowed = false;
                                                }
                                                // DRM values other than the two constants leave
                                                // ProtectionType.NONE for the group.
                                                if (cpInfo.Drm == DRM_NOSAVE)
                                                {
                                                    protectionType = ProtectionType.NOSAVE;
                                                }
                                                else if (cpInfo.Drm == DRM_NOSAVENOPRINT)
                                                {
                                                    protectionType = ProtectionType.NOSAVENOPRINT;
                                                }

                                                // As for users, only an exact "T" enables document
                                                // creation, folder creation and folder CF editing.
                                                CreateAllowed = cpInfo.CanCreateDoc == "T" ? true : false;

                                                isFolderCreateAllowed = cpInfo.CanCreateFolder == "T" ? true : false;

                                                isFolderCFUpdateAllowed = cpInfo.CanEditFolderCF == "T" ? true : false;

                                                isFolderCreateAllowed = (cpInfo.CanCreateFolder == "T");
                                                isFolderCFUpdateAllowed = (cpInfo.CanEditFolderCF == "T");

                                                // The group permission is built with the same
                                                // argument order as the user permission above.
                                                GroupPermission groupp =
                                                    GroupPermissionGenerator.Instance.GenerateGroupPermission(
                                                    workspace, group, protectionType,
                                                  isSeeAllowed ? PermissionApplied.YES : PermissionApplied.NO,
                                                   isControlAllowed ? PermissionApplied.YES : PermissionApplied.NO,
                                                   CreateAllowed ? PermissionApplied.YES : PermissionApplied.NO,
                                                   isFolderCreateAllowed ? PermissionApplied.YES : PermissionApplied.NO,
                                                   isFolderCFUpdateAllowed ? PermissionApplied.YES : PermissionApplied.NO);
                                                // The same GroupPermission reference goes into both
                                                // GroupPermissionList and OriginalPermissionList.
                                                // Changes to that object are visible through both
                                                // lists until one of the lists is rebuilt.
                                                if (groupp != null)
                                                {
                                                    (iObj as AbstractContent).GroupPermissionList.Add(groupp);
                                                    (iObj as AbstractContent).OriginalPermissionList.Add(groupp);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Runs only after every entry has been processed, and only when the
                        // response carried a non-empty permission list.
                        ApplyExplicitlyRevokedPermissions(workspace, contentPerms);
                    }
                    else if (cResponse.failureResponse != null)
                    {
                        // The server's message, code and subcode become a
                        // WSBCommunicationException carrying an ILC error code. It is handed to
                        // the handler here, not thrown.
                        WSBCommunicationException wsbex = new WSBCommunicationException(cResponse.failureResponse.m_status.message);
                        wsberrorcode = cResponse.failureResponse.m_status.code;
                        wsbsubcode = cResponse.failureResponse.m_status.subcode;
                        wsbex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsberrorcode, wsbsubcode, ErrorCodeDestination.ILC);
                        ILCException.HandleException(wsbex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the handler call above, is logged with the
                // method name and then passed to the common handler.
                ILCLogging.HandleLogging("Exception in ARCCommunicator.GetWorkspaceContentPermissions() - " + ex.Message,
                     LogMessageType.ERROR, LogMessagePriority.MEDIUM);
                ILCException.HandleException(ex);
            }
            return report;
        }
        /// <summary>
        /// Update all sync content commands in the given list.
        /// </summary>
        /// <param name="syncFolderPermCmds">List of SyncUpdateFolderPermissionCommand objects</param>
        /// <returns>List of results</returns>
        public List<ServerReport> UpdateFolderPermissions(List<SyncUpdateFolderPermissionCommand> syncFolderPermCmds)
        {
            // Pairs with the end log near the bottom; an exception skips the end entry.
            logInfo("Communication Update Folder Permission - Start - Time -> ");
            List<ServerReport> results = new List<ServerReport>();
            try
            {
                // Validation runs inside the try, so a failure is classified by the catch blocks
                // below.
                CommonUtilities.ValidateParameter("Update Folder Permission Method", syncFolderPermCmds);

                string wsberrorcode = string.Empty;
                string wsbsubcode = string.Empty;
                string failureResponseStr = string.Empty;
                string exceptionStr = string.Empty;

                // Alert and conversion settings for the whole batch come from the first command
                // only; values on later commands are not read. An empty list skips this block, and
                // the loop below then does nothing.
                if (syncFolderPermCmds != null && syncFolderPermCmds.Count > 0)
                {
                    sendAlert = syncFolderPermCmds[0].SendAlertForPermissioning;
                    convertOfficeDocsToPDF = syncFolderPermCmds[0].ConvertOfficeDocsToPDF;
                    convertImagesToPDF = syncFolderPermCmds[0].ConvertImagesToPDF;

                    // groupId is only assigned when the key is non-null; otherwise it keeps
                    // whatever value it already held.
                    if (syncFolderPermCmds[0].PermissionedWorkspaceGroup.Key != null)
                    {
                        groupId = syncFolderPermCmds[0].PermissionedWorkspaceGroup.Key.ToString();
                    }

                    // groupName is set only when groupId is non-null, and that value may come from
                    // an earlier call.
                    if (syncFolderPermCmds[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                    {
                        groupName = syncFolderPermCmds[0].PermissionedWorkspaceGroup.Value;
                    }
                    ArcWorkspace ws = (ArcWorkspace)syncFolderPermCmds[0].Folder.Workspace;
                }

                // Collects the documents under successfully updated folders across all commands;
                // the Contains check keeps each document once.
                ThreadSafeList<MnADocument> updatedDocs = new ThreadSafeList<MnADocument>();
                // For each sync command get the information needed to perform the update.
                if (requestPro == null)
                {
                    // Created only when no instance exists yet; each command below builds its own
                    // RequestProperty.
                    requestPro = new RequestProperty();
                }
                foreach (SyncUpdateFolderPermissionCommand cmd in syncFolderPermCmds)
                {
                    // Each command is marked active before its request is built, and ends as Done
                    // or Failed below.
                    cmd.setStatus(SyncCommandStatus.Active);
                    AbstractFolder folder = cmd.Folder;

                    // One request per command, targeting a single folder entity by its current id
                    // with entity type "FOLDER".
                    UpdateFolderPermissionRequest serviceReq = new UpdateFolderPermissionRequest();
                   SerializedRequestObject.FolderPermissionUpdateRequest request = new SerializedRequestObject.FolderPermissionUpdateRequest();
                    request.ContentIdList = new SerializedRequestObject.ContentIdList();
                   request.ContentIdList.Entity = new SerializedRequestObject.PermissionEntity();
                    request.ContentIdList.Entity.Id = folder.CurrentID;
                    request.ContentIdList.Entity.EntityType = "FOLDER";
                    request.Permissions = new SerializedRequestObject.FolderPermissions();


                    // Holds both grants and revocations for this folder, which are sent together
                    // as one permission array.
                    List<ResponseCommonSerializeClass.FolderPermissionInfo> permInfos = new List<ResponseCommonSerializeClass.FolderPermissionInfo>();
                    IGroupPermission[] groupPerms = folder.GetGroupPermissions();
                    if (groupPerms != null && groupPerms.Length > 0)
                    {
                        foreach (IGroupPermission groupPerm in groupPerms)
                        {
                            // Groups marked for deletion are left out of the request entirely.
                            if (!groupPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.delete))
                            {
                                ResponseCommonSerializeClass.FolderPermissionInfo pInfo = new ResponseCommonSerializeClass.FolderPermissionInfo();
                                pInfo.GranteeInfo = new ResponseCommonSerializeClass.GranteeInfo();
                                // Convert.ToInt64 throws on a non-numeric id; the general catch
                                // then wraps it and stops the remaining commands.
                                pInfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPerm.WorkspaceUserGroup.CurrentID);
                                pInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                pInfo.GranteeInfo.CreateAllowed = groupPerm.CreateAllowed == PermissionApplied.YES ? "T" : "F";
                                pInfo.GranteeInfo.FolderCreateAllowed = groupPerm.FolderCreateAllowed == PermissionApplied.YES ? "T" : "F";
                                pInfo.GranteeInfo.FolderCFUpdateAllowed = groupPerm.FolderCFUpdateAllowed == PermissionApplied.YES ? "T" : "F";
                                // A group without see is sent as "REVOKED", with no DRM,
                                // inheritance or KeepExistingProtection fields set.
                                if (groupPerm.Permission.IsSeeAllowed == PermissionApplied.NO)
                                {
                                    pInfo.Permission = "REVOKED";
                                }
                                else
                                {
                                    // This is the reverse of the read mapping: control gives
                                    // "CONTROL", and see alone gives PERMISSION.
                                    pInfo.Permission = (groupPerm.Permission.IsControlAllowed == PermissionApplied.YES) ? "CONTROL" : PERMISSION;
                                    // DRM is sent only when the workspace has DRM enabled. NONE
                                    // maps to DRM_NONE, NOSAVENOPRINT to DRM_NOSAVENOPRINT, and
                                    // any other protection to DRM_NOSAVE.
                                    if (folder.Workspace.IsDRMEnabled)
                                    {
                                        if (groupPerm.Permission.ProtectionType == ProtectionType.NONE)
                                        {
                                            pInfo.Drm = DRM_NONE;
                                        }
                                        else
                                        {
                                            pInfo.Drm = groupPerm.Permission.ProtectionType == ProtectionType.NOSAVENOPRINT ?
                                                DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                        }
                                    }
                                    if (folder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                    {
                                        // With folder permissioning on, the workspace decides
                                        // whether this group's permission on the folder is
                                        // inherited, and the answer is sent as "T"/"F".
                                        pInfo.IsInherited = (folder.Workspace as ArcWorkspace).IsInheritedContentPermission(folder, groupPerm as GroupPermission)
                                            ? "T" : "F";
                                    }
                                    pInfo.KeepExistingProtection = "F";
                                }
                                permInfos.Add(pInfo);
                            }
                        }
                    }
                    // If the workspace returns no groups, no revocation entries are added under
                    // either setting.
                    IWorkspaceUserGroup[] wsGroups = folder.Workspace.GetWorkspaceGroups(true);
                    if (wsGroups != null && wsGroups.Length > 0)
                    {
                        if (folder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                        {
                            // With folder permissioning on, a group that had an original
                            // permission but has no current one is revoked. For example, original
                            // {A, B} and current {A} sends B as "REVOKED".
                            foreach (GroupPermission originalPerm in folder.OriginalPermissionList)
                            {
                                if (!originalPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.delete))
                                {
                                    bool isPresent = false;
                                    if (groupPerms != null && groupPerms.Length > 0)
                                    {
                                        foreach (IGroupPermission gPerm in groupPerms)
                                        {
                                            // Groups are matched by CurrentID, not by object
                                            // reference.
                                            if (gPerm.WorkspaceUserGroup.CurrentID == originalPerm.WorkspaceUserGroup.CurrentID)
                                            {
                                                isPresent = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!isPresent)
                                    {
                                        ResponseCommonSerializeClass.FolderPermissionInfo pInfo = new ResponseCommonSerializeClass.FolderPermissionInfo();
                                        pInfo.GranteeInfo = new ResponseCommonSerializeClass.GranteeInfo();
                                        pInfo.GranteeInfo.GranteeId = Convert.ToInt64(originalPerm.WorkspaceUserGroup.CurrentID);
                                        pInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                        pInfo.Permission = "REVOKED";
                                        permInfos.Add(pInfo);
                                    }
                                }
                            }
                        }
                        else if (!folder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                        {
                            // When FP OFF, We need to explicitly revoke all previous userGroups with new permissions
                            foreach (IWorkspaceUserGroup userGrp in wsGroups)
                            {
                                // Deleted groups are skipped here too, so they are neither granted
                                // nor revoked.
                                if (!userGrp.hasStatus(ChangeStatus.delete))
                                {
                                    bool isPresent = false;
                                    if (groupPerms != null && groupPerms.Length > 0)
                                    {
                                        foreach (IGroupPermission gPerm in groupPerms)
                                        {
                                            if (gPerm.WorkspaceUserGroup.CurrentID == userGrp.CurrentID)
                                            {
                                                isPresent = true;
                                                break;
                                            }
                                        }
                                    }
                                    // Every remaining workspace group without a current permission
                                    // is revoked. For example, groups {A, B, C} with a current
                                    // permission only for A send B and C as "REVOKED".
                                    if (!isPresent)
                                    {
                                        ResponseCommonSerializeClass.FolderPermissionInfo pInfo = new ResponseCommonSerializeClass.FolderPermissionInfo();
                                        pInfo.GranteeInfo = new ResponseCommonSerializeClass.GranteeInfo();
                                        pInfo.GranteeInfo.GranteeId = Convert.ToInt64(userGrp.CurrentID);
                                        pInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                        pInfo.Permission = "REVOKED";
                                        permInfos.Add(pInfo);
                                    }
                                }
                            }
                        }
                    }

                    request.Permissions.PermissionInfo = permInfos.ToArray();
                    
                    // The serialized request object is sent as the Xml property, not as a typed
                    // object.
                    string str = SerializeToXml(request, typeof(SerializedRequestObject.FolderPermissionUpdateRequest));
                    RequestProperty requestPro1 = new RequestProperty();
                    // Folder and workspace ids are parsed as Int64; a non-numeric id throws and is
                    // handled by the general catch.
                    requestPro1.FolderId = Int64.Parse(folder.CurrentID);
                    requestPro1.WorkspaceId = Int64.Parse(folder.Workspace.getWorkSpaceID());
                    requestPro1.Xml = str;
                    // Providecontext and Httpstatus are sent as "T"/"F" strings like the other
                    // flags.
                    requestPro1.Providecontext = "T";
                    requestPro1.Httpstatus = "F";
                  serviceReq.UpdateFolderPermission(requestPro1);
                    // The as-cast yields null for any other response type, which sends the command
                    // down the generic failure path.
                    ContentPermissionUpdateResponse response = m_communicator.Invoke(serviceReq) as ContentPermissionUpdateResponse;

                    if (response != null && response.m_permissionUpdateResponse != null && response.m_permissionUpdateResponse.Status != null)
                    {
                        // int.Parse below throws on a non-numeric status code, which ends the
                        // whole batch through the general catch.
                        wsberrorcode = response.m_permissionUpdateResponse.Status.code;
                        wsbsubcode = response.m_permissionUpdateResponse.Status.code;
                        failureResponseStr = response.m_permissionUpdateResponse.Status.message;
                        // Only a status that maps to 200 counts as success; every other code marks
                        // the command as failed.
                        if ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(wsberrorcode)) == 200)
                        {
                            cmd.setStatus(SyncCommandStatus.Done);
                            cmd.Progress = 100;
                            // Every MnADocument in the folder's flattened content is collected
                            // once and flagged for alerting, so the alert below covers documents
                            // affected by the permission change.
                            IBusinessObject[] workspaceContent = folder.Workspace.GetFlatContentList(new IBusinessObject[] { folder });
                            if (workspaceContent != null && workspaceContent.Length > 0)
                            {
                                foreach (IBusinessObject wsContent in workspaceContent)
                                {
                                    if (wsContent is MnADocument && !updatedDocs.Contains(wsContent as MnADocument))
                                    {
                                        updatedDocs.Add(wsContent as MnADocument);
                                        (wsContent as MnADocument).Alert = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            cmd.setStatus(SyncCommandStatus.Failed);
                            cmd.Progress = 100;
                        }
                        // The server message is stored as the error reason whether the command
                        // succeeded or failed.
                        cmd.ErrorReason = failureResponseStr;
                        cmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbsubcode, wsberrorcode, ErrorCodeDestination.ILC);
                    }
                    else
                    {
                        // With no usable response, the command fails with a localised
                        // contact-admin message and fixed codes "400" and "GEN_0000".
                        failureResponseStr = ILResources.GetString("SyncRpt_ContactAdmin");
                        wsbsubcode = "400";
                        wsberrorcode = "GEN_0000";
                        cmd.setStatus(SyncCommandStatus.Failed);
                        cmd.Progress = 100;
                        cmd.ErrorReason = failureResponseStr;
                        // A non-empty exceptionStr is used verbatim as the error code; otherwise
                        // the fixed codes are converted.
                        if (string.IsNullOrEmpty(exceptionStr))
                        {
                            cmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbsubcode, wsberrorcode, ErrorCodeDestination.ILC);
                        }
                        else
                        {
                            cmd.WSBErrorCode = exceptionStr;
                        }
                    }
                    // The end time is set for every processed command, whatever its outcome.
                    cmd.EndDateTime = DateTime.Now;
                }

                // Alerts are sent once, after all commands have run, using the flag read from the
                // first command.
                if (sendAlert == true)
                {
                    IWorkspaceUserGroup[] groupsToSendAlert = null;
                    string reason = string.Empty;
                    string customAlertNote = string.Empty;
                    Dictionary<IBusinessObject, CustomAlertBody> groupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                    bool force = false;
                    // With an empty command list the defaults above are passed instead (no groups,
                    // empty subject and note, empty map, no forcing).
                    if (syncFolderPermCmds.Count > 0)
                    {
                        groupsToSendAlert = syncFolderPermCmds[0].GroupsToSendAlert;
                        reason = syncFolderPermCmds[0].CustomAlertSubject;
                        customAlertNote = syncFolderPermCmds[0].CustomAlertNote;
                        groupAlerts = syncFolderPermCmds[0].WSGroupAlerts;
                        force = syncFolderPermCmds[0].ForceImmediateAlert;
                    }
                    // The collected documents are sent together with the update alert event type;
                    // updatedDocs can be empty if no command succeeded.
                    SendAlert(updatedDocs, groupsToSendAlert, UPDATE_ALERT_EVENT_TYPE, reason, customAlertNote, groupAlerts, force);
                }
                logInfo("Communication Update Folder Permission - End - Time -> ");
            }
            catch (ILCBaseApplicationException exception)
            {
                // Application exceptions are logged. Only session-expired and
                // web-service-communication exceptions propagate; any other is absorbed, and the
                // method returns normally.
                ILCException.HandleException(exception, LogMessageType.ERROR);
                if (exception is SessionExpiredException || exception is WebServiceCommunicationException)
                {
                    throw exception;
                }
            }
            catch (ThreadAbortException threadAbortException)
            {
                // The abort is logged here; the runtime raises a ThreadAbortException again at the
                // end of the catch block.
                ILCException.HandleException(threadAbortException);
            }
            catch (Exception exception)
            {
                // Any other exception is logged, then rethrown as a WSBCommunicationException with
                // the original as its inner exception.
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw new WSBCommunicationException(exception.Message, exception);
            }
            return results;
        }

        #endregion

    }
}
