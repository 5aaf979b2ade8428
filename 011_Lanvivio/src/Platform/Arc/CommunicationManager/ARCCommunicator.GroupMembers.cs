/*
 * Fetches workspace groups, group users, workspace roles and the current user's profile from the
 * server through m_communicator, and turns the replies into platform objects. The workspace-scoped
 * methods share the lazily created requestPro field: each one sets the workspace id, and for group
 * users also the group id, then builds a request, invokes it and casts the reply to the expected
 * response type. GetGroupsWorkspace builds group objects, fills their custom fields and then links
 * members and roles to the workspace's existing users; file split mode skips both the custom
 * fields and the member linking. Server failures either become WSBCommunicationException objects
 * passed to ILCException.HandleException or become ServerReport codes. The two profile methods log
 * most exceptions and fall back to a default value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using HighSpeedFileTransfer;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using System.Security.Cryptography.X509Certificates;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System.Threading;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
	/// <summary>
	/// Provide the interface for communicating between arc platform or other client (RM,...)
	/// to ILCommunicationHelper
	/// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Builds one ArcWorkspaceUserGroup per group in the server reply, in reply order, and
        /// returns them as an array. It returns null when the reply has no group array, when the
        /// array is empty, or when the failure branch runs and control comes back. Outside file
        /// split mode it then matches each member record to a workspace user and attaches the user,
        /// the default folder and the resolved roles to the group.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup[] GetGroupsWorkspace(Lanvivio.Platform.ObjectImpl.AbstractWorkspace absworkspace, bool includeGroupMembers)
        {
            // Checks the workspace argument before requestPro is touched, so the shared request
            // state is not changed for a call that fails this check.
            CommonUtilities.ValidateParameter("GetGroupsInWorkspace", absworkspace);
            // requestPro is a shared field created on first use, so WorkspaceId must be set again
            // on every call to avoid sending the previous workspace's id.
            if (requestPro == null)
                requestPro = new RequestProperty();

            // long.Parse throws when the workspace id string is not a whole number in the long
            // range, and no request is sent in that case.
            requestPro.WorkspaceId = long.Parse(absworkspace.getWorkSpaceID());
			GetWorkspaceGroupRequest workSpaceGroupRequest = new GetWorkspaceGroupRequest();
			// The request flag is a string, and the server is sent exactly "T" or "F" depending on
			// whether member records should come back with the groups.
			if (true == includeGroupMembers)
			{
				workSpaceGroupRequest.IncludeWorkspaceGroupMembers = "T";
			}
			else // File Split
			{
				workSpaceGroupRequest.IncludeWorkspaceGroupMembers = "F";
			}
			
            WorkspaceSettings settings = absworkspace.GetWorkspaceSettings();
            // The all-participant group is requested only when settings exist and all-participant
            // permissioning is on; otherwise the flag keeps its default.
            if ((null != settings) &&(settings.AllParticipantPermissioningEnabled))
            {
                workSpaceGroupRequest.IncludeAllParticipantGroup = true;
            }
                          
            // The request copies what it needs from requestPro here, so all requestPro fields must
            // be set before this call.
            workSpaceGroupRequest.getWorkspaceGroup(requestPro);
            WorkspaceGroupResponse workspaceGroupResponse = m_communicator.Invoke(workSpaceGroupRequest) as WorkspaceGroupResponse;
            WorkspaceUserGroup[] workspaceGroups = null;

            ICustomField[] customFieldList = null;

            // Server error
            string err_Code = string.Empty;
            string err_subcode = string.Empty;
            ILCBaseApplicationException ilcBAExep;
            absworkspace.GetWorkspaceSettings();
            // The nullable custom field status is read from the workspace before the groups are
            // built.
            CustomFieldStatus? customFieldStatus = absworkspace.GetCustomFieldsStatus();

            // The shared permission pool of the GroupPermissionGenerator singleton is emptied on
            // every fetch, whether or not the reply later succeeds.
            GroupPermissionGenerator.Instance.ClearPermissionPool();

            // The success branch needs the reply, its payload and its group array all present. A
            // present but empty group array takes this branch and does nothing, so the failure
            // branch is not checked and the method returns null.
            if (workspaceGroupResponse != null && workspaceGroupResponse.getWorkspaceGroupResponse != null && workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup != null)
            {
                if (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup.Length > 0)
                {                   
                    int noOfGroups = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup.Length;
                    // The result array has one slot per server group, and slot i is filled from
                    // server group i, so the result keeps the server's order.
                    workspaceGroups = new WorkspaceUserGroup[noOfGroups];
                    
                    for (int i = 0; i < noOfGroups; i++)
                    {
						// Get group details.

						ArcWorkspaceUserGroup aUserGroup = new ArcWorkspaceUserGroup(absworkspace);
						aUserGroup.CreateStatus = Lanvivio.Common.Response.Success;
						aUserGroup.Name = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName;
						aUserGroup.CurrentID = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Id.ToString();
						aUserGroup.Version = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Version;
						aUserGroup.GroupType = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType;
						aUserGroup.FtsEnabled = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].FtsEnabled;
                        // Search is allowed only for the exact value "T"; "F", null or any other
                        // text gives false.
                        aUserGroup.GroupDetails.AllowSearch = (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].FtsEnabled == "T" ? true : false);
						aUserGroup.GroupDetails.GroupName = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName;
						// The raw type string is kept in GroupType while GroupDetails gets the
						// enum. Unknown strings map to WORKSPACE through GetUserGroupType.
						aUserGroup.GroupDetails.GroupType = GetUserGroupType(workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType);
                        aUserGroup.GroupDetails.GroupNote = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Note;
                        aUserGroup.DefaultFolderPath = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].DefaultFolderPath;
                        // CreatedOn is converted only when the server sent it, so a missing date
                        // leaves GroupDetails.CreatedOn at its default.
                        if (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CreatedOn != null)
                        {
                            aUserGroup.GroupDetails.CreatedOn = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CreatedOn.GetAsDateTime();
                        }
                        aUserGroup.GroupDetails.DefaultFolderPath = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].DefaultFolderPath;

                        // The folder type depends only on the path: a null or empty path gives
                        // None, and any other text gives SelectedFolder.
                        if (string.IsNullOrEmpty(aUserGroup.GroupDetails.DefaultFolderPath))
                        { 
                            aUserGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.None; 
                        }
                        else
                        {
                            aUserGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.SelectedFolder; 
                        }

                        // Custom fields are applied only outside file split mode, and only for
                        // groups whose reply carries at least one field.
                        if (!Context.currentContext.User.IsFileSplitMode() && 
                            workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CustomFields != null &&
                            workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CustomFields.fields.Length > 0)
                        {
                            if (customFieldList == null)
                            {
                                // Only fetch custom fields on the first group. Once they are fetched then we can skip this step
                                customFieldList = absworkspace.GetActivePublishedCustomFields(CustomFieldType.WORKSPACE);
                            }

                            foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field field in workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CustomFields.fields)
                            {                               
                                // Each server field is matched by id against the workspace's
                                // published custom field definitions, which are shared by all
                                // groups in this call.
                                aUserGroup.SetCustomFields(field.Id, field.FieldValue, customFieldList);
                            }
                        }
					    
                        // Each group is put online and registered under the workspace id before it
                        // is stored in the result array.
                        aUserGroup.online();
                        aUserGroup.register(absworkspace.Id.WorkspaceId);
                        workspaceGroups[i] = aUserGroup;
                    }

                    // The workspace's custom field values are discarded once, after all groups are
                    // built, and only when at least one group came back.
                    absworkspace.DiscardCustomFieldValues();
                }

            }

            // Check for Server error
            else if ((workspaceGroupResponse != null) && (workspaceGroupResponse.failureResponse != null))
            {
                // The failure branch runs only when the reply has no payload or no group array and
                // does carry a failureResponse. The server code and subcode become the exception's
                // ErrorCode.
                ilcBAExep = new WSBCommunicationException(workspaceGroupResponse.failureResponse.m_status.message);
                err_Code = workspaceGroupResponse.failureResponse.m_status.code;
                err_subcode = workspaceGroupResponse.failureResponse.m_status.subcode;
                ilcBAExep.ErrorCode = CommonUtilities.ConvertWSBErrorCode(err_Code, err_subcode);
                // The exception is passed to the handler rather than thrown here. If the handler
                // returns, workspaceGroups is still null, the member section is skipped and null
                // is returned.
                ILCException.HandleException(ilcBAExep);
            }

            // Member linking is skipped in file split mode, which matches the overload that asks
            // the server to omit members in that mode.
            if (!Context.currentContext.User.IsFileSplitMode())
            {
                if ((null != workspaceGroups) && (null != workspaceGroupResponse) && (null != workspaceGroupResponse.getWorkspaceGroupResponse) &&
                     (null != workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroupMember) && (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroupMember.Length > 0))
                {
                    // The nested loops do work in proportion to groups times member records, plus
                    // a walk over all workspace users for each match, because matching is done by
                    // string id comparison.
                    foreach (WorkspaceUserGroup item in workspaceGroups)
                    {
                        foreach (WorkspaceGroupMember member in workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroupMember)
                        {
                            // A group can match many member records. Each matching record builds
                            // its own list and makes its own call to SetGroupUserRoles.
                            if (item.CurrentID == member.WorkspaceGroupId)
                            {
                                List<GroupMembers> members = new List<GroupMembers>();
                                // A member record whose WorkspaceUserId matches no workspace user
                                // still leads to SetGroupUserRoles, but with an empty list.
                                foreach (IWorkspaceUser user in absworkspace.GetWorkspaceUsers())
                                {
                                    if (user.CurrentId == member.WorkspaceUserId)
                                    {
                                        GroupMembers gm = new GroupMembers();
                                        // The as-cast gives null for a user that is not an
                                        // AbstractWorkspaceUser. Such a member is still added, and
                                        // the null check further down keeps it out of
                                        // addMembersOf.
                                        gm.User = user as AbstractWorkspaceUser;
                                        gm.DefaultFolderPath = member.DefaultFolderName;
                                        //member.WorkspaceGroupRole contains names of roles
                                        //based on this value we will assign group memeber role as required.
                                        if ((member.WorkspaceGroupRole != null) && (member.WorkspaceGroupRole.Length > 0))
                                        {
                                            // The role array has one slot per server role, in
                                            // server order. A role name that resolves to no role
                                            // set leaves its slot null, while
                                            // groupMemberRolesStrAry holds only the names that
                                            // resolved. For example, roles "A" and "B" with only
                                            // "B" resolving give a role array of [null, roleB] and
                                            // a name array of ["B"].
                                            gm.GroupMemberRoles = new WorkspaceGroupMemberRole[member.WorkspaceGroupRole.Length];
                                            int count = 0;
                                            List<string> groupRolesStr = new List<string>();
                                            foreach (WorkspaceGroupRole role in member.WorkspaceGroupRole)
                                            {
                                                // Only the first entry of the generated role set is
                                                // kept. Names are trimmed before lookup and before
                                                // being stored.
                                                WorkspaceGroupMemberRole[] grpRoles = ImportResultHelper.GenerateGroupUserRoleSet(role.Name.Trim(),absworkspace);
                                                if ((null != grpRoles) && (grpRoles.Length > 0))
                                                {
                                                    gm.GroupMemberRoles[count] = grpRoles[0];
                                                    groupRolesStr.Add(role.Name.Trim());
                                                }
                                                // The index moves forward for every server role,
                                                // even one that did not resolve, so array positions
                                                // stay aligned with the server's role order.
                                                count++;
                                            }
                                            gm.groupMemberRolesStrAry = groupRolesStr.ToArray();
                                        }
                                        members.Add(gm);
                                    }                                    
                                }
                                (item as ArcWorkspaceUserGroup).SetGroupUserRoles(members);

                                //When workspace group is an ALL_PARTICIPANTS group, no need to add the users of the group
                                //to WorkspaceGroupRole.
                                if (item.GroupDetails.GroupType != WorkspaceUserGroupType.ALL_PARTICIPANT)
                                {
                                    foreach (GroupMembers gMember in members)
                                    {
                                        if (gMember.User != null)
                                        {
                                            // The group is added to the user's own list of groups,
                                            // so each user learns which groups they belong to.
                                            gMember.User.addMembersOf(item);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Custom fields and member links are already applied to the returned groups, and each
            // group has been registered with the workspace id.
            return workspaceGroups;
        }

        /// <summary>
        /// Gets the groups from one workspace by webservice.
        /// if workspace group cache is disabled, get all members of a workspace group
        /// </summary>
        /// <param name="absworkspace"></param>
        /// <returns></returns>
        public Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup[] GetGroupsWorkspace(Lanvivio.Platform.ObjectImpl.AbstractWorkspace absworkspace)
        {
            // File split mode asks the server to leave member records out of the reply; any other
            // mode asks for them.
            if (Context.currentContext.User.IsFileSplitMode())
            {   
                return GetGroupsWorkspace(absworkspace, false);
            }
            else
            {
                return GetGroupsWorkspace(absworkspace, true);
            }
        }

        /// <summary>
        /// Returns the UserGroup Type Enum based on the String val.
        /// Ideally this should be in Common only.
        /// </summary>
        /// <param name="wsGroupType"></param>
        /// <returns></returns>
        private static WorkspaceUserGroupType GetUserGroupType(string wsGroupType)
        {
            // Maps the server's group type string to the enum. Null, unknown values and the
            // GRANTEETYPE_WORKSPACE constant all give WORKSPACE, so the method never fails on an
            // unexpected type.
            WorkspaceUserGroupType wsType;
            switch (wsGroupType)
            {
                case "BUYER":
                    wsType = WorkspaceUserGroupType.BUYER;
                    break;
                case "COLLABORATION":
                    wsType = WorkspaceUserGroupType.COLLABORATION;
                    break;
                case GRANTEETYPE_WORKSPACE:
                    wsType = WorkspaceUserGroupType.WORKSPACE;
                    break;
                case "ALL_PARTICIPANTS":
                    wsType = WorkspaceUserGroupType.ALL_PARTICIPANT;
                    break;
                default:
                    wsType = WorkspaceUserGroupType.WORKSPACE;
                    break;
            }
            return wsType;
        }

        /// <summary>
        /// Gets the last login date for current user from Web Service Handler
        /// </summary>
        /// <returns>The last login date of User</returns>
        public DateTime GetLastLoginDate()
        {
            // DateTime.MinValue is returned whenever the reply, its profile data or the last login
            // date is missing, including after a swallowed exception.
            DateTime date = DateTime.MinValue;
            MyUserProfileResponse getMyUserProfileResponse = null;
            try
            {
                UserProfileRequest getUserProfileForMyUserRequest = new UserProfileRequest();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    // With no current context or user, the request is prepared with an empty user
                    // id instead of throwing.
                    getUserProfileForMyUserRequest.PrepareUserProfileRequest(Context.currentContext.User.GetUserId());
                }
                else
                {
                    getUserProfileForMyUserRequest.PrepareUserProfileRequest("");
                }
                getMyUserProfileResponse = m_communicator.Invoke(getUserProfileForMyUserRequest) as MyUserProfileResponse;
                // Check for Server error
                if ((getMyUserProfileResponse != null) && (getMyUserProfileResponse.failureResponse != null))
                {
                    ILCBaseApplicationException ilcBAExcep = new WSBCommunicationException(getMyUserProfileResponse.failureResponse.m_status.message);
                    string err_Code = getMyUserProfileResponse.failureResponse.m_status.code;
                    string err_subcode = getMyUserProfileResponse.failureResponse.m_status.subcode;
                    ilcBAExcep.ErrorCode = CommonUtilities.ConvertWSBErrorCode(err_Code, err_subcode);
                    ILCException.HandleException(ilcBAExcep);
                    throw ilcBAExcep;
                }
            }
            catch (ILCBaseApplicationException ilcBAExcep)
            {
                ILCException.HandleException(ilcBAExcep, LogMessageType.Error);
                // Only session expiry, permission and web service communication exceptions are
                // rethrown. Every other application exception is logged and the method goes on to
                // return a default date.
                if (ilcBAExcep is SessionExpiredException || ilcBAExcep is PermissionException  || ilcBAExcep is WebServiceCommunicationException)
                {
                    throw ilcBAExcep;
                }
                string errCode = ilcBAExcep.ErrorCode;//let add to log file
                string errMsg = ilcBAExcep.Message;//let it add to log file
            }
            catch (ThreadAbortException th)
            {
                // This catch comes before the general Exception catch so a thread abort is handled
                // on its own. The runtime raises a ThreadAbortException again at the end of the
                // catch block unless the abort is reset.
                ILCException.HandleException(th);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                string msg = e.Message; //to avoid warning showing no usage
            }
            // The date is read after the try block, so a reply that arrived before a swallowed
            // exception can still supply a date.
            if (getMyUserProfileResponse != null && getMyUserProfileResponse.userProfileSerializedResponse != null && getMyUserProfileResponse.userProfileSerializedResponse.UserProfileData != null)
            {
                if (getMyUserProfileResponse.userProfileSerializedResponse.UserProfileData.LastLoginSuccessDate != null)
                {
                    DateTime? loginDate = getMyUserProfileResponse.userProfileSerializedResponse.UserProfileData.LastLoginSuccessDate.GetAsDateTime();
                    // A date that does not convert leaves the result at DateTime.MinValue.
                    if (loginDate.HasValue)
                        date = loginDate.Value;
                }
            }
            return date;
        }

        /// <summary>
        /// Parameters:
        ///   absworkspace: Workspace that contain group to get users from
        ///   userGroup: Group from which we are going to retrieve user.
        /// Returns:
        ///   ServerReport.
        /// </summary>
        public ServerReport GetUsersFromGroupInWorkspace(Lanvivio.Platform.ObjectImpl.AbstractWorkspace absworkspace, Lanvivio.Platform.ObjectImpl.AbstractUserGroup userGroup)
        {
            // retFlag marks a reply that is neither a clean success nor a readable failure. In
            // that case the report is filled with the general "400" error values.
            bool retFlag = false;
            List<GroupMembers> groupMembers = new List<GroupMembers>();
            // Both arguments are checked before requestPro is changed, using this method's own
            // name as the reported context.
            CommonUtilities.ValidateParameter(MethodBase.GetCurrentMethod().Name, absworkspace);
            CommonUtilities.ValidateParameter(MethodBase.GetCurrentMethod().Name, userGroup);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(absworkspace.getWorkSpaceID());
            // WorkspaceGroupId stays on the shared requestPro after this call returns, so later
            // requests built from requestPro carry it too.
            requestPro.WorkspaceGroupId = userGroup.CurrentID;
            GetUserDataForGroupRequest userDataRequest = new GetUserDataForGroupRequest();
            userDataRequest.getUserData(requestPro);
            GetWorkspaceUserDataResponce response = m_communicator.Invoke(userDataRequest) as GetWorkspaceUserDataResponce;
            int count = 0;
            ServerReport localReportInfo = new ServerReport();
            if (response != null && response.m_UserDataResponce!=null && response.m_UserDataResponce.GetUserDatas != null &&
                response.m_UserDataResponce.GetUserDatas.m_GetUserData != null)
            {
                // count is set only on the data branch. Every other branch leaves it at 0, so the
                // member loop does not run and the group gets an empty list.
                count = response.m_UserDataResponce.GetUserDatas.m_GetUserData.Length;
                // A reply with user data but no status still counts as a general failure for the
                // report, yet its users are still matched and set on the group.
                if(response.m_UserDataResponce.Status!=null)
                {
                localReportInfo.Code = response.m_UserDataResponce.Status.code;
                localReportInfo.SubCode = response.m_UserDataResponce.Status.m_subcode;
                }
                else
                    retFlag=true;
            }
            else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
            {
                // A server failure keeps the server's code, message and subcode, plus the
                // converted error code, in the report instead of raising an exception.
                localReportInfo.Code = response.failureResponse.m_status.code;
                localReportInfo.Message = response.failureResponse.m_status.message;
                localReportInfo.SubCode = response.failureResponse.m_status.subcode;
                localReportInfo.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode);
            }
            else
                retFlag=true;
            if(retFlag)
            {
                localReportInfo.Code = "400";
                localReportInfo.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                localReportInfo.ErrorCode = "IL_ARC_GEN_0000";
                localReportInfo.SubCode = "IL_ARC_GEN_0000";
                localReportInfo.ResponseString = string.Empty;
                localReportInfo.WsbErrorCode = "IL_ARC_GEN_0000";
            }
            // For each returned user id, every workspace user with the same CurrentId is added.
            // For example, five server records of which three match local users give three
            // members; ids unknown to the workspace are dropped.
            for (int loop = 0; loop <= count - 1; loop++)
            {
                // Null entries in the user data array are skipped, so they add no member and cause
                // no error.
                if ((response != null && response.m_UserDataResponce != null && response.m_UserDataResponce.GetUserDatas != null &&
                     response.m_UserDataResponce.GetUserDatas.m_GetUserData[loop] != null))
                {
                    foreach (IWorkspaceUser user in absworkspace.GetWorkspaceUsers())
                    {
                        if (user.CurrentId == response.m_UserDataResponce.GetUserDatas.m_GetUserData[loop].id.ToString())
                        {
                            GroupMembers groupMember = new GroupMembers();
                            groupMember.User = user as AbstractWorkspaceUser;
                            groupMembers.Add(groupMember);
                        }
                    }
                }
            }
            // The group's members are always set, even after a failure, in which case the list is
            // empty.
            userGroup.setMembers(groupMembers);
            return localReportInfo;
        }

        /// <summary>
        /// Used to get the user profile data of current user
        /// </summary>
        /// <returns></returns>
        public MyBasicUserProfileData GetMyBasicUserProfileData()
        {
            // Stays null, and is returned as null, when no profile data arrives or the failure is
            // swallowed.
            MyBasicUserProfileData localMyBasicUserProfileData = null;
            MyUserProfileResponse getMyUserProfileResponse = null;
            string errCode = ""; //to avoid warning showing no usage
            string errSSubCode = ""; //to avoid warning showing no usage
            try
            {
                UserProfileRequest getUserProfileForMyUserRequest = new UserProfileRequest();
                // Same request preparation as GetLastLoginDate: an empty user id is used when
                // there is no current context or user.
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    getUserProfileForMyUserRequest.PrepareUserProfileRequest(Context.currentContext.User.GetUserId());
                }
                else
                {
                    getUserProfileForMyUserRequest.PrepareUserProfileRequest("");
                }
                getMyUserProfileResponse = m_communicator.Invoke(getUserProfileForMyUserRequest) as MyUserProfileResponse;
                // Check for Server error
                if ((getMyUserProfileResponse != null) && (getMyUserProfileResponse.failureResponse != null))
                {
                    ILCBaseApplicationException ilcBAExcep = new WSBCommunicationException(getMyUserProfileResponse.failureResponse.m_status.message);
                    string err_Code = getMyUserProfileResponse.failureResponse.m_status.code;
                    string err_subcode = getMyUserProfileResponse.failureResponse.m_status.subcode;
                    ilcBAExcep.ErrorCode = CommonUtilities.ConvertWSBErrorCode(err_Code, err_subcode);
                    ILCException.HandleException(ilcBAExcep);
                    throw ilcBAExcep;
                }
            }
            catch (ILCBaseApplicationException ilcBAExcep)
            {
                ILCException.HandleException(ilcBAExcep, LogMessageType.Error);
                // Only these three exception kinds reach the caller. Any other application
                // exception is logged, and its error code is kept in errCode.
                if (ilcBAExcep is SessionExpiredException || ilcBAExcep is PermissionException  || ilcBAExcep is WebServiceCommunicationException)
                {
                    throw ilcBAExcep;
                }
                errCode = ilcBAExcep.ErrorCode;//let add to log file
                string errMsg = ilcBAExcep.Message;//let it add to log file
            }
            catch (ThreadAbortException th)
            {
                ILCException.HandleException(th);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                string msg = e.Message; //to avoid warning showing no usage
            }
            // Only email, first name and last name are copied from the profile reply. Any other
            // profile data in the reply is not used.
            if (getMyUserProfileResponse != null && getMyUserProfileResponse.userProfileSerializedResponse != null && getMyUserProfileResponse.userProfileSerializedResponse.UserProfileData != null)
            {
                localMyBasicUserProfileData = new MyBasicUserProfileData();
                localMyBasicUserProfileData.EmailId = getMyUserProfileResponse.userProfileSerializedResponse.UserProfileData.Email;
                localMyBasicUserProfileData.FirstName = getMyUserProfileResponse.userProfileSerializedResponse.UserProfileData.FirstName;
                localMyBasicUserProfileData.LastName = getMyUserProfileResponse.userProfileSerializedResponse.UserProfileData.LastName;
            }
            return localMyBasicUserProfileData;
        }

        /// <summary>
        /// Returns the role type names for the workspace and rebuilds the workspace's role lists
        /// from the same reply. Server failures are passed to the exception handler, the role lists
        /// are kept and the caller gets an empty array.
        /// </summary>
        public string[] GetWorkspaceRoles(AbstractWorkspace absworkspace)
        {
            bool retFlag = false;
            string[] getWorkSpaceRoles = null;
            // The workspace argument is checked before requestPro is changed. Later steps cast it
            // to ArcWorkspace and use the result directly, so it must be an ArcWorkspace.
            CommonUtilities.ValidateParameter(MethodBase.GetCurrentMethod().Name, absworkspace);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(absworkspace.getWorkSpaceID());
            GetWorkspaceRolesRequest getWorkSpaceRolesRequest = new GetWorkspaceRolesRequest();
            getWorkSpaceRolesRequest.getWorkspaceRoles(requestPro);
            WorkspaceRolesResponse response = m_communicator.Invoke(getWorkSpaceRolesRequest) as WorkspaceRolesResponse;
            int count = 0;
            ServerReport localReportInfo = new ServerReport();
            // The data branch needs the reply, its payload and the role array. A null status here
            // only flags the general report values, and the roles are still read.
            if (response != null && response.m_WorkspaceRolesResponse != null && response.m_WorkspaceRolesResponse.WorkspaceRole != null)
            {
                count = response.m_WorkspaceRolesResponse.WorkspaceRole.Length;
                if (response.m_WorkspaceRolesResponse.Status != null)
                {
                    localReportInfo.Code = response.m_WorkspaceRolesResponse.Status.code;
                    localReportInfo.SubCode = response.m_WorkspaceRolesResponse.Status.subCode;
                }
                else
                    retFlag = true;
            }
            else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
            {
                localReportInfo.Code = response.failureResponse.m_status.code;
                localReportInfo.Message = response.failureResponse.m_status.message;
                localReportInfo.SubCode = response.failureResponse.m_status.subcode;
                localReportInfo.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode);
                // The failure branch hands a WSBCommunicationException to the handler and then
                // returns early, before the role lists are replaced, so the workspace keeps its
                // previous lists.
                ILCBaseApplicationException ilcBAExep = new WSBCommunicationException(response.failureResponse.m_status.message);
                ilcBAExep.ErrorCode = localReportInfo.WsbErrorCode;
                ILCException.HandleException(ilcBAExep);
                return new String[0];
            }
            else
                retFlag = true;
            if (retFlag)
            {
                localReportInfo.Code = "400";
                localReportInfo.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                localReportInfo.ErrorCode = "IL_ARC_GEN_0000";
                localReportInfo.SubCode = "IL_ARC_GEN_0000";
                localReportInfo.ResponseString = string.Empty;
                localReportInfo.WsbErrorCode = "IL_ARC_GEN_0000";
            }
            // On a general failure count is 0, so an empty array comes back and the workspace role
            // lists are still reset to empty.
            getWorkSpaceRoles = new String[count];
            (absworkspace as ArcWorkspace).WorkspaceRoles = new List<WorkspaceRoleType>();
            (absworkspace as ArcWorkspace).workspaceUserRoles = new List<WorkspaceUserRoleType>();
            // Both role lists are filled in the same order, one entry per non-null server role. A
            // null server entry leaves a null in the returned array and adds nothing to either
            // list, so the lists can be shorter than the array.
            for (int loop = 0; loop <= count - 1; loop++)
            {
                if ((response != null && response.m_WorkspaceRolesResponse != null && response.m_WorkspaceRolesResponse.WorkspaceRole[loop] != null))
                {
                    // The role type string is stored as returned and also turned into a user role
                    // through RoleHelper's English-name lookup.
                    getWorkSpaceRoles[loop] = response.m_WorkspaceRolesResponse.WorkspaceRole[loop].Type;      
                    (absworkspace as ArcWorkspace).workspaceUserRoles.Add(Lanvivio.Common.BusinessObject.PM.RoleHelper.GetWorkspaceUserRoleFromEngString(getWorkSpaceRoles[loop]));
                    WorkspaceRoleType wsRole = new WorkspaceRoleType();
                    // Each WorkspaceRoleType keeps the server role id as a string and uses the
                    // role type as its name.
                    wsRole.CurrentId = response.m_WorkspaceRolesResponse.WorkspaceRole[loop].Id.ToString();
                    wsRole.Name = response.m_WorkspaceRolesResponse.WorkspaceRole[loop].Type;
                    (absworkspace as ArcWorkspace).WorkspaceRoles.Add(wsRole);
                }
            }
            // The returned names are in server order. Their count equals the server's role count,
            // or is zero after a general failure.
            return getWorkSpaceRoles;
        }
    }

}
