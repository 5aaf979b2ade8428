/*
 * Fetches workspace groups, group membership, workspace roles and the signed-in user's profile
 * from the ARC service, and turns the replies into the platform's own group, member and role
 * objects. Each method fills the shared requestPro field or a request object, sends it through
 * m_communicator.Invoke, and casts the reply to the expected response type, so a reply of another
 * type becomes null. A reply carries either a success payload or a failureResponse; the failure's
 * code and subcode are mapped with ConvertWSBErrorCode and then passed to
 * ILCException.HandleException or copied into a ServerReport. The group readers clear
 * GroupPermissionGenerator's pool and register each new group with its workspace. The full group
 * read also links members, roles and custom field values to groups by matching ids against the
 * workspace's user list.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.FaspManager;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Communicator.ARC.Response.Auth;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.LogMessage;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Communicator.ARC.Response.User;
using Lanvivio.Platform.Arc.CommunicationManager.Request;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region "Group Related Methods"
        /// <summary>
        /// Asks the service for the workspace's groups with both the workspace id and the user id
        /// set on requestPro, then wraps every returned group except those typed ALL_PARTICIPANTS.
        /// Returns null, not an empty array, when nothing comes back, the reply is a failure or
        /// every group is filtered out.
        /// </summary>
        public WorkspaceUserGroup[] GetWorkspaceGroupsContainingUser(AbstractWorkspace absWorkspace, AbstractWorkspaceUser absWorkspaceUser)
        {
            List<WorkspaceUserGroup> GroupsContainingUser = new List<WorkspaceUserGroup>();
            WorkspaceGroupResponse workspaceGroupResponse;
            CommonUtilities.ValidateParameter("GetWorkspaceGroupsContainingUser", absWorkspace);
            // requestPro is an instance field shared by the methods here. It is created on first
            // use, and each call overwrites only the ids it needs, so values set by an earlier
            // call (such as WorkspaceUserId) stay on it.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // long.Parse throws FormatException for a non-numeric id and OverflowException for one
            // beyond Int64 range, before any request is sent.
            requestPro.WorkspaceId = long.Parse(absWorkspace.getWorkSpaceID());
            requestPro.WorkspaceUserId = long.Parse(absWorkspaceUser.UserID);
            GetWorkspaceGroupRequest req = new GetWorkspaceGroupRequest();
            req.getWorkspaceGroup(requestPro);
            // The as cast yields null when the reply is not a WorkspaceGroupResponse; neither
            // branch below then matches, and the method reaches the final null return.
            workspaceGroupResponse = m_communicator.Invoke(req) as WorkspaceGroupResponse;
            string wsCode = string.Empty;
            string wsSubCode = string.Empty;
            // Runs before the reply is inspected, so the shared pool is emptied even when the call
            // fails or yields no groups.
            GroupPermissionGenerator.Instance.ClearPermissionPool();
            if ((workspaceGroupResponse != null) && (workspaceGroupResponse.getWorkspaceGroupResponse != null) && (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup != null))
            {
                if (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup.Length > 0)
                {
                    int cntGroup = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup.Length;
                    for (int i = 0; i < cntGroup; i++)
                    {
                        // Null or empty types are kept. Any other type is trimmed and upper-cased
                        // before the comparison, so " all_participants " is dropped just like
                        // "ALL_PARTICIPANTS".
                        if ((string.IsNullOrEmpty(workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType) || (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType.Trim().ToUpper() != "ALL_PARTICIPANTS")))
                        {
                            ArcWorkspaceUserGroup userGroup = new ArcWorkspaceUserGroup(absWorkspace);
                            userGroup.CreateStatus = Lanvivio.Common.Response.SUCCESS;
                            userGroup.Name = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName;
                            userGroup.CurrentID = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Id.ToString();
                            userGroup.Version = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Version;
                            userGroup.GroupType = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType;
                            userGroup.FtsEnabled = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].FtsEnabled;
                            userGroup.GroupDetails.GroupName = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName;
                            // GetUserGroupType maps the raw type string, and any unrecognised
                            // value becomes WorkspaceDefault.
                            userGroup.GroupDetails.GroupType = GetUserGroupType(workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType);
                            userGroup.GroupDetails.GroupNote = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Note;
                            userGroup.GroupDetails.DefaultFolderPath = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].DefaultFolderPath;
                            // A missing or empty default folder path means the group defaults to
                            // the workspace root; any non-empty path marks a specific folder.
                            if (string.IsNullOrEmpty(userGroup.GroupDetails.DefaultFolderPath))
                            {
                                userGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.ROOT;
                            }
                            else
                            {
                                userGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.SPECIFIC_FOLDER;
                            }
                            // The group is brought online and registered under the workspace id
                            // before it is added to the result.
                            userGroup.online();
                            userGroup.register(absWorkspace.Id.WorkspaceId);
                            GroupsContainingUser.Add(userGroup);
                        }
                    }
                }
            }
            else if ((workspaceGroupResponse != null) && (workspaceGroupResponse.failureResponse != null))
            {
                // The service's message becomes the exception text, and its code/subcode pair is
                // translated to an ARC error code before the exception goes to the central
                // handler. If the handler returns, the method carries on and returns null.
                WSBCommunicationException ex = new WSBCommunicationException(workspaceGroupResponse.failureResponse.m_status.message);
                wsCode = workspaceGroupResponse.failureResponse.m_status.code;
                wsSubCode = workspaceGroupResponse.failureResponse.m_status.subcode;
                ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsCode, wsSubCode, ErrorCodeDestination.ARC);
                ILCException.HandleException(ex);
            }
            if ((GroupsContainingUser != null) && (GroupsContainingUser.Count > 0))
            {
                return GroupsContainingUser.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Loads every group in the workspace, with member records when asked, and builds one
        /// ArcWorkspaceUserGroup per returned group. Custom field values and member roles are
        /// attached unless the current user is in file split mode. Returns null when the reply is
        /// missing, empty or a failure.
        /// </summary>
        public WorkspaceUserGroup[] GetGroupsWorkspace(AbstractWorkspace absworkspace, bool includeGroupMembers)
        {

            CommonUtilities.ValidateParameter("GetGroupsInWorkspace", absworkspace);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(absworkspace.getWorkSpaceID());
            GetWorkspaceGroupRequest req = new GetWorkspaceGroupRequest();

            // The service flag is sent as the string "T" or "F", not as a boolean.
            if (includeGroupMembers == true)
            {
                req.IncludeWorkspaceGroupMembers = "T";
            }
            else
            {
                req.IncludeWorkspaceGroupMembers = "F";
            }
            WorkspaceSettings workspaceSettings = absworkspace.GetWorkspaceSettings();
            // The all-participants group is requested only when the workspace settings exist and
            // enable all-participant permissioning. Unlike GetWorkspaceGroupsContainingUser, no
            // group type is filtered out of the result here.
            if ((workspaceSettings != null) && workspaceSettings.AllParticipantPermissioningEnabled)
            {
                req.IncludeAllParticipantGroup = true;
            }
            req.getWorkspaceGroup(requestPro);
            WorkspaceGroupResponse workspaceGroupResponse = m_communicator.Invoke(req) as WorkspaceGroupResponse;
            WorkspaceUserGroup[] GroupsInWorkSpace = null;
            ICustomField[] allCustomFields = null;

            string wsCode = string.Empty;
            string wsSubCode = string.Empty;

            absworkspace.GetWorkspaceSettings();
            absworkspace.GetCustomFieldsStatus();
            GroupPermissionGenerator.Instance.ClearPermissionPool();

            if ((workspaceGroupResponse != null) && (workspaceGroupResponse.getWorkspaceGroupResponse != null) && (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup != null))
            {
                if (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup.Length > 0)
                {
                    int cntGroup = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup.Length;
                    // The array is sized to the server's group count, and index i of the reply
                    // fills index i of the array, so positions match the reply.
                    GroupsInWorkSpace = new WorkspaceUserGroup[cntGroup];
                    for (int i = 0; i < cntGroup; i++)
                    {
                        ArcWorkspaceUserGroup userGroup = new ArcWorkspaceUserGroup(absworkspace);
                        userGroup.CreateStatus = Lanvivio.Common.Response.SUCCESS;
                        userGroup.Name = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName;
                        userGroup.CurrentID = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Id.ToString();
                        userGroup.Version = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Version;
                        userGroup.GroupType = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType;
                        userGroup.FtsEnabled = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].FtsEnabled;
                        // Only the exact string "T" enables search; "t", "Y" or null leave
                        // AllowSearch false. FtsEnabled keeps the raw string either way.
                        userGroup.GroupDetails.AllowSearch = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].FtsEnabled == "T" ? true : false;
                        userGroup.GroupDetails.GroupName = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName;
                        userGroup.GroupDetails.GroupType = GetUserGroupType(workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupType);
                        userGroup.GroupDetails.GroupNote = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Note;
                        userGroup.DefaultFolderPath = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].DefaultFolderPath;
                        // CreatedOn is copied only when the reply carries it; otherwise the group
                        // detail keeps its default.
                        if (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CreatedOn != null)
                        {
                            userGroup.GroupDetails.CreatedOn = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CreatedOn.GetAsDateTime();
                        }
                        userGroup.GroupDetails.DefaultFolderPath = workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].DefaultFolderPath;
                        if (string.IsNullOrEmpty(userGroup.GroupDetails.DefaultFolderPath))
                        {
                            userGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.ROOT;
                        }
                        else
                        {
                            userGroup.GroupDetails.DefaultFolderType = GroupDefaultFolderType.SPECIFIC_FOLDER;
                        }

                        // Custom fields are skipped entirely in file split mode, and also for any
                        // group whose reply carries no field values.
                        if (!Context.currentContext.User.IsFileSplitMode() && workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CustomFields != null &&
                            workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CustomFields.fields != null &&
                            workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CustomFields.fields.Length > 0)
                        {
                            // The workspace's active published grantee fields are fetched once,
                            // for the first group that needs them, and reused for every later
                            // group in this call.
                            if (allCustomFields == null)
                            {
                                allCustomFields = absworkspace.GetActivePublishedCustomFields(CustomFieldType.Grantee);
                            }

                            foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field field in workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].CustomFields.fields)
                            {
                                userGroup.SetCustomFields(field.Id, field.FieldValue, allCustomFields);
                            }
                        }

                        userGroup.online();
                        userGroup.register(absworkspace.Id.WorkspaceId);
                        GroupsInWorkSpace[i] = userGroup;
                    }

                    // Runs once after all groups are built, and only when the reply had at least
                    // one group.
                    absworkspace.DiscardCustomFieldValues();
                }
            }
            else if ((workspaceGroupResponse != null) && (workspaceGroupResponse.failureResponse != null))
            {
                WSBCommunicationException ex = new WSBCommunicationException(workspaceGroupResponse.failureResponse.m_status.message);
                wsCode = workspaceGroupResponse.failureResponse.m_status.code;
                wsSubCode = workspaceGroupResponse.failureResponse.m_status.subcode;
                ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsCode, wsSubCode, ErrorCodeDestination.ARC);
                ILCException.HandleException(ex);
            }
            // Member linking needs built groups and a non-empty member list in the reply, and it
            // is skipped in file split mode.
            if (!Context.currentContext.User.IsFileSplitMode() && (GroupsInWorkSpace != null) && (workspaceGroupResponse != null) && (workspaceGroupResponse.getWorkspaceGroupResponse != null) && (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroupMember != null) && (workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroupMember.Length > 0))
            {
                // Each member record in the reply carries a group id and a user id. For every
                // group, each record whose group id equals the group's CurrentID is resolved
                // against the workspace's user list by CurrentId, so the work grows with groups ×
                // records × users.
                foreach (WorkspaceUserGroup ws in GroupsInWorkSpace)
                {
                    foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.WorkspaceGroupMember grpMember in workspaceGroupResponse.getWorkspaceGroupResponse.WorkspaceGroupMember)
                    {
                        if (ws.CurrentID == grpMember.WorkspaceGroupId)
                        {
                            // A fresh list is built for each matching member record, so
                            // SetGroupUserRoles below is called once per record with the users
                            // that matched that record's user id.
                            List<GroupMembers> groupMemberList = new List<GroupMembers>();
                            foreach (IWorkspaceUser iworkspaceuser in absworkspace.GetWorkspaceUsers())
                            {
                                if (iworkspaceuser.CurrentId == grpMember.WorkspaceUserId)
                                {
                                    GroupMembers groupMembers = new GroupMembers();
                                    groupMembers.User = (iworkspaceuser as AbstractWorkspaceUser);
                                    groupMembers.DefaultFolderPath = grpMember.DefaultFolderName;
                                    if (grpMember.WorkspaceGroupRole != null && grpMember.WorkspaceGroupRole.Length > 0)
                                    {
                                        // The role array has one slot per role name in the reply,
                                        // and the index advances even when a name yields no role,
                                        // so unresolved names leave null slots. Example: names "A"
                                        // and "B", where only "A" resolves, give GroupMemberRoles
                                        // [roleA, null] and groupMemberRolesStrAry ["A"].
                                        groupMembers.GroupMemberRoles = new WorkspaceGroupMemberRole[grpMember.WorkspaceGroupRole.Length];

                                        List<string> roleList = new List<string>();
                                        int wsgroupMemberRoleIndex = 0;

                                        foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.WorkspaceGroupRole workspaceGroupMemberRole in grpMember.WorkspaceGroupRole)
                                        {
                                            // Names are trimmed before lookup, and only the first
                                            // entry of the generated role set is kept.
                                            WorkspaceGroupMemberRole[] groupRoles = ImportResultHelper.GenerateGroupUserRoleSet(workspaceGroupMemberRole.Name.Trim(), absworkspace);
                                            if (groupRoles != null && groupRoles.Length > 0)
                                            {
                                                groupMembers.GroupMemberRoles[wsgroupMemberRoleIndex] = groupRoles[0];
                                                roleList.Add(workspaceGroupMemberRole.Name.Trim());
                                            }
                                            wsgroupMemberRoleIndex++;
                                        }
                                        groupMembers.groupMemberRolesStrAry = roleList.ToArray();
                                    }

                                    groupMemberList.Add(groupMembers);
                                }
                            }
                            (ws as ArcWorkspaceUserGroup).SetGroupUserRoles(groupMemberList);
                            // Members of the all-participants group still get their roles set, but
                            // that group is not added to their membership lists.
                            if (ws.GroupDetails.GroupType != WorkspaceUserGroupType.AllParticipantsGroup)
                            {
                                foreach (GroupMembers groupMemberObj in groupMemberList)
                                {
                                    // The as cast leaves User null when the workspace user is not
                                    // an AbstractWorkspaceUser, so such members are passed over
                                    // here.
                                    if (groupMemberObj.User != null)
                                    {
                                        groupMemberObj.User.addMembersOf(ws);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            return GroupsInWorkSpace;
        }

        /// <summary>
        /// Decides whether member records are requested. In file split mode they are not, because
        /// that mode also skips member linking in the overload above.
        /// </summary>
        public WorkspaceUserGroup[] GetGroupsWorkspace(AbstractWorkspace absworkspace)
        {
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
		/// Translates the service's group type string to the platform enum by exact, case-sensitive
		/// match. Null, lower-case or unknown values fall to default and give WorkspaceDefault, the
		/// same result as the GRANTEETYPE_WORKSPACE constant.
		/// </summary>
		private static WorkspaceUserGroupType GetUserGroupType(string wsGroupType)
		{
			switch (wsGroupType)
			{
				case "BUYER":
					return WorkspaceUserGroupType.BuyerGroup;
				case "COLLABORATION":
					return WorkspaceUserGroupType.Collaborative;
				case GRANTEETYPE_WORKSPACE:
					return WorkspaceUserGroupType.WorkspaceDefault;
				case "ALL_PARTICIPANTS":
					return WorkspaceUserGroupType.AllParticipantsGroup;
				default:
					return WorkspaceUserGroupType.WorkspaceDefault;
			}
		}
        #endregion
        #region "User profile Related Methods"
        /// <summary>
        /// Asks the service for the current user's profile and returns the last successful login
        /// time. Returns DateTime.MinValue when the reply, the profile or the date is missing, or
        /// when the call failed with an error that is not rethrown.
        /// </summary>
        public DateTime GetLastLoginDate()
        {
      		DateTime LastLoginDate = DateTime.MinValue;
      		MyUserProfileResponse MyResponse_ = null;

            string wsCode = string.Empty;
            string wsSubCode = string.Empty;
            string error = string.Empty;
            string errorCause = string.Empty;
            try
            {

                UserProfileRequest UserProfileRequest_ = new UserProfileRequest();
                // With no current context or user, the request is prepared with an empty user id
                // instead of throwing.
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    UserProfileRequest_.PrepareUserProfileRequest(Context.currentContext.User.GetUserId());
                }
                else
                {
                    UserProfileRequest_.PrepareUserProfileRequest("");
                }
                MyResponse_ = m_communicator.Invoke(UserProfileRequest_) as MyUserProfileResponse;

                // A failure reply is logged, turned into an exception with a translated ARC code
                // and thrown. One of the handlers below catches it and decides whether it reaches
                // the caller.
                if ((MyResponse_ != null) && (MyResponse_.failureResponse != null))
                {
                    WSBCommunicationException ex = new WSBCommunicationException(MyResponse_.failureResponse.m_status.message);
                    wsCode = MyResponse_.failureResponse.m_status.code;
                    wsSubCode = MyResponse_.failureResponse.m_status.subcode;
                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsCode, wsSubCode, ErrorCodeDestination.ARC);
                    ILCException.HandleException(ex);
                    throw ex;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.SYNCRPC_LOG);
                // Session expiry, permission and web service communication errors propagate to the
                // caller. Other application errors are logged and recorded only in locals, and the
                // method goes on with whatever reply it has.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                error = ex.ErrorCode;
                errorCause = ex.Message;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
                // DO NOTHING. THIS NEED TO BE SWALLOWED
            }
            catch (Exception ex)
            {
                // Any other exception is logged to the sync RPC log. The method then falls through
                // to the MinValue default unless a reply had already been received.
                ILCException.HandleException(ex, LogMessageType.SYNCRPC_LOG);
                errorCause = ex.Message;
            }


            // Each link of the reply chain is null-checked, and a null result from GetAsDateTime
            // also leaves the MinValue default.
            if ((MyResponse_ != null) && (MyResponse_.userProfileSerializedResponse != null) && (MyResponse_.userProfileSerializedResponse.UserProfileData != null) && (MyResponse_.userProfileSerializedResponse.UserProfileData.LastLoginSuccessDate != null))
            {
                DateTime? LastLoginSuccessDate = MyResponse_.userProfileSerializedResponse.UserProfileData.LastLoginSuccessDate.GetAsDateTime();
                if (LastLoginSuccessDate.HasValue)
                {
                    LastLoginDate = LastLoginSuccessDate.Value;
                }
            }

            return LastLoginDate;
        }
        #endregion
        /// <summary>
        /// Reads the member list of one group from the service, sets it on userGroup and returns a
        /// ServerReport describing the outcome instead of throwing.
        /// </summary>
        public ServerReport GetUsersFromGroupInWorkspace(AbstractWorkspace absworkspace, AbstractUserGroup userGroup)
        {
            bool isRequestedStatusInvalid = false;
            List<GroupMembers> groupMembers = new List<GroupMembers>();

            CommonUtilities.ValidateParameter("GetUsersFromGroupInWorkspace", absworkspace);
            CommonUtilities.ValidateParameter("GetUsersFromGroupInWorkspace", userGroup);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // WorkspaceGroupId is taken from the group's CurrentID as it is, while the workspace
            // id is parsed to a long.
            requestPro.WorkspaceId = long.Parse(absworkspace.getWorkSpaceID());
            requestPro.WorkspaceGroupId = userGroup.CurrentID;

            GetUserDataForGroupRequest getUserDataForGroupRequest = new GetUserDataForGroupRequest();
            getUserDataForGroupRequest.getUserData(requestPro);
            GetWorkspaceUserDataResponce createGroupResponse = m_communicator.Invoke(getUserDataForGroupRequest) as GetWorkspaceUserDataResponce;

            int intArrayLength = 0;
            ServerReport serverReport = new ServerReport();

            // On success the code and subcode are copied from the reply's status. A success
            // payload without a status, or a reply that is neither a success nor a usable failure,
            // falls to the generic report below.
            if ((createGroupResponse != null) && (createGroupResponse.m_UserDataResponce != null)
                && (createGroupResponse.m_UserDataResponce.GetUserDatas != null)
                && (createGroupResponse.m_UserDataResponce.GetUserDatas.m_GetUserData != null))
            {
                intArrayLength = createGroupResponse.m_UserDataResponce.GetUserDatas.m_GetUserData.Length;

                if ((createGroupResponse.m_UserDataResponce.Status) != null)
                {
                    serverReport.Code = createGroupResponse.m_UserDataResponce.Status.code;
                    serverReport.SubCode = createGroupResponse.m_UserDataResponce.Status.m_subcode;
                }
                else
                {
                    isRequestedStatusInvalid = true;
                }
            }
            else if ((createGroupResponse != null) && (createGroupResponse.failureResponse != null)
                    && (createGroupResponse.failureResponse.m_status != null))
            {
                // A failure reply is copied into the report together with its translated ARC error
                // code. The member count stays 0, so no members are added.
                serverReport.Code = createGroupResponse.failureResponse.m_status.code;
                serverReport.Message = createGroupResponse.failureResponse.m_status.message;
                serverReport.SubCode = createGroupResponse.failureResponse.m_status.subcode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(createGroupResponse.failureResponse.m_status.code, createGroupResponse.failureResponse.m_status.subcode, ErrorCodeDestination.ARC);
            }
            else
            {
                isRequestedStatusInvalid = true;
            }

            // The generic report overwrites Code and SubCode with fixed values and a localised
            // message. When only the status was missing, intArrayLength was still set, so members
            // are still resolved alongside this error report.
            if (isRequestedStatusInvalid)
            {
                serverReport.Code = "400";
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "IL_ARC_GEN_0000";
                serverReport.SubCode = "IL_ARC_GEN_0000";
                serverReport.ResponseString = "";
                serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
            }

            // Each returned user id is converted to a string and matched against the workspace
            // users' CurrentId. Null entries are skipped, and ids with no matching workspace user
            // are dropped.
            for (int i = 0; i <= intArrayLength - 1; i++)
            {
                if ((createGroupResponse != null) && (createGroupResponse.m_UserDataResponce != null)
                    && (createGroupResponse.m_UserDataResponce.GetUserDatas != null)
                    && (createGroupResponse.m_UserDataResponce.GetUserDatas.m_GetUserData[i] != null))
                {
                    foreach (IWorkspaceUser WSUser in absworkspace.GetWorkspaceUsers())
                    {
                        if (WSUser.CurrentId == createGroupResponse.m_UserDataResponce.GetUserDatas.m_GetUserData[i].id.ToString())
                        {
                            GroupMembers groupMember1 = new GroupMembers();
                            groupMember1.User = (WSUser as AbstractWorkspaceUser);
                            groupMembers.Add(groupMember1);
                        }
                    }
                }
            }
            // Called on every path, so a failed reply leaves the group with an empty member list.
            userGroup.setMembers(groupMembers);

            return serverReport;
        }
        #region "User Methods"
        /// <summary>
        /// Uses the same request and error handling as GetLastLoginDate, but returns the user's
        /// email and first and last name, or null when no profile data came back.
        /// </summary>
        public MyBasicUserProfileData GetMyBasicUserProfileData()
        {
            MyBasicUserProfileData myBasicUserProfileData=null;
            MyUserProfileResponse MyResponse_ = null;

            string wsCode = string.Empty;
            string wsSubCode = string.Empty;
            string error = string.Empty;
            string errorCause = string.Empty;
            try
            {

                UserProfileRequest UserProfileRequest_ = new UserProfileRequest();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    UserProfileRequest_.PrepareUserProfileRequest(Context.currentContext.User.GetUserId());
                }
                else
                {
                    UserProfileRequest_.PrepareUserProfileRequest("");
                }
                MyResponse_ = m_communicator.Invoke(UserProfileRequest_) as MyUserProfileResponse;

                if ((MyResponse_ != null) && (MyResponse_.failureResponse != null))
                {
                    WSBCommunicationException ex = new WSBCommunicationException(MyResponse_.failureResponse.m_status.message);
                    wsCode = MyResponse_.failureResponse.m_status.code;
                    wsSubCode = MyResponse_.failureResponse.m_status.subcode;
                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsCode, wsSubCode, ErrorCodeDestination.ARC);
                    ILCException.HandleException(ex);
                    throw ex;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.SYNCRPC_LOG);
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                error = ex.ErrorCode;
                errorCause = ex.Message;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
                // DO NOTHING. THIS NEED TO BE SWALLOWED
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.SYNCRPC_LOG);
                errorCause = ex.Message;
            }

            // Only the presence of the profile is checked; the email and name values are copied as
            // they come, nulls included.
            if ((MyResponse_ != null) && (MyResponse_.userProfileSerializedResponse != null) && (MyResponse_.userProfileSerializedResponse.UserProfileData != null))
            {
                myBasicUserProfileData = new MyBasicUserProfileData()
                {
                    EmailId = MyResponse_.userProfileSerializedResponse.UserProfileData.Email,
                    FirstName = MyResponse_.userProfileSerializedResponse.UserProfileData.FirstName,
                    LastName = MyResponse_.userProfileSerializedResponse.UserProfileData.LastName
                };
            }

            return myBasicUserProfileData;
        }

        #endregion

        #region "Workspace Roles Methods"

        /// <summary>
        /// Fetches the workspace's roles and returns their type names in reply order. It also
        /// replaces the workspace's WorkspaceRoles and workspaceUserRoles lists with new ones built
        /// from the same reply.
        /// </summary>
        public string[] GetWorkspaceRoles(AbstractWorkspace absworkspace)
        {
            bool isRequestedStatusInvalid = false;

            string[] roles = null;
            CommonUtilities.ValidateParameter("GetWorkspaceRoles", absworkspace);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(absworkspace.getWorkSpaceID());

            GetWorkspaceRolesRequest getWorkspaceRolesReq = new GetWorkspaceRolesRequest();
            getWorkspaceRolesReq.getWorkspaceRoles(requestPro);
            WorkspaceRolesResponse wsRolesResponse = m_communicator.Invoke(getWorkspaceRolesReq) as WorkspaceRolesResponse;

            int intArrayLength = 0;
            ServerReport serverReport = new ServerReport();

            // A reply with roles but no status still yields the role names, because only the count
            // decides how many entries are read.
            if ((wsRolesResponse != null) && (wsRolesResponse.m_WorkspaceRolesResponse != null)
                && (wsRolesResponse.m_WorkspaceRolesResponse.WorkspaceRole != null))
            {
                intArrayLength = wsRolesResponse.m_WorkspaceRolesResponse.WorkspaceRole.Length;

                if ((wsRolesResponse.m_WorkspaceRolesResponse.Status) != null)
                {
                    serverReport.Code = wsRolesResponse.m_WorkspaceRolesResponse.Status.code;
                    serverReport.SubCode = wsRolesResponse.m_WorkspaceRolesResponse.Status.subCode;
                }
                else
                {
                    isRequestedStatusInvalid = true;
                }
            }
            else if ((wsRolesResponse != null) && (wsRolesResponse.failureResponse != null)
                    && (wsRolesResponse.failureResponse.m_status != null))
            {
                serverReport.Code = wsRolesResponse.failureResponse.m_status.code;
                serverReport.Message = wsRolesResponse.failureResponse.m_status.message;
                serverReport.SubCode = wsRolesResponse.failureResponse.m_status.subcode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(wsRolesResponse.failureResponse.m_status.code, wsRolesResponse.failureResponse.m_status.subcode, ErrorCodeDestination.ARC);
            }
            else
            {
                isRequestedStatusInvalid = true;
            }

            if (isRequestedStatusInvalid)
            {
                serverReport.Code = "400";
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "IL_ARC_GEN_0000";
                serverReport.SubCode = "IL_ARC_GEN_0000";
                serverReport.ResponseString = "";
                serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
            }

            // Both lists are replaced before the loop. On a failed reply the workspace therefore
            // ends up with empty role lists, and the method returns an empty array rather than
            // null.
            roles = new string[intArrayLength];
            (absworkspace as ArcWorkspace).WorkspaceRoles = new List<WorkspaceRoleType>();
            (absworkspace as ArcWorkspace).workspaceUserRoles = new List<WorkspaceUserRoleType>();
            for (int i = 0; i <= intArrayLength - 1; i++)
            {
                // A null role entry leaves a null slot in the returned array and adds nothing to
                // either list, so the lists can be shorter than the array. Example: entries [r0,
                // null, r2] give roles [type0, null, type2] and two items in each list.
                if ((wsRolesResponse != null) && (wsRolesResponse.m_WorkspaceRolesResponse != null) && (wsRolesResponse.m_WorkspaceRolesResponse.WorkspaceRole[i] != null))
                {
                    // The English type string is mapped to the user role enum through RoleHelper.
                    roles[i] = wsRolesResponse.m_WorkspaceRolesResponse.WorkspaceRole[i].Type;
                    (absworkspace as ArcWorkspace).workspaceUserRoles.Add(RoleHelper.GetWorkspaceUserRoleFromEngString(roles[i]));

                    WorkspaceRoleType workspaceRole = new WorkspaceRoleType();
                    // The numeric role id is stored as the string CurrentId, with the type string
                    // as the role's Name.
                    workspaceRole.CurrentId = wsRolesResponse.m_WorkspaceRolesResponse.WorkspaceRole[i].Id.ToString();
                    workspaceRole.Name = wsRolesResponse.m_WorkspaceRolesResponse.WorkspaceRole[i].Type;
                    (absworkspace as ArcWorkspace).WorkspaceRoles.Add(workspaceRole);
                }
            }

            return roles;
        }
        #endregion
    }

}
