/*
 * Fetches workspace users from a remote service through the shared m_communicator and turns each
 * user record in the response into an ArcWorkspaceUser. The three methods all follow the same
 * path: set the workspace id on the shared requestPro field, build a typed request, invoke it, and
 * cast the reply with as. Each returned user is marked online() and then registered under the
 * workspace id. A failure status is turned into a WSBCommunicationException and handed to
 * ILCException.HandleException. Because requestPro is a field and every call overwrites its
 * WorkspaceId, the field holds whichever workspace was requested last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunicationMgr = Lanvivio.Platform.Arc.CommunicationManager;
using CommunicationReq = Lanvivio.Platform.Arc.CommunicationManager.Request;
using CommunicationResp = Lanvivio.Platform.Arc.CommunicationManager.Response;
using ObjectImpl = Lanvivio.Platform.Arc.ObjectImpl;
using PlatformImpl = Lanvivio.Platform.ObjectImpl;
using HST = HighSpeedFileTransfer;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common;
using System.Resources;
using BO = Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HST.FileTransferClient_Callback
    {

        /// <summary>
        /// Get the self-deleted workspace users 
        /// </summary>
        /// <param name="absworkspace">workspace object</param>
        /// <returns>Workspace Users</returns>
        public PlatformImpl.AbstractWorkspaceUser[] GetSelfDeletedUsers(PlatformImpl.AbstractWorkspace absworkspace)
        {
            // The parameter name passed here is the label ValidateParameter receives, and
            // absworkspace is checked before it is dereferenced below.
            CommonUtilities.ValidateParameter("GetWorkspaceUsers", absworkspace);

            // requestPro is created lazily and then reused by every method in this class, so only
            // WorkspaceId is refreshed per call. Other properties set elsewhere stay on it.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // long.Parse throws on a null, non-numeric or out-of-range id string, so the workspace
            // id must be a plain integer such as "4812".
            requestPro.WorkspaceId = long.Parse(absworkspace.getWorkSpaceID());

            CommunicationReq.GetWorkspaceUsersRequest workspaceUsersRequest = new CommunicationReq.GetWorkspaceUsersRequest();

            // The self-deleted flag is set on the request object before it is prepared from
            // requestPro and sent. Apart from this flag, the request is the same one
            // GetWorkspaceUser uses.
            workspaceUsersRequest.ReturnSelfDeletedUsers = true;
            workspaceUsersRequest.getWorkspaceUsers(requestPro);
            // The cast uses as, so a reply of any other type becomes null. In that case neither
            // branch below runs and the method returns null.
            CommunicationResp.WorkspaceUsersResponse response = m_communicator.Invoke(workspaceUsersRequest) as CommunicationResp.WorkspaceUsersResponse;

            // This stays null unless the reply carries at least one user, so callers get null
            // rather than an empty array for both no reply and zero users.
            ObjectImpl.ArcWorkspaceUser[] workspaceUsers = null;

            // These stay empty unless the failure branch fills them from the response status.
            string errcode = string.Empty;
            string errsubcode = string.Empty;

            // The success branch needs the reply, its payload and the users array to all be
            // non-null. Otherwise, the failure branch is tried.
            if ((response != null) && (response.getWorkspaceUsersResponse != null) &&
                (response.getWorkspaceUsersResponse.WorkspaceUsers != null))
            {
                if (response.getWorkspaceUsersResponse.WorkspaceUsers.Length > 0)
                {
                    int iLength = response.getWorkspaceUsersResponse.WorkspaceUsers.Length;
                    // The result array has one slot per returned record, and slot i always holds
                    // the user built from record i, so the server's order is kept.
                    workspaceUsers = new ObjectImpl.ArcWorkspaceUser[iLength];

                    for (int i = 0; i < iLength; i++)
                    {
                        // Each user is bound to the same workspace object that was passed in.
                        ObjectImpl.ArcWorkspaceUser auser = new ObjectImpl.ArcWorkspaceUser(absworkspace);
                        auser.CurrentId = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Id.ToString();
                        auser.UserID = response.getWorkspaceUsersResponse.WorkspaceUsers[i].UserId.ToString();

                        auser.Version = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Version;
                        auser.UserDetails.EmailId = response.getWorkspaceUsersResponse.WorkspaceUsers[i].EmailId;
                        auser.UserDetails.FirstName = response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstName;
                        auser.UserDetails.LastName = response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastName;

                        // The list is created only if the new user's details hold none. When a
                        // list already exists, the two fields below are appended to it.
                        if (auser.UserDetails.UserFields == null)
                            auser.UserDetails.UserFields = new List<UserField>();

                        // The "First Name" field holds the sort form only when it differs from the
                        // display name. For example, FirstName "Ana" with FirstNameSort "Ana"
                        // gives "", but FirstNameSort "ANA" gives "ANA", because string !=
                        // compares case-sensitively.
                        auser.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.String,
                            (response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstNameSort != response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstName) ?
                            response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstNameSort : ""));
                        // The "Last Name" field is built the same way from LastName and
                        // LastNameSort.
                        auser.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.String,
                            (response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastNameSort != response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastName) ?
                            response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastNameSort : ""));
                        // Equals is called on the wire value itself, so both flags are expected to
                        // be present. Only the exact string "T" yields true; "t", "Y" or "" yield
                        // false.
                        auser.UserDetails.IsPlaceHolderUser = response.getWorkspaceUsersResponse.WorkspaceUsers[i].IsPlaceholderUser.Equals("T");
                        auser.UserDetails.KeyContact = response.getWorkspaceUsersResponse.WorkspaceUsers[i].KeyContact.Equals("T");
                        auser.UserDetails.Organization = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Organization;
                        auser.UserDetails.Phone = response.getWorkspaceUsersResponse.WorkspaceUsers[i].OfficePhone;
                        // RoleType arrives as a string, and RoleHelper maps it to the workspace
                        // role value.
                        auser.UserDetails.Role = RoleHelper.GetWorkspaceUserRoleFromEngString(response.getWorkspaceUsersResponse.WorkspaceUsers[i].RoleType);

                        // Each date is converted only when present, so a missing timestamp leaves
                        // whatever the new ArcWorkspaceUser had by default.
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastAccessedOn != null)
                        {
                            auser.UserDetails.LastAccessDate = response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastAccessedOn.GetAsDateTime();
                        }
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].CreatedOn != null)
                        {
                            auser.UserDetails.CreatedDate = response.getWorkspaceUsersResponse.WorkspaceUsers[i].CreatedOn.GetAsDateTime();
                        }
                        // Only the exact string "ACTIVE" maps to ACTIVE. Any other value,
                        // including null or "active", becomes INACTIVE.
                        auser.UserDetails.Status = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Status == "ACTIVE" ? UserStatusType.ACTIVE : UserStatusType.INACTIVE;

                        // The user is put online before being registered against the numeric
                        // workspace id taken from absworkspace.Id, not the parsed string id.
                        auser.online();
                        auser.register(absworkspace.Id.WorkspaceId);

                        workspaceUsers[i] = auser;
                    }
                }
            }
            else if ((response != null) && (response.failureResponse != null))
            {
                // The server's message becomes the exception text. The code and subcode are then
                // converted into the application's error code before handling.
                WSBCommunicationException exc = new WSBCommunicationException(response.failureResponse.m_status.message);
                errcode = response.failureResponse.m_status.code;
                errsubcode = response.failureResponse.m_status.subcode;
                // The conversion uses the RECEIPIENT destination together with the raw code and
                // subcode pair.
                exc.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errcode, errsubcode, ErrorCodeDestination.RECEIPIENT);
                // If HandleException returns, execution falls through and the method returns null.
                ILCException.HandleException(exc);
            }

            return workspaceUsers;
        }

        /// <summary>
        /// Get the users removed from the workspace 
        /// </summary>
        /// <param name="absworkspace">workspace object</param>
        /// <returns>Workspace Users</returns>
        public PlatformImpl.AbstractWorkspaceUser[] GetRemovedUsersFromWorkspace(PlatformImpl.AbstractWorkspace absworkspace)
        {
            // absworkspace is validated under this method's own name before its id is read.
            CommonUtilities.ValidateParameter("GetRemovedUsersFromWorkspace", absworkspace);

            // The same shared requestPro is reused here, and its WorkspaceId is overwritten for
            // this call.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(absworkspace.getWorkSpaceID());

            // This uses a separate request and response type from the other two methods, so the
            // payload sits in m_RemovedWorkspaceUsersResponse rather than
            // getWorkspaceUsersResponse.
            CommunicationReq.GetRemovedWorkspaceUsersRequest removedUsersRequest = new CommunicationReq.GetRemovedWorkspaceUsersRequest();
            removedUsersRequest.getRemovedWorkspaceUsersRequest(requestPro);
            // A reply of the wrong type becomes null through as, and the method then returns null.
            CommunicationResp.GetRemovedWorkspaceUsersResponse response = m_communicator.Invoke(removedUsersRequest) as CommunicationResp.GetRemovedWorkspaceUsersResponse;

            ObjectImpl.ArcWorkspaceUser[] workspaceUsers = null;

            string errcode = string.Empty;
            string errsubcode = string.Empty;

            // All three levels must be non-null for users to be mapped. An empty array still
            // leaves the result null.
            if ((response != null) && (response.m_RemovedWorkspaceUsersResponse != null) &&
                (response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers != null))
            {
                if (response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers.Length > 0)
                {
                    int iLength = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers.Length;
                    // One slot is allocated per removed-user record, filled in the same order.
                    workspaceUsers = new ObjectImpl.ArcWorkspaceUser[iLength];

                    for (int i = 0; i < iLength; i++)
                    {
                        ObjectImpl.ArcWorkspaceUser auser = new ObjectImpl.ArcWorkspaceUser(absworkspace);
                        auser.CurrentId = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Id.ToString();
                        auser.UserID = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].UserId.ToString();

                        auser.Version = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Version;
                        auser.UserDetails.EmailId = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].EmailId;
                        auser.UserDetails.FirstName = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].FirstName;
                        auser.UserDetails.LastName = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastName;

                        // The name fields are appended to any existing list, and a new list is
                        // created only when none exists.
                        if (auser.UserDetails.UserFields == null)
                            auser.UserDetails.UserFields = new List<UserField>();

                        // The sort form is stored only when it differs from FirstName. Otherwise,
                        // an empty string is stored.
                        auser.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.String,
                            (response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].FirstNameSort != response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].FirstName) ?
                            response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].FirstNameSort : ""));
                        auser.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.String,
                            (response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastNameSort != response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastName) ?
                            response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastNameSort : ""));
                        // Only an exact "T" sets the placeholder or key-contact flag. The values
                        // must be non-null because Equals is called on them.
                        auser.UserDetails.IsPlaceHolderUser = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].IsPlaceholderUser.Equals("T");
                        auser.UserDetails.KeyContact = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].KeyContact.Equals("T");
                        auser.UserDetails.Organization = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Organization;
                        auser.UserDetails.Phone = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].OfficePhone;
                        auser.UserDetails.Role = RoleHelper.GetWorkspaceUserRoleFromEngString(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].RoleType);

                        // The three timestamps are optional. A null leaves the corresponding date
                        // at its default.
                        if (response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastAccessedOn != null)
                        {
                            auser.UserDetails.LastAccessDate = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastAccessedOn.GetAsDateTime();
                        }
                        if (response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].CreatedOn != null)
                        {
                            auser.UserDetails.CreatedDate = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].CreatedOn.GetAsDateTime();
                        }
                        if (response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastModifiedOn != null)
                        {
                            auser.UserDetails.LastUpdatedDate = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastModifiedOn.GetAsDateTime();
                        }

                        // A modifier id of zero or less is treated as absent. For example, 0
                        // leaves LastUpdatedById unset, while 907 stores "907".
                        if (response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastModifiedByUserId > 0)
                        {
                            auser.UserDetails.LastUpdatedById = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].LastModifiedByUserId.ToString();
                        }

                        // set the address
                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Address1))
                        {
                            auser.UserDetails.Address1 = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Address1;
                        }

                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Address2))
                        {
                            auser.UserDetails.Address2 = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Address2;
                        }

                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].City))
                        {
                            auser.UserDetails.City = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].City;
                        }

                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Country))
                        {
                            auser.UserDetails.Country = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Country;
                        }

                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].FunctionalArea))
                        {
                            auser.UserDetails.FunctionalArea = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].FunctionalArea;
                        }
                        // Some wire names differ from the detail names: Industry maps to
                        // IndustryName, Title to JobTitle, MobilePhone to Mobile and PostalCode to
                        // Zip.
                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Industry))
                        {
                            auser.UserDetails.IndustryName = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Industry;
                        }
                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Title))
                        {
                            auser.UserDetails.JobTitle = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Title;
                        }
                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].MobilePhone))
                        {
                            auser.UserDetails.Mobile = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].MobilePhone;
                        }
                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].State))
                        {
                            auser.UserDetails.State = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].State;
                        }
                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].PostalCode))
                        {
                            auser.UserDetails.Zip = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].PostalCode;
                        }
                        if (!string.IsNullOrEmpty(response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Fax))
                        {
                            auser.UserDetails.Fax = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Fax;
                        }

                        // As in the other methods, only an exact "ACTIVE" maps to ACTIVE, and
                        // every other value becomes INACTIVE.
                        auser.UserDetails.Status = response.m_RemovedWorkspaceUsersResponse.WorkspaceUsers[i].Status == "ACTIVE" ? UserStatusType.ACTIVE : UserStatusType.INACTIVE;


                        // Removed users are also marked online and registered under the
                        // workspace's numeric id before being returned.
                        auser.online();
                        auser.register(absworkspace.Id.WorkspaceId);

                        workspaceUsers[i] = auser;
                    }
                }
            }
            else if ((response != null) && (response.failureResponse != null))
            {
                // The failure path matches the other methods: message, code and subcode go into a
                // WSBCommunicationException for central handling.
                WSBCommunicationException exc = new WSBCommunicationException(response.failureResponse.m_status.message);
                errcode = response.failureResponse.m_status.code;
                errsubcode = response.failureResponse.m_status.subcode;
                exc.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errcode, errsubcode, ErrorCodeDestination.RECEIPIENT);
                ILCException.HandleException(exc);
            }

            // The result is null when there is no usable reply, when there are zero users, or
            // after a handled failure.
            return workspaceUsers;
        }

        /// <summary>
        /// Get the workspace user with the given e-mail address 
        /// </summary>
        /// <param name="absworkspace">workspace object</param>
        /// <param name="userEmailId">e-mail address of the user</param>
        /// <returns>Workspace User</returns>
        public PlatformImpl.AbstractWorkspaceUser GetWorkspaceUser(PlatformImpl.AbstractWorkspace absworkspace, string userEmailId)
        {
            // Unlike the other two methods, absworkspace is used here without a ValidateParameter
            // call.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // The workspace id must parse as a long, and it overwrites the id left on requestPro
            // by any earlier call.
            requestPro.WorkspaceId = long.Parse(absworkspace.getWorkSpaceID());

            CommunicationReq.GetWorkspaceUsersRequest workspaceUsersRequest = new CommunicationReq.GetWorkspaceUsersRequest();
            // The e-mail address is set on the request as a filter before it is prepared and sent.
            // A null or empty value is passed through unchanged.
            workspaceUsersRequest.UserEmailId = userEmailId;
            
            workspaceUsersRequest.getWorkspaceUsers(requestPro);
            CommunicationResp.WorkspaceUsersResponse response = m_communicator.Invoke(workspaceUsersRequest) as CommunicationResp.WorkspaceUsersResponse;

            // Only a single user is returned, so no array is allocated.
            ObjectImpl.ArcWorkspaceUser workspaceUser = null;

            string errcode = string.Empty;
            string errsubcode = string.Empty;

            if ((response != null) && (response.getWorkspaceUsersResponse != null) &&
                (response.getWorkspaceUsersResponse.WorkspaceUsers != null))
            {
                if (response.getWorkspaceUsersResponse.WorkspaceUsers.Length > 0)
                {
                    int iLength = response.getWorkspaceUsersResponse.WorkspaceUsers.Length;
                    // A user is built for every returned record, but workspaceUser is overwritten
                    // on each pass. If three records come back, the third is returned, although
                    // all three are marked online and registered.
                    for (int i = 0; i < iLength; i++)
                    {
                        ObjectImpl.ArcWorkspaceUser auser = new ObjectImpl.ArcWorkspaceUser(absworkspace);
                        auser.CurrentId = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Id.ToString();
                        auser.UserID = response.getWorkspaceUsersResponse.WorkspaceUsers[i].UserId.ToString();

                        auser.Version = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Version;
                        auser.UserDetails.EmailId = response.getWorkspaceUsersResponse.WorkspaceUsers[i].EmailId;
                        auser.UserDetails.FirstName = response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstName;
                        auser.UserDetails.LastName = response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastName;
                        // The first and last name fields are added to the details' list, creating
                        // it if it is null.
                        if (auser.UserDetails.UserFields == null)
                            auser.UserDetails.UserFields = new List<UserField>();

                        // The sort name is kept only when it differs from the display name. For
                        // example, "Lee"/"Lee" stores "" and "Lee"/"LEE" stores "LEE".
                        auser.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.String,
                            (response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstNameSort != response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstName) ?
                            response.getWorkspaceUsersResponse.WorkspaceUsers[i].FirstNameSort : ""));
                        auser.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.String,
                            (response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastNameSort != response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastName) ?
                            response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastNameSort : ""));
                        // Only an exact "T" is true for these flags, and the values must be
                        // non-null because Equals is called on them.
                        auser.UserDetails.IsPlaceHolderUser = response.getWorkspaceUsersResponse.WorkspaceUsers[i].IsPlaceholderUser.Equals("T");
                        auser.UserDetails.KeyContact = response.getWorkspaceUsersResponse.WorkspaceUsers[i].KeyContact.Equals("T");
                        auser.UserDetails.Organization = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Organization;
                        auser.UserDetails.Phone = response.getWorkspaceUsersResponse.WorkspaceUsers[i].OfficePhone;
                        auser.UserDetails.Role = RoleHelper.GetWorkspaceUserRoleFromEngString(response.getWorkspaceUsersResponse.WorkspaceUsers[i].RoleType);

                        // Dates are converted only when the server sends them.
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastAccessedOn != null)
                        {
                            auser.UserDetails.LastAccessDate = response.getWorkspaceUsersResponse.WorkspaceUsers[i].LastAccessedOn.GetAsDateTime();
                        }
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].CreatedOn != null)
                        {
                            auser.UserDetails.CreatedDate = response.getWorkspaceUsersResponse.WorkspaceUsers[i].CreatedOn.GetAsDateTime();
                        }
                        // Only the exact string "ACTIVE" gives ACTIVE, and everything else gives
                        // INACTIVE.
                        auser.UserDetails.Status = response.getWorkspaceUsersResponse.WorkspaceUsers[i].Status == "ACTIVE" ? UserStatusType.ACTIVE : UserStatusType.INACTIVE;
                        // The Q&A attributes object is created only when the server sends one.
                        // Otherwise, the details keep their default.
                        if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes != null)
                        {
                            auser.UserDetails.QnAAttributes = new QnAAttributes();                                                        
                            // Each Q&A flag is set only when present, and only an exact "T" gives
                            // true. A missing flag keeps the new object's default.
                            if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes.QnaCoordinator != null)
                            {
                                auser.UserDetails.QnAAttributes.QnACoordinator = response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes.QnaCoordinator.Equals("T");
                            }
                            if (response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes.QuestionSubmitter != null)
                            {
                                auser.UserDetails.QnAAttributes.QuestionSubmitter = response.getWorkspaceUsersResponse.WorkspaceUsers[i].QnAAttributes.QuestionSubmitter.Equals("T");
                            }
                        }

                        // A non-empty preference of "Y" gives ExceptionApproved, and any other
                        // non-empty value, such as "N", gives ExceptionItemApproverRequired.
                        if (!string.IsNullOrEmpty(response.getWorkspaceUsersResponse.WorkspaceUsers[i].ViewPrivatePreference))
                        {
                            auser.UserDetails.Declaration =
                                response.getWorkspaceUsersResponse.WorkspaceUsers[i].ViewPrivatePreference.Equals("Y") ? UserDeclarationType.ExceptionApproved : UserDeclarationType.ExceptionItemApproverRequired;
                        }
                        else
                        {
                            // A null or empty preference gives NotApplicable.
                            auser.UserDetails.Declaration = UserDeclarationType.NotApplicable;
                        }

                        // The online-then-register order matches the other two methods, using the
                        // numeric id from absworkspace.Id.
                        auser.online();
                        auser.register(absworkspace.Id.WorkspaceId);

                        workspaceUser = auser;
                    }
                }
            }
            else if ((response != null) && (response.failureResponse != null))
            {
                // Server failure details become a WSBCommunicationException, with the code and
                // subcode converted for the RECEIPIENT destination.
                WSBCommunicationException exc = new WSBCommunicationException(response.failureResponse.m_status.message);
                errcode = response.failureResponse.m_status.code;
                errsubcode = response.failureResponse.m_status.subcode;
                exc.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errcode, errsubcode, ErrorCodeDestination.RECEIPIENT);
                ILCException.HandleException(exc);
            }

            // The result is the last mapped user, or null when there was no usable reply, no
            // match, or a handled failure.
            return workspaceUser;
        }
    }
}
