/*
 * Sends pending group create, update and delete sync commands to the remote service as one batched
 * XML request, then writes each outcome back onto its command. The three lists are turned, in
 * order create, delete, update, into one-element request sections whose group arrays line up by
 * position with the command lists. Every packed command is marked InProgress before sending. A
 * usable response is matched back to commands by index. If no response arrives, the method waits
 * and calls ValidateGroupCommandsOnFailure to learn what was applied remotely before marking
 * commands Complete or Error.
 */
using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Collections.Generic;



namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Communicator between WSB and Spock to perform communication operations.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// GroupsManagement in Invitation Migration
        /// </summary>
        /// <param name="syncCreateGroupCmds">SyncCreateGroupCommands</param>
        /// <param name="syncUpdateGroupCmds">SyncUpdateGroupCommands</param>
        /// <param name="syncDeleteGroupCmds">SyncDeleteGroupCommands</param>
        public void GroupsManagement(List<SyncCreateGroupCommand> syncCreateGroupCmds, List<SyncUpdateGroupCommand> syncUpdateGroupCmds, List<SyncDeleteGroupCommand> syncDeleteGroupCmds)
        {
            // The rest of the method reads Count on each list without a null check, so all three
            // lists are expected to be present even when empty.
            CommonUtilities.ValidateParameter("GroupsManagement", syncCreateGroupCmds);
            CommonUtilities.ValidateParameter("GroupsManagement", syncUpdateGroupCmds);
            CommonUtilities.ValidateParameter("GroupsManagement", syncDeleteGroupCmds);
            // requestPro is an instance field created on first use and reused across calls. Its
            // Xml property is overwritten below with each new batch.
            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }

            // request is the transport wrapper handed to m_communicator. requestObject is the
            // payload that gets serialized to XML and carried inside requestPro.
            var request = new GroupsManagerRequest();
            var requestObject = new groupManagementRequest();

            // Each payload section is an array holding exactly one element. Element 0 always
            // exists, so the later send guard tests its group field, which is only filled when the
            // matching command list is non-empty.
            var createGroupRequest = new createGroupsRequest[1];
            createGroupRequest[0] = new createGroupsRequest();
            var updateGroupRequest = new updateGroupsRequest[1];
            updateGroupRequest[0] = new updateGroupsRequest();
            var deleteGroupRequest = new deleteGroupsRequest[1];
            deleteGroupRequest[0] = new deleteGroupsRequest();


            // response stays null if nothing is sent or the call throws. errorCode and
            // errorMessage only get values in the catch blocks and feed the error-out helpers
            // after the call.
            GroupsManagerResponse response = null;
            string errorCode = string.Empty;
            string errorMessage = string.Empty;

            //Check for create Group Commands
            if (syncCreateGroupCmds.Count > 0)
            {
                // One slot per command, so group[i] matches syncCreateGroupCmds[i]. The response
                // handling depends on this positional alignment.
                createGroupRequest[0].group = new createGroupsRequestGroup[syncCreateGroupCmds.Count];
                // All creates go out under the workspace id of the first command. long.Parse
                // throws FormatException on a non-numeric id, and because request building runs
                // before the try block, that exception reaches the caller.
                createGroupRequest[0].workspaceId = long.Parse(syncCreateGroupCmds[0].Group.Workspace.getWorkSpaceID());
                int i = 0;
                foreach (SyncCreateGroupCommand com in syncCreateGroupCmds)
                {
                    createGroupRequest[0].group[i] = new createGroupsRequestGroup();
                    createGroupRequest[0].group[i].name = com.Group.GroupDetails.GroupName;
                    createGroupRequest[0].group[i].note = com.Group.GroupDetails.GroupNote;
                    // Folder path rule, for example with path "Docs" and name "Team":
                    // SelectedFolder sends "Docs". CreateWithinFolder sends "Docs/Team", or just
                    // "Team" when the path is empty. Any other folder type sends an empty string.
                    if (com.Group.GroupDetails.DefaultFolderType == GroupDefaultFolderType.SelectedFolder)
                    {
                        createGroupRequest[0].group[i].defaultFolderPath = com.Group.GroupDetails.DefaultFolderPath;
                    }
                    else if (com.Group.GroupDetails.DefaultFolderType == GroupDefaultFolderType.CreateWithinFolder)
                    {
                        if (string.IsNullOrEmpty(com.Group.GroupDetails.DefaultFolderPath))
                        {
                            createGroupRequest[0].group[i].defaultFolderPath = com.Group.GroupDetails.GroupName;
                        }
                        else
                        {
                            createGroupRequest[0].group[i].defaultFolderPath = com.Group.GroupDetails.DefaultFolderPath + "/" + com.Group.GroupDetails.GroupName;
                        }
                    }
                    else
                    {
                        createGroupRequest[0].group[i].defaultFolderPath = "";
                    }
                    createGroupRequest[0].group[i].type = GetWorkspaceGroupType(com.Group.GroupDetails.GroupType);
                    createGroupRequest[0].group[i].ftsEnabled = com.Group.GroupDetails.AllowSearch;
                    // ftsEnabled is always sent with its Specified flag set, so the search setting
                    // goes out for every group, including when AllowSearch is false.
                    createGroupRequest[0].group[i].ftsEnabledSpecified = true;
                    // Only the group's updated custom fields are sent. The group must be an
                    // ArcWorkspaceUserGroup for the as-cast to yield an object. Each key must
                    // parse as a numeric field id.
                    Dictionary<string, string> customFields = (com.Group as ArcWorkspaceUserGroup).getUpdatedCustomFields();
                    if (customFields != null && customFields.Count > 0)
                    {
                        createGroupRequest[0].group[i].customFields = new CustomFieldData[customFields.Count];
                        int j = 0;
                        foreach (KeyValuePair<string, string> pair in customFields)
                        {
                            createGroupRequest[0].group[i].customFields[j] = new CustomFieldData();
                            createGroupRequest[0].group[i].customFields[j].id = long.Parse(pair.Key);
                            createGroupRequest[0].group[i].customFields[j].idSpecified = true;
                            createGroupRequest[0].group[i].customFields[j].value = pair.Value;
                            j++;
                        }
                    }

                    // Add Group member in Creategroup
                    var addMembers = new List<userData>();
                    // Only members whose status is ChildrenAdded, whose user is not flagged
                    // SyncFailed and who have a current id are included. Any other member is
                    // dropped from the request without notice.
                    var members = com.Group.getMembers();
                    if (members != null)
                    {
                        foreach (GroupMembers member in members)
                        {
                            if (member.Status == ChangeStatus.ChildrenAdded && !member.User.hasStatus(ChangeStatus.SyncFailed))
                            {
                                var eachMemberData = new userData();
                                if (!string.IsNullOrEmpty(member.User.CurrentId))
                                {
                                    eachMemberData.id = long.Parse(member.User.CurrentId);
                                    eachMemberData.idSpecified = true;
                                    eachMemberData.version = member.User.Version;
                                    // A member with no role array is sent with groupRoles null.
                                    // Otherwise each role's CurrentId is parsed to a number, and a
                                    // non-numeric role id throws.
                                    if (member.GroupMemberRoles != null)
                                    {
                                        eachMemberData.groupRoles = new groupRoleData[member.GroupMemberRoles.Length];
                                        int k1 = 0;
                                        foreach (WorkspaceGroupMemberRole workspaceGroupMemberRole in member.GroupMemberRoles)
                                        {
                                            eachMemberData.groupRoles[k1] = new groupRoleData();
                                            eachMemberData.groupRoles[k1].id = long.Parse(workspaceGroupMemberRole.CurrentId);
                                            eachMemberData.groupRoles[k1].idSpecified = true;
                                            k1++;
                                        }
                                    }
                                    else
                                    {
                                        eachMemberData.groupRoles = null;
                                    }
                                    // QuestionSubmitter is tested against null, so it is optional.
                                    // When unset, qnaAttributes stays null. When set, true becomes
                                    // "T" and false becomes "F".
                                    if (member.User.UserDetails.QnAAttributes != null && member.User.UserDetails.QnAAttributes.QuestionSubmitter != null)
                                    {
                                        eachMemberData.qnaAttributes = new qnaAttributesData();
                                        eachMemberData.qnaAttributes.questionSubmitter = member.User.UserDetails.QnAAttributes.QuestionSubmitter == true ? "T" : "F";
                                    }

                                    addMembers.Add(eachMemberData);
                                }
                            }
                        }
                        // addMembers stays null on the group when no member qualified, rather than
                        // being an empty array.
                        if (addMembers.Count > 0)
                        {
                            createGroupRequest[0].group[i].addMembers = addMembers.ToArray();
                        }
                    }
                    i++;
                    // Commands are marked InProgress while they are packed, before anything is
                    // sent. A command keeps that status unless the response handling or the
                    // fallback check changes it.
                    com.StartDateTime = DateTime.Now;
                    com.setStatus(SyncCommandStatus.InProgress);
                }
            }

            // Check for Delete grp commands
            if (syncDeleteGroupCmds.Count > 0)
            {
                // A delete carries only each group's numeric id and version. The workspace id
                // again comes from the first delete command.
                deleteGroupRequest[0].group = new deleteGroupsRequestGroup[syncDeleteGroupCmds.Count];
                deleteGroupRequest[0].workspaceId = long.Parse(syncDeleteGroupCmds[0].Group.Workspace.getWorkSpaceID());
                int j = 0;
                foreach (SyncDeleteGroupCommand com in syncDeleteGroupCmds)
                {
                    deleteGroupRequest[0].group[j] = new deleteGroupsRequestGroup();
                    deleteGroupRequest[0].group[j].id = long.Parse(com.Group.CurrentID);
                    deleteGroupRequest[0].group[j].idSpecified = true;
                    deleteGroupRequest[0].group[j].version = com.Group.Version;
                    j++;
                    com.StartDateTime = DateTime.Now;
                    com.setStatus(SyncCommandStatus.InProgress);
                }
            }

            //Check for update Group Commands
            if (syncUpdateGroupCmds.Count > 0)
            {
                // Updates use the same name, note, folder, type, search and custom-field rules as
                // creates, plus the group id and version.
                updateGroupRequest[0].group = new updateGroupsRequestGroup[syncUpdateGroupCmds.Count];
                updateGroupRequest[0].workspaceId = long.Parse(syncUpdateGroupCmds[0].Group.Workspace.getWorkSpaceID());
                int j = 0;
                foreach (SyncUpdateGroupCommand com in syncUpdateGroupCmds)
                {
                    updateGroupRequest[0].group[j] = new updateGroupsRequestGroup();
                    updateGroupRequest[0].group[j].id = long.Parse(com.Group.CurrentID);
                    updateGroupRequest[0].group[j].idSpecified = true;
                    updateGroupRequest[0].group[j].version = com.Group.Version;
                    updateGroupRequest[0].group[j].name = com.Group.GroupDetails.GroupName;
                    updateGroupRequest[0].group[j].note = com.Group.GroupDetails.GroupNote;

                    //Update grp default folder
                    if (com.Group.GroupDetails.DefaultFolderType == GroupDefaultFolderType.SelectedFolder)
                    {
                        updateGroupRequest[0].group[j].defaultFolderPath = com.Group.GroupDetails.DefaultFolderPath;
                    }
                    else if (com.Group.GroupDetails.DefaultFolderType == GroupDefaultFolderType.CreateWithinFolder)
                    {
                        if (string.IsNullOrEmpty(com.Group.GroupDetails.DefaultFolderPath))
                        {
                            updateGroupRequest[0].group[j].defaultFolderPath = com.Group.GroupDetails.GroupName;
                        }
                        else
                        {
                            updateGroupRequest[0].group[j].defaultFolderPath = com.Group.GroupDetails.DefaultFolderPath + "/" + com.Group.GroupDetails.GroupName;
                        }
                    }
                    else
                    {
                        updateGroupRequest[0].group[j].defaultFolderPath = "";
                    }
                    updateGroupRequest[0].group[j].type = GetWorkspaceGroupType(com.Group.GroupDetails.GroupType);
                    updateGroupRequest[0].group[j].ftsEnabled = com.Group.GroupDetails.AllowSearch;
                    updateGroupRequest[0].group[j].ftsEnabledSpecified = true;
                    Dictionary<string, string> customFields = (com.Group as ArcWorkspaceUserGroup).getUpdatedCustomFields();
                    if (customFields != null && customFields.Count > 0)
                    {
                        updateGroupRequest[0].group[j].customFields = new CustomFieldData[customFields.Count];
                        int k = 0;
                        foreach (KeyValuePair<string, string> pair in customFields)
                        {
                            updateGroupRequest[0].group[j].customFields[k] = new CustomFieldData();
                            updateGroupRequest[0].group[j].customFields[k].id = long.Parse(pair.Key);
                            updateGroupRequest[0].group[j].customFields[k].idSpecified = true;
                            updateGroupRequest[0].group[j].customFields[k].value = pair.Value;
                            k++;
                        }
                    }

                    // Add/Update/Remove Group members individually
                    List<userData> addMembers = new List<userData>();
                    List<UserPartialData> deleteMembers = new List<UserPartialData>();
                    List<userData> updateMembers = new List<userData>();
                    var members = com.Group.getMembers();
                    if (members != null)
                    {
                        foreach (GroupMembers member in members)
                        {
                            if (member.Status == ChangeStatus.ChildrenAdded && !member.User.hasStatus(ChangeStatus.SyncFailed))
                            {
                                var eachMemberData = new userData();
                                if (!string.IsNullOrEmpty(member.User.CurrentId))
                                {
                                    eachMemberData.id = long.Parse(member.User.CurrentId);
                                    eachMemberData.idSpecified = true;
                                    eachMemberData.version = member.User.Version;
                                    if (member.GroupMemberRoles != null)
                                    {
                                        eachMemberData.groupRoles = new groupRoleData[member.GroupMemberRoles.Length];
                                        int k1 = 0;
                                        foreach (WorkspaceGroupMemberRole workspaceGroupMemberRole in member.GroupMemberRoles)
                                        {
                                            eachMemberData.groupRoles[k1] = new groupRoleData();
                                            eachMemberData.groupRoles[k1].id = long.Parse(workspaceGroupMemberRole.CurrentId);
                                            eachMemberData.groupRoles[k1].idSpecified = true;
                                            k1++;
                                        }
                                    }
                                    else
                                    {
                                        eachMemberData.groupRoles = null;
                                    }
                                    if (member.User.UserDetails.QnAAttributes != null && member.User.UserDetails.QnAAttributes.QuestionSubmitter != null)
                                    {
                                        eachMemberData.qnaAttributes = new qnaAttributesData();
                                        eachMemberData.qnaAttributes.questionSubmitter = member.User.UserDetails.QnAAttributes.QuestionSubmitter == true ? "T" : "F";
                                    }
                                    addMembers.Add(eachMemberData);
                                }
                            }
                            else if (member.Status == ChangeStatus.PENDING_WORKSPACE_DELETE && !member.User.hasStatus(ChangeStatus.SyncFailed))
                            {
                                var eachMemberData = new UserPartialData();
                                // As for adds and updates, a removed member without a current id
                                // is skipped.
                                if (!string.IsNullOrEmpty(member.User.CurrentId))
                                {
                                    eachMemberData.id = long.Parse(member.User.CurrentId);
                                    eachMemberData.idSpecified = true;
                                    eachMemberData.version = member.User.Version;
                                    deleteMembers.Add(eachMemberData);
                                }
                            }
                            else if (member.Status == ChangeStatus.Updated && !member.User.hasStatus(ChangeStatus.SyncFailed))
                            {
                                // An updated member is built exactly like an added one, with roles
                                // and QnA attributes, so the service gets the member's full
                                // current role set.
                                var eachMemberData = new userData();
                                if (!string.IsNullOrEmpty(member.User.CurrentId))
                                {
                                    eachMemberData.id = long.Parse(member.User.CurrentId);
                                    eachMemberData.idSpecified = true;
                                    eachMemberData.version = member.User.Version;
                                    if (member.GroupMemberRoles != null)
                                    {
                                        eachMemberData.groupRoles = new groupRoleData[member.GroupMemberRoles.Length];
                                        int k1 = 0;
                                        foreach (WorkspaceGroupMemberRole workspaceGroupMemberRole in member.GroupMemberRoles)
                                        {
                                            eachMemberData.groupRoles[k1] = new groupRoleData();
                                            eachMemberData.groupRoles[k1].id = long.Parse(workspaceGroupMemberRole.CurrentId);
                                            eachMemberData.groupRoles[k1].idSpecified = true;
                                            k1++;
                                        }
                                    }
                                    else
                                    {
                                        eachMemberData.groupRoles = null;
                                    }
                                    if (member.User.UserDetails.QnAAttributes != null && member.User.UserDetails.QnAAttributes.QuestionSubmitter != null)
                                    {
                                        eachMemberData.qnaAttributes = new qnaAttributesData();
                                        eachMemberData.qnaAttributes.questionSubmitter = member.User.UserDetails.QnAAttributes.QuestionSubmitter == true ? "T" : "F";
                                    }

                                    updateMembers.Add(eachMemberData);
                                }
                            }
                        }
                        // Each of the three member arrays is attached only when non-empty.
                        // Otherwise it stays null on the request group.
                        if (addMembers.Count > 0)
                        {
                            updateGroupRequest[0].group[j].addMembers = addMembers.ToArray();
                        }
                        if (deleteMembers.Count > 0)
                        {
                            updateGroupRequest[0].group[j].removeMembers = deleteMembers.ToArray();
                        }
                        if (updateMembers.Count > 0)
                        {
                            updateGroupRequest[0].group[j].updateMembers = updateMembers.ToArray();
                        }
                    }
                    j++;
                    com.StartDateTime = DateTime.Now;
                    com.setStatus(SyncCommandStatus.InProgress);
                }
            }

            try
            {
                // && binds tighter than ||, so this is true when any one section has a non-empty
                // group array. When all three lists are empty, nothing is sent and the method ends
                // with response null.
                if (createGroupRequest[0].group != null && createGroupRequest[0].group.Length > 0 || deleteGroupRequest[0].group!=null && deleteGroupRequest[0].group.Length > 0 || updateGroupRequest[0].group != null && updateGroupRequest[0].group.Length > 0)
                {
                    // Sections without groups are left null on requestObject, so only sections
                    // that carry groups are attached to the request.
                    if (createGroupRequest[0].group != null && createGroupRequest[0].group.Length > 0)
                        requestObject.createGroupsRequest = createGroupRequest;

                    if (deleteGroupRequest[0].group != null && deleteGroupRequest[0].group.Length > 0)
                        requestObject.deleteGroupsRequest = deleteGroupRequest;

                    if (updateGroupRequest[0].group != null && updateGroupRequest[0].group.Length > 0)
                        requestObject.updateGroupsRequest = updateGroupRequest;

                    // The whole batch is serialized once as a groupManagementRequest and travels
                    // as text in requestPro.Xml.
                    string xml = SerializeToXml(requestObject, typeof(groupManagementRequest));
                    this.requestPro.Xml = xml;
                    string token = "";
                    try
                    {
                        // The token from StartRefreshSession is passed to StopRefreshSession in
                        // the finally block, so the refresh session is stopped even when Invoke
                        // throws. If StartRefreshSession itself throws, Stop receives the empty
                        // token.
                        token = Context.currentContext.User.StartRefreshSession();
                        request.groupsManagerRequest(this.requestPro);
                        // The as-cast leaves response null when Invoke returns some other type,
                        // which leads to the fallback branch below.
                        response = m_communicator.Invoke(request) as GroupsManagerResponse;
                    }
                    finally
                    {
                        Context.currentContext.User.StopRefreshSession(token);
                    }
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                // Session, permission and web-service communication failures are rethrown to the
                // caller after logging, leaving the commands InProgress. Other application
                // exceptions only record their code and message, then fall through to the fallback
                // check because response is still null.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                if (ex is SessionExpiredException ||
                    ex is PermissionException ||
                    ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                errorCode = ex.ErrorCode;
                errorMessage = ex.Message;
            }
            catch (System.Threading.ThreadAbortException tex)
            {
                // The thread abort is only logged here. errorCode and errorMessage stay empty.
                ILCException.HandleException(tex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                // Only the message is kept. errorCode stays empty and is defaulted to
                // IL_ARC_500_999 in the fallback branch if no section is confirmed.
                errorMessage = ex.Message;
            }

            // The three sections are handled independently, in the same create, delete, update
            // order used to build the request.
            if (response != null && response.m_groupManagementResponse != null)
            {
                //Update returned statuses
                if (response.m_groupManagementResponse.createGroupsResponse != null && response.m_groupManagementResponse.createGroupsResponse.group != null && response.m_groupManagementResponse.createGroupsResponse.group.Length == syncCreateGroupCmds.Count)
                {
                    int j = 0;
                    foreach (SyncCreateGroupCommand com in syncCreateGroupCmds)
                    {
                        // A null entry is skipped, but j still advances so later entries stay
                        // aligned. The skipped command keeps InProgress.
                        if (response.m_groupManagementResponse.createGroupsResponse.group[j] != null)
                        {
                            // Create success is decided by IsValidCGLSuccessCode, while delete and
                            // update compare the code to the literal "200". The status message and
                            // mapped code are stored even on success.
                            if (CommonUtilities.IsValidCGLSuccessCode(response.m_groupManagementResponse.createGroupsResponse.group[j].status.code))
                            {
                                com.EndDateTime = System.DateTime.Now;
                                com.setStatus(SyncCommandStatus.Complete);
                                com.ErrorReason = response.m_groupManagementResponse.createGroupsResponse.group[j].status.message;
                                com.WSBErrorCode = getCGLErrorCode(response.m_groupManagementResponse.createGroupsResponse.group[j].status.code);
                                // The id assigned by the service replaces the group's local
                                // CurrentID. The version is not taken from a create result.
                                com.Group.CurrentID = response.m_groupManagementResponse.createGroupsResponse.group[j].detail.id.ToString();
                            }
                            else
                            {
                                SetCreateGroupCommandErrorOut(response, j, com);
                            }
                        }
                        j++;
                    }
                }
                else
                {
                    // This runs when the response has no create section or the counts differ. The
                    // whole list is errored out with errorCode and errorMessage, which are empty
                    // strings if no exception was caught.
                    SetCreateGroupCommandsErrorOut(syncCreateGroupCmds, errorCode, errorMessage);
                }

                if (response.m_groupManagementResponse.deleteGroupsResponse != null && response.m_groupManagementResponse.deleteGroupsResponse.group != null && response.m_groupManagementResponse.deleteGroupsResponse.group.Length == syncDeleteGroupCmds.Count)
                {
                    int j = 0;
                    foreach (SyncDeleteGroupCommand com in syncDeleteGroupCmds)
                    {
                        if (response.m_groupManagementResponse.deleteGroupsResponse.group[j] != null)
                        {
                            if (response.m_groupManagementResponse.deleteGroupsResponse.group[j].status.code == "200")
                            {
                                com.EndDateTime = System.DateTime.Now;
                                com.setStatus(SyncCommandStatus.Complete);
                                com.ErrorReason = response.m_groupManagementResponse.deleteGroupsResponse.group[j].status.message;
                                com.WSBErrorCode = getCGLErrorCode(response.m_groupManagementResponse.deleteGroupsResponse.group[j].status.code);
                                // A successful delete copies back both the returned id and
                                // version.
                                com.Group.CurrentID = response.m_groupManagementResponse.deleteGroupsResponse.group[j].detail.id.ToString();
                                com.Group.Version = response.m_groupManagementResponse.deleteGroupsResponse.group[j].detail.version;
                            }
                            else
                            {
                                SetDeleteGroupCommandErrorOut(response, j, com);
                            }
                        }
                        j++;
                    }
                }
                else
                {
                    // As for creates, a missing delete section or a count mismatch errors out
                    // every delete command with the recorded error values.
                    SetDeleteGroupCommandsErrorOut(syncDeleteGroupCmds, errorCode, errorMessage);
                }

                if (response.m_groupManagementResponse.updateGroupsResponse != null && response.m_groupManagementResponse.updateGroupsResponse.group != null && response.m_groupManagementResponse.updateGroupsResponse.group.Length == syncUpdateGroupCmds.Count)
                {
                    int j = 0;
                    foreach (SyncUpdateGroupCommand com in syncUpdateGroupCmds)
                    {
                        if (response.m_groupManagementResponse.updateGroupsResponse.group[j] != null)
                        {
                            if (response.m_groupManagementResponse.updateGroupsResponse.group[j].status.code == "200")
                            {
                                com.EndDateTime = System.DateTime.Now;
                                com.setStatus(SyncCommandStatus.Complete);
                                com.ErrorReason = response.m_groupManagementResponse.updateGroupsResponse.group[j].status.message;
                                com.WSBErrorCode = getCGLErrorCode(response.m_groupManagementResponse.updateGroupsResponse.group[j].status.code);
                                com.Group.CurrentID = response.m_groupManagementResponse.updateGroupsResponse.group[j].detail.id.ToString();
                                // A successful update stores the returned version on the group.
                                com.Group.Version = response.m_groupManagementResponse.updateGroupsResponse.group[j].detail.version;
                            }
                            else
                            {
                                SetUpdateGroupCommandErrorOut(response, j, com);
                            }
                        }
                        j++;
                    }
                }
                else
                {
                    // A missing update section or a count mismatch errors out every update
                    // command.
                    SetUpdateGroupCommandsErrorOut(syncUpdateGroupCmds, errorCode, errorMessage);
                    return;
                }
            }
            else if (syncCreateGroupCmds.Count > 0 || syncUpdateGroupCmds.Count > 0 || syncDeleteGroupCmds.Count > 0)
            {
                // This branch runs when commands were sent but no usable response came back. The batch may still have
                // been applied remotely, so after a wait the outcome is checked directly instead
                // of assuming failure.
                string configWaitTime = BusinessConfiguration.GetConfigurationValue("WaitForUserGroupFallbackCheck");
                // TryParse leaves 0 when the value is missing or not a number. For example, "120"
                // waits 120 s (120000 ms), while "abc" falls back to the 300 s default.
                int configWaitTimeVal = 0;
                int.TryParse(configWaitTime, out configWaitTimeVal);
                if (configWaitTimeVal == 0)
                {
                    // if config value is not available or contains invalid value, defaulting the value to 300 seconds.
                    configWaitTimeVal = 300;
                }
                // wait for the configured seconds before validating the user group housekeeping job response.
                System.Threading.Thread.Sleep(configWaitTimeVal * 1000);
                // These instances are replaced by the out arguments of
                // ValidateGroupCommandsOnFailure.
                Dictionary<SyncCreateGroupCommand, string> responseCreateGrp = new Dictionary<SyncCreateGroupCommand, string>();
                Dictionary<SyncUpdateGroupCommand, bool> responseUpdateGrp = new Dictionary<SyncUpdateGroupCommand, bool>();
                Dictionary<SyncDeleteGroupCommand, bool> responseDeleteGrp = new Dictionary<SyncDeleteGroupCommand, bool>();
                // The check reports per command. A create maps to the remote group id, with an
                // empty string meaning it was not found. An update or delete maps to whether it
                // took effect.
                ValidateGroupCommandsOnFailure(syncCreateGroupCmds, syncUpdateGroupCmds, syncDeleteGroupCmds, out responseCreateGrp, out responseUpdateGrp, out responseDeleteGrp);
                // Each flag only means the check returned at least one result for that list, not
                // that every command in it succeeded.
                bool isCreateGrpSynced = false;
                bool isUpdateGrpSynced = false;
                bool isDeleteGrpSynced = false;
                // For example, with three creates and results {A: "11", B: ""}, A becomes Complete
                // with CurrentID "11", B becomes Error, and C, absent from the results, stays
                // InProgress.
                if (syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0 && responseCreateGrp.Count > 0)
                {
                    isCreateGrpSynced = true;
                    foreach (SyncCreateGroupCommand com in syncCreateGroupCmds)
                    {
                        // Commands the check did not report on are left unchanged.
                        if (responseCreateGrp.ContainsKey(com))
                        {
                            string newUserGroupId = responseCreateGrp[com];
                            if (!string.IsNullOrEmpty(newUserGroupId))
                            {
                                com.EndDateTime = System.DateTime.Now;
                                com.setStatus(SyncCommandStatus.Complete);
                                com.Group.CurrentID = newUserGroupId;
                            }
                            else
                            {
                                com.EndDateTime = System.DateTime.Now;
                                com.setStatus(SyncCommandStatus.Error);
                                // The same resource key serves as both the displayed reason and
                                // the WSB error code.
                                com.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("IL_ARC_500_999");
                                com.WSBErrorCode = "IL_ARC_500_999";
                            }
                        }
                    }
                }
                // A delete reported true becomes Complete and one reported false becomes Error.
                // Unreported deletes are untouched.
                if (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0 && responseDeleteGrp.Count > 0)
                {
                    isDeleteGrpSynced = true;
                    foreach (SyncDeleteGroupCommand com in syncDeleteGroupCmds)
                    {
                        if (responseDeleteGrp.ContainsKey(com))
                        {
                            if (responseDeleteGrp[com])
                            {
                                com.EndDateTime = System.DateTime.Now;
                                com.setStatus(SyncCommandStatus.Complete);
                            }
                            else
                            {
                                com.EndDateTime = System.DateTime.Now;
                                com.setStatus(SyncCommandStatus.Error);
                                com.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("IL_ARC_500_999");
                                com.WSBErrorCode = "IL_ARC_500_999";
                            }
                        }
                    }
                }
                // Updates follow the same rule as deletes. A reported true completes the command
                // and a reported false marks it Error.
                if (syncUpdateGroupCmds != null && syncUpdateGroupCmds.Count > 0 && responseUpdateGrp.Count > 0)
                {
                    isUpdateGrpSynced = true;
                    foreach (SyncUpdateGroupCommand com in syncUpdateGroupCmds)
                    {
                        if (responseUpdateGrp.ContainsKey(com))
                        {
                            if (responseUpdateGrp[com])
                            {
                                com.EndDateTime = System.DateTime.Now;
                                com.setStatus(SyncCommandStatus.Complete);
                            }
                            else
                            {
                                com.EndDateTime = System.DateTime.Now;
                                com.setStatus(SyncCommandStatus.Error);
                                com.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("IL_ARC_500_999");
                                com.WSBErrorCode = "IL_ARC_500_999";
                            }
                        }
                    }
                }
                // When the check returned nothing for a non-empty list, every command in it is
                // errored out together.
                if (syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0 && !isCreateGrpSynced)
                {
                    // errorCode is a shared local, so once defaulted here, the delete and update
                    // lists below also receive IL_ARC_500_999. errorMessage may still be empty.
                    if (string.IsNullOrEmpty(errorCode)) errorCode = "IL_ARC_500_999";
                    SetCreateGroupCommandsErrorOut(syncCreateGroupCmds, errorCode, errorMessage);
                }
                if (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0 && !isDeleteGrpSynced)
                {
                    if (string.IsNullOrEmpty(errorCode)) errorCode = "IL_ARC_500_999";
                    SetDeleteGroupCommandsErrorOut(syncDeleteGroupCmds, errorCode, errorMessage);
                }
                if (syncUpdateGroupCmds != null && syncUpdateGroupCmds.Count > 0 && !isUpdateGrpSynced)
                {
                    if (string.IsNullOrEmpty(errorCode)) errorCode = "IL_ARC_500_999";
                    SetUpdateGroupCommandsErrorOut(syncUpdateGroupCmds, errorCode, errorMessage);
                }
            }
        }
    }
}
