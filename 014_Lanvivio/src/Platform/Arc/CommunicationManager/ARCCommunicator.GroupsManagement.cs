/*
 * Sends one combined group-management call to the ARC service for batches of pending create,
 * update and delete group commands, then writes each command's outcome back onto it. Each
 * command's group details, custom fields and member changes are turned into serializable request
 * objects, and the command is marked IN_PROGRESS. The whole request is then serialized to XML into
 * the shared requestPro field and sent through m_communicator. Response entries are matched to
 * commands by position, so each response array must list groups in the order the commands were
 * given. When no usable response arrives, the method waits for a configured time and asks
 * ValidateGroupCommandsOnFailure which commands took effect anyway.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Xml.XPath;

using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.BusinessLogic.Helper;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest;
using Lanvivio.Communicator.ARC.Helper.ResponseHelper;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.FN;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.BusinessLogic;
using Lanvivio.Common.ILResources;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.FM;
using Lanvivio.Communicator.ARC.SerializedClass.AdapterClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.ARC.Helper.ResponseHelper.XL;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region IPersistableObjectCommunicator

        /// <summary>
        /// Takes three lists, any of which may be empty, and returns nothing. Results are reported
        /// only through each command's status, start and end times, error fields and group ID and
        /// version. All commands in one list are sent under the workspace of that list's first
        /// command, since no other command's workspace is read.
        /// </summary>
        public void GroupsManagement(List<SyncCreateGroupCommand> syncCreateGroupCmds, List<SyncUpdateGroupCommand> syncUpdateGroupCmds,
            List<SyncDeleteGroupCommand> syncDeleteGroupCmds)
        {
            // All three lists are checked by name before anything is built; the code after these
            // checks reads Count on every list, so each list must be non-null.
            CommonUtilities.ValidateParameter("GroupsManagement", syncCreateGroupCmds);
            CommonUtilities.ValidateParameter("GroupsManagement", syncUpdateGroupCmds);
            CommonUtilities.ValidateParameter("GroupsManagement", syncDeleteGroupCmds);

            // requestPro is a field of the class and is created only on first use; its Xml
            // property is overwritten on every call, so it holds only the latest payload.
            if (requestPro == null)
                requestPro = new RequestProperty();

            // request is the transport wrapper and gmRequest the serializable payload. Each of the
            // three sections below is a one-element array whose single element carries the
            // workspace ID and the groups; a section is attached to gmRequest only at the check
            // before sending.
            Request.GroupsManagerRequest request = new Request.GroupsManagerRequest();
            groupManagementRequest gmRequest = new groupManagementRequest();
            //Initializing Create Groups
            createGroupsRequest[] cGroupsRequest = new createGroupsRequest[1];
            cGroupsRequest[0] = new createGroupsRequest();

            //Initializing Update Groups
            updateGroupsRequest[] uGroupsRequest = new updateGroupsRequest[1];
            uGroupsRequest[0] = new updateGroupsRequest();

            //Initializing Delete Groups
            deleteGroupsRequest[] dGroupsRequest = new deleteGroupsRequest[1];
            dGroupsRequest[0] = new deleteGroupsRequest();                     

            // response stays null if nothing is sent, if the call throws, or if Invoke returns
            // another type; a null response sends control to the wait-and-check branch at the end.
            Response.GroupsManagerResponse response = null;
            // errorCode and errorMessage start empty and are filled only by the catch blocks, so
            // after a call that did not throw, the bulk error-out helpers below receive empty
            // strings.
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            //syncCreateGroupCmds
            if (syncCreateGroupCmds.Count > 0)
            {
                // The group array is sized to the command count so that group[i] belongs to
                // command i; the response is later matched against this same order.
                cGroupsRequest[0].group = new createGroupsRequestGroup[syncCreateGroupCmds.Count];
                // Only the first command's workspace ID is read, and it applies to every group in
                // this section; long.Parse throws on a non-numeric value, and since this runs
                // before the try block the exception reaches the caller.
                cGroupsRequest[0].workspaceId = long.Parse(syncCreateGroupCmds[0].Group.Workspace.getWorkSpaceID());

                int index = 0;
                foreach (SyncCreateGroupCommand cmd in syncCreateGroupCmds)
                {
                    cGroupsRequest[0].group[index] = new createGroupsRequestGroup();
                    cGroupsRequest[0].group[index].name = cmd.Group.GroupDetails.GroupName;
                    cGroupsRequest[0].group[index].note = cmd.Group.GroupDetails.GroupNote;

                    // Default folder rule: SAME_LOCATION sends the stored path unchanged, and
                    // NEW_SUBFOLDER appends the group name as a new level. For example, path
                    // "Docs" and name "Team A" give "Docs/Team A", and an empty path gives just
                    // "Team A". Any other type sends an empty path.
                    if (cmd.Group.GroupDetails.DefaultFolderType == GroupDefaultFolderType.SAME_LOCATION)
                    {
                        cGroupsRequest[0].group[index].defaultFolderPath = cmd.Group.GroupDetails.DefaultFolderPath;
                    }
                    else if (cmd.Group.GroupDetails.DefaultFolderType == GroupDefaultFolderType.NEW_SUBFOLDER)
                    {
                        if (string.IsNullOrEmpty(cmd.Group.GroupDetails.DefaultFolderPath))
                        {
                            cGroupsRequest[0].group[index].defaultFolderPath = cmd.Group.GroupDetails.GroupName;
                        }
                        else
                        {
                            cGroupsRequest[0].group[index].defaultFolderPath = cmd.Group.GroupDetails.DefaultFolderPath + "/" + cmd.Group.GroupDetails.GroupName;
                        }
                    }
                    else
                        cGroupsRequest[0].group[index].defaultFolderPath = "";
                    cGroupsRequest[0].group[index].type = GetWorkspaceGroupType(cmd.Group.GroupDetails.GroupType);
                    cGroupsRequest[0].group[index].ftsEnabled = cmd.Group.GroupDetails.AllowSearch;
                    // XmlSerializer writes a value-type member that has a matching ...Specified
                    // flag only when that flag is true, so without this line ftsEnabled would be
                    // left out of the XML even when false was meant.
                    cGroupsRequest[0].group[index].ftsEnabledSpecified = true;

                    //to set the custom fields
                    Dictionary<string, string> customFieldslist = ((ArcWorkspaceUserGroup)cmd.Group).getUpdatedCustomFields();
                    // Only fields returned by getUpdatedCustomFields are sent; a null or empty
                    // dictionary leaves customFields null, so no custom field element is written.
                    if (customFieldslist != null && customFieldslist.Count > 0)
                    {
                        cGroupsRequest[0].group[index].customFields = new CustomFieldData[customFieldslist.Count];
                        int count = 0;

                        foreach (KeyValuePair<string, string> element in customFieldslist)
                        {
                            cGroupsRequest[0].group[index].customFields[count] = new CustomFieldData();
                            // Each dictionary key must be a numeric field ID. A non-numeric key
                            // throws here, outside the try block, after earlier commands in this
                            // loop have already been set to IN_PROGRESS.
                            cGroupsRequest[0].group[index].customFields[count].id = long.Parse(element.Key);
                            cGroupsRequest[0].group[index].customFields[count].idSpecified = true;
                            cGroupsRequest[0].group[index].customFields[count].value = element.Value;
                            ++count;
                        }
                    }

                    
                    List<userData> cScheduleMembers = new List<userData>();
                    // Members are read through an AbstractUserGroup cast and custom fields through
                    // an ArcWorkspaceUserGroup cast, so cmd.Group must convert to both types or an
                    // InvalidCastException is thrown.
                    List<GroupMembers> scheduleMembers = ((AbstractUserGroup)cmd.Group).getMembers();
                    if (scheduleMembers != null)
                    {
                        foreach (GroupMembers gmVal in scheduleMembers)
                        {
                            // For a new group only additions are considered: a member is sent only
                            // if it is marked AddWorkspaceUser and its user does not already carry
                            // IN_PROGRESS_SYNCED.
                            if (gmVal.Status == ChangeStatus.AddWorkspaceUser && !gmVal.User.hasStatus(ChangeStatus.IN_PROGRESS_SYNCED))
                            {
                                userData sdata = new userData();

                                // A user without a CurrentId is skipped without any error, as the
                                // request identifies members only by numeric ID and version.
                                if (!string.IsNullOrEmpty(gmVal.User.CurrentId))
                                {
                                    sdata.id = long.Parse(gmVal.User.CurrentId);
                                    sdata.idSpecified = true;
                                    sdata.version = gmVal.User.Version;

                                    // Each role is sent by its numeric ID alone; when the member
                                    // has no role array, groupRoles is left null, so no role
                                    // element is written.
                                    if (gmVal.GroupMemberRoles != null)
                                    {
                                        sdata.groupRoles = new groupRoleData[gmVal.GroupMemberRoles.Length];
                                        int j = 0;
                                        foreach (WorkspaceGroupMemberRole r in gmVal.GroupMemberRoles)
                                        {
                                            sdata.groupRoles[j] = new groupRoleData();
                                            sdata.groupRoles[j].id = long.Parse(r.CurrentId);
                                            sdata.groupRoles[j].idSpecified = true;
                                            ++j;
                                        }
                                    }
                                    else
                                        sdata.groupRoles = null;

                                    // qnaAttributes is created only when QuestionSubmitter holds a
                                    // value, so an unset flag is omitted rather than sent as
                                    // false; true is sent as "T" and false as "F".
                                    if (gmVal.User.UserDetails.QnAAttributes != null)
                                    {
                                        if (gmVal.User.UserDetails.QnAAttributes.QuestionSubmitter != null)
                                        {
                                            sdata.qnaAttributes = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest.qnaAttributesData();
                                            sdata.qnaAttributes.questionSubmitter = gmVal.User.UserDetails.QnAAttributes.QuestionSubmitter == true ? "T" : "F";
                                        }
                                    }
                                    cScheduleMembers.Add(sdata);
                                }
                            }
                        }
                        // addMembers is set only when at least one member qualified, so a group
                        // with no pending additions has no addMembers element.
                        if (cScheduleMembers.Count > 0)
                            cGroupsRequest[0].group[index].addMembers = cScheduleMembers.ToArray();
                    }

                    // index advances for every command, even one with no members, so positions
                    // keep matching. The command is stamped with its start time and set
                    // IN_PROGRESS before sending, and it stays in that state unless a response
                    // entry or the fallback check changes it.
                    index++;
                    cmd.StartDateTime = DateTime.Now;
                    cmd.setStatus(SyncCommandStatus.IN_PROGRESS);
                }
            }
            //Delete Groups
            if (syncDeleteGroupCmds.Count > 0)
            {
                // Deletions carry only ID and version per group; as with creation, the workspace
                // comes from the first command.
                dGroupsRequest[0].group = new deleteGroupsRequestGroup[syncDeleteGroupCmds.Count];
                dGroupsRequest[0].workspaceId = long.Parse(syncDeleteGroupCmds[0].Group.Workspace.getWorkSpaceID());
                int index = 0;
                foreach (SyncDeleteGroupCommand cmd in syncDeleteGroupCmds)
                {
                    dGroupsRequest[0].group[index] = new deleteGroupsRequestGroup();
                    // CurrentID must already hold the server's numeric group ID; long.Parse throws
                    // here, outside the try block, for an empty or non-numeric ID.
                    dGroupsRequest[0].group[index].id = long.Parse(cmd.Group.CurrentID);
                    dGroupsRequest[0].group[index].idSpecified = true;
                    // The version sent is the one held on the group; on success the version from
                    // the response replaces it.
                    dGroupsRequest[0].group[index].version = cmd.Group.Version;
                    index++;
                    cmd.StartDateTime = DateTime.Now;
                    cmd.setStatus(SyncCommandStatus.IN_PROGRESS);
                }
            }
            //Update Groups
            if (syncUpdateGroupCmds.Count > 0)
            {
                // Updates resend the full group details as creation does, plus ID and version, and
                // split member changes into add, update and remove lists.
                uGroupsRequest[0].group = new updateGroupsRequestGroup[syncUpdateGroupCmds.Count];
                uGroupsRequest[0].workspaceId = long.Parse(syncUpdateGroupCmds[0].Group.Workspace.getWorkSpaceID());

                int index = 0;
              
                foreach (SyncUpdateGroupCommand cmd in syncUpdateGroupCmds)
                {
                    uGroupsRequest[0].group[index] = new updateGroupsRequestGroup();
                    uGroupsRequest[0].group[index].id = long.Parse(cmd.Group.CurrentID);
                    uGroupsRequest[0].group[index].idSpecified = true;
                    uGroupsRequest[0].group[index].version = cmd.Group.Version;
                    uGroupsRequest[0].group[index].name = cmd.Group.GroupDetails.GroupName;
                    uGroupsRequest[0].group[index].note = cmd.Group.GroupDetails.GroupNote;
                    // Same default-folder rule as for creation; the two blocks produce identical
                    // paths only while they are kept in step.
                    if (cmd.Group.GroupDetails.DefaultFolderType == GroupDefaultFolderType.SAME_LOCATION)
                    {
                        uGroupsRequest[0].group[index].defaultFolderPath = cmd.Group.GroupDetails.DefaultFolderPath;
                    }
                    else if (cmd.Group.GroupDetails.DefaultFolderType == GroupDefaultFolderType.NEW_SUBFOLDER)
                    {
                        if (string.IsNullOrEmpty(cmd.Group.GroupDetails.DefaultFolderPath))
                        {
                            uGroupsRequest[0].group[index].defaultFolderPath = cmd.Group.GroupDetails.GroupName;
                        }
                        else
                        {
                            uGroupsRequest[0].group[index].defaultFolderPath = cmd.Group.GroupDetails.DefaultFolderPath + "/" + cmd.Group.GroupDetails.GroupName;
                        }
                    }
                    else
                        uGroupsRequest[0].group[index].defaultFolderPath = "";
                    uGroupsRequest[0].group[index].type = GetWorkspaceGroupType(cmd.Group.GroupDetails.GroupType);
                    uGroupsRequest[0].group[index].ftsEnabled = cmd.Group.GroupDetails.AllowSearch;
                    uGroupsRequest[0].group[index].ftsEnabledSpecified = true;

                    //to set the custom fields
                    Dictionary<string, string> customFieldslist = ((ArcWorkspaceUserGroup)cmd.Group).getUpdatedCustomFields();
                    // Custom fields are handled as for creation: only fields from
                    // getUpdatedCustomFields are sent, and each key is parsed as a numeric ID.
                    if (customFieldslist != null && customFieldslist.Count > 0)
                    {
                        uGroupsRequest[0].group[index].customFields = new CustomFieldData[customFieldslist.Count];
                        int count = 0;

                        foreach (KeyValuePair<string, string> element in customFieldslist)
                        {
                            uGroupsRequest[0].group[index].customFields[count] = new CustomFieldData();
                            uGroupsRequest[0].group[index].customFields[count].id = long.Parse(element.Key);
                            uGroupsRequest[0].group[index].customFields[count].idSpecified = true;
                            uGroupsRequest[0].group[index].customFields[count].value = element.Value;
                            ++count;
                        }
                    }

                    //to add remove or update the members
                    List<userData> uScheduleMemberDetailsAdd = new List<userData>();
                    // Removals use UserPartialData, which carries only ID and version, while
                    // additions and role updates use full userData with roles and QnA attributes.
                    List<UserPartialData> uScheduleMemberDetailsRemove = new List<UserPartialData>();
                    List<userData> uScheduleMemberDetailsUpdate = new List<userData>();
                    // Each member goes into at most one list by its ChangeStatus: AddWorkspaceUser
                    // goes to add, RoleChanged to update and DeleteWorkspaceUser to remove. Any
                    // other status, or a user already marked IN_PROGRESS_SYNCED, is not sent.
                    List<GroupMembers> scheduleMembers = ((AbstractUserGroup)cmd.Group).getMembers();
                    if (scheduleMembers != null)
                    {
                        foreach (GroupMembers gmVal in scheduleMembers)
                        {
                            if (gmVal.Status == ChangeStatus.AddWorkspaceUser && !gmVal.User.hasStatus(ChangeStatus.IN_PROGRESS_SYNCED))
                            {
                                userData sdata = new userData();

                                //for the new added members
                                
                                if (!string.IsNullOrEmpty(gmVal.User.CurrentId))
                                {
                                    sdata.id = long.Parse(gmVal.User.CurrentId);
                                    sdata.idSpecified = true;
                                    sdata.version = gmVal.User.Version;

                                    if (gmVal.GroupMemberRoles != null)
                                    {
                                        sdata.groupRoles = new groupRoleData[gmVal.GroupMemberRoles.Length];
                                        int j = 0;
                                        foreach (WorkspaceGroupMemberRole r in gmVal.GroupMemberRoles)
                                        {
                                            sdata.groupRoles[j] = new groupRoleData();
                                            sdata.groupRoles[j].id = long.Parse(r.CurrentId);
                                            sdata.groupRoles[j].idSpecified = true;
                                            ++j;
                                        }
                                    }
                                    else
                                        sdata.groupRoles = null;
                                    if (gmVal.User.UserDetails.QnAAttributes != null)
                                    {
                                        if (gmVal.User.UserDetails.QnAAttributes.QuestionSubmitter != null)
                                        {
                                            sdata.qnaAttributes = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest.qnaAttributesData();
                                            sdata.qnaAttributes.questionSubmitter = gmVal.User.UserDetails.QnAAttributes.QuestionSubmitter == true ? "T" : "F";
                                        }
                                    }
                                    uScheduleMemberDetailsAdd.Add(sdata);
                                }
                            }
                            else if(gmVal.Status == ChangeStatus.RoleChanged && !gmVal.User.hasStatus(ChangeStatus.IN_PROGRESS_SYNCED))
                            { 

                                //for the updated members
                                userData sdata = new userData();

                                // A role change resends the member's whole GroupMemberRoles array,
                                // not only the changed role, built the same way as for an
                                // addition.
                                if (!string.IsNullOrEmpty(gmVal.User.CurrentId))
                                {
                                    sdata.id = long.Parse(gmVal.User.CurrentId);
                                    sdata.idSpecified = true;
                                    sdata.version = gmVal.User.Version;
                                    if (gmVal.GroupMemberRoles != null)
                                    {
                                        sdata.groupRoles = new groupRoleData[gmVal.GroupMemberRoles.Length];
                                        int j = 0;
                                        foreach (WorkspaceGroupMemberRole r in gmVal.GroupMemberRoles)
                                        {
                                            sdata.groupRoles[j] = new groupRoleData();
                                            sdata.groupRoles[j].id = long.Parse(r.CurrentId);
                                            sdata.groupRoles[j].idSpecified = true;
                                            ++j;
                                        }
                                    }
                                    else
                                        sdata.groupRoles = null;

                                    if (gmVal.User.UserDetails.QnAAttributes != null)
                                    {
                                        if (gmVal.User.UserDetails.QnAAttributes.QuestionSubmitter != null)
                                        {
                                            sdata.qnaAttributes = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest.qnaAttributesData();
                                            sdata.qnaAttributes.questionSubmitter = gmVal.User.UserDetails.QnAAttributes.QuestionSubmitter == true ? "T" : "F";
                                        }
                                    }
                                    uScheduleMemberDetailsUpdate.Add(sdata);
                                }
                            }
                            else if (gmVal.Status == ChangeStatus.DeleteWorkspaceUser && !gmVal.User.hasStatus(ChangeStatus.IN_PROGRESS_SYNCED))
                            {
                                // A member to remove is sent by ID and version only; one without a
                                // CurrentId is skipped.
                                UserPartialData sdata = new UserPartialData();
                                if (!string.IsNullOrEmpty(gmVal.User.CurrentId))
                                {
                                    sdata.id = long.Parse(gmVal.User.CurrentId);
                                    sdata.idSpecified = true;
                                    sdata.version = gmVal.User.Version;
                                    uScheduleMemberDetailsRemove.Add(sdata); 
                                }
                            }
                        }
                        // Each member list is attached only when it is non-empty, so an update
                        // that changes only group details sends none of the member elements.
                        if (uScheduleMemberDetailsAdd.Count > 0) 
                            uGroupsRequest[0].group[index].addMembers = uScheduleMemberDetailsAdd.ToArray();
                        if (uScheduleMemberDetailsRemove.Count > 0)
                            uGroupsRequest[0].group[index].removeMembers = uScheduleMemberDetailsRemove.ToArray();
                        if (uScheduleMemberDetailsUpdate.Count > 0)
                            uGroupsRequest[0].group[index].updateMembers = uScheduleMemberDetailsUpdate.ToArray();
                    }
                    // As for creation, index keeps the request order equal to the command order,
                    // which the response matching below relies on.
                    index++;
                    cmd.StartDateTime = DateTime.Now;
                    cmd.setStatus(SyncCommandStatus.IN_PROGRESS);
                }
            }

            try
            {
                // A section is attached only when its group array was built, so an empty command
                // list produces no element. When all three lists are empty, nothing is sent and
                // response stays null.
                if((cGroupsRequest[0].group != null && cGroupsRequest[0].group.Length > 0) || (dGroupsRequest[0].group != null && dGroupsRequest[0].group.Length > 0) || (uGroupsRequest[0].group != null && uGroupsRequest[0].group.Length > 0))
                {
                    if (cGroupsRequest[0].group != null && cGroupsRequest[0].group.Length > 0)
                    gmRequest.createGroupsRequest = cGroupsRequest;
                    if (dGroupsRequest[0].group != null && dGroupsRequest[0].group.Length > 0)
                        gmRequest.deleteGroupsRequest = dGroupsRequest;
                    if (uGroupsRequest[0].group != null && uGroupsRequest[0].group.Length > 0)
                        gmRequest.updateGroupsRequest = uGroupsRequest;
                    // SerializeToXml turns the whole payload into one XML string, which travels to
                    // the service in requestPro.Xml.
                    string msg = SerializeToXml(gmRequest, typeof(groupManagementRequest));

                    requestPro.Xml = msg;
                    try
                    {                        
                        // groupsManagerRequest loads the properties into the request before Invoke
                        // sends it. The as cast gives null if Invoke returns any other response
                        // type, and that null is handled like a failed call.
                        request.groupsManagerRequest(requestPro);
                        response = m_communicator.Invoke(request) as Response.GroupsManagerResponse;
                    }
                    catch
                    {
                        throw;
                    }                     
                }                    
            }
            catch (ILCBaseApplicationException appEx)
            {
                // Rethrow these unexpected exceptions
                ILCException.HandleException(appEx, LogMessageType.ERROR);
                // Session expiry, permission and web-service communication errors are logged and
                // then rethrown, so they end the method with no result written and the commands
                // left IN_PROGRESS. Other application errors keep their code and message for the
                // error-out steps.
                if (appEx is SessionExpiredException || appEx is PermissionException ||
                    appEx is WebServiceCommunicationException)
                {
                    throw appEx;
                }

                errorCode = appEx.ErrorCode;
                errorMessage = appEx.Message;
            }
            catch (System.Threading.ThreadAbortException tex)
            {
                // A thread abort is logged without an error level and sets no error code or
                // message.
                ILCException.HandleException(tex);
            }
            catch (Exception ex)
            {
                // Any other exception keeps only its message; errorCode stays empty, and the
                // fallback branch later replaces an empty code with IL_ARC_500_999.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                errorMessage = ex.Message;
            }

            // A response counts as usable only when it carries m_groupManagementResponse; each of
            // the three sections is then judged on its own.
            if (response != null && response.m_groupManagementResponse != null)
            {
                //SetCreateGroupCommand
                if (response.m_groupManagementResponse.createGroupsResponse != null 
                    && response.m_groupManagementResponse.createGroupsResponse.group != null
                    && response.m_groupManagementResponse.createGroupsResponse.group.Length == syncCreateGroupCmds.Count)
                {
                    // Results are trusted only when the section has exactly one entry per command,
                    // and entry i is applied to command i; a null entry leaves its command
                    // unchanged and still IN_PROGRESS.
                    int index = 0;
                    foreach (SyncCreateGroupCommand cmd in syncCreateGroupCmds)
                    {
                        if (response.m_groupManagementResponse.createGroupsResponse.group[index] != null)
                        {
                            // Create results are tested with IsValidCGLSuccessCode, while delete
                            // and update results below require the exact code "200".
                            if (CommonUtilities.IsValidCGLSuccessCode(response.m_groupManagementResponse.createGroupsResponse.group[index].status.code))
                            { 
                                cmd.EndDateTime = DateTime.Now;
                                cmd.setStatus(SyncCommandStatus.SUCCEEDED);
                                // On success ErrorReason and WSBErrorCode are still filled from
                                // the status, so a succeeded command carries the server's message
                                // and mapped code.
                                cmd.ErrorReason = response.m_groupManagementResponse.createGroupsResponse.group[index].status.message;
                                cmd.WSBErrorCode = Convert.ToString(getCGLErrorCode(response.m_groupManagementResponse.createGroupsResponse.group[index].status.code));
                                // The new server ID is written onto the group; later update or
                                // delete commands for this group parse CurrentID as a number, so
                                // they depend on it.
                                cmd.Group.CurrentID = response.m_groupManagementResponse.createGroupsResponse.group[index].detail.id.ToString();
                            }
                            else
                            {
                                // A failed entry is handed to SetCreateGroupCommandErrorOut
                                // together with the response and this command's position.
                                SetCreateGroupCommandErrorOut(response, index, cmd);
                            }
                        }
                        index++;
                    }
                }
                else
                {
                    // A missing section or a count mismatch fails every create command at once
                    // with the caught errorCode and errorMessage, which are empty when the call
                    // did not throw; with no create commands this runs on an empty list.
                    SetCreateGroupCommandsErrorOut(syncCreateGroupCmds, errorCode, errorMessage);
                }
                //SetDeleteGroupCommand
                if (response.m_groupManagementResponse.deleteGroupsResponse != null 
                    && response.m_groupManagementResponse.deleteGroupsResponse.group != null
                    && response.m_groupManagementResponse.deleteGroupsResponse.group.Length == syncDeleteGroupCmds.Count)
                {
                    int index = 0;
                    foreach (SyncDeleteGroupCommand cmd in syncDeleteGroupCmds)
                    {
                        if (response.m_groupManagementResponse.deleteGroupsResponse.group[index] != null)
                        {
                            // Delete success needs the literal code "200", and the response's ID
                            // and version are copied back onto the group.
                            if (response.m_groupManagementResponse.deleteGroupsResponse.group[index].status.code == "200")
                            {
                                cmd.EndDateTime = DateTime.Now;
                                cmd.setStatus(SyncCommandStatus.SUCCEEDED);
                                cmd.ErrorReason = response.m_groupManagementResponse.deleteGroupsResponse.group[index].status.message;
                                cmd.WSBErrorCode = Convert.ToString(getCGLErrorCode(response.m_groupManagementResponse.deleteGroupsResponse.group[index].status.code));
                                cmd.Group.CurrentID = response.m_groupManagementResponse.deleteGroupsResponse.group[index].detail.id.ToString();
                                cmd.Group.Version = response.m_groupManagementResponse.deleteGroupsResponse.group[index].detail.version;
                            }
                            else
                            {
                                SetDeleteGroupCommandErrorOut(response, index, cmd);
                            }
                        }
                        index++;
                    }
                }
                else
                {
                    // As for creation, a missing section or a count mismatch fails all delete
                    // commands together.
                    SetDeleteGroupCommandsErrorOut(syncDeleteGroupCmds, errorCode, errorMessage);
                }
                //SetUpdateGroupCommand
                if (response.m_groupManagementResponse.updateGroupsResponse != null 
                    && response.m_groupManagementResponse.updateGroupsResponse.group != null
                    && response.m_groupManagementResponse.updateGroupsResponse.group.Length == syncUpdateGroupCmds.Count)
                {
                    int index = 0;
                    foreach (SyncUpdateGroupCommand cmd in syncUpdateGroupCmds)
                    {
                        if (response.m_groupManagementResponse.updateGroupsResponse.group[index] != null)
                        {
                            // Update success also needs "200" and refreshes the group's ID and
                            // version, so a following update sends the version the server
                            // returned.
                            if (response.m_groupManagementResponse.updateGroupsResponse.group[index].status.code == "200")
                            {
                                cmd.EndDateTime = DateTime.Now;
                                cmd.setStatus(SyncCommandStatus.SUCCEEDED);
                                cmd.ErrorReason = response.m_groupManagementResponse.updateGroupsResponse.group[index].status.message;
                                cmd.WSBErrorCode = Convert.ToString(getCGLErrorCode(response.m_groupManagementResponse.updateGroupsResponse.group[index].status.code));
                                cmd.Group.CurrentID = response.m_groupManagementResponse.updateGroupsResponse.group[index].detail.id.ToString();
                                cmd.Group.Version = response.m_groupManagementResponse.updateGroupsResponse.group[index].detail.version;
                            }
                            else
                            {
                                SetUpdateGroupCommandErrorOut(response, index, cmd);
                            }
                        }
                        index++;
                    }
                }
                else
                {
                    // A missing section or a count mismatch fails all update commands together
                    // with the caught error details.
                    SetUpdateGroupCommandsErrorOut(syncUpdateGroupCmds, errorCode, errorMessage);
                    return;
                }
            }
            else
            {
                #region Catch ALL Exceptions
                #region Wait and Check pf CreateWorkspaceCommands

                // With no usable response the call may still have taken effect, so the method
                // waits and then asks ValidateGroupCommandsOnFailure which commands did. The wait
                // is read in seconds from the WaitForUserGroupFallbackCheck setting.
                string waitTime = BusinessConfiguration.GetConfigurationValue("WaitForUserGroupFallbackCheck");
                int waitIntervalForCheckingSync = 0;
                int.TryParse(waitTime, out waitIntervalForCheckingSync);
                // A missing, non-numeric or zero setting gives 300 seconds. For example, "60"
                // waits 60 × 1000 = 60000 ms, and an empty value waits 300000 ms. The calling
                // thread is blocked for the whole wait.
                if (waitIntervalForCheckingSync == 0)
                    waitIntervalForCheckingSync = 300;
                System.Threading.Thread.Sleep(waitIntervalForCheckingSync * 1000);

                Dictionary<SyncCreateGroupCommand, string> createCommand = new Dictionary<SyncCreateGroupCommand, string>();
                Dictionary<SyncUpdateGroupCommand, bool> updateCommand = new Dictionary<SyncUpdateGroupCommand, bool>();
                Dictionary<SyncDeleteGroupCommand, bool> deleteCommand = new Dictionary<SyncDeleteGroupCommand, bool>();

                // The three dictionaries created above are replaced through the out parameters; a
                // command missing from its dictionary is left as it is, still IN_PROGRESS.
                ValidateGroupCommandsOnFailure(syncCreateGroupCmds, syncUpdateGroupCmds, syncDeleteGroupCmds, out createCommand,
                    out updateCommand, out deleteCommand);
                bool isSuccessfull = false;
                bool isSuccessfullDelete = false;
                bool isSuccessfullUpdate = false;
                // The success flag only means the check returned entries for this list. It is not
                // a per-command result; it decides whether the bulk error-out below runs.
                if (syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0 && createCommand.Count > 0)
                {
                    isSuccessfull = true;
                    foreach (SyncCreateGroupCommand cmd in syncCreateGroupCmds)
                    {
                        if (createCommand.ContainsKey(cmd))
                        {
                            // For creations the dictionary value is the group ID found. A
                            // non-empty ID marks the command SUCCEEDED and stores the ID; an empty
                            // one marks it FAILED with IL_ARC_500_999.
                            string groupID = createCommand[cmd];
                            if (!string.IsNullOrEmpty(groupID))
                            {
                                cmd.EndDateTime = DateTime.Now;
                                cmd.setStatus(SyncCommandStatus.SUCCEEDED);
                                cmd.Group.CurrentID = groupID;
                            }
                            else
                            {
                                cmd.EndDateTime = DateTime.Now;
                                cmd.setStatus(SyncCommandStatus.FAILED);
                                cmd.ErrorReason = ILResources.GetString("IL_ARC_500_999");
                                cmd.WSBErrorCode = "IL_ARC_500_999";
                            }
                        }

                    }

                }
                if (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0 && deleteCommand.Count > 0)
                {
                    isSuccessfullDelete = true;
                    foreach (SyncDeleteGroupCommand cmd in syncDeleteGroupCmds)
                    {
                        if (deleteCommand.ContainsKey(cmd))
                        {
                            // For deletions the value is true or false: true gives SUCCEEDED, and
                            // false gives FAILED with IL_ARC_500_999. Unlike the normal response
                            // path, no ID or version is written back.
                            if (deleteCommand[cmd])
                            {
                                cmd.EndDateTime = DateTime.Now;
                                cmd.setStatus(SyncCommandStatus.SUCCEEDED);
                            }
                            else
                            {
                                cmd.EndDateTime = DateTime.Now;
                                cmd.setStatus(SyncCommandStatus.FAILED);
                                cmd.ErrorReason = ILResources.GetString("IL_ARC_500_999");
                                cmd.WSBErrorCode = "IL_ARC_500_999";
                            }
                        }
                    }
                }

                if (syncUpdateGroupCmds != null && syncUpdateGroupCmds.Count > 0 && updateCommand.Count > 0)
                {
                    isSuccessfullUpdate = true;
                    foreach (SyncUpdateGroupCommand cmd in syncUpdateGroupCmds)
                    {
                        // Updates use the same true or false handling; the group's Version is not
                        // refreshed here.
                        if (updateCommand.ContainsKey(cmd))
                        {
                            if (updateCommand[cmd])
                            {
                                cmd.EndDateTime = DateTime.Now;
                                cmd.setStatus(SyncCommandStatus.SUCCEEDED);
                            }
                            else
                            {
                                cmd.EndDateTime = DateTime.Now;
                                cmd.setStatus(SyncCommandStatus.FAILED);
                                cmd.ErrorReason = ILResources.GetString("IL_ARC_500_999");
                                cmd.WSBErrorCode = "IL_ARC_500_999";
                            }
                        }
                    }
                }
                // A non-empty list whose check returned no entries is failed as a whole. An empty
                // errorCode becomes IL_ARC_500_999, and because errorCode is one local, a code set
                // here is also used for the delete and update lists below.
                if (syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0 && isSuccessfull == false)
                {
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        errorCode = "IL_ARC_500_999";
                    }
                    SetCreateGroupCommandsErrorOut(syncCreateGroupCmds, errorCode, errorMessage);
                }
                if (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0 && isSuccessfullDelete == false)
                {
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        errorCode = "IL_ARC_500_999";
                    }
                    SetDeleteGroupCommandsErrorOut(syncDeleteGroupCmds, errorCode, errorMessage);
                }
                if (syncUpdateGroupCmds != null && syncUpdateGroupCmds.Count > 0 && isSuccessfullUpdate == false)
                {
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        errorCode = "IL_ARC_500_999";
                    }
                    SetUpdateGroupCommandsErrorOut(syncUpdateGroupCmds, errorCode, errorMessage);
                }

                #endregion
                #endregion
            }

        }
        #endregion

    }
}
