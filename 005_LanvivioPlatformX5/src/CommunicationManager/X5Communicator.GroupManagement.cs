/*
 * Sends batches of group create, update and delete sync commands to the 5.x server in one
 * group-management call, writes each command's outcome back onto it, and separately reads the
 * server's workspace templates. GroupsManagement builds one request block per command kind and
 * marks every command Pending before sending. It then matches response entries to commands by
 * position, and the list-wide error helpers set the Error state on a whole list when no usable
 * response comes back. GetAllWorkspaceTemplates maps the server's template records into
 * WorkspaceTemplate objects and skips any record that fails to map. Both methods build their call
 * context from the client session in Context.currentContext, so a current context with a client
 * session must exist.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Platform.SyncManager;
using System.Web.Services.Protocols;

using Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService;
using GroupManagementRequest = Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService.GroupManagementRequest;


namespace Lanvivio.Platform.X5.CommunicationManager
{
    public partial class X5Communicator : ICommunicator
    {
        #region private functions
        /// <summary>
        /// Marks every update-user command in the list as failed: EndDateTime gets the local time,
        /// the status becomes Error, and the given code and message are copied on; an empty list
        /// leaves nothing changed.
        /// </summary>
        private static void SetUpdateUserCommandsErrorOut(List<SyncUpdateUserCommand> syncUpdateUserCmds, string errorcode, string message)
        {
            foreach (SyncUpdateUserCommand syncUpdateUserCmd in syncUpdateUserCmds)
            {
                syncUpdateUserCmd.EndDateTime = System.DateTime.Now;
                syncUpdateUserCmd.setStatus((long)SyncCommandStatus.Error);
                syncUpdateUserCmd.ErrorReason = message;
                syncUpdateUserCmd.WSBErrorCode = errorcode;
            }
        }
        /// <summary>
        /// Same failure marking for update-group commands. GroupsManagement calls it when the
        /// update part of the call has no matching response, passing the code and message caught
        /// from the call, which are still empty strings when no exception was caught.
        /// </summary>
        private static void SetUpdateGroupCommandsErrorOut(List<SyncUpdateGroupCommand> syncUpdateGroupCmds, string errorcode, string message)
        {
        
            foreach (SyncUpdateGroupCommand syncUpdateGroupCmd in syncUpdateGroupCmds)
            {
                syncUpdateGroupCmd.EndDateTime = System.DateTime.Now;
                syncUpdateGroupCmd.setStatus((long)SyncCommandStatus.Error);
                syncUpdateGroupCmd.ErrorReason = message;
                syncUpdateGroupCmd.WSBErrorCode = errorcode;
            }
        }
        /// <summary>
        /// Failure marking for delete-group commands; on an empty list, as when a batch had no
        /// deletes, the loop does nothing, so callers need not check the count first.
        /// </summary>
        private static void SetDeleteGroupCommandsErrorOut(List<SyncDeleteGroupCommand> syncDeleteGroupCmds, string errorcode, string message)
        {
            foreach (SyncDeleteGroupCommand syncDeleteGroupCmd in syncDeleteGroupCmds)
            {
                syncDeleteGroupCmd.EndDateTime = System.DateTime.Now;
                syncDeleteGroupCmd.setStatus((long)SyncCommandStatus.Error);
                syncDeleteGroupCmd.ErrorReason = message;
                syncDeleteGroupCmd.WSBErrorCode = errorcode;
            }
        }
        /// <summary>
        /// Failure marking for create-user commands; the status is set before EndDateTime here, but
        /// all four fields end with the same values as in the other helpers.
        /// </summary>
        private static void SetCreateUserCommandsErrorOut(List<SyncCreateUserCommand> syncCreateUserCmds, string errorcode, string message)
        {
            foreach (SyncCreateUserCommand syncCreateUserCmd in syncCreateUserCmds)
            {
                syncCreateUserCmd.setStatus((long)SyncCommandStatus.Error);
                syncCreateUserCmd.EndDateTime = System.DateTime.Now;
                syncCreateUserCmd.ErrorReason = message;
                syncCreateUserCmd.WSBErrorCode = errorcode;
            }
        }
        /// <summary>
        /// Failure marking for create-group commands, used both when the create response does not
        /// line up with the commands and when no response arrived at all.
        /// </summary>
        private static void SetCreateGroupCommandsErrorOut(List<SyncCreateGroupCommand> syncCreateGroupCmds, string errorcode, string message)
        {
            foreach (SyncCreateGroupCommand syncCreateGroupCmd in syncCreateGroupCmds)
            {
                syncCreateGroupCmd.setStatus((long)SyncCommandStatus.Error);
                syncCreateGroupCmd.EndDateTime = System.DateTime.Now;
                syncCreateGroupCmd.ErrorReason = message;
                syncCreateGroupCmd.WSBErrorCode = errorcode;
            }
        }
        /// <summary>
        /// Maps the workspace group type to the string sent to the group service; any value other
        /// than BUYER, COLLABORATION or PRIVATE falls back to "PRIVATE".
        /// </summary>
        private static string GetWorkspaceGroupType(WorkspaceUserGroupType groupType)
        {
            switch (groupType)
            {
                case WorkspaceUserGroupType.BUYER:
                    return "BUYER";
                case WorkspaceUserGroupType.COLLABORATION:
                    return "COLLABORATION";
                case WorkspaceUserGroupType.PRIVATE:
                    return "PRIVATE";
                default:
                    return "PRIVATE";
            }

        }
        /// <summary>
        /// Sends all three command lists in one ManageGroups call and records per-command results.
        /// None of the lists may be null, since each Count is read first. Ids are parsed before the
        /// try block, so a FormatException or OverflowException from Int64.Parse reaches the
        /// caller, with the commands handled earlier in the loop already set to Pending.
        /// </summary>
        public void GroupsManagement(List<SyncCreateGroupCommand> syncCreateGroupCmds, List<SyncUpdateGroupCommand> syncUpdateGroupCmds, List<SyncDeleteGroupCommand> syncDeleteGroupCmds)
        {
            Context context = Context.currentContext;
            // Prefers the IAM access token and falls back to the IAM token only when the access
            // token is null or empty.
            FiveXCommunicator x5Communicator = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });
           
            GroupManagementRequest requestParams = new GroupManagementRequest();

            // Each request kind is a one-element array whose groups field stays null when the
            // matching command list is empty; the send check below uses that null to leave the
            // kind out of the request.
            CreateGroupsRequest[] groupsToCreate = new CreateGroupsRequest[1];
            groupsToCreate[0] = new CreateGroupsRequest();

            UpdateGroupsRequest[] groupsToUpdate = new UpdateGroupsRequest[1];
            groupsToUpdate[0] = new UpdateGroupsRequest();

            DeleteGroupsRequest[] groupsToDelete = new DeleteGroupsRequest[1];
            groupsToDelete[0] = new DeleteGroupsRequest();

            // Stays null when nothing is sent or the call throws, which routes control to the
            // list-wide error marking at the end.
            GroupManagementResponse groupRequestResponse = null;

            // Filled only from a caught exception; a platform exception fills both, a generic
            // exception fills only message, and otherwise both stay empty.
            string errorcode = string.Empty;
            string message = string.Empty;
            if (syncCreateGroupCmds.Count > 0)
            {
                groupsToCreate[0].groups = new CreateGroupsData[syncCreateGroupCmds.Count];
                // Only the first command's workspace id is read, so the whole create batch goes
                // out under that one workspace id.
                groupsToCreate[0].workspaceId = Int64.Parse(syncCreateGroupCmds[0].Group.Workspace.getWorkSpaceID());
                // i keeps groups[i] in step with the command list, so response entry i later maps
                // back to the same command.
                int i = 0;
                foreach (SyncCreateGroupCommand syncCreateGroupCmd in syncCreateGroupCmds)
                {
                    groupsToCreate[0].groups[i] = new CreateGroupsData();
                    groupsToCreate[0].groups[i].name = syncCreateGroupCmd.Group.GroupDetails.GroupName;
                    groupsToCreate[0].groups[i].note = syncCreateGroupCmd.Group.GroupDetails.GroupNote;
                    groupsToCreate[0].groups[i].type = GetWorkspaceGroupType(syncCreateGroupCmd.Group.GroupDetails.GroupType);

                    // A member is sent as an added member only if its own status is Pending, its
                    // user is not marked INVALID and the user's CurrentId is non-empty; any other
                    // member is skipped without notice.
                    List<UserData> addMembersList = new List<UserData>();
                    List<GroupMembers> syncMemberList = syncCreateGroupCmd.Group.getMembers();
                    if (syncMemberList != null)
                    {
                        foreach (GroupMembers memberData in syncMemberList)
                        {
                            if ((long)memberData.Status == (long)SyncCommandStatus.Pending)
                            {
                                if (!memberData.User.hasStatus(ChangeStatus.INVALID))
                                {
                                    UserData userData = new UserData();
                                    if (!string.IsNullOrEmpty(memberData.User.CurrentId))
                                    {
                                        // Only the text after the last dot of CurrentId is sent:
                                        // for "x.y.1234" LastIndexOf gives 3, Substring(4) is
                                        // "1234" and the id is 1234. With no dot, LastIndexOf
                                        // returns -1, so the whole string is parsed.
                                        userData.id = Int64.Parse(memberData.User.CurrentId.Substring(memberData.User.CurrentId.LastIndexOf(".") + 1));
                                        userData.version = memberData.User.Version;

                                        addMembersList.Add(userData);
                                    }
                                }
                            }
                        }
                        // addMembers stays null rather than an empty array when no member
                        // qualifies.
                        if (addMembersList.Count > 0)
                        {
                            groupsToCreate[0].groups[i].addMembers = addMembersList.ToArray();
                        }
                    }
                    i++;
                    // Each command is stamped and set to Pending while the request is built,
                    // before the call; it stays Pending if an exception is rethrown below.
                    syncCreateGroupCmd.StartDateTime = System.DateTime.Now;
                    syncCreateGroupCmd.setStatus((long)SyncCommandStatus.Pending);
                }
            }
            if (syncDeleteGroupCmds.Count > 0)
            {
                // Delete entries carry only the group id, taken from the text after the last dot
                // of the group's CurrentID; the workspace id again comes from the first command
                // alone.
                groupsToDelete[0].groups = new DeleteGroupsData[syncDeleteGroupCmds.Count];
                groupsToDelete[0].workspaceId = Int64.Parse(syncDeleteGroupCmds[0].Group.Workspace.getWorkSpaceID());
                int i = 0;
                foreach (SyncDeleteGroupCommand syncDeleteGroupCmd in syncDeleteGroupCmds)
                {
                    groupsToDelete[0].groups[i] = new DeleteGroupsData();
                    groupsToDelete[0].groups[i].id = Int64.Parse(syncDeleteGroupCmd.Group.CurrentID.Substring(syncDeleteGroupCmd.Group.CurrentID.LastIndexOf(".") + 1));
                    i++;
                    syncDeleteGroupCmd.StartDateTime = System.DateTime.Now;
                    syncDeleteGroupCmd.setStatus((long)SyncCommandStatus.Pending);
                }
            }
            if (syncUpdateGroupCmds.Count > 0)
            {
                // Update entries resend name, note and type along with the id, and sort the
                // group's members into three lists by each member's status.
                groupsToUpdate[0].groups = new UpdateGroupsData[syncUpdateGroupCmds.Count];
                groupsToUpdate[0].workspaceId = Int64.Parse(syncUpdateGroupCmds[0].Group.Workspace.getWorkSpaceID());
                int i = 0;
                foreach (SyncUpdateGroupCommand syncUpdateGroupCmd in syncUpdateGroupCmds)
                {
                    groupsToUpdate[0].groups[i] = new UpdateGroupsData();
                    groupsToUpdate[0].groups[i].id = Int64.Parse(syncUpdateGroupCmd.Group.CurrentID.Substring(syncUpdateGroupCmd.Group.CurrentID.LastIndexOf(".") + 1));
                    groupsToUpdate[0].groups[i].name = syncUpdateGroupCmd.Group.GroupDetails.GroupName;
                    groupsToUpdate[0].groups[i].note = syncUpdateGroupCmd.Group.GroupDetails.GroupNote;
                    groupsToUpdate[0].groups[i].type = GetWorkspaceGroupType(syncUpdateGroupCmd.Group.GroupDetails.GroupType);

                    List<UserData> addMembersList = new List<UserData>();

                    List<UserPartial> removeMembersList = new List<UserPartial>();
                    List<UserData> updateMembersList = new List<UserData>();
                    List<GroupMembers> syncMemberList = syncUpdateGroupCmd.Group.getMembers();

                    if (syncMemberList != null)
                    {
                        foreach (GroupMembers memberData in syncMemberList)
                        {
                            // Pending members go to addMembers, USER_DELETED members to
                            // updateMembers, and members whose own status is INVALID to
                            // removeMembers; a member whose user is marked INVALID is skipped in
                            // all three cases.
                            if ((long)memberData.Status == (long)SyncCommandStatus.Pending)
                            {
                                if (!memberData.User.hasStatus(ChangeStatus.INVALID))
                                {
                                    UserData userData = new UserData();
                                    if (!string.IsNullOrEmpty(memberData.User.CurrentId))
                                    {
                                        userData.id = Int64.Parse(memberData.User.CurrentId.Substring(memberData.User.CurrentId.LastIndexOf(".") + 1));
                                        userData.version = memberData.User.Version;
                                        if (memberData.GroupMemberRoles != null && memberData.GroupMemberRoles.Length > 0)
                                        {
                                            // Role ids are parsed from the whole CurrentId of each
                                            // role, with no dot stripping as done for user and
                                            // group ids.
                                            userData.groupRoles = new groupRoleData[memberData.GroupMemberRoles.Length];

                                            int j = 0;
                                            foreach (WorkspaceGroupMemberRole role in memberData.GroupMemberRoles)
                                            {
                                                userData.groupRoles[j] = new groupRoleData();
                                                userData.groupRoles[j].id = Int64.Parse(role.CurrentId);

                                                j++;
                                            }
                                        }
                                        addMembersList.Add(userData);
                                    }
                                }
                            }
                            else if ((long)memberData.Status == (long)SyncCommandStatus.USER_DELETED)
                            {
                                // This branch compares the member status to USER_DELETED with both
                                // sides cast to long, while the branch below compares it to
                                // ChangeStatus.INVALID directly.
                                if (!memberData.User.hasStatus(ChangeStatus.INVALID))
                                {
                                    UserData userData = new UserData();
                                    if (!string.IsNullOrEmpty(memberData.User.CurrentId))
                                    {
                                        // As for added members, only the part of CurrentId after
                                        // the last dot is sent.
                                        userData.id = Int64.Parse(memberData.User.CurrentId.Substring(memberData.User.CurrentId.LastIndexOf(".") + 1));
                                        userData.version = memberData.User.Version;
                                        if (memberData.GroupMemberRoles != null && memberData.GroupMemberRoles.Length > 0)
                                        {
                                            userData.groupRoles = new groupRoleData[memberData.GroupMemberRoles.Length];

                                            int j = 0;
                                            foreach (WorkspaceGroupMemberRole role in memberData.GroupMemberRoles)
                                            {
                                                userData.groupRoles[j] = new groupRoleData();
                                                userData.groupRoles[j].id = Int64.Parse(role.CurrentId);

                                                j++;
                                            }
                                        }
                                        updateMembersList.Add(userData);
                                    }
                                }
                            }
                            else if (memberData.Status == ChangeStatus.INVALID)
                            {
                                if (!memberData.User.hasStatus(ChangeStatus.INVALID))
                                {
                                    UserPartial userPart = new UserPartial();
                                    userPart.id = Int64.Parse(memberData.User.CurrentId.Substring(memberData.User.CurrentId.LastIndexOf(".") + 1));
                                    userPart.version = memberData.User.Version;
                                    removeMembersList.Add(userPart);
                                }
                            }
                        }
                        // Each of the three member arrays is set only when non-empty, so the
                        // request leaves empty member lists out.
                        if (addMembersList.Count > 0)
                        {
                            groupsToUpdate[0].groups[i].addMembers = addMembersList.ToArray();
                        }
                        if (removeMembersList.Count > 0)
                        {
                            groupsToUpdate[0].groups[i].removeMembers = removeMembersList.ToArray();
                        }
                        if (updateMembersList.Count > 0)
                        {
                            groupsToUpdate[0].groups[i].updateMembers = updateMembersList.ToArray();
                        }
                    }
                    i++;
                    syncUpdateGroupCmd.StartDateTime = System.DateTime.Now;
                    syncUpdateGroupCmd.setStatus((long)SyncCommandStatus.Pending);
                }
            }
            try
            {

                // The call is made only if at least one kind has groups; with all three lists
                // empty no request goes out and the final branch has nothing to mark.
                if ((groupsToCreate[0].groups != null && groupsToCreate[0].groups.Length > 0)
                    || (groupsToDelete[0].groups != null && groupsToDelete[0].groups.Length > 0)
                    || (groupsToUpdate[0].groups != null && groupsToUpdate[0].groups.Length > 0))
                {
                    if (groupsToCreate[0].groups != null && groupsToCreate[0].groups.Length > 0)
                    {
                        requestParams.createGroupRequests = groupsToCreate;
                    }
                    if (groupsToDelete[0].groups != null && groupsToDelete[0].groups.Length > 0)
                    {
                        requestParams.deleteGroupRequests = groupsToDelete;
                    }
                    if (groupsToUpdate[0].groups != null && groupsToUpdate[0].groups.Length > 0)
                    {
                        requestParams.updateGroupRequests = groupsToUpdate;
                    }
                    // One round trip carries creates, deletes and updates together; their results
                    // come back in separate response arrays handled below.
                    groupRequestResponse = x5Communicator.ManageGroups(requestParams);
                }
            }
            catch (ILCBaseApplicationException platformEx)
            {
                // Every platform exception is logged first. Session-expiry, permission and
                // communication failures are then rethrown, leaving the commands Pending, while
                // other platform errors supply the code and message for the list-wide error
                // marking.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(platformEx, LogMessageType.ERROR);
                if (platformEx is SessionExpiredException ||
                    platformEx is PermissionException ||
                    platformEx is WebServiceCommunicationException)
                {
                    throw;
                }
                errorcode = platformEx.ErrorCode;
                message = platformEx.Message;
            }
            catch (System.Threading.ThreadAbortException threadAbortEx)
            {
                // Logged only; errorcode and message stay empty, so the commands marked below
                // carry an empty reason and code.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(threadAbortEx);
            }
            catch (Exception ex)
            {
                // Other failures keep only their message; errorcode stays empty.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.ERROR);
                message = ex.Message;
            }
            // A non-null response is checked per kind, and each kind is matched by position only
            // when exactly one response block exists and its group count equals the command count.
            if (groupRequestResponse != null)
            {
                // For example, three create commands need createGroupResponses of length 1 holding
                // exactly three groups; two or four groups, or a missing block, send all three
                // commands to the list-wide error marking with the still-empty code and message.
                if (groupRequestResponse.createGroupResponses != null 
                    && groupRequestResponse.createGroupResponses.Length == 1 
                    && groupRequestResponse.createGroupResponses[0].groups != null 
                    && groupRequestResponse.createGroupResponses[0].groups.Length == syncCreateGroupCmds.Count)
                {
                    int i = 0;
                    foreach (SyncCreateGroupCommand syncCreateGroupCmd in syncCreateGroupCmds)
                    {
                        // A null entry at position i leaves that command Pending, with
                        // StartDateTime set and no EndDateTime.
                        if (groupRequestResponse.createGroupResponses[0].groups[i] != null)
                        {
                            // Create success is judged by CommonUtilities.IsValidCGLSuccessCode,
                            // while deletes and updates below compare the code to the exact string
                            // "200".
                            if (CommonUtilities.IsValidCGLSuccessCode(groupRequestResponse.createGroupResponses[0].groups[i].status.code))
                            {
                                syncCreateGroupCmd.EndDateTime = System.DateTime.Now;
                                syncCreateGroupCmd.setStatus((long)SyncCommandStatus.Complete);
                                syncCreateGroupCmd.ErrorReason = groupRequestResponse.createGroupResponses[0].groups[i].status.message;
                                syncCreateGroupCmd.WSBErrorCode = getCGLErrorCode(groupRequestResponse.createGroupResponses[0].groups[i].status.code);
                                // On success the server's URI and version replace the group's
                                // CurrentID and Version; later updates and deletes of this group
                                // parse their id from the text after the last dot of that value.
                                syncCreateGroupCmd.Group.CurrentID = groupRequestResponse.createGroupResponses[0].groups[i].detail.uri.ToString();
                                syncCreateGroupCmd.Group.Version = groupRequestResponse.createGroupResponses[0].groups[i].detail.version;
                            }
                            else
                            {
                                SetCreateGroupCommandErrorOut(groupRequestResponse, i, syncCreateGroupCmd);
                            }
                        }

                        i = i + 1;
                    }
                }
                else
                {
                    // With an empty create list and no create block in the response, this loops
                    // over nothing and changes no command.
                    SetCreateGroupCommandsErrorOut(syncCreateGroupCmds, errorcode, message);
                }
                if (groupRequestResponse.deleteGroupResponses != null 
                    && groupRequestResponse.deleteGroupResponses.Length == 1 
                    && groupRequestResponse.deleteGroupResponses[0].groups != null 
                    && groupRequestResponse.deleteGroupResponses[0].groups.Length == syncDeleteGroupCmds.Count)
                {
                    int i = 0;
                    foreach (SyncDeleteGroupCommand syncDeleteGroupCmd in syncDeleteGroupCmds)
                    {
                        
                        if (groupRequestResponse.deleteGroupResponses[0].groups[i] != null)
                        {
                            // Only the literal "200" counts as success for a delete; any other
                            // code goes to the single-command error helper with the response and
                            // position i.
                            if (groupRequestResponse.deleteGroupResponses[0].groups[i].status.code == "200")
                            {
                                syncDeleteGroupCmd.EndDateTime = System.DateTime.Now;
                                syncDeleteGroupCmd.setStatus((long)SyncCommandStatus.Complete);
                                syncDeleteGroupCmd.ErrorReason = groupRequestResponse.deleteGroupResponses[0].groups[i].status.message;
                                syncDeleteGroupCmd.WSBErrorCode = getCGLErrorCode(groupRequestResponse.deleteGroupResponses[0].groups[i].status.code);
                                // A successful delete also copies the returned URI and version
                                // onto the group, as a successful create does.
                                syncDeleteGroupCmd.Group.CurrentID = groupRequestResponse.deleteGroupResponses[0].groups[i].detail.uri.ToString();
                                syncDeleteGroupCmd.Group.Version = groupRequestResponse.deleteGroupResponses[0].groups[i].detail.version;
                            }
                            else
                            {
                                SetDeleteGroupCommandErrorOut(groupRequestResponse, i, syncDeleteGroupCmd);
                            }
                           
                        }

                        i = i + 1;
                    }
                }
                else
                {
                    SetDeleteGroupCommandsErrorOut(syncDeleteGroupCmds, errorcode, message);
                }

                // Update results use the same positional matching: one response block whose group
                // count equals the number of update commands.
                if (groupRequestResponse.updateGroupResponses != null 
                    && groupRequestResponse.updateGroupResponses.Length == 1 
                    && groupRequestResponse.updateGroupResponses[0].groups != null 
                    && groupRequestResponse.updateGroupResponses[0].groups.Length == syncUpdateGroupCmds.Count)
                {
                    int i = 0;
                    foreach (SyncUpdateGroupCommand syncUpdateGroupCmd in syncUpdateGroupCmds)
                    {
                       
                        if (groupRequestResponse.updateGroupResponses[0].groups[i] != null)
                        {
                            if (groupRequestResponse.updateGroupResponses[0].groups[i].status.code == "200")
                            {
                                syncUpdateGroupCmd.EndDateTime = System.DateTime.Now;
                                syncUpdateGroupCmd.setStatus((long)SyncCommandStatus.Complete);
                                syncUpdateGroupCmd.ErrorReason = groupRequestResponse.updateGroupResponses[0].groups[i].status.message;
                                syncUpdateGroupCmd.WSBErrorCode = getCGLErrorCode(groupRequestResponse.updateGroupResponses[0].groups[i].status.code);
                                // A successful update takes the URI and version from the response,
                                // so the group's stored id follows the server's form.
                                syncUpdateGroupCmd.Group.CurrentID = groupRequestResponse.updateGroupResponses[0].groups[i].detail.uri.ToString();
                                syncUpdateGroupCmd.Group.Version = groupRequestResponse.updateGroupResponses[0].groups[i].detail.version;
                            }
                            else
                            {
                                SetUpdateGroupCommandErrorOut(groupRequestResponse, i, syncUpdateGroupCmd);
                            }

                        }

                        i = i + 1;
                    }
                }
                else
                {
                    SetUpdateGroupCommandsErrorOut(syncUpdateGroupCmds, errorcode, message);
                }
            }
            else
            {
                // Reached when the call was skipped, threw without a rethrow, or returned null;
                // the count checks only skip empty lists, which the helpers would leave unchanged
                // anyway.
                if (syncCreateGroupCmds.Count > 0)
                {
                    SetCreateGroupCommandsErrorOut(syncCreateGroupCmds, errorcode, message);
                }
                if (syncDeleteGroupCmds.Count > 0)
                {
                    SetDeleteGroupCommandsErrorOut(syncDeleteGroupCmds, errorcode, message);
                }
                if (syncUpdateGroupCmds.Count > 0)
                {
                    SetUpdateGroupCommandsErrorOut(syncUpdateGroupCmds, errorcode, message);
                }
            }

        }
        #endregion private functions

        /// <summary>
        /// Fetches the workspace templates from the server and returns them as WorkspaceTemplate
        /// objects in the server's order. An element that throws while being mapped is logged and
        /// left out, so the result can be shorter than the server's list.
        /// </summary>
        public WorkspaceTemplate[] GetAllWorkspaceTemplates()
        {
            Context context = Context.currentContext;

            // Same session fields and token fallback as GroupsManagement; the context is passed
            // both to the FiveXCommunicator constructor and to the template call itself.
            PlatformX5WebProxies.SessionService.ilContext ilcontext = new PlatformX5WebProxies.SessionService.ilContext();
            ilcontext.globalSessionID = context.ClientSession.getGlobalSessionID();
            ilcontext.sessionID = context.ClientSession.getSessionID();
            ilcontext.authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken();
            ilcontext.connectSid = context.ClientSession.getConnectSid();
            FiveXCommunicator x5Communicator = new FiveXCommunicator(ilcontext);

            ILCLogging.HandleLogging("X5Communicator.GetAllWorkspaceTemplates - Start Getting Templates from 5.x Server",LogMessageType.INFO, LogMessagePriority.LOW);
            PlatformX5WebProxies.WorkspaceService.apiWorkspacePartial[] workspaceTemplates = x5Communicator.GetAllWorkspaceTemplates(ilcontext);
            ILCLogging.HandleLogging("X5Communicator.GetAllWorkspaceTemplates - End Getting Templates from 5.x Server", LogMessageType.INFO, LogMessagePriority.LOW);
            List<WorkspaceTemplate> workspaceTemplateList = new List<WorkspaceTemplate>();
            // If the proxy returns null, workspaceTemplates.Length throws outside the per-item try, and the
            // exception reaches the caller.
            for (int i = 0; i < workspaceTemplates.Length; i++)
            {
                PlatformX5WebProxies.WorkspaceService.apiWorkspacePartial workspace = workspaceTemplates[i];
                try
                {
                    // A null element throws NullReferenceException on workspace.name; the catch
                    // below logs it and the loop moves on to the next element.
                    WorkspaceTemplate workspaceToReturn = new WorkspaceTemplate();
                    workspaceToReturn.TemplateName = workspace.name;
                    workspaceToReturn.Host = workspace.host;
                    workspaceToReturn.ArcEnabled = workspace.arcEnabled;
                    // The template id is the workspace's URI exactly as returned, with no dot
                    // stripping.
                    workspaceToReturn.WorkspaceTemplateId = workspace.URI;

                    workspaceTemplateList.Add(workspaceToReturn);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                    // as decided in architecture discussions, let's not throw exception when error happens, 
                    // that way customer can at least see the data that is there
                }
            }
            ILCLogging.HandleLogging("Exit Method - X5Communicator.GetAllWorkspaceTemplates with list from 5.x Server", LogMessageType.INFO, LogMessagePriority.LOW);
            // An empty server list yields an empty array, not null.
            return workspaceTemplateList.ToArray();
        }
    }
}
