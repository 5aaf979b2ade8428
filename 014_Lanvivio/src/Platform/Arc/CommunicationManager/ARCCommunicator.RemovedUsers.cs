/*
 * Fetches user lists for one workspace from the WSB service and turns each returned record into an
 * ArcWorkspaceUser: users who deleted themselves, users removed from the workspace, or the users
 * matching one email id. Each method follows the same path. It points the shared requestPro field
 * at the workspace, builds and sends a request through m_communicator, and casts the reply with
 * "as". It then maps every user record field by field, calling online() and register() on each new
 * object, or passes a failure status to ILCException.HandleException. Because requestPro is an
 * instance field overwritten on each call, calls that overlap on one communicator share and change
 * the same WorkspaceId.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Summary description for ARCCommunicator.
    /// This class service all the business layer communication
    /// using Adjacency WSB.
    /// Base client class.
    /// Has the utility methods and Facades for performing
    /// communication
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Gets the selfdeleted users if Any.
        /// </summary>
        /// <param name="absworkspace">AbstractWorkspace object</param>
        /// <returns>AbstractWorkspaceUser[]</returns>
        public AbstractWorkspaceUser[] GetSelfDeletedUsers(AbstractWorkspace absworkspace)
        {
            // Checks the workspace argument before anything reads it. The label passed here is the
            // text the validator receives for this method.
            CommonUtilities.ValidateParameter("GetWorkspaceUsers", absworkspace);

            // requestPro is created once and then reused by every method in this class; only its
            // WorkspaceId is changed below.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // The workspace id is kept as a string and parsed here. Int64.Parse throws
            // FormatException or OverflowException if it is not a whole number in the Int64 range,
            // so the request is never sent in that case.
            requestPro.WorkspaceId = Int64.Parse(absworkspace.getWorkSpaceID());
            GetWorkspaceUsersRequest WUsers = new GetWorkspaceUsersRequest();
            // Marks the request so the service includes self-deleted users. The flag is set before
            // the request is filled from requestPro and sent.
            WUsers.ReturnSelfDeletedUsers = true;
            WUsers.getWorkspaceUsers(requestPro);
            // The "as" cast gives null if Invoke returns null or a reply of another type. Then
            // neither branch below runs and the method returns null without raising anything.
            WorkspaceUsersResponse WorksapceUserResponse = m_communicator.Invoke(WUsers) as WorkspaceUsersResponse;
            // Stays null unless the reply holds at least one user. Callers therefore get null, not
            // an empty array, for "no users", for a missing reply, and after a handled failure.
            ArcWorkspaceUser[] workspaceUserArray = null;

            string strErrorCode = string.Empty;
            string strSubCode = string.Empty;

            //Congifure the archived workspace
            if (WorksapceUserResponse != null &&
                WorksapceUserResponse.getWorkspaceUsersResponse != null &&
                 WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers != null)
            {
                // An empty WorkspaceUsers array passes the null checks above but skips this block,
                // leaving the result null.
                if (WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers.Length > 0)
                {
                    int Counter;
                    int userCount = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers.Length;
                    // The output array has the same length and order as the reply, so index
                    // Counter in the reply fills slot Counter here.
                    workspaceUserArray = new ArcWorkspaceUser[userCount];

                    for (Counter = 0; Counter < userCount; Counter++)
                    {
                        // Each user object is bound to the workspace passed in, not to anything
                        // read from the reply.
                        ArcWorkspaceUser workspaceUser = new ArcWorkspaceUser(absworkspace);

                        workspaceUser.CurrentId = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].Id.ToString();
                        workspaceUser.UserID = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].UserId.ToString();
                        workspaceUser.Version = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].Version;

                        workspaceUser.UserDetails.EmailId = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].EmailId;
                        workspaceUser.UserDetails.FirstName = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstName;
                        workspaceUser.UserDetails.LastName = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastName;
                        // UserFields may already exist on a new object, so it is created only when
                        // missing and the two sort entries are appended to whatever it holds.
                        if (workspaceUser.UserDetails.UserFields == null)
                        {
                            workspaceUser.UserDetails.UserFields = new System.Collections.Generic.List<UserField>();
                        }
                        // these lines prepared for sorting,which uses user fields for sorting.
                        workspaceUser.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.String, WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstNameSort != WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstName ? WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstNameSort : ""));
                        // Like the first-name entry above, the sort value is kept only when it
                        // differs from the plain name, otherwise an empty string is stored. For
                        // example, LastName "Åberg" with LastNameSort "Aberg" stores "Aberg",
                        // while "Smith"/"Smith" stores "". A null sort value next to a non-null
                        // name also differs, so null is stored.
                        workspaceUser.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.String, WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastNameSort != WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastName ? WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastNameSort : ""));
                        // The flags arrive as text: exactly "T" gives true and any other value
                        // gives false.
                        workspaceUser.UserDetails.IsPlaceHolderUser = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].IsPlaceholderUser.Equals("T") ? true : false;
                        workspaceUser.UserDetails.KeyContact = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].KeyContact.Equals("T") ? true : false;
                        workspaceUser.UserDetails.Organization = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].Organization;
                        workspaceUser.UserDetails.Phone = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].OfficePhone;
                        // The role comes in as an English role name and is turned into the
                        // workspace role by RoleHelper.
                        workspaceUser.UserDetails.Role = RoleHelper.GetWorkspaceUserRoleFromEngString(WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].RoleType);
                        // Dates are copied only when present, so a missing LastAccessedOn or
                        // CreatedOn leaves whatever value the new user details already had.
                        if (WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastAccessedOn != null)
                        {
                            workspaceUser.UserDetails.LastAccessDate = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastAccessedOn.GetAsDateTime();
                        }

                        if (WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].CreatedOn != null)
                        {
                            workspaceUser.UserDetails.CreatedDate = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].CreatedOn.GetAsDateTime();
                        }

                        // The comparison is exact and case-sensitive. Only "ACTIVE" maps to
                        // Active; anything else, including "active" or null, maps to Deleted.
                        workspaceUser.UserDetails.Status = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].Status == "ACTIVE" ? UserStatusType.Active : UserStatusType.Deleted;

                        // online() and then register() with the workspace id run on every mapped
                        // user before it is stored, in the same order in all three methods.
                        workspaceUser.online();
                        workspaceUser.register(absworkspace.Id.WorkspaceId);

                        // Every slot is filled, because the loop runs over the full reply length
                        // and assigns one new object per index.
                        workspaceUserArray[Counter] = workspaceUser;
                    }
                }
            }
            else if (WorksapceUserResponse != null &&
                     WorksapceUserResponse.failureResponse != null)
            {
                // The failure branch runs only when no user list came back and a failureResponse
                // is present. A reply carrying both a user list and a failure takes the success
                // branch above.
                WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(WorksapceUserResponse.failureResponse.m_status.message);

                strErrorCode = WorksapceUserResponse.failureResponse.m_status.code;
                strSubCode = WorksapceUserResponse.failureResponse.m_status.subcode;
                // The service's code and subcode are combined into one error code for the WSB
                // destination. For example, a code with an empty subcode is still passed as a
                // pair.
                wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strSubCode, ErrorCodeDestination.WSB);

                // Whatever HandleException does with the exception decides what the caller sees.
                // If it returns, execution falls through and the method returns null.
                ILCException.HandleException(wsbCommunicationException);
            }

            // The result is null or a fully populated array the same length as the reply.
            return workspaceUserArray;
        }

        /// <summary>
        /// Gets removed from workspace
        /// </summary>
        /// <param name="absworkspace">AbstractWorkspace object</param>
        /// <returns>List of absworkspaceuser</returns>
        public AbstractWorkspaceUser[] GetRemovedUsersFromWorkspace(AbstractWorkspace absworkspace)
        {
            // Validates the workspace argument under this method's name before its id is read.
            CommonUtilities.ValidateParameter("GetRemovedUsersFromWorkspace", absworkspace);

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // Overwrites the shared request property with this workspace's id; the same parse
            // rules and exceptions apply as in the other methods.
            requestPro.WorkspaceId = Int64.Parse(absworkspace.getWorkSpaceID());
            GetRemovedWorkspaceUsersRequest WUsers = new GetRemovedWorkspaceUsersRequest();

            // This request type has its own builder method and no extra flags; the workspace id on
            // requestPro is its only input shown here.
            WUsers.getRemovedWorkspaceUsersRequest(requestPro);
            // The reply type differs from the other two methods, and its user list sits under
            // m_RemovedWorkspaceUsersResponse. A null or mismatched reply again leads to a null
            // return.
            GetRemovedWorkspaceUsersResponse WorksapceUserResponse = m_communicator.Invoke(WUsers) as GetRemovedWorkspaceUsersResponse;
            ArcWorkspaceUser[] workspaceUserArray = null;

            string strErrorCode = string.Empty;
            string strSubCode = string.Empty;

            //Congifure the archived workspace
            if (WorksapceUserResponse != null &&
                WorksapceUserResponse.m_RemovedWorkspaceUsersResponse != null &&
                 WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers != null)
            {
                // No users in the reply leaves workspaceUserArray null, as in GetSelfDeletedUsers.
                if (WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers.Length > 0)
                {
                    int Counter;
                    int userCount = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers.Length;
                    // One slot per returned record, in reply order.
                    workspaceUserArray = new ArcWorkspaceUser[userCount];

                    for (Counter = 0; Counter < userCount; Counter++)
                    {
                        // A fresh object per record, bound to the requested workspace.
                        ArcWorkspaceUser workspaceUser = new ArcWorkspaceUser(absworkspace);

                        workspaceUser.CurrentId = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Id.ToString();
                        workspaceUser.UserID = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].UserId.ToString();
                        workspaceUser.Version = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Version;

                        workspaceUser.UserDetails.EmailId = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].EmailId;
                        workspaceUser.UserDetails.FirstName = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstName;
                        workspaceUser.UserDetails.LastName = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastName;
                        if (workspaceUser.UserDetails.UserFields == null)
                        {
                            workspaceUser.UserDetails.UserFields = new System.Collections.Generic.List<UserField>();
                        }
                        // these lines prepared for sorting,which uses user fields for sorting.
                        workspaceUser.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.String, WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstNameSort != WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstName ? WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstNameSort : ""));
                        // The sort entries follow the same rule as in GetSelfDeletedUsers: the
                        // sort form is kept only when it differs from the displayed name,
                        // otherwise "".
                        workspaceUser.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.String, WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastNameSort != WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastName ? WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastNameSort : ""));
                        workspaceUser.UserDetails.IsPlaceHolderUser = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].IsPlaceholderUser.Equals("T") ? true : false;
                        workspaceUser.UserDetails.KeyContact = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].KeyContact.Equals("T") ? true : false;
                        workspaceUser.UserDetails.Organization = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Organization;
                        workspaceUser.UserDetails.Phone = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].OfficePhone;
                        workspaceUser.UserDetails.Role = RoleHelper.GetWorkspaceUserRoleFromEngString(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].RoleType);
                        if (WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastAccessedOn != null)
                        {
                            workspaceUser.UserDetails.LastAccessDate = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastAccessedOn.GetAsDateTime();
                        }

                        if (WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].CreatedOn != null)
                        {
                            workspaceUser.UserDetails.CreatedDate = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].CreatedOn.GetAsDateTime();
                        }

                        // This method maps more of each record than the other two: last-modified
                        // data and the contact and address fields are set here only.
                        if (WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastModifiedOn != null)
                        {
                            workspaceUser.UserDetails.LastUpdatedDate = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastModifiedOn.GetAsDateTime();
                        }

                        // A modifier id of zero or below is treated as "not set" and leaves
                        // LastUpdatedById untouched. For example, 42 is stored as "42" and 0 is
                        // skipped.
                        if (WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastModifiedByUserId > 0)
                        {
                            workspaceUser.UserDetails.LastUpdatedById = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].LastModifiedByUserId.ToString();
                        }

                        // Each optional text field from here to Fax is copied only when it is
                        // non-null and non-empty, so an empty value in the reply never overwrites
                        // a default. Some fields are stored under different names: Industry goes
                        // to IndustryName, Title to JobTitle, MobilePhone to Mobile and PostalCode
                        // to Zip.
                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Address1))
                        {
                            workspaceUser.UserDetails.Address1 = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Address1;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Address2))
                        {
                            workspaceUser.UserDetails.Address2 = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Address2;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].City))
                        {
                            workspaceUser.UserDetails.City = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].City;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Country))
                        {
                            workspaceUser.UserDetails.Country = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Country;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].FunctionalArea))
                        {
                            workspaceUser.UserDetails.FunctionalArea = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].FunctionalArea;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Industry))
                        {
                            workspaceUser.UserDetails.IndustryName = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Industry;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Title))
                        {
                            workspaceUser.UserDetails.JobTitle = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Title;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].MobilePhone))
                        {
                            workspaceUser.UserDetails.Mobile = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].MobilePhone;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].State))
                        {
                            workspaceUser.UserDetails.State = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].State;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].PostalCode))
                        {
                            workspaceUser.UserDetails.Zip = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].PostalCode;
                        }

                        if (!string.IsNullOrEmpty(WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Fax))
                        {
                            workspaceUser.UserDetails.Fax = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Fax;
                        }

                        // The same case-sensitive "ACTIVE" rule applies; removed users with any
                        // other status text come back as Deleted.
                        workspaceUser.UserDetails.Status = WorksapceUserResponse.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[Counter].Status == "ACTIVE" ? UserStatusType.Active : UserStatusType.Deleted;

                        workspaceUser.online();
                        // Registration uses the workspace id from the passed object's Id, not the
                        // parsed string sent in the request.
                        workspaceUser.register(absworkspace.Id.WorkspaceId);

                        // Array index matches reply index, so the caller gets the users in the
                        // service's order.
                        workspaceUserArray[Counter] = workspaceUser;
                    }
                }
            }
            else if (WorksapceUserResponse != null &&
                     WorksapceUserResponse.failureResponse != null)
            {
                // Same error path as the other methods: message, then code and subcode converted
                // for WSB, then HandleException.
                WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(WorksapceUserResponse.failureResponse.m_status.message);

                strErrorCode = WorksapceUserResponse.failureResponse.m_status.code;
                strSubCode = WorksapceUserResponse.failureResponse.m_status.subcode;
                wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strSubCode, ErrorCodeDestination.WSB);

                ILCException.HandleException(wsbCommunicationException);
            }

            // Null when the reply was missing, empty, or a failure that HandleException did not
            // turn into a thrown exception.
            return workspaceUserArray;
        }

        /// <summary>
        /// Gets the workspace user.
        /// </summary>
        /// <param name="absworkspace">The absworkspace.</param>
        /// <param name="userEmailId">The user Email Id.</param>
        /// <returns>The last matching workspace user, or null if none was returned.</returns>
        /// <filterpriority>1</filterpriority>
        public AbstractWorkspaceUser GetWorkspaceUser(AbstractWorkspace absworkspace, String userEmailId)
        {
            // This method calls no parameter validation. The first use of absworkspace is the id
            // read below, and the shared requestPro is created on first use as in the other
            // methods.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // The workspace id is parsed the same way; a non-numeric id throws here before any
            // request is sent.
            requestPro.WorkspaceId = Int64.Parse(absworkspace.getWorkSpaceID());
            GetWorkspaceUsersRequest WUsers = new GetWorkspaceUsersRequest();
            // The email id is put on the request before it is filled and sent, which narrows the
            // reply to matching users. It is passed as given, including null.
            WUsers.UserEmailId = userEmailId;
            WUsers.getWorkspaceUsers(requestPro);
            // Same request and reply types as GetSelfDeletedUsers, but without the self-deleted
            // flag.
            WorkspaceUsersResponse WorksapceUserResponse = m_communicator.Invoke(WUsers) as WorkspaceUsersResponse;
            // Holds only the most recently mapped user; it stays null if nothing usable comes
            // back.
            ArcWorkspaceUser workspaceUser = null;
            string strErrorCode = string.Empty;
            string strSubCode = string.Empty;

            //Congifure the archived workspace
            if (WorksapceUserResponse != null &&
                WorksapceUserResponse.getWorkspaceUsersResponse != null &&
                 WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers != null)
            {
                if (WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers.Length > 0)
                {
                    int Counter;
                    int userCount = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers.Length;

                    // Every returned record is mapped and registered, but each pass replaces
                    // workspaceUser. For example, with three records all three are registered and
                    // only the third is returned.
                    for (Counter = 0; Counter < userCount; Counter++)
                    {
                        // A new object per pass, so fields from an earlier record never carry over
                        // into the one finally returned.
                        workspaceUser = new ArcWorkspaceUser(absworkspace);
                        workspaceUser.CurrentId = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].Id.ToString();
                        workspaceUser.UserID = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].UserId.ToString();
                        workspaceUser.Version = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].Version;

                        workspaceUser.UserDetails.EmailId = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].EmailId;
                        workspaceUser.UserDetails.FirstName = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstName;
                        workspaceUser.UserDetails.LastName = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastName;
                        if (workspaceUser.UserDetails.UserFields == null)
                        {
                            workspaceUser.UserDetails.UserFields = new System.Collections.Generic.List<UserField>();
                        }
                        // these lines prepared for sorting,which uses user fields for sorting.
                        workspaceUser.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.String, WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstNameSort != WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstName ? WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].FirstNameSort : ""));
                        workspaceUser.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.String, WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastNameSort != WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastName ? WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastNameSort : ""));
                        workspaceUser.UserDetails.IsPlaceHolderUser = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].IsPlaceholderUser.Equals("T") ? true : false;
                        workspaceUser.UserDetails.KeyContact = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].KeyContact.Equals("T") ? true : false;
                        workspaceUser.UserDetails.Organization = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].Organization;
                        workspaceUser.UserDetails.Phone = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].OfficePhone;
                        workspaceUser.UserDetails.Role = RoleHelper.GetWorkspaceUserRoleFromEngString(WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].RoleType);
                        if (WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastAccessedOn != null)
                        {
                            workspaceUser.UserDetails.LastAccessDate = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].LastAccessedOn.GetAsDateTime();
                        }

                        if (WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].CreatedOn != null)
                        {
                            workspaceUser.UserDetails.CreatedDate = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].CreatedOn.GetAsDateTime();
                        }

                        // Only exactly "ACTIVE" gives Active; any other status text gives Deleted.
                        workspaceUser.UserDetails.Status = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].Status == "ACTIVE" ? UserStatusType.Active : UserStatusType.Deleted;

                        // The Q&A attributes object is created only when the reply carries one.
                        // Otherwise QnAAttributes keeps the value the new user details started
                        // with.
                        if (WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].QnAAttributes != null)
                        {
                            workspaceUser.UserDetails.QnAAttributes = new QnAAttributes();
                            // Each Q&A flag is set only when its text is present. "T" means true
                            // and any other value false; a missing value leaves the new object's
                            // default.
                            if (WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].QnAAttributes.QnaCoordinator != null)
                            {
                                workspaceUser.UserDetails.QnAAttributes.QnACoordinator = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].QnAAttributes.QnaCoordinator.Equals("T");
                            }
                            if (WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].QnAAttributes.QuestionSubmitter != null)
                            {
                                workspaceUser.UserDetails.QnAAttributes.QuestionSubmitter = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].QnAAttributes.QuestionSubmitter.Equals("T");
                            }
                        }
                        // ViewPrivatePreference becomes three states: "Y" gives Enabled, any other
                        // non-empty text gives Disabled, and null or empty gives NotSet. For
                        // example, "N" gives Disabled and "" gives NotSet.
                        if (!string.IsNullOrEmpty(WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].ViewPrivatePreference))
                        {
                            workspaceUser.UserDetails.Declaration = WorksapceUserResponse.getWorkspaceUsersResponse.WorkspaceUsers[Counter].ViewPrivatePreference.Equals("Y") ? UserDeclarationType.Enabled : UserDeclarationType.Disabled;
                        }
                        else
                            workspaceUser.UserDetails.Declaration = UserDeclarationType.NotSet;
                        // Every record passes through online() and register(), not just the last
                        // one returned.
                        workspaceUser.online();
                        workspaceUser.register(absworkspace.Id.WorkspaceId);

                    }
                }
            }
            else if (WorksapceUserResponse != null &&
                     WorksapceUserResponse.failureResponse != null)
            {
                // Reached only when no user list came back and the reply carries a failure status;
                // the status is converted and handed to HandleException as in the other two
                // methods.
                WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(WorksapceUserResponse.failureResponse.m_status.message);

                strErrorCode = WorksapceUserResponse.failureResponse.m_status.code;
                strSubCode = WorksapceUserResponse.failureResponse.m_status.subcode;
                wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strSubCode, ErrorCodeDestination.WSB);

                ILCException.HandleException(wsbCommunicationException);
            }

            // Returns the last mapped user, or null when the reply was missing, empty or a handled
            // failure.
            return workspaceUser;
        }
    }
}
