/*
 * Reads workspace users and working sets from the ARC server, and checks which group and user sync
 * commands took effect after a failed sync batch. Requests go out through m_communicator, and
 * successful responses are copied field by field onto platform objects. Failure responses become a
 * WSBCommunicationException with a converted ILC error code and are passed to ILCException. The
 * two validation methods re-read the workspace's current groups or users and fill one result
 * dictionary per command kind, matching names, e-mail addresses or IDs with the small lookup
 * helpers at the end. Shared state includes the requestPro field and m_communicator's retry count,
 * which GetWorkingSets lowers for one call and then restores.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.WorkingSet;
using Newtonsoft.Json;
using Lanvivio.Platform.SyncManager;
using System.Linq;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Workspace Users

        /// <summary>
        /// Fetches a workspace's users and turns each returned record into an ArcWorkspaceUser
        /// bound to that workspace. Only a response with at least one user produces an array. A
        /// null response, a response of another type, a missing or empty user array, and a failure
        /// response all end with null being returned. ValidateUserCommandsOnFailure uses this
        /// result as the server's current membership when it checks sync commands.
        /// </summary>
        public AbstractWorkspaceUser[] GetWorkspaceUsers(AbstractWorkspace absworkspace)
        {
            //Getting the data
            CommonUtilities.ValidateParameter("GetWorkspaceUsers", absworkspace);
            // requestPro is a field shared across the class and is created on first use. This call
            // overwrites its WorkspaceId, so anything that reads the field later sees the last
            // workspace requested here.
            if (requestPro == null)
                requestPro = new RequestProperty();

            // The workspace ID is held as a string but sent as a 64-bit number. Int64.Parse throws
            // FormatException for a non-numeric ID and OverflowException for a value outside the
            // long range, and either happens before any request is sent.
            requestPro.WorkspaceId = Int64.Parse(absworkspace.getWorkSpaceID());
            GetWorkspaceUsersRequest workspaceUsersRequest = new GetWorkspaceUsersRequest();
            workspaceUsersRequest.getWorkspaceUsers(requestPro);

            // The "as" cast yields null if Invoke returns a different response type. That null
            // matches neither branch below, so the method returns null.
            WorkspaceUsersResponse response = m_communicator.Invoke(workspaceUsersRequest) as WorkspaceUsersResponse;

            // Stays null unless the user array has at least one entry. It is allocated once, with
            // exactly one slot per returned user, in the same order as the response.
            ArcWorkspaceUser[] ObjWorkspaceUsers = null;
            // code and subCode are only filled in the failure branch, where they feed the
            // error-code conversion.
            string code = string.Empty;
            string subCode = string.Empty;

            //Parsing
            if (response != null && response.getWorkspaceUsersResponse != null && null != response.getWorkspaceUsersResponse.WorkspaceUsers)
            {
                // An empty user array skips mapping entirely and leaves the result null rather
                // than a zero-length array.
                if (response.getWorkspaceUsersResponse.WorkspaceUsers.Length > 0)
                {
                    // Get the length of the users
                    int usersLength = response.getWorkspaceUsersResponse.WorkspaceUsers.Length;
                    ObjWorkspaceUsers = new ArcWorkspaceUser[usersLength];
                    for (int user = 0; user < usersLength; user++)
                    {
                        // Every user object is built against the same workspace passed in, so all
                        // returned users share that workspace reference.
                        ArcWorkspaceUser objWorkspaceUser = new ArcWorkspaceUser(absworkspace);
                        // Numeric server IDs are stored as strings. CurrentId is the value that
                        // GetWorkspaceUser and IsUserAvailableInWorkspace compare with the IDs
                        // carried by sync commands.
                        objWorkspaceUser.CurrentId = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Id.ToString();
                        objWorkspaceUser.UserID = response.getWorkspaceUsersResponse.WorkspaceUsers[user].UserId.ToString();
                        objWorkspaceUser.Version = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Version;
                        objWorkspaceUser.UserDetails.EmailId = response.getWorkspaceUsersResponse.WorkspaceUsers[user].EmailId;
                        objWorkspaceUser.UserDetails.FirstName = response.getWorkspaceUsersResponse.WorkspaceUsers[user].FirstName;
                        objWorkspaceUser.UserDetails.LastName = response.getWorkspaceUsersResponse.WorkspaceUsers[user].LastName;
                        if (objWorkspaceUser.UserDetails.UserFields == null)
                        {
                            objWorkspaceUser.UserDetails.UserFields = new List<UserField>();
                        }
                        // The sort form of the first name is kept only when it differs from the
                        // display form. For example, FirstName "Ann" with FirstNameSort "Ann"
                        // stores "", while FirstNameSort "ANN" stores "ANN", because string != is
                        // an ordinal, case-sensitive comparison.
                        objWorkspaceUser.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.String, response.getWorkspaceUsersResponse.WorkspaceUsers[user].FirstNameSort != response.getWorkspaceUsersResponse.WorkspaceUsers[user].FirstName ? response.getWorkspaceUsersResponse.WorkspaceUsers[user].FirstNameSort : ""));
                        // The last name follows the same rule. Two UserFields are appended per
                        // call, and any entries already in the list are kept rather than replaced.
                        objWorkspaceUser.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.String, response.getWorkspaceUsersResponse.WorkspaceUsers[user].LastNameSort != response.getWorkspaceUsersResponse.WorkspaceUsers[user].LastName ? response.getWorkspaceUsersResponse.WorkspaceUsers[user].LastNameSort : ""));
                        // Server flags use "T" for true. Equals is exact, so "F", an empty string
                        // or a lowercase "t" all give false.
                        objWorkspaceUser.UserDetails.IsPlaceHolderUser = response.getWorkspaceUsersResponse.WorkspaceUsers[user].IsPlaceholderUser.Equals("T") ? true : false;
                        objWorkspaceUser.UserDetails.KeyContact = response.getWorkspaceUsersResponse.WorkspaceUsers[user].KeyContact.Equals("T") ? true : false;
                        objWorkspaceUser.UserDetails.Organization = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Organization;
                        objWorkspaceUser.UserDetails.Phone = response.getWorkspaceUsersResponse.WorkspaceUsers[user].OfficePhone;
                        objWorkspaceUser.UserDetails.Role = RoleHelper.GetWorkspaceUserRoleFromEngString(response.getWorkspaceUsersResponse.WorkspaceUsers[user].RoleType);

                        // Each timestamp is converted only when the server sends it. A missing
                        // value leaves the date at whatever UserDetails already holds.
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[user].LastAccessedOn != null)
                        {
                            objWorkspaceUser.UserDetails.LastAccessDate = response.getWorkspaceUsersResponse.WorkspaceUsers[user].LastAccessedOn.GetAsDateTime();
                        }
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[user].CreatedOn != null)
                        {
                            objWorkspaceUser.UserDetails.CreatedDate = response.getWorkspaceUsersResponse.WorkspaceUsers[user].CreatedOn.GetAsDateTime();
                        }

                        // Only the exact string "ACTIVE" marks a user active. Anything else,
                        // including "active" or null, maps to INACTIVE.
                        objWorkspaceUser.UserDetails.Status = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Status == "ACTIVE" ? UserStatusType.ACTIVE : UserStatusType.INACTIVE;
                        // A QnAAttributes object is created only when the server sends that block.
                        // Each of its two flags is set only when its own value is present, and is
                        // true only for "T".
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[user].QnAAttributes != null)
                        {
                            objWorkspaceUser.UserDetails.QnAAttributes = new QnAAttributes();

                            if (response.getWorkspaceUsersResponse.WorkspaceUsers[user].QnAAttributes.QnaCoordinator != null)
                            {
                                objWorkspaceUser.UserDetails.QnAAttributes.QnACoordinator = response.getWorkspaceUsersResponse.WorkspaceUsers[user].QnAAttributes.QnaCoordinator.Equals("T") ? true : false;
                            }
                            if (response.getWorkspaceUsersResponse.WorkspaceUsers[user].QnAAttributes.QuestionSubmitter != null)
                            {
                                objWorkspaceUser.UserDetails.QnAAttributes.QuestionSubmitter = response.getWorkspaceUsersResponse.WorkspaceUsers[user].QnAAttributes.QuestionSubmitter.Equals("T") ? true : false;
                            }
                        }
                        // The address, contact and job fields are copied as they arrive; some
                        // server names differ from the local ones, such as Industry to
                        // IndustryName, Title to JobTitle and PostalCode to Zip.
                        objWorkspaceUser.UserDetails.Address1 = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Address1;
                        objWorkspaceUser.UserDetails.Address2 = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Address2;
                        objWorkspaceUser.UserDetails.Country = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Country;
                        objWorkspaceUser.UserDetails.FunctionalArea = response.getWorkspaceUsersResponse.WorkspaceUsers[user].FunctionalArea;
                        objWorkspaceUser.UserDetails.IndustryName = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Industry;
                        objWorkspaceUser.UserDetails.JobTitle = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Title;
                        objWorkspaceUser.UserDetails.Mobile = response.getWorkspaceUsersResponse.WorkspaceUsers[user].MobilePhone;
                        objWorkspaceUser.UserDetails.State = response.getWorkspaceUsersResponse.WorkspaceUsers[user].State;
                        objWorkspaceUser.UserDetails.Zip = response.getWorkspaceUsersResponse.WorkspaceUsers[user].PostalCode;
                        objWorkspaceUser.UserDetails.City = response.getWorkspaceUsersResponse.WorkspaceUsers[user].City;
                        objWorkspaceUser.UserDetails.Fax = response.getWorkspaceUsersResponse.WorkspaceUsers[user].Fax;

                        // This is a three-way mapping. A null or empty value gives NOTDECLARED,
                        // exactly "Y" gives ViewPrivate, and any other non-empty value, for
                        // example "N", gives DoNotAppear.
                        if (!string.IsNullOrEmpty(response.getWorkspaceUsersResponse.WorkspaceUsers[user].ViewPrivatePreference))
                        {
                            objWorkspaceUser.UserDetails.Declaration = response.getWorkspaceUsersResponse.WorkspaceUsers[user].ViewPrivatePreference.Equals("Y") ? UserDeclarationType.ViewPrivate : UserDeclarationType.DoNotAppear;
                        }
                        else
                        {
                            objWorkspaceUser.UserDetails.Declaration = UserDeclarationType.NOTDECLARED;
                        }

                            // Each mapped user is marked online and registered under the
                            // workspace's ID before it is stored in the result.
                            objWorkspaceUser.online();
                            objWorkspaceUser.register(absworkspace.Id.WorkspaceId);
                        // The array was allocated just above, so this check always passes and slot
                        // "user" mirrors the response order.
                        if (ObjWorkspaceUsers != null) ObjWorkspaceUsers[user] = objWorkspaceUser;
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // A failure response becomes a WSBCommunicationException carrying the server's
                // status message. The server code and subcode are translated into the ILC
                // error-code set before the exception goes to ILCException.HandleException.
                WSBCommunicationException ExcpRef = new WSBCommunicationException(response.failureResponse.m_status.message);
                code = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                //Converting ARC error Code to ILC error Code
                ExcpRef.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                // If HandleException returns instead of throwing, control falls through and the
                // method returns null.
                ILCException.HandleException(ExcpRef);
            }

            return ObjWorkspaceUsers;
        }

        #endregion Workspace Users

        #region Working Sets

        /// <summary>
        /// Lists the working sets of the requested type using a single server attempt. Codes
        /// starting "IL_3_44_" return null. A successful reply returns an array, which is empty
        /// when the server sent none or sent a failure response. All other errors are rethrown.
        /// </summary>
        public AbstractWorkingSet[] GetWorkingSets(IUser user, WorkingSetType workingSetType)
        {
            ILCLogging.HandleLogging("Entering Method - ArcCommunicator.GetWorkingSets", LogMessageType.Overall, LogMessagePriority.High);
            List<ArcWorkingSet> Workingsets = new List<ArcWorkingSet>();
            WorkingSetsRequest workingSetRequest = new WorkingSetsRequest();
            // A new local RequestProperty shadows the shared requestPro field, so this call
            // neither reads nor changes the workspace ID stored there by GetWorkspaceUsers.
            RequestProperty requestPro = new RequestProperty();
            workingSetRequest.GetWorkingSetsRequest(requestPro, workingSetType);
            WorkingSetsResponse response = null;
            // The communicator's retry count is shared with every other request. It is saved here
            // so it can be put back on each exit path of the try block below.
            var maxRetryCount = m_communicator.MaxRetryCount;

            try
            {
                // Only one attempt is made for this request. The saved count is restored after
                // success and in both catch blocks; otherwise every later request through
                // m_communicator would also be limited to one attempt.
                m_communicator.MaxRetryCount = 1;
                response = m_communicator.Invoke(workingSetRequest) as WorkingSetsResponse;
                m_communicator.MaxRetryCount = maxRetryCount;
            }
            catch (WebServiceCommunicationException ex)
            {
                //nothing to worry about
                ILCException.HandleException(ex, LogMessageType.Debug);
                m_communicator.MaxRetryCount = maxRetryCount;
                // Error codes beginning with "IL_3_44_" are an expected outcome. They are logged
                // at debug level and the method returns null instead of an array. A null code or
                // any other code is rethrown.
                if (ex.ErrorCode != null)
                    if (ex.ErrorCode.StartsWith("IL_3_44_"))
                        return null;

                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception type also restores the saved retry count before it
                // propagates.
                m_communicator.MaxRetryCount = maxRetryCount;
                throw ex; 
            }

            string code = string.Empty;
            string subCode = string.Empty;
            // This is reached only after Invoke succeeds. A null or differently typed response
            // matches neither branch and yields an empty array.
            if (response != null && response.m_WorkingSetsResponse != null && response.m_WorkingSetsResponse.workingSets != null)
            {
                if (response.m_WorkingSetsResponse.workingSets.Length > 0)
                {
                    // Every entry must have non-null Description, Id and Name, since each is read
                    // through ToString.
                    for (int index = 0; index < response.m_WorkingSetsResponse.workingSets.Length; index++)
                    {
                        ArcWorkingSet workingSet = new ArcWorkingSet();
                        workingSet.Description = response.m_WorkingSetsResponse.workingSets[index].Description.ToString();
                        workingSet.WorkingSetId = response.m_WorkingSetsResponse.workingSets[index].Id.ToString();
                        workingSet.Name = response.m_WorkingSetsResponse.workingSets[index].Name.ToString();
                        // Type strings are matched exactly against the workspace grantee constant,
                        // "GROUP", "USER" and "DOCUMENT". An unrecognised string leaves
                        // workingSetType at ArcWorkingSet's own default, and the entry is still
                        // added. The list is not filtered by the type that was requested.
                        if (response.m_WorkingSetsResponse.workingSets[index].WorkingSetType.ToString() == GRANTEETYPE_WORKSPACE)
                        {
                            workingSet.workingSetType = WorkingSetType.Workspace;
                        }
                        else if (response.m_WorkingSetsResponse.workingSets[index].WorkingSetType.ToString() == "GROUP")
                        {
                            workingSet.workingSetType = WorkingSetType.Group;
                        }
                        else if (response.m_WorkingSetsResponse.workingSets[index].WorkingSetType.ToString() == "USER")
                        {
                            workingSet.workingSetType = WorkingSetType.User;
                        }
                        else if (response.m_WorkingSetsResponse.workingSets[index].WorkingSetType.ToString() == "DOCUMENT")
                        {
                            workingSet.workingSetType = WorkingSetType.Document;
                        }
                    Workingsets.Add(workingSet);
                    }
            }
            }
            else if (response != null && response.failureResponse != null)
            {
                // As in GetWorkspaceUsers, the server status is converted to an ILC error code and
                // handed to ILCException. If that returns, the method still returns an array,
                // which is empty here.
                WSBCommunicationException ExcpRef = new WSBCommunicationException(response.failureResponse.m_status.message);
                code = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                //Converting ARC error Code to ILC error Code
                ExcpRef.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                ILCException.HandleException(ExcpRef);
            }

            // The list is created at the top and never reassigned, so this line always returns an
            // array rather than null.
            return Workingsets != null ? Workingsets.ToArray() : null;
        }

        #endregion Working Sets

        #region Role and Group Types

        /// <summary>
        /// Maps a role enum to the server's role string. Multi-word roles take underscores; for
        /// example, MANAGERLTD becomes "MANAGER_LTD" and HIDDENMANAGERPLUS becomes
        /// "HIDDEN_MANAGER_PLUS". Any value not listed falls back to "REVIEWER".
        /// </summary>
        public static string GetWorkspaceUserRole(WorkspaceUserRoleType roleType)
        {
            string role;
            switch (roleType)
            {
                case WorkspaceUserRoleType.REVIEWER:
                    role = "REVIEWER";
                    break;
                case WorkspaceUserRoleType.PREVIEWER:
                    role = "PREVIEWER";
                    break;
                case WorkspaceUserRoleType.PUBLISHER:
                    role = "PUBLISHER";
                    break;
                case WorkspaceUserRoleType.MANAGERLTD:
                    role = "MANAGER_LTD";
                    break;
                case WorkspaceUserRoleType.MANAGER:
                    role = "MANAGER";
                    break;
                case WorkspaceUserRoleType.REVIEWERPLUS:
                    role = "REVIEWER_PLUS";
                    break;
                case WorkspaceUserRoleType.PUBLISHERPLUS:
                    role = "PUBLISHER_PLUS";
                    break;
                case WorkspaceUserRoleType.HIDDENMANAGERPLUS:
                    role = "HIDDEN_MANAGER_PLUS";
                    break;
                case WorkspaceUserRoleType.MANAGERPLUS:
                    role = "MANAGER_PLUS";
                    break;
                default:
                    role = "REVIEWER";
                    break;
            }
            return role;
        }

        /// <summary>
        /// Maps a group type to the server's string. WORKSPACE and any unlisted value both give
        /// GRANTEETYPE_WORKSPACE, the same constant GetWorkingSets compares against to recognise
        /// workspace-level working sets.
        /// </summary>
        private static string GetWorkspaceGroupType(WorkspaceUserGroupType groupType)
        {
            string type;
            switch (groupType)
            {
                case WorkspaceUserGroupType.BUYER:
                    type = "BUYER";
                    break;
                case WorkspaceUserGroupType.COLLABORATION:
                    type = "COLLABORATION";
                    break;
                case WorkspaceUserGroupType.WORKSPACE:
                    type = GRANTEETYPE_WORKSPACE;
                    break;
                default:
                    type = GRANTEETYPE_WORKSPACE;
                    break;
            }
            return type;
        }

        #endregion Role and Group Types

        #region SYNC Commands Validations

        //Called when there are failures in Group sync commands. Creating a list of results for each command called.
        private void ValidateGroupCommandsOnFailure(List<SyncCreateGroupCommand> syncCreateGroupCmds, List<SyncUpdateGroupCommand> syncUpdateGroupCmds,
        List<SyncDeleteGroupCommand> syncDeleteGroupCmds, out Dictionary<SyncCreateGroupCommand, string> dictRetCreateGroups, out Dictionary<SyncUpdateGroupCommand, bool> dictRetUpdateGroups,
        out Dictionary<SyncDeleteGroupCommand, bool> dictRetDeleteGroups)
        {
            // All three dictionaries are created before the try block. The out parameters are
            // therefore always assigned and non-null, even when the catch below swallows an error
            // and leaves them partly filled or empty. A command with no entry means its outcome
            // could not be checked.
            dictRetCreateGroups = new Dictionary<SyncCreateGroupCommand, string>();
            dictRetUpdateGroups = new Dictionary<SyncUpdateGroupCommand, bool>();
            dictRetDeleteGroups = new Dictionary<SyncDeleteGroupCommand, bool>();

            try
            {
                #region CreateAndDelete
                // Creates and deletes share one server read of the workspace's groups. The
                // workspace comes from the first create command, or from the first delete command
                // when there are no creates, so every command in one call is treated as belonging
                // to that workspace.
                if ((syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0) || (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0))
                {
                    string workspaceId = "";
                    if (syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0)
                    {
                        workspaceId = syncCreateGroupCmds[0].Group.Workspace.getWorkSpaceID();

                    }
                    else if (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0)
                    {
                        workspaceId = syncDeleteGroupCmds[0].Group.Workspace.getWorkSpaceID();
                    }



                    // The report is used only when it carries neither kind of error code.
                    // Otherwise no create or delete command gets an entry, and the update checks
                    // below still run.
                    ServerReport serverReport = GetGroupsInWorkspace(workspaceId);
                    if (serverReport != null && string.IsNullOrEmpty(serverReport.ErrorCode) && string.IsNullOrEmpty(serverReport.WsbErrorCode))
                    {
                        if (syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0)
                        {
                            foreach (SyncCreateGroupCommand syncCreateCmd in syncCreateGroupCmds)
                            {
                                // Creates are matched by group name, ignoring case. The stored
                                // value is the server's group ID, or string.Empty when no group of
                                // that name exists. Commands with an empty name get no entry.
                                if (syncCreateCmd != null && !string.IsNullOrEmpty(syncCreateCmd.Group.GroupDetails.GroupName))
                                {
                                    string groupId = IsGroupAvailableInWorkspace(serverReport, syncCreateCmd.Group.GroupDetails.GroupName);
                                    // Dictionary.Add throws if the same command object appears
                                    // twice in the list. The catch then ends the whole method, so
                                    // later commands and all update checks get no entry.
                                    dictRetCreateGroups.Add(syncCreateCmd, groupId);
                                }
                            }
                        }
                        if (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0)
                        {
                            foreach (SyncDeleteGroupCommand syncDeleteCmd in syncDeleteGroupCmds)
                            {
                                if (syncDeleteCmd != null && !string.IsNullOrEmpty(syncDeleteCmd.Group.CurrentID))
                                {
                                    // Deletes are matched by ID only, since the name argument is
                                    // null. An empty result means the group no longer exists and
                                    // the delete is recorded as done (true). A group that is still
                                    // found records false.
                                    string groupId = IsGroupAvailableInWorkspace(serverReport, null, syncDeleteCmd.Group.CurrentID);
                                    if (string.IsNullOrEmpty(groupId))
                                    {
                                        dictRetDeleteGroups.Add(syncDeleteCmd, true);
                                    }
                                    else
                                    {
                                        dictRetDeleteGroups.Add(syncDeleteCmd, false);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                #region Update Groups
                // Updates read the groups separately through GetGroupsWorkspace, using the
                // workspace of the first update command. If that returns null or no groups, no
                // update command gets an entry.
                if (syncUpdateGroupCmds != null && syncUpdateGroupCmds.Count > 0)
                {
                    AbstractWorkspace objWorkspace = syncUpdateGroupCmds[0].Group.Workspace;
                    if (objWorkspace != null)
                    {
                        WorkspaceUserGroup[] existingwsgroups = GetGroupsWorkspace(objWorkspace, true);
                        if (existingwsgroups != null && existingwsgroups.Length > 0)
                        {
                            foreach (SyncUpdateGroupCommand syncUpdateCmd in syncUpdateGroupCmds)
                            {
                                if (syncUpdateCmd != null)
                                {
                                    // A command whose group ID is not on the server is recorded as
                                    // false below.
                                    WorkspaceUserGroup existingGroup = GetWorkspaceUserGroup(existingwsgroups, syncUpdateCmd.Group.CurrentID);
                                    if (existingGroup != null)
                                    {
                                        // bMatching stays true only if every compared field
                                        // agrees. Name, note and default folder path are compared
                                        // ignoring case, and string.Compare treats two nulls as
                                        // equal but one null as different. For example, server
                                        // name "Legal" against command name "legal" still matches.
                                        bool bMatching = true;
                                        if (string.Compare(existingGroup.GroupDetails.GroupName, syncUpdateCmd.Group.GroupDetails.GroupName, true) != 0)
                                        { bMatching = false; }

                                        if (string.Compare(existingGroup.GroupDetails.GroupNote, syncUpdateCmd.Group.GroupDetails.GroupNote, true) != 0)
                                        { bMatching = false; }

                                        // Default folder type, group type and the FtsEnabled flag
                                        // must be exactly equal.
                                        if (existingGroup.GroupDetails.DefaultFolderType != syncUpdateCmd.Group.GroupDetails.DefaultFolderType)
                                        { bMatching = false; }

                                        if (string.Compare(existingGroup.GroupDetails.DefaultFolderPath, syncUpdateCmd.Group.GroupDetails.DefaultFolderPath, true) != 0)
                                        { bMatching = false; }

                                        if (existingGroup.GroupDetails.GroupType != syncUpdateCmd.Group.GroupDetails.GroupType)
                                        { bMatching = false; }

                                        if (existingGroup.FtsEnabled != syncUpdateCmd.Group.FtsEnabled)
                                        { bMatching = false; }

                                        List<GroupMembers> existingGrpMembersList = existingGroup.getMembers();
                                        List<GroupMembers> syncGroupMembersList = syncUpdateCmd.Group.getMembers();
                                        // The membership check runs one way. Every member of the
                                        // command not marked Removed must be found on the server
                                        // by user CurrentId, and the loop stops at the first one
                                        // that is missing. Members marked Removed, and server
                                        // members absent from the command, are not examined.
                                        if (syncGroupMembersList != null && syncGroupMembersList.Count > 0)
                                        {
                                            foreach (GroupMembers syncGroupMebers in syncGroupMembersList)
                                            {
                                                if (syncGroupMebers != null)
                                                {
                                                    if (syncGroupMebers.Status != ChangeStatus.Removed)
                                                    {
                                                        if (!IsMatchingGroupMemberFound(existingGrpMembersList, syncGroupMebers.User.CurrentId))
                                                        {
                                                            bMatching = false;
                                                            break;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        // Example: the command lists members A and B plus C marked
                                        // Removed. If the server has A and C, B is missing and
                                        // false is stored. If the server has A, B and C, true is
                                        // stored.
                                        dictRetUpdateGroups.Add(syncUpdateCmd, bMatching);
                                    }
                                    else
                                    {
                                        dictRetUpdateGroups.Add(syncUpdateCmd, false);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch
            {
                //ignore exception
            }
        }

        //Called when there are failures in User sync commands. Creating a list of results for each command called.
        private void ValidateUserCommandsOnFailure(List<SyncCreateUserCommand> syncCreateUserCmds, List<SyncUpdateUserCommand> syncUpdateUserCmds, List<SyncDeleteUserCommand> syncDeleteUserCmds, 
            out Dictionary<SyncCreateUserCommand, AbstractWorkspaceUser> dictRetCreateUsers, out Dictionary<SyncUpdateUserCommand, bool> dictRetUpdateUsers, out Dictionary<SyncDeleteUserCommand, bool> dictRetDeleteUsers)
        {
            // As in the group validation, the dictionaries are created before the try block, so
            // the out parameters are always non-null even if an error is swallowed.
            dictRetCreateUsers = new Dictionary<SyncCreateUserCommand, AbstractWorkspaceUser>();
            dictRetDeleteUsers = new Dictionary<SyncDeleteUserCommand, bool>();
            dictRetUpdateUsers = new Dictionary<SyncUpdateUserCommand, bool>();
            try
            {
                // One GetWorkspaceUsers call serves all three command kinds. The workspace comes
                // from the first create command, else the first delete command, else the first
                // update command.
                if ((syncCreateUserCmds != null && syncCreateUserCmds.Count > 0) || (syncDeleteUserCmds != null && syncDeleteUserCmds.Count > 0) || (syncUpdateUserCmds != null && syncUpdateUserCmds.Count > 0))
                {
                    AbstractWorkspace workspace = null;
                    if (syncCreateUserCmds != null && syncCreateUserCmds.Count > 0)
                    {
                        workspace = syncCreateUserCmds[0].User.Workspace;
                    }
                    else if (syncDeleteUserCmds != null && syncDeleteUserCmds.Count > 0)
                    {
                        workspace = syncDeleteUserCmds[0].User.Workspace;
                    }
                    else if (syncUpdateUserCmds != null && syncUpdateUserCmds.Count > 0)
                    {
                        workspace = syncUpdateUserCmds[0].User.Workspace;
                    }

                    // GetWorkspaceUsers can pass a server failure to ILCException and returns null
                    // when the workspace has no users; with null every create maps to null, while
                    // deletes get no entry, since their outcome cannot be confirmed.
                    AbstractWorkspaceUser[] usersInWorkspace = GetWorkspaceUsers(workspace);
                    if (syncCreateUserCmds != null && syncCreateUserCmds.Count > 0)
                    {
                        foreach (SyncCreateUserCommand syncCreateCmd in syncCreateUserCmds)
                        {
                            if (syncCreateCmd != null)
                            {
                                // Creates are matched by e-mail address, ignoring case. The stored
                                // value is the server's own user object, so the caller gets its
                                // CurrentId and other server fields, or null when no such user is
                                // present.
                                AbstractWorkspaceUser wsUser = IsUserAvailableInWorkspace(usersInWorkspace, syncCreateCmd.User.UserDetails.EmailId);
                                dictRetCreateUsers.Add(syncCreateCmd, wsUser);
                            }
                        }
                    }
                    if (usersInWorkspace != null && syncDeleteUserCmds != null && syncDeleteUserCmds.Count > 0)
                    {
                        foreach (SyncDeleteUserCommand syncDeleteCmd in syncDeleteUserCmds)
                        {
                            if (syncDeleteCmd != null)
                            {
                                // Deletes are matched by CurrentId only, since the e-mail argument
                                // is null. A user not found records true, meaning removed, and a
                                // user still present records false.
                                AbstractWorkspaceUser wsUser = IsUserAvailableInWorkspace(usersInWorkspace, null, syncDeleteCmd.User.CurrentId);
                                if (wsUser == null)
                                {
                                    dictRetDeleteUsers.Add(syncDeleteCmd, true);
                                }
                                else
                                {
                                    dictRetDeleteUsers.Add(syncDeleteCmd, false);
                                }
                            }
                        }
                    }
                    // An update gets an entry only when its user is found on the server. Unlike
                    // group updates, a missing user gets no entry rather than false, and a null
                    // user list leaves every update without an entry.
                    if (syncUpdateUserCmds != null && syncUpdateUserCmds.Count > 0)
                    {
                        foreach (SyncUpdateUserCommand syncUpdateCmd in syncUpdateUserCmds)
                        {
                            if (syncUpdateCmd != null)
                            {
                                AbstractWorkspaceUser wsUser = GetWorkspaceUser(usersInWorkspace, syncUpdateCmd.User.CurrentId);
                                if (wsUser != null)
                                {
                                    // Only KeyContact, IsPlaceHolderUser and Role are compared.
                                    // Other details, such as name or phone, do not affect the
                                    // result.
                                    bool bDataMatching = true;
                                    if (wsUser.UserDetails.KeyContact != syncUpdateCmd.User.UserDetails.KeyContact)
                                    {
                                        bDataMatching = false;
                                    }
                                    if (wsUser.UserDetails.IsPlaceHolderUser != syncUpdateCmd.User.UserDetails.IsPlaceHolderUser)
                                    {
                                        bDataMatching = false;
                                    }
                                    if (wsUser.UserDetails.Role != syncUpdateCmd.User.UserDetails.Role)
                                    {
                                        bDataMatching = false;
                                    }
                                    dictRetUpdateUsers.Add(syncUpdateCmd, bDataMatching);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                //ignore exception
            }
        }

        //Check if user is part of current workspace
        private AbstractWorkspaceUser IsUserAvailableInWorkspace(AbstractWorkspaceUser[] workspaceUserList, string emailAddress = "", string userId = "")
        {
            // A linear search that returns the first user matching either criterion. E-mail is
            // compared ignoring case, and the ID with ordinal ==. A null or empty argument turns
            // that criterion off, so callers pass null for the e-mail when searching by ID. A null
            // or empty list returns null.
            AbstractWorkspaceUser user = null;

            if (workspaceUserList != null && workspaceUserList.Length > 0)
            {
                foreach (AbstractWorkspaceUser wsUser in workspaceUserList)
                {
                    if (wsUser != null)
                    {
                        // For each user the e-mail is checked before the ID. With both given, a
                        // user matching either one is returned.
                        if (!string.IsNullOrEmpty(emailAddress))
                        {
                            if (string.Compare(wsUser.UserDetails.EmailId, emailAddress, true) == 0)
                            {
                                user = wsUser;
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(userId))
                        {
                            if (wsUser.CurrentId == userId)
                            {
                                user = wsUser;
                                break;
                            }
                        }
                    }
                }
            }

            return user;
        }

        //Check if group if part of current workspace
        private string IsGroupAvailableInWorkspace(ServerReport serverReport, string groupName = "", string groupId = "")
        {
            // Returns the matching group's ID, or string.Empty when none matches or the report
            // holds no groups. WorkspaceGroups pairs are read as ID key to name value. Example:
            // {"101":"Finance","102":"HR"} with name "finance" gives "101", and with ID "103"
            // gives "".
            string wsGroupId = string.Empty;

            if (serverReport != null && serverReport.WorkspaceGroups != null && serverReport.WorkspaceGroups.Count > 0)
            {
                foreach (KeyValuePair<string, string> wsGroup in serverReport.WorkspaceGroups)
                {
                    // The name is compared case-insensitively, while the ID below must match the
                    // key exactly. Either test is skipped when its argument is null or empty.
                    if (!string.IsNullOrEmpty(groupName))
                    {
                        if (string.Compare(wsGroup.Value, groupName, true) == 0)
                        {
                            wsGroupId = wsGroup.Key;
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(groupId))
                    {
                        if (wsGroup.Key == groupId)
                        {
                            wsGroupId = wsGroup.Key;
                            break;
                        }
                    }
                }
            }

            return wsGroupId;
        }

        //Check if group is available in array of WorkspaceUserGroup
        private WorkspaceUserGroup GetWorkspaceUserGroup(WorkspaceUserGroup[] groupsInWorkspace, string groupId)
        {
            // Returns the first non-null group whose CurrentID equals groupId using ordinal
            // equality. Returns null when none matches or the array is null or empty.
            WorkspaceUserGroup user = null;

            if (groupsInWorkspace != null && groupsInWorkspace.Length > 0)
            {
                foreach (WorkspaceUserGroup wsGroup in groupsInWorkspace)
                {
                    if (wsGroup != null)
                    {
                        if (wsGroup.CurrentID == groupId)
                        {
                            user = wsGroup;
                            break;
                        }
                    }
                }
            }

            return user;
        }

        //Check if user is available in array of AbstractWorkspaceUser
        private AbstractWorkspaceUser GetWorkspaceUser(AbstractWorkspaceUser[] usersInWorkspace, string userId)
        {
            // Returns the first non-null user whose CurrentId equals userId exactly. Returns null
            // when none matches or the array is null or empty, which ValidateUserCommandsOnFailure
            // treats as "no entry".
            AbstractWorkspaceUser user = null;

            if (usersInWorkspace != null && usersInWorkspace.Length > 0)
            {
                foreach (AbstractWorkspaceUser wsUser in usersInWorkspace)
                {
                    if (wsUser != null)
                    {
                        if (wsUser.CurrentId == userId)
                        {
                            user = wsUser;
                            break;
                        }
                    }
                }
            }

            return user;
        }

        //Check if Group Member userid is found in a list of GroupMember
        private bool IsMatchingGroupMemberFound(List<GroupMembers> groupMembersList, string userId)
        {
            // Returns true as soon as a non-null member's user has CurrentId equal to userId, and
            // false for a null or empty list. Each non-null member must carry a non-null User.
            bool bMatchFound = false;
            if (groupMembersList != null && groupMembersList.Count > 0)
            {
                foreach (GroupMembers grpMember in groupMembersList)
                {
                    if (grpMember != null)
                    {
                        if (grpMember.User.CurrentId == userId)
                        {
                            bMatchFound = true;
                            break;
                        }
                    }
                }
            }

            return bMatchFound;
        }

        #endregion
    }
}
