/*
 * Reads workspace users and working sets from the server into client objects, maps role and group
 * enums to the server's strings, and re-reads server state to decide which user and group sync
 * commands took effect. Each fetch builds a request, sends it through the shared m_communicator
 * and walks the reply. A failure reply becomes a WSBCommunicationException with a converted error
 * code, which is passed to ILCException.HandleException. The two validation methods take the
 * workspace from the first command in their lists and fetch users or groups once. They then use
 * small linear lookup helpers to fill one result dictionary per command kind.
 */
#region using namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using ILogging;
using CommonResources;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Document;
using Lanvivio.Platform.ObjectImpl.WorkingSet;
using Lanvivio.Platform.ObjectImpl.PM;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using ExcelHelper;
using Newtonsoft.Json;
using Lanvivio.Platform.ObjectImpl.Util;
using Lanvivio.Communicator.ARC.Request;
using static Lanvivio.Common.Utilities.CommonProperties;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.ServiceResponse;

#endregion using namespaces

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// The ARCCommunicator class contains functionality needed for communicating with ARC server
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Fetches every user of the given workspace and converts each server record into an
        /// ArcWorkspaceUser bound to that workspace. Returns null when the reply has no user list,
        /// when the list is empty, or when the server answers with a failure and HandleException
        /// returns. Otherwise the array has one filled entry per server record, in server order.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser[] GetWorkspaceUsers(Lanvivio.Platform.ObjectImpl.AbstractWorkspace absworkspace)
        {
            CommonUtilities.ValidateParameter("GetWorkspaceUsers", absworkspace);

            // requestPro is a field shared with other calls of this class. It is created once on
            // first use, and only its WorkspaceId is overwritten here, so any other values it
            // already holds go out with this request. The workspace ID must parse as a 64-bit
            // integer; otherwise Int64.Parse throws FormatException or OverflowException before
            // any request is built.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // Set the workspace ID 
            requestPro.WorkspaceId = Int64.Parse(absworkspace.getWorkSpaceID());

            // The request is filled from requestPro by getWorkspaceUsers before Invoke sends it,
            // so the workspace ID must already be set on requestPro at this point.
            GetWorkspaceUsersRequest getWorkspaceUsersrequest = new GetWorkspaceUsersRequest();
            getWorkspaceUsersrequest.getWorkspaceUsers(requestPro);

            // Send the request and receive the response
            WorkspaceUsersResponse response = m_communicator.Invoke(getWorkspaceUsersrequest) as WorkspaceUsersResponse;
            // Stays null unless the reply carries at least one user, so a null result covers both
            // "no users" and "fetch failed".
            ArcWorkspaceUser[] workspaceUsersArr = null;
            // These two codes are filled only on the failure path, where they go to
            // ConvertWSBErrorCode together.
            string sWSBErrorCode = string.Empty;
            string sWSBSubCode = string.Empty;
            
            // The success branch needs the reply, its inner response and its user array all
            // present. A reply of another type becomes null through the as cast above. A non-null
            // reply with neither a user array nor a failure block reaches neither branch and
            // yields null.
            if (response != null && response.getWorkspaceUsersResponse != null && response.getWorkspaceUsersResponse.WorkspaceUsers != null)
            {
                // An empty user array leaves the result null rather than producing a zero-length
                // array.
                if (response.getWorkspaceUsersResponse.WorkspaceUsers.Length > 0)
                {
                    int intLength = response.getWorkspaceUsersResponse.WorkspaceUsers.Length;
                    // The result array is sized to the server count, and slot i always receives
                    // converted record i, so no null gaps are left.
                    workspaceUsersArr = new ArcWorkspaceUser[intLength];

                    for (int i = 0; i < intLength; i++)
                    {
                        // Each converted user is constructed with the workspace passed in, so all
                        // results share that one workspace object.
                        ArcWorkspaceUser workspaceUser = new ArcWorkspaceUser(absworkspace);

                        // CurrentId takes the server record's Id, while UserID on the next line
                        // takes its separate UserId field. The lookup helpers further down match
                        // on CurrentId.
                        workspaceUser.CurrentId = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Id.ToString();
                        workspaceUser.UserID = response.getWorkspaceUsersResponse.WorkspaceUsers[i].UserId.ToString();
                        workspaceUser.Version = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Version;

                        workspaceUser.UserDetails.EmailId = response.getWorkspaceUsersResponse.WorkspaceUsers[i].EmailId;
                        workspaceUser.UserDetails.FirstName = response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstName;
                        workspaceUser.UserDetails.LastName = response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastName;

                        if (workspaceUser.UserDetails.UserFields == null)
                        {
                            workspaceUser.UserDetails.UserFields = new List<UserField>();
                        }
                        // The sort-name field carries the sort value only when it differs from the
                        // display name, and an empty string otherwise. For example, FirstName
                        // "Ana" with FirstNameSort "Ana" stores "", while FirstNameSort "Anna"
                        // stores "Anna". Both fields are appended, so the list gains two entries
                        // on top of any it already had.
                        workspaceUser.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.UserFieldTypeString, (response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstNameSort != response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstName) ? response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstNameSort : ""));
                        workspaceUser.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.UserFieldTypeString, (response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastNameSort != response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastName) ? response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastNameSort : ""));

                        // Flags arrive as strings, and only the exact value "T" maps to true; "t",
                        // "Y" or "F" all give false. KeyContact below follows the same rule.
                        workspaceUser.UserDetails.IsPlaceHolderUser = response.getWorkspaceUsersResponse.WorkspaceUsers[i].IsPlaceholderUser.Equals("T") ? true : false;

                        workspaceUser.UserDetails.KeyContact = response.getWorkspaceUsersResponse.WorkspaceUsers[i].KeyContact.Equals("T") ? true : false;

                        workspaceUser.UserDetails.Organization = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Organization;
                        workspaceUser.UserDetails.Phone = response.getWorkspaceUsersResponse.WorkspaceUsers[i].OfficePhone;

                        // The server's role string is turned into the client role enum by
                        // RoleHelper.
                        workspaceUser.UserDetails.Role = RoleHelper.GetWorkspaceUserRoleFromEngString(response.getWorkspaceUsersResponse.WorkspaceUsers[i].RoleType);

                        // Timestamps are optional in the reply. When one is absent, LastAccessDate
                        // or CreatedDate keeps whatever value UserDetails starts with.
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastAccessedOn != null)
                        {
                            workspaceUser.UserDetails.LastAccessDate = response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastAccessedOn.GetAsDateTime();
                        }

                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].CreatedOn != null)
                        {
                            workspaceUser.UserDetails.CreatedDate = response.getWorkspaceUsersResponse.WorkspaceUsers[i].CreatedOn.GetAsDateTime();
                        }

                        // Only the exact, case-sensitive value "ACTIVE" gives UserStatusActive;
                        // any other text, including null or "Active", maps to inactive.
                        workspaceUser.UserDetails.Status = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Status == "ACTIVE" ? UserStatusType.UserStatusActive : UserStatusType.UserStatusInActive;

                        // QnAAttributes is created only when the reply has a QnA block, and stays
                        // at its initial value otherwise. Inside it, each flag is set only when
                        // present, using the same "T" rule.
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes != null)
                        {
                            workspaceUser.UserDetails.QnAAttributes = new QnAAttributes();

                            if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes.QnaCoordinator != null)
                            {
                                workspaceUser.UserDetails.QnAAttributes.QnACoordinator = response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes.QnaCoordinator.Equals("T") ? true : false;
                            }

                            if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes.QuestionSubmitter != null)
                            {
                                workspaceUser.UserDetails.QnAAttributes.QuestionSubmitter = response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes.QuestionSubmitter.Equals("T") ? true : false;
                            }
                        }

                        workspaceUser.UserDetails.Address1 = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Address1;
                        workspaceUser.UserDetails.Address2 = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Address2;

                        workspaceUser.UserDetails.Country = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Country;

                        workspaceUser.UserDetails.FunctionalArea = response.getWorkspaceUsersResponse.WorkspaceUsers[i].FunctionalArea;

                        workspaceUser.UserDetails.IndustryName = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Industry;

                        workspaceUser.UserDetails.JobTitle = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Title;
                        workspaceUser.UserDetails.Mobile = response.getWorkspaceUsersResponse.WorkspaceUsers[i].MobilePhone;

                        workspaceUser.UserDetails.State = response.getWorkspaceUsersResponse.WorkspaceUsers[i].State;
                        workspaceUser.UserDetails.Zip = response.getWorkspaceUsersResponse.WorkspaceUsers[i].PostalCode;
                        workspaceUser.UserDetails.City = response.getWorkspaceUsersResponse.WorkspaceUsers[i].City;
                        workspaceUser.UserDetails.Fax = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Fax;
                        // This is a three-way mapping: "Y" gives AcceptAll, any other non-empty
                        // value such as "N" gives TrackDeclarations, and null or empty gives
                        // Normal.
                        if (!string.IsNullOrEmpty(response.getWorkspaceUsersResponse.WorkspaceUsers[i].ViewPrivatePreference))
                        {
                            workspaceUser.UserDetails.Declaration = response.getWorkspaceUsersResponse.WorkspaceUsers[i].ViewPrivatePreference.Equals("Y") ? UserDeclarationType.AcceptAll : UserDeclarationType.TrackDeclarations;
                        }
                        else
                        {
                            workspaceUser.UserDetails.Declaration = UserDeclarationType.Normal;
                        }

                        // Mark the instance as returned from server
                        workspaceUser.online();

                        // Register this instance to the respective workspace
                        workspaceUser.register(absworkspace.Id.WorkspaceId);

                        // Add the current workspace to array
                        workspaceUsersArr[i] = workspaceUser;
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // The server's message, code and subcode become one exception, whose ErrorCode
                // comes from ConvertWSBErrorCode applied to the code and subcode pair.
                WSBCommunicationException wsbEx = new WSBCommunicationException(response.failureResponse.m_status.message);
                sWSBErrorCode = response.failureResponse.m_status.code;
                sWSBSubCode = response.failureResponse.m_status.subcode;
                wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(sWSBErrorCode, sWSBSubCode);
                // The exception is handed to the shared handler rather than thrown here. If the
                // handler returns, the method continues and returns null.
                ILCException.HandleException(wsbEx);
            }
            return workspaceUsersArr;
        }

        #region Working Sets

        /// <summary>
        /// Gets list of working sets for the given user and the working set type.
        /// </summary>
        /// <param name="user">User for whom we need to get the working sets.</param>
        /// <param name="workingSetType">Type of working sets.</param>
        /// <returns>Array of working sets for this user.</returns>
        public AbstractWorkingSet[] GetWorkingSets(IUser user, WorkingSetType workingSetType)
        {
            // Fetches working sets of the requested type with a single send attempt and converts
            // each server record into an ArcWorkingSet. Communication errors whose code starts
            // with "IL_3_44_" give null, and other exceptions are rethrown. Otherwise the result
            // is an array, which is empty when the reply carries no sets or a failure.
            List<ArcWorkingSet> arcWorkingSetsArr;
            string sWSBErrorCode = string.Empty;
            string sWSBSubCode = string.Empty;

            ILCLogging.HandleLogging("Entering Method - ArcCommunicator.GetWorkingSets", LogMessageType.Log, LogMessagePriority.Medium);
            arcWorkingSetsArr = new List<ArcWorkingSet>();
            WorkingSetsRequest workingSetsrequest = new WorkingSetsRequest();
            
            // A fresh local RequestProperty is used here, so this call neither reads nor changes
            // the shared requestPro field that GetWorkspaceUsers reuses. The working-set type is
            // applied by GetWorkingSetsRequest.
            RequestProperty requestPro = new RequestProperty();
            workingSetsrequest.GetWorkingSetsRequest(requestPro, workingSetType);
            WorkingSetsResponse response = null;
            // MaxRetryCount lives on the shared m_communicator, so the old value is saved and
            // restored on success and on both catch paths. Skipping a restore would leave later
            // calls of this class limited to one attempt.
            int oldRetryCount = m_communicator.MaxRetryCount;
            try
            {
                //Getting working sets should be done in single try with timeout
                m_communicator.MaxRetryCount = 1;
                // Invoke's result is cast with as, so a reply of another type becomes null and the
                // method ends up returning an empty array.
                response = m_communicator.Invoke(workingSetsrequest) as WorkingSetsResponse;
                m_communicator.MaxRetryCount = oldRetryCount;
            }
            catch (WebServiceCommunicationException wse)
            {
                ILCException.HandleException(wse, LogMessageType.Error);

                m_communicator.MaxRetryCount = oldRetryCount;
                // Codes with the "IL_3_44_" prefix are logged as errors and turn into a null
                // result. A null ErrorCode or any other code is rethrown after logging.
                if (wse.ErrorCode != null && wse.ErrorCode.StartsWith("IL_3_44_"))
                    return null;
                else
                {
                    throw wse;
                }
            }
            catch (Exception ex)
            {
                // Other exceptions only get the retry count restored and are rethrown without
                // being logged here.
                m_communicator.MaxRetryCount = oldRetryCount;
                throw ex;
            }

            // As in GetWorkspaceUsers, a reply with neither a working-set array nor a failure
            // block falls through both branches and yields an empty array.
            if (response != null && response.m_WorkingSetsResponse != null && response.m_WorkingSetsResponse.workingSets != null)
            {
                if (response.m_WorkingSetsResponse.workingSets.Length > 0)
                {
                    for (int i = 0; i < response.m_WorkingSetsResponse.workingSets.Length; i++)
                    {
                        ArcWorkingSet arcWorkingSet = new ArcWorkingSet();
                        // Description, Id and Name are converted with ToString, so each must be
                        // present in every returned record.
                        arcWorkingSet.Description = response.m_WorkingSetsResponse.workingSets[i].Description.ToString();
                        arcWorkingSet.WorkingSetId = response.m_WorkingSetsResponse.workingSets[i].Id.ToString();
                        arcWorkingSet.Name = response.m_WorkingSetsResponse.workingSets[i].Name.ToString();                   
                        // The server type string is matched exactly against four values, with
                        // GRANTEETYPE_WORKSPACE mapping to Workspace. An unmatched string leaves
                        // workingSetType at the value a new ArcWorkingSet starts with.
                        if (response.m_WorkingSetsResponse.workingSets[i].WorkingSetType.ToString() == GRANTEETYPE_WORKSPACE)
                        {
                            arcWorkingSet.workingSetType = WorkingSetType.Workspace;
                        }
                        else if (response.m_WorkingSetsResponse.workingSets[i].WorkingSetType.ToString() == "GROUP")
                        {
                            arcWorkingSet.workingSetType = WorkingSetType.Group;
                        }
                        else if (response.m_WorkingSetsResponse.workingSets[i].WorkingSetType.ToString() == "USER")
                        {
                            arcWorkingSet.workingSetType = WorkingSetType.User;
                        }
                        else if (response.m_WorkingSetsResponse.workingSets[i].WorkingSetType.ToString() == "DOCUMENT")
                        {
                            arcWorkingSet.workingSetType = WorkingSetType.Document;
                        }                      

                        // Every record is added whatever its type string, so the result count
                        // equals the server count.
                        arcWorkingSetsArr.Add(arcWorkingSet);
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // Failures are reported through the shared handler, as in GetWorkspaceUsers. If
                // the handler returns, the still-empty list becomes an empty array.
                WSBCommunicationException wbsEx = new WSBCommunicationException(response.failureResponse.m_status.message);
                sWSBErrorCode = response.failureResponse.m_status.code;
                sWSBSubCode = response.failureResponse.m_status.subcode;
                wbsEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(sWSBErrorCode, sWSBSubCode);
                ILCException.HandleException(wbsEx);
            }
            // The list is created near the top, so every path that reaches here returns an array,
            // empty when nothing was converted.
            if (arcWorkingSetsArr != null)
            {
                return arcWorkingSetsArr.ToArray();
            }
            return null;
        }


        #endregion Working Sets

        #region Group Management

        /// <summary>
        /// Maps the client role enum to the server's role string. For example, UserManagerLtd gives
        /// "MANAGER_LTD" and ReviewerPlus gives "REVIEWER_PLUS". Any enum value without a case
        /// falls back to the same string as UserReviewer.
        /// </summary>
        public static string GetWorkspaceUserRole(WorkspaceUserRoleType roleType)
        {
            string result = "REVIEWER";
            switch (roleType)
            {
                case WorkspaceUserRoleType.UserReviewer:
                    result = "REVIEWER";
                    break;
                case WorkspaceUserRoleType.UserPreviewer:
                    result = "PREVIEWER";
                    break;
                case WorkspaceUserRoleType.UserPublisher:
                    result = "PUBLISHER";
                    break;
                case WorkspaceUserRoleType.UserManagerLtd:
                    result = "MANAGER_LTD";
                    break;
                case WorkspaceUserRoleType.UserManager:
                    result = "MANAGER";
                    break;
                case WorkspaceUserRoleType.ReviewerPlus:
                    result = "REVIEWER_PLUS";
                    break;
                case WorkspaceUserRoleType.PublisherPlus:
                    result = "PUBLISHER_PLUS";
                    break;
                case WorkspaceUserRoleType.HiddenManagerPlus:
                    result = "HIDDEN_MANAGER_PLUS";
                    break;
                case WorkspaceUserRoleType.ManagerPlus:
                    result = "MANAGER_PLUS";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps the client group type to the server's string. Buyer gives "BUYER" and Collaboration
        /// gives "COLLABORATION"; None or any unlisted value gives the GRANTEETYPE_WORKSPACE
        /// constant.
        /// </summary>
        private static string GetWorkspaceGroupType(WorkspaceUserGroupType groupType)
        {
            string result = GRANTEETYPE_WORKSPACE;
            switch (groupType)
            {
                case WorkspaceUserGroupType.Buyer:
                    result = "BUYER";
                    break;
                case WorkspaceUserGroupType.Collaboration:
                    result = "COLLABORATION";
                    break;
                case WorkspaceUserGroupType.None:
                    result = GRANTEETYPE_WORKSPACE;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Validate whether the user to be created already exists in the workspace
        /// </summary>
        /// <param name="workspaceUserList"></param>
        /// <param name="emailAddress"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        private AbstractWorkspaceUser IsUserAvailableInWorkspace(Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser[] workspaceUserList, string emailAddress = "",
                                                                string userId = "")
        {
            // Returns the first user whose email matches case-insensitively or whose CurrentId
            // equals userId exactly. An empty argument disables its test, so with both arguments
            // empty the result is always null. Null list entries are skipped, and within one entry
            // the email test runs before the ID test.
            AbstractWorkspaceUser absworkspaceUser = null;

            if (workspaceUserList != null && workspaceUserList.Length > 0)
            {
                foreach (AbstractWorkspaceUser iteratorWorkspaceUser in workspaceUserList)
                {
                    if (iteratorWorkspaceUser != null)
                    {
                        if (!string.IsNullOrEmpty(emailAddress) && string.Compare(iteratorWorkspaceUser.UserDetails.EmailId, emailAddress, true) == 0)
                        {
                            absworkspaceUser = iteratorWorkspaceUser;
                            break;
                        }
                        // The ID test compares against CurrentId, which GetWorkspaceUsers sets
                        // from the server record Id, using case-sensitive ordinal equality.
                        if (!string.IsNullOrEmpty(userId) && iteratorWorkspaceUser.CurrentId == userId)
                        {
                            absworkspaceUser = iteratorWorkspaceUser;
                            break;
                        }
                    }
                }
            }           
            return absworkspaceUser;
        }

        /// <summary>
        /// Validate whether the group to be created already exists in the workspace
        /// </summary>
        /// <param name="serverReport"></param>
        /// <param name="groupName"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        private string IsGroupAvailableInWorkspace(ServerReport serverReport, string groupName = "", string groupId = "")
        {
            // Returns the key of the first group whose name matches case-insensitively or whose
            // key equals groupId. An empty string means no match, a null report or an empty group
            // collection. WorkspaceGroups is read with the key as group ID and the value as group
            // name.
            string result = string.Empty;
            if (serverReport != null)
            {
                if (serverReport.WorkspaceGroups != null && serverReport.WorkspaceGroups.Count > 0)
                {
                    foreach (KeyValuePair<string, string> iterator in serverReport.WorkspaceGroups)
                    {
                        // Names are compared case-insensitively against the values, so "Finance"
                        // matches a stored "FINANCE"; the first match in enumeration order wins.
                        if (!string.IsNullOrEmpty(groupName) && string.Compare(iterator.Value, groupName, true) == 0)
                        {
                            result = iterator.Key;
                            break;
                        }
                        // For an ID lookup the returned key equals groupId itself, so callers use
                        // the result only to test for emptiness.
                        if (!string.IsNullOrEmpty(groupId) && iterator.Key == groupId)
                        {
                            result = iterator.Key;
                            break;
                        }

                    }
                }
                
                
            }
            return result;
        }

        /// <summary>
        /// Retrieves group object
        /// </summary>
        /// <param name="groupsInWorkspace"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        private WorkspaceUserGroup GetWorkspaceUserGroup(Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup[] groupsInWorkspace, string groupId)
        {
            // Finds the group whose CurrentID equals groupId, skipping null entries. Returns null
            // if none matches or the array is null or empty.
            WorkspaceUserGroup workspaceGroup = null;

            if (groupsInWorkspace != null && groupsInWorkspace.Length > 0)
            {
                foreach (AbstractUserGroup iteratorWorkspaceUserGroup in groupsInWorkspace)
                {
                    if (iteratorWorkspaceUserGroup != null)
                    {
                        if (iteratorWorkspaceUserGroup.CurrentID == groupId)
                        {
                            // Each element comes from a WorkspaceUserGroup array, so casting it
                            // back from AbstractUserGroup succeeds.
                            workspaceGroup = (Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup)iteratorWorkspaceUserGroup;
                            break;
                        }
                    }
                }
            }
            return (Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup)workspaceGroup;
        }

        /// <summary>
        /// Retrieves matching user object from workspace list
        /// </summary>
        /// <param name="usersInWorkspace"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        private AbstractWorkspaceUser GetWorkspaceUser(Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser[] usersInWorkspace, string userId)
        {
            // Runs the same search as the ID branch of IsUserAvailableInWorkspace, but without the
            // empty-argument guard. A null or empty userId can therefore match an entry whose
            // CurrentId is equally null or empty.
            AbstractWorkspaceUser workspaceUser = null;

            if (usersInWorkspace != null && usersInWorkspace.Length > 0)
            {
                foreach (AbstractWorkspaceUser iteratorWorkspaceUser in usersInWorkspace)
                {
                    if (iteratorWorkspaceUser != null)
                    {
                        if (iteratorWorkspaceUser.CurrentId == userId)
                        {
                            workspaceUser = iteratorWorkspaceUser;
                            break;
                        }
                    }
                }
            }
            return workspaceUser;
        }

        /// <summary>
        /// Validates whether correct user is found in group
        /// </summary>
        /// <param name="groupMembersList"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        private bool IsMatchingGroupMemberFound(List<GroupMembers> groupMembersList, string userId)
        {
            // True when any non-null member's User has a CurrentId equal to userId; a null or
            // empty list gives false. Each non-null member is expected to carry a User.
            bool isFound = false;

            if (groupMembersList != null && groupMembersList.Count > 0)
            {
                foreach (GroupMembers iterator in groupMembersList)
                {
                    if (iterator != null && iterator.User.CurrentId == userId)
                    {
                        isFound = true;
                        break;
                    }
                }
            }
            return isFound;
        }

        /// <summary>
        /// Validate whether the command for group creation, group update or group deletion were successful on server
        /// </summary>
        /// <param name="syncCreateGroupCmds"></param>
        /// <param name="syncUpdateGroupCmds"></param>
        /// <param name="syncDeleteGroupCmds"></param>
        private void ValidateGroupCommandsOnFailure(List<SyncCreateGroupCommand> syncCreateGroupCmds, List<SyncUpdateGroupCommand> syncUpdateGroupCmds, List<SyncDeleteGroupCommand> syncDeleteGroupCmds,
                                                out Dictionary<SyncCreateGroupCommand, string> dictRetCreateGroups,
                                                out Dictionary<SyncUpdateGroupCommand, bool> dictRetUpdateGroups,
                                                out Dictionary<SyncDeleteGroupCommand, bool> dictRetDeleteGroups)
        {
            // The three out dictionaries are created before the try block, so callers always get
            // non-null dictionaries even when validation stops early. A command missing from its
            // dictionary means its outcome could not be determined.
            dictRetCreateGroups = new Dictionary<SyncCreateGroupCommand, string>();
            dictRetUpdateGroups = new Dictionary<SyncUpdateGroupCommand, bool>();
            dictRetDeleteGroups = new Dictionary<SyncDeleteGroupCommand, bool>();
            // Any exception is swallowed by the empty catch below, including the ArgumentException
            // from adding the same command object twice. Whatever entries were added before it
            // stay in the dictionaries.
            try
            {
                //check if workspace group creations / group deletions were successful
                if ((syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0) ||
                     (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0))
                {
                    string workspaceId = "";
                    // The workspace is taken from the first create command, or else from the first
                    // delete command, so all create and delete commands are treated as targeting
                    // that one workspace.
                    if (syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0)
                    {
                        workspaceId = syncCreateGroupCmds[0].Group.Workspace.getWorkSpaceID();
                    }
                    else if (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0)
                    {
                        workspaceId = syncDeleteGroupCmds[0].Group.Workspace.getWorkSpaceID();
                    }

                    // One server fetch serves both the create and the delete checks. If it returns
                    // null or reports either error code, no create or delete entries are produced.
                    ServerReport serverReport = GetGroupsInWorkspace(workspaceId);
                    if (serverReport != null && string.IsNullOrEmpty(serverReport.ErrorCode) && string.IsNullOrEmpty(serverReport.WsbErrorCode))
                    {
                        if (syncCreateGroupCmds != null && syncCreateGroupCmds.Count > 0)
                        {
                            foreach (SyncCreateGroupCommand iterator in syncCreateGroupCmds)
                            {
                                if (iterator != null && !string.IsNullOrEmpty(iterator.Group.GroupDetails.GroupName))
                                {
                                    // A create counts as applied when a group with the same name,
                                    // ignoring case, now exists; the value is that group's server
                                    // ID, or an empty string when none is found. Commands with an
                                    // empty group name get no entry.
                                    string groupId = IsGroupAvailableInWorkspace(serverReport, iterator.Group.GroupDetails.GroupName);
                                    dictRetCreateGroups.Add(iterator, groupId);
                                }
                            }
                        }

                        if (syncDeleteGroupCmds != null && syncDeleteGroupCmds.Count > 0)
                        {
                            foreach (SyncDeleteGroupCommand iterator in syncDeleteGroupCmds)
                            {
                                if (iterator != null && !string.IsNullOrEmpty(iterator.Group.CurrentID))
                                {
                                    // A delete is judged by whether its CurrentID still appears in
                                    // the report, giving false while it does. Commands without a
                                    // CurrentID get no entry.
                                    if (string.IsNullOrEmpty(IsGroupAvailableInWorkspace(serverReport, "", iterator.Group.CurrentID)))
                                    {
                                        // Group not found so considering deletion as successful
                                        dictRetDeleteGroups.Add(iterator, true);
                                    }
                                    else
                                    {
                                        dictRetDeleteGroups.Add(iterator, false);
                                    }
                                }
                            }
                        }
                    }
                }

                //check for group update status
                if (syncUpdateGroupCmds != null && syncUpdateGroupCmds.Count > 0)
                {
                    //fetch workspace group list from server
                    Lanvivio.Platform.ObjectImpl.AbstractWorkspace absworkspace = syncUpdateGroupCmds[0].Group.Workspace;
                    if (absworkspace != null)
                    {
                        // Update checks use a separate fetch through GetGroupsWorkspace, which
                        // yields group objects with details and members rather than the ID-to-name
                        // report used above. When the workspace is null, or the fetch returns null
                        // or no groups, no update entries are added.
                        Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup[] arrWorkspaceUsers = GetGroupsWorkspace(absworkspace, true);
                        if (arrWorkspaceUsers != null && arrWorkspaceUsers.Length > 0)
                        {
                            foreach (SyncUpdateGroupCommand iterator in syncUpdateGroupCmds)
                            {
                                if (iterator != null)
                                {
                                    //check whether group having the same ID can be fetched from server
                                    WorkspaceUserGroup groupInWorkspace = GetWorkspaceUserGroup(arrWorkspaceUsers, iterator.Group.CurrentID);
                                    // A group missing from the server maps to false; a found group
                                    // maps to true only if every comparison below agrees.
                                    if (groupInWorkspace != null)
                                    {
                                        // All detail checks run rather than stopping at the first
                                        // mismatch; only the member loop breaks early.
                                        bool isUpdateSuccessful = true;

                                        //compare group details
                                        if (string.Compare(groupInWorkspace.GroupDetails.GroupName, iterator.Group.GroupDetails.GroupName, true) != 0)
                                        {
                                            isUpdateSuccessful = false;
                                        }

                                        //optional match attributes
                                        //newly created group may not be having any group note so it is possibe that NULL comparison will fail
                                        if (string.Compare(groupInWorkspace.GroupDetails.GroupNote, iterator.Group.GroupDetails.GroupNote, true) != 0)
                                        {
                                            isUpdateSuccessful = false;
                                        }

                                        //newly created group may not be having any default folder type and default folder path so it is possibe that equality comparison will fail
                                        if (groupInWorkspace.GroupDetails.DefaultFolderType != iterator.Group.GroupDetails.DefaultFolderType)
                                        {
                                            isUpdateSuccessful = false;
                                        }

                                        // Name, note and folder path are compared
                                        // case-insensitively, so "Legal" and "legal" match, while
                                        // null on one side and "" on the other count as a
                                        // mismatch.
                                        if (string.Compare(groupInWorkspace.GroupDetails.DefaultFolderPath, iterator.Group.GroupDetails.DefaultFolderPath, true) != 0)
                                        {
                                            isUpdateSuccessful = false;
                                        }

                                        // Group type and FtsEnabled are compared by value with no
                                        // normalisation.
                                        if (groupInWorkspace.GroupDetails.GroupType != iterator.Group.GroupDetails.GroupType)
                                        {
                                            isUpdateSuccessful = false;
                                        }

                                        if (groupInWorkspace.FtsEnabled != iterator.Group.FtsEnabled)
                                        {
                                            isUpdateSuccessful = false;
                                        }

                                        //compare group members
                                        List<GroupMembers> existingGroupMembers = groupInWorkspace.getMembers();
                                        List<GroupMembers> syncGroupMembers = iterator.Group.getMembers();

                                        // The member check runs in one direction only. Every
                                        // non-deleted member of the synced group must exist on the
                                        // server, but extra server members do not fail it, and
                                        // members marked deleted are not checked for absence.
                                        if (syncGroupMembers != null && syncGroupMembers.Count > 0)
                                        {
                                            foreach (GroupMembers syncMember in syncGroupMembers)
                                            {
                                                if (syncMember != null)
                                                {
                                                    if (syncMember.Status != ChangeStatus.deleted)
                                                    {
                                                        // Members are matched by their User's CurrentId. One
                                                        // missing member marks the update as failed and ends
                                                        // the loop.
                                                        if (!IsMatchingGroupMemberFound(existingGroupMembers, syncMember.User.CurrentId))
                                                        {
                                                            isUpdateSuccessful = false;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        dictRetUpdateGroups.Add(iterator, isUpdateSuccessful);
                                    }
                                    else
                                    {
                                        dictRetUpdateGroups.Add(iterator, false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Validate whether the command for user creation, user update or user deletion were successful on server
        /// </summary>
        /// <param name="syncCreateUserCmds"></param>
        /// <param name="syncUpdateUserCmds"></param>
        /// <param name="syncDeleteUserCmds"></param>
        private void ValidateUserCommandsOnFailure(List<SyncCreateUserCommand> syncCreateUserCmds, List<SyncUpdateUserCommand> syncUpdateUserCmds, List<SyncDeleteUserCommand> syncDeleteUserCmds,
                                                out Dictionary<SyncCreateUserCommand, AbstractWorkspaceUser> dictRetCreateUsers,
                                                out Dictionary<SyncUpdateUserCommand, bool> dictRetUpdateUsers,
                                                out Dictionary<SyncDeleteUserCommand, bool> dictRetDeleteUsers)
        {
            // As in the group version, the dictionaries exist before the try. Any exception, such
            // as a duplicate command key, is swallowed by the empty catch, keeping the entries
            // added so far.
            dictRetCreateUsers = new Dictionary<SyncCreateUserCommand, AbstractWorkspaceUser>();
            dictRetDeleteUsers = new Dictionary<SyncDeleteUserCommand, bool>();
            dictRetUpdateUsers = new Dictionary<SyncUpdateUserCommand, bool>();
            try
            {
                // When all three lists are null or empty, nothing is fetched and all three
                // dictionaries come back empty.
                if ((syncCreateUserCmds != null && syncCreateUserCmds.Count > 0) ||
                    (syncDeleteUserCmds != null && syncDeleteUserCmds.Count > 0) ||
                    (syncUpdateUserCmds != null && syncUpdateUserCmds.Count > 0))
                {
                    //fetch workspace users list from server
                    AbstractWorkspace absworkspace = null;
                    // The workspace comes from the first create command, else the first delete,
                    // else the first update. A single user fetch is then used for all three lists.
                    if (syncCreateUserCmds != null && syncCreateUserCmds.Count > 0)
                    {
                        absworkspace = syncCreateUserCmds[0].User.Workspace;
                    }
                    else if (syncDeleteUserCmds != null && syncDeleteUserCmds.Count > 0)
                    {
                        absworkspace = syncDeleteUserCmds[0].User.Workspace;
                    }
                    else if (syncUpdateUserCmds != null && syncUpdateUserCmds.Count > 0)
                    {
                        absworkspace = syncUpdateUserCmds[0].User.Workspace;
                    }
                    
                    // GetWorkspaceUsers returns null when the workspace has no users or the fetch
                    // fails. Creates then map to null, while deletes and updates get no entry,
                    // since their outcome cannot be confirmed.
                    Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser[] arrWorkspaceUsers = this.GetWorkspaceUsers(absworkspace);

                    if (syncCreateUserCmds != null && syncCreateUserCmds.Count > 0)
                    {
                        foreach (SyncCreateUserCommand iterator in syncCreateUserCmds)
                        {
                            if (iterator != null)
                            {
                                // Creates are matched by email only, ignoring case. An empty email
                                // or no match stores null, and a match stores the server's user
                                // object with its server IDs.
                                AbstractWorkspaceUser workspaceUser = IsUserAvailableInWorkspace(arrWorkspaceUsers, iterator.User.UserDetails.EmailId);
                                dictRetCreateUsers.Add(iterator, workspaceUser);
                            }
                        }
                    }

                    // Deletes are judged only when the user list came back: true when no user with
                    // that CurrentId remains, false when one does.
                    if (arrWorkspaceUsers != null && syncDeleteUserCmds != null && syncDeleteUserCmds.Count > 0)
                    {
                        foreach (SyncDeleteUserCommand iterator in syncDeleteUserCmds)
                        {
                            if (iterator != null)
                            {
                                if (IsUserAvailableInWorkspace(arrWorkspaceUsers, "", iterator.User.CurrentId) == null)
                                {
                                    //did not find the user
                                    dictRetDeleteUsers.Add(iterator, true);
                                }
                                else
                                {
                                    dictRetDeleteUsers.Add(iterator, false);
                                }
                            }
                        }
                    }

                    if (syncUpdateUserCmds != null && syncUpdateUserCmds.Count > 0)
                    {
                        foreach (SyncUpdateUserCommand iterator in syncUpdateUserCmds)
                        {
                            if (iterator != null)
                            {
                                //check whether there is a user having the same ID on the server after receiving a positive update response from server
                                AbstractWorkspaceUser workspaceUser = GetWorkspaceUser(arrWorkspaceUsers, iterator.User.CurrentId);
                                // GetWorkspaceUser returns null for a null user list or an unknown
                                // ID, and such commands get no entry.
                                if (workspaceUser != null)
                                {
                                    // Only KeyContact, IsPlaceHolderUser and Role are compared, so
                                    // differences in names, addresses or other details do not
                                    // change the result. For example, a command setting Role to
                                    // manager against a server user still at publisher yields
                                    // false.
                                    bool isUpdateSuccessful = true;

                                    //compare user details
                                    if (workspaceUser.UserDetails.KeyContact != iterator.User.UserDetails.KeyContact)
                                    {
                                        isUpdateSuccessful = false;
                                    }

                                    if (workspaceUser.UserDetails.IsPlaceHolderUser != iterator.User.UserDetails.IsPlaceHolderUser)
                                    {
                                        isUpdateSuccessful = false;
                                    }

                                    if (workspaceUser.UserDetails.Role != iterator.User.UserDetails.Role)
                                    {
                                        isUpdateSuccessful = false;
                                    }

                                    // Only users found on the server get an entry, either true or
                                    // false.
                                    dictRetUpdateUsers.Add(iterator, isUpdateSuccessful);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// User Group Management
        /// </summary>
        /// <param name="syncCreateGroupCmds"></param>
        /// <param name="syncUpdateGroupCmds"></param>
        /// <param name="syncDeleteGroupCmds"></param>
        /// <param name="context"></param>
        public void GroupsManagement(List<SyncCreateGroupCommand> syncCreateGroupCmds, List<SyncUpdateGroupCommand> syncUpdateGroupCmds, List<SyncDeleteGroupCommand> syncDeleteGroupCmds, Context context)
        {
            // Binds the given context when one is supplied, then runs the three-list
            // GroupsManagement overload. With a null context, the overload runs without binding.
            if (context != null)
            {
                context.bind();
            }

            GroupsManagement(syncCreateGroupCmds, syncUpdateGroupCmds, syncDeleteGroupCmds);
        }

        #endregion Group Management

    }
}
