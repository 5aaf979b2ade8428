/*
 * Reads and updates a deal's DMS transfer status, and reads, adds and removes investor contacts on
 * a tranche allocation, through the ARC service. Every call puts the current user's deal group id
 * in a RequestProperty, sends it through m_communicator, and maps the reply back to DMS objects or
 * sync commands. Write calls serialize an XML body, bracket the call with StartRefreshSession and
 * StopRefreshSession, and turn a failureResponse into a logged WSBCommunicationException. They
 * treat only status codes "200", "201" and "202" as success. Batch writes set their commands to
 * InProgress before sending and to OK or Error afterwards, and UpdateDMSTransferStatus first calls
 * GetTransferStatus to get the current version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Marks every working group member delete command in the batch as failed with one error
        /// code and message. The command and its WorkingGroupMemberItem get the same status, end
        /// time, reason and code, so both copies read alike; an empty list changes nothing.
        /// </summary>
        private static void SetDeleteWorkingGroupMemberCommandsErrorOut(List<SyncDeleteWorkingGroupMemberCommand> syncDeleteWorkingGroupMemberCommands, string errorcode, string message)
        {
            foreach (SyncDeleteWorkingGroupMemberCommand item in syncDeleteWorkingGroupMemberCommands)
            {
                item.setStatus(SyncCommandStatus.Error);
                // The item reuses this one timestamp rather than reading the clock again, so its
                // end time matches the command's exactly.
                item.EndDateTime = DateTime.Now;
                item.ErrorReason = message;
                item.WSBErrorCode = errorcode;

                item.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Error;
                item.WorkingGroupMemberItem.EndDateTime = item.EndDateTime;
                item.WorkingGroupMemberItem.ErrorReason = item.ErrorReason;
                item.WorkingGroupMemberItem.WSBErrorCode = item.WSBErrorCode;
                // ItemType flows from the command to the item, matching what the success paths in
                // the contact methods do.
                item.WorkingGroupMemberItem.ItemType = item.ItemType;
            }
        }

        /// <summary>
        /// Fetches the server's current transfer status record for the given status and returns a
        /// new DMSTransferStatus copied from the reply. It returns null when the call fails, when
        /// the reply is of another type, or when the reply carries no TransferStatus. A failure is
        /// logged through ILCException.HandleException but not thrown, so callers cannot tell a
        /// failure from a missing record by the return value.
        /// </summary>
        public DMSTransferStatus GetTransferStatus(DMSTransferStatus dmsTransferStatus)
        {
            string errorcode = string.Empty;
            string subcode = string.Empty;
            DMSTransferStatus transferStatus = null;

            long dealGroupId;
            ARCResponse objResponse = null;
            // The deal group comes from the signed-in user's context; this method reads it without
            // a null check, unlike UpdateDMSTransferStatus.
            dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            // The incoming status object goes into the request constructor as it is, and the deal
            // group id travels in the request property.
            var request = new GetTransferStatusRequest(new RequestProperty { DealGroupId = dealGroupId.ToString() }, dmsTransferStatus);
            objResponse = m_communicator.Invoke(request);

            if (objResponse.failureResponse == null)
            {
                GetTransferStatusResponse dataResponse = objResponse as GetTransferStatusResponse;
                if (dataResponse != null)
                {
                    if (dataResponse.getTransferStatusResponse != null)
                    {
                        // A reply without TransferStatus counts as no record, and the other fields
                        // are then ignored.
                        if (dataResponse.getTransferStatusResponse.TransferStatus != null)
                        {
                            // The copy keeps Version from the server; UpdateDMSTransferStatus
                            // relies on this field.
                            transferStatus = new DMSTransferStatus();
                            transferStatus.TransferStatusId = dataResponse.getTransferStatusResponse.TransferStatusId;
                            transferStatus.DealId = dataResponse.getTransferStatusResponse.DealId;
                            transferStatus.DealGroupId = dataResponse.getTransferStatusResponse.DealGroupId;
                            transferStatus.Version = dataResponse.getTransferStatusResponse.Version;
                            transferStatus.TransferStatus = dataResponse.getTransferStatusResponse.TransferStatus;
                            transferStatus.TransferMessageType = dataResponse.getTransferStatusResponse.TransferMessageType;
                            transferStatus.Error = dataResponse.getTransferStatusResponse.Error;
                        }
                    }
                }
            }
            else
            {
                if (objResponse != null && objResponse.failureResponse != null)
                {
                    // The server's message becomes the exception text, and its code and subcode
                    // are mapped to a client error code for the log entry.
                    WSBCommunicationException ex = new WSBCommunicationException(objResponse.failureResponse.m_status.message);
                    errorcode = objResponse.failureResponse.m_status.code;
                    subcode = objResponse.failureResponse.m_status.subcode;
                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorcode, subcode, ErrorCodeDestination.ClientWebservice);
                    // Logged only; execution falls through and returns null.
                    ILCException.HandleException(ex);
                }
            }
            return transferStatus;
        }

        /// <summary>
        /// Sends a new transfer status for the current deal group and reports the outcome as a
        /// WSBResponse. It returns Failure at once when there is no current context or user.
        /// Otherwise it first calls GetTransferStatus to learn the server's current version, then
        /// sends the update with that version. Session, permission and web service communication
        /// exceptions propagate to the caller; other failures end as a Failure response with an
        /// error code.
        /// </summary>
        public WSBResponse UpdateDMSTransferStatus(DMSTransferStatus dmsTransferStatus)
        {
            WSBResponse wsbResponse = new WSBResponse();
            string errcode = string.Empty;
            string sessionId = string.Empty;
            string subcode = string.Empty;
            string message = string.Empty;
            DealGroup dealGroup = null;
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                dealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            }
            else
            {
                wsbResponse.MainResponse = Lanvivio.Common.Response.Failure;
                return wsbResponse;
            }
            long groupId = dealGroup.DealGroupID;
            // The version comes from the server's latest record, not from the caller's object, so
            // the update carries whatever version the server holds now. If that lookup returns
            // null, ver stays an empty string.
            DMSTransferStatus dmsTransferStatusLatest = GetTransferStatus(dmsTransferStatus);
            string ver = string.Empty;
            if (dmsTransferStatusLatest != null)
            {
                ver = dmsTransferStatusLatest.Version;
            }
            UpdateTransferStatusResponse objResponse = null;

            RequestProperty property = new RequestProperty();
            property.DealGroupId = groupId.ToString();
            TransferStatusUpdateRequest req = new TransferStatusUpdateRequest();


            // The XML body copies only these five fields; the version travels in the request
            // constructor instead.
            req.XmlTransferStatus = new XMLTransferStatus();
            req.XmlTransferStatus.DealGroupId = dmsTransferStatus.DealGroupId;
            req.XmlTransferStatus.TransferStatus = dmsTransferStatus.TransferStatus;
            req.XmlTransferStatus.TransferStatusId = dmsTransferStatus.TransferStatusId;
            req.XmlTransferStatus.TransferMessageType = dmsTransferStatus.TransferMessageType;
            // A null Error is sent as an empty string, so the serialized element is always
            // present.
            req.XmlTransferStatus.Error = dmsTransferStatus.Error == null ? string.Empty : dmsTransferStatus.Error;

            try
            {

                string xml = SerializeToXml(req, typeof(TransferStatusUpdateRequest));
                property.Xml = xml;
                string propertyToken = "";
                try
                {
                    // The token from StartRefreshSession must reach StopRefreshSession; the
                    // finally block hands it over whether Invoke returns or throws. If
                    // StartRefreshSession itself throws, Stop is called with the empty token.
                    propertyToken = Context.currentContext.User.StartRefreshSession();
                    UpdateTransferStatusRequest request = new UpdateTransferStatusRequest(property, dmsTransferStatus, ver);
                    objResponse = m_communicator.Invoke(request) as UpdateTransferStatusResponse;

                    // A failure reply is logged and thrown as an exception, so the catch blocks
                    // below decide how it is reported.
                    if (objResponse != null && objResponse.failureResponse != null)
                    {
                        WSBCommunicationException ex = new WSBCommunicationException(objResponse.failureResponse.m_status.message);
                        errcode = objResponse.failureResponse.m_status.code;
                        subcode = objResponse.failureResponse.m_status.subcode;
                        ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errcode, subcode, ErrorCodeDestination.ClientWebservice);
                        ILCException.HandleException(ex);
                        throw ex;
                    }
                }
                finally
                {
                    Context.currentContext.User.StopRefreshSession(propertyToken);
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Warning);

                // These three kinds stop the method and reach the caller after being logged as
                // warnings. Any other application exception keeps its ErrorCode and message for
                // the Failure response.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                errcode = ex.ErrorCode;
                message = ex.Message;
            }
            catch (ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Warning);
                message = ex.Message;
            }

            // The outcome depends on the reply's Status, not on whether an exception was caught.
            // For example, a Status.code of "201" gives Success, and "404" gives Failure with
            // ConvertWSBErrorCode("404", m_subcode).
            if (objResponse != null && objResponse.updateTransferStatusResponse != null && objResponse.updateTransferStatusResponse.Status != null)
            {
                if (objResponse.updateTransferStatusResponse.Status.code == "200" || objResponse.updateTransferStatusResponse.Status.code == "201" || objResponse.updateTransferStatusResponse.Status.code == "202")
                {
                    wsbResponse.MainResponse = Lanvivio.Common.Response.Success;
                }
                else
                {
                    wsbResponse.MainResponse = Lanvivio.Common.Response.Failure;
                    wsbResponse.ErrorCode = CommonUtilities.ConvertWSBErrorCode(objResponse.updateTransferStatusResponse.Status.code, objResponse.updateTransferStatusResponse.Status.m_subcode, ErrorCodeDestination.ClientWebservice);
                }
            }
            else
            {
                // With no usable reply, the code from a caught application exception is used if
                // there is one; otherwise a fixed fallback code is set.
                if (string.IsNullOrEmpty(errcode))
                {
                    errcode = "IL_ARC_500_999";
                }
                wsbResponse.MainResponse = Lanvivio.Common.Response.Failure;
                wsbResponse.ErrorCode = errcode;
            }
           
            return wsbResponse;
        }

        /// <summary>
        /// Gets the contacts of an investor in the tranche allocation.
        /// </summary>
        public DMSInvestorContact[] GetInvestorContacts(TrancheAllocation trancheAllocation, string investorName)
        {
            string errorcode = string.Empty;
            string subcode = string.Empty;
            DMSInvestorContact[] dmsInvestorContactMembers = null;

            long dealGroupId;
            ARCResponse objResponse = null;
            dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            var property = new RequestProperty
            {
                DealGroupId = dealGroupId.ToString()
            };

            ICrmOrganization investor = GetCrmOrganization(investorName);
            // The request is keyed by the parent tranche's id, not by the allocation itself, and
            // by the CRM organization id found above.
            GetInvestorContactsRequest request = new GetInvestorContactsRequest(property, trancheAllocation.Parent.TrancheId, investor.CrmOrganizationDetails.OrganizationId);
            objResponse = m_communicator.Invoke(request);

            if (objResponse.failureResponse == null)
            {
                GetInvestorContactsResponse dataResponse = objResponse as GetInvestorContactsResponse;
                // An empty or missing ProfileContacts array leaves the result null rather than an
                // empty array.
                if (dataResponse != null && dataResponse.getInvestorContactsResponse != null && dataResponse.getInvestorContactsResponse.ProfileContacts != null && dataResponse.getInvestorContactsResponse.ProfileContacts.Length > 0)
                {
                    dmsInvestorContactMembers = new DMSInvestorContact[dataResponse.getInvestorContactsResponse.ProfileContacts.Length];

                    // count walks the array in step with the foreach; with three contacts they
                    // fill indexes 0, 1 and 2.
                    int count = 0;
                    foreach (ProfileContact profile in dataResponse.getInvestorContactsResponse.ProfileContacts)
                    {
                        DMSInvestorContact temp = new DMSInvestorContact();
                        temp.CrmContactId = profile.CrmContactId;
                        // CrmContactName is filled from the email address, the same value as
                        // Email, so later lookups by CrmContactName match on email.
                        temp.CrmContactName = profile.Email;
                        temp.CrmOrganizationId = profile.OrganizationId;
                        temp.Organization = profile.organization;
                        temp.FirstName = profile.FirstName;
                        temp.LastName = profile.LastName;
                        temp.Phone = profile.Phone;
                        temp.Title = profile.Title;
                        temp.Email = profile.Email;
                        temp.Version = profile.Version;

                        dmsInvestorContactMembers[count] = temp;
                        count++;
                    }
                }
            }
            else
            {
                if (objResponse != null && objResponse.failureResponse != null)
                {
                    WSBCommunicationException ex = new WSBCommunicationException(objResponse.failureResponse.m_status.message);
                    errorcode = objResponse.failureResponse.m_status.code;
                    subcode = objResponse.failureResponse.m_status.subcode;
                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorcode, subcode, ErrorCodeDestination.ClientWebservice);
                    ILCException.HandleException(ex);
                }
            }

            return dmsInvestorContactMembers;
        }

        /// <summary>
        /// Adds investor contacts to the particular allocation.
        /// </summary>
        public void CreateInvestorContacts(TrancheAllocation trancheAllocation, List<SyncCreateInvestorContactCommand> syncCreateInvestorContactCommands)
        {
            CommonUtilities.ValidateParameter("InvestorContact", syncCreateInvestorContactCommands);
            string errcode = string.Empty;
            string message = string.Empty;
            string errorcode = string.Empty;
            string subcode = string.Empty;

            var dealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            long dealGroupId = dealGroup.DealGroupID;
            CreateInvestorContactsResponse objResponse = null;
            RequestProperty property = new RequestProperty();
            property.DealGroupId = dealGroupId.ToString();
            TrancheContactsCreateRequest req = new TrancheContactsCreateRequest();

            // With an empty list, ProfileContacts is never set, but the request is still
            // serialized and sent.
            if (syncCreateInvestorContactCommands.Count > 0)
            {
                List<ProfileContact> profileContacts = new List<ProfileContact>();
                foreach (SyncCreateInvestorContactCommand syncCmd in syncCreateInvestorContactCommands)
                {
                    DMSInvestorContact investorContact = syncCmd.InvestorContactItem;
                    ProfileContact profileContact = new ProfileContact();

                    // A contact without an organization or contact name still adds a
                    // ProfileContact, left with default values. This keeps one ProfileContact per
                    // command in list order.
                    if (investorContact.Organization != null && investorContact.CrmContactName != null)
                    {
                        // The internal organization is matched case-sensitively here, while
                        // external investors below are matched ignoring case. For example, "acme"
                        // matches a CRM organization named "ACME", but would not match an internal
                        // name "ACME".
                        if (investorContact.Organization == dealGroup.InternalOrgName)
                        {
                            profileContact.OrganizationId = dealGroup.InternalOrgId;
                            profileContact.CrmOrganizationType = "INVESTOR";
                            // Deal group users are fetched for every internal contact, keyed by
                            // the contact name, which GetInvestorContacts fills from the email
                            // address. An unknown name leaves CrmContactId unset while the
                            // organization id and type stay set.
                            Dictionary<string, DmsUser> users = this.GetDealGroupUsers(dealGroup.DealGroupID.ToString(), string.Empty);
                            DmsUser user = null;
                            users.TryGetValue(investorContact.CrmContactName, out user);
                            if (user != null)
                            {
                                profileContact.CrmContactId = user.UserId;
                            }
                        }
                        else
                        {
                            ICrmOrganization[] investors = dealGroup.GetCrmOrganizations();
                            if (investors != null)
                            {
                                // Only the first CRM organization whose name matches is used when
                                // several share that name.
                                var firstInvestor = (from item in investors
                                                     where string.Compare(item.CrmOrganizationDetails.CrmOrganizationName, investorContact.Organization, true) == 0
                                                     select item).FirstOrDefault();
                                if (firstInvestor != null)
                                {
                                    var crmContact = this.GetCrmContacts(investorContact.CrmContactName, firstInvestor);
                                    // The organization id, type and contact id are set only when
                                    // the contact is found, so an unknown contact sends a
                                    // ProfileContact with default values.
                                    if (crmContact != null)
                                    {
                                        profileContact.OrganizationId = firstInvestor.CrmOrganizationDetails.OrganizationId;
                                        profileContact.CrmOrganizationType = "INVESTOR";
                                        profileContact.CrmContactId = crmContact.CrmContactDetails.UserId;
                                    }
                                }
                            }
                        }

                    }

                    profileContacts.Add(profileContact);
                    // The start time and InProgress status are set before the request is sent, so
                    // a command that propagates an exception is left InProgress.
                    syncCmd.StartDateTime = DateTime.Now;
                    syncCmd.setStatus(SyncCommandStatus.InProgress);
                }
                req.ProfileContacts = profileContacts.ToArray();
            }
            try
            {
                string xml = SerializeToXml(req, typeof(TrancheContactsCreateRequest));
                property.Xml = xml;
                string propertyToken = "";
                try
                {
                    propertyToken = Context.currentContext.User.StartRefreshSession();
                    // Only the parent tranche id goes in the request constructor; the contacts
                    // travel in the serialized XML set on property.
                    CreateInvestorContactRequest request = new CreateInvestorContactRequest(property, trancheAllocation.Parent.TrancheId);
                    objResponse = m_communicator.Invoke(request) as CreateInvestorContactsResponse;

                    // A failure reply is logged and thrown, so the catch blocks below decide
                    // whether it propagates or becomes a batch error.
                    if (objResponse != null && objResponse.failureResponse != null)
                    {
                        WSBCommunicationException ex = new WSBCommunicationException(objResponse.failureResponse.m_status.message);
                        errorcode = objResponse.failureResponse.m_status.code;
                        subcode = objResponse.failureResponse.m_status.subcode;
                        ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorcode, subcode, ErrorCodeDestination.ClientWebservice);
                        ILCException.HandleException(ex);
                        throw ex;
                    }
                }
                finally
                {
                    Context.currentContext.User.StopRefreshSession(propertyToken);
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Warning);

                // These three exception kinds reach the caller; any other application exception
                // supplies the error code and message for the batch error-out below.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                errcode = ex.ErrorCode;
                message = ex.Message;
            }
            catch (ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Warning);
                message = ex.Message;
            }

            // The reply has one Status for the whole batch, so every command gets the same result.
            // If Status is null, the commands only get an end time and item type and keep their
            // InProgress status.
            if (objResponse != null && objResponse.createInvestorContactsResponse != null)
            {
                foreach (SyncCreateInvestorContactCommand syncCmd in syncCreateInvestorContactCommands)
                {
                    syncCmd.EndDateTime = DateTime.Now;
                    syncCmd.InvestorContactItem.EndDateTime = syncCmd.EndDateTime;
                    syncCmd.InvestorContactItem.ItemType = syncCmd.ItemType;
                    if (objResponse.createInvestorContactsResponse.Status != null)
                    {
                        syncCmd.ErrorReason = objResponse.createInvestorContactsResponse.Status.message;
                        syncCmd.InvestorContactItem.ErrorReason = syncCmd.ErrorReason;
                        if (objResponse.createInvestorContactsResponse.Status.code == "200" || objResponse.createInvestorContactsResponse.Status.code == "201" || objResponse.createInvestorContactsResponse.Status.code == "202")
                        {
                            syncCmd.setStatus(SyncCommandStatus.OK);
                            // On success the status code is passed as both code and subcode to
                            // ConvertWSBErrorCode, while the error branch uses m_subcode.
                            syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(objResponse.createInvestorContactsResponse.Status.code, objResponse.createInvestorContactsResponse.Status.code, ErrorCodeDestination.ClientWebservice);
                            syncCmd.InvestorContactItem.SyncStatus = SyncCommandStatus.OK;
                            syncCmd.InvestorContactItem.WSBErrorCode = syncCmd.WSBErrorCode;
                        }
                        else
                        {
                            syncCmd.setStatus(SyncCommandStatus.Error);
                            syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(objResponse.createInvestorContactsResponse.Status.code, objResponse.createInvestorContactsResponse.Status.m_subcode, ErrorCodeDestination.ClientWebservice);
                            syncCmd.InvestorContactItem.SyncStatus = SyncCommandStatus.Error;
                            syncCmd.InvestorContactItem.WSBErrorCode = syncCmd.WSBErrorCode;
                        }
                    }
                }
            }
            else
            {
                // Without a usable reply, the batch gets the code from a caught application
                // exception if there is one, or else a fixed fallback code.
                if (string.IsNullOrEmpty(errcode))
                {
                    errcode = "IL_ARC_500_999";
                }
                // An empty list skips the error-out call.
                if (syncCreateInvestorContactCommands.Count > 0)
                {
                    SetCreateInvestorContactCommandsErrorOut(syncCreateInvestorContactCommands, errcode, message);
                }
            }
        }

        /// <summary>
        /// To delete investor allocation contacts
        /// </summary>
        public void DeleteInvestorContacts(TrancheAllocation trancheAllocation, List<SyncDeleteInvestorContactCommand> syncDeleteInvestorContactCommands)
        {
            CommonUtilities.ValidateParameter("InvestorContact", syncDeleteInvestorContactCommands);
            string errcode = string.Empty;
            string message = string.Empty;
            long dealGroupId;
            // The cast to DealGroup is needed only for DealGroupID; unlike CreateInvestorContacts,
            // no other deal group data is read here.
            dealGroupId = (Context.currentContext.User.GetDealGroup() as DealGroup).DealGroupID;
            string errorcode = string.Empty;
            string subcode = string.Empty;
            DeleteInvestorContactsResponse objResponse = null;
            RequestProperty property = new RequestProperty();
            property.DealGroupId = dealGroupId.ToString();
            TrancheContactsDeleteRequest req = new TrancheContactsDeleteRequest();

            if (syncDeleteInvestorContactCommands.Count > 0)
            {
                List<ProfileContact> profileContacts = new List<ProfileContact>();
                foreach (SyncDeleteInvestorContactCommand syncCmd in syncDeleteInvestorContactCommands)
                {
                    DMSInvestorContact investorContact = syncCmd.InvestorContactItem;
                    ProfileContact profileContact = new ProfileContact();
                    // The ids are taken as stored on the contact, such as from
                    // GetInvestorContacts, and are not checked against the CRM before deletion.
                    profileContact.OrganizationId = investorContact.CrmOrganizationId;
                    profileContact.CrmContactId = investorContact.CrmContactId;
                    // Every contact is sent with the "INVESTOR" organization type, whatever
                    // organization it belongs to.
                    profileContact.CrmOrganizationType = "INVESTOR";
                    profileContacts.Add(profileContact);

                    // Each command is stamped and set to InProgress before the call; if one of the
                    // three propagated exceptions is thrown, it stays that way.
                    syncCmd.StartDateTime = DateTime.Now;
                    syncCmd.setStatus(SyncCommandStatus.InProgress);
                }
                req.ProfileContacts = profileContacts.ToArray();
            }
            try
            {
                string xml = SerializeToXml(req, typeof(TrancheContactsDeleteRequest));
                property.Xml = xml;
                string propertyToken = "";
                try
                {
                    // The refresh session token is released in the finally block below, whether
                    // the call returns or throws.
                    propertyToken = Context.currentContext.User.StartRefreshSession();
                    DeleteInvestorContactRequest request = new DeleteInvestorContactRequest(property, trancheAllocation.Parent.TrancheId);
                    objResponse = m_communicator.Invoke(request) as DeleteInvestorContactsResponse;

                    if (objResponse != null && objResponse.failureResponse != null)
                    {
                        WSBCommunicationException ex = new WSBCommunicationException(objResponse.failureResponse.m_status.message);
                        errorcode = objResponse.failureResponse.m_status.code;
                        subcode = objResponse.failureResponse.m_status.subcode;
                        ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorcode, subcode, ErrorCodeDestination.ClientWebservice);
                        ILCException.HandleException(ex);
                        throw ex;
                    }
                }
                finally
                {
                    Context.currentContext.User.StopRefreshSession(propertyToken);
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Warning);

                // Session, permission and web service communication exceptions are logged and
                // passed to the caller; other application exceptions become the batch error.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                errcode = ex.ErrorCode;
                message = ex.Message;
            }
            catch (ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Warning);
                message = ex.Message;
            }

            // One Status decides every command: "200", "201" or "202" sets OK, and any other code
            // sets Error with a code mapped from code and m_subcode. A missing Status leaves the
            // commands InProgress with only their end time and item type set.
            if (objResponse != null && objResponse.deleteInvestorContactsResponse != null)
            {
                foreach (SyncDeleteInvestorContactCommand syncCmd in syncDeleteInvestorContactCommands)
                {
                    syncCmd.EndDateTime = DateTime.Now;
                    syncCmd.InvestorContactItem.EndDateTime = syncCmd.EndDateTime;
                    syncCmd.InvestorContactItem.ItemType = syncCmd.ItemType;
                    if (objResponse.deleteInvestorContactsResponse.Status != null)
                    {
                        syncCmd.ErrorReason = objResponse.deleteInvestorContactsResponse.Status.message;
                        syncCmd.InvestorContactItem.ErrorReason = syncCmd.ErrorReason;
                        if (objResponse.deleteInvestorContactsResponse.Status.code == "200" || objResponse.deleteInvestorContactsResponse.Status.code == "201" || objResponse.deleteInvestorContactsResponse.Status.code == "202")
                        {
                            syncCmd.setStatus(SyncCommandStatus.OK);
                            // As in the create path, the success code is passed as both code and
                            // subcode when it is converted.
                            syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(objResponse.deleteInvestorContactsResponse.Status.code, objResponse.deleteInvestorContactsResponse.Status.code, ErrorCodeDestination.ClientWebservice);
                            syncCmd.InvestorContactItem.SyncStatus = SyncCommandStatus.OK;
                            syncCmd.InvestorContactItem.WSBErrorCode = syncCmd.WSBErrorCode;
                        }
                        else
                        {
                            syncCmd.setStatus(SyncCommandStatus.Error);
                            syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(objResponse.deleteInvestorContactsResponse.Status.code, objResponse.deleteInvestorContactsResponse.Status.m_subcode, ErrorCodeDestination.ClientWebservice);
                            syncCmd.InvestorContactItem.SyncStatus = SyncCommandStatus.Error;
                            syncCmd.InvestorContactItem.WSBErrorCode = syncCmd.WSBErrorCode;
                        }
                    }
                }
            }
            else
            {
                // The fallback code applies only when no application exception supplied one, such
                // as after a generic exception or a reply of another type.
                if (string.IsNullOrEmpty(errcode))
                {
                    errcode = "IL_ARC_500_999";
                }
                if (syncDeleteInvestorContactCommands.Count > 0)
                {
                    // The whole batch is marked failed with the chosen code and the captured
                    // message, which is empty if no exception was caught.
                    SetDeleteInvestorContactCommandsErrorOut(syncDeleteInvestorContactCommands, errcode, message);
                }
            }
        }
    }
}
