/*
 * Exchanges DMS transfer statuses and tranche investor contacts with the ARC service through
 * m_communicator, and keeps local sync commands in step with the outcome. Each public method takes
 * the deal group from the current user's context and puts its id on a RequestProperty. Write calls
 * also serialize a request body to XML into that property before invoking. Service failure replies
 * become WSBCommunicationException objects whose codes are converted for the UI. Reads then return
 * null, UpdateDMSTransferStatus reports through a WSBResponse, and the create and delete calls set
 * SUCCEEDED or FAILED on every command they were given. UpdateDMSTransferStatus calls
 * GetTransferStatus first, because the update request needs the stored version.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;

using Lanvivio;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Properties;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Log;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject.Interface.SyncItem;
using Lanvivio.ILResources;
using Lanvivio.Platform.SyncManager;
using System.Data;
using Lanvivio.CacheManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {

        /// <summary>
        /// Marks every delete-working-group-member command in the list as failed with the given
        /// code and message, and copies the same outcome onto the member item each command carries.
        /// </summary>
        private static void SetDeleteWorkingGroupMemberCommandsErrorOut(List<SyncDeleteWorkingGroupMemberCommand> syncDeleteWorkingGroupMemberCommands, string errorcode, string message)
        {
            foreach (SyncDeleteWorkingGroupMemberCommand deleteWorkingGroupMemberCommand in
                                    syncDeleteWorkingGroupMemberCommands)
            {
                // The command's status goes through setStatus, while its item only has SyncStatus
                // assigned, so the state is written in both places.
                deleteWorkingGroupMemberCommand.setStatus(SyncCommandStatus.FAILED);
                deleteWorkingGroupMemberCommand.EndDateTime = DateTime.Now;
                deleteWorkingGroupMemberCommand.ErrorReason = message;
                deleteWorkingGroupMemberCommand.WSBErrorCode = errorcode;

                //set WorkingGroupMember Item
                deleteWorkingGroupMemberCommand.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.FAILED;
                // The item reuses the command's EndDateTime rather than calling DateTime.Now
                // again, so the two timestamps always match.
                deleteWorkingGroupMemberCommand.WorkingGroupMemberItem.EndDateTime = deleteWorkingGroupMemberCommand.EndDateTime;
                deleteWorkingGroupMemberCommand.WorkingGroupMemberItem.ErrorReason = deleteWorkingGroupMemberCommand.ErrorReason;
                deleteWorkingGroupMemberCommand.WorkingGroupMemberItem.WSBErrorCode = deleteWorkingGroupMemberCommand.WSBErrorCode;
                // ItemType is copied too, so the item alone is enough to tell what kind of command
                // failed.
                deleteWorkingGroupMemberCommand.WorkingGroupMemberItem.ItemType = deleteWorkingGroupMemberCommand.ItemType;
            }
        }

       #region DMS -TransferStatus
        /// <summary>
        /// Reads the current transfer status from ARC for the given status, inside the current
        /// user's deal group. It returns a new DMSTransferStatus filled from the reply, or null if
        /// the call failed or the reply has no TransferStatus.
        /// </summary>
        public DMSTransferStatus GetTransferStatus(DMSTransferStatus dmsTransferStatus)
        {
            string subCode = string.Empty;
            string errCode = string.Empty;
            DMSTransferStatus transferStatus = null;

            long dealGroupId;
            ARCResponse response = null;
            // The deal group comes from the current context and not from the argument. This call
            // checks neither the context nor its user for null before using them.
            dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;

            GetTransferStatusRequest getDmsTransactionRequest = new
                GetTransferStatusRequest(new RequestProperty(){
                                                DealGroupId = dealGroupId.ToString()
                                                }, dmsTransferStatus);

            // The returned ARCResponse is a general type; only the GetTransferStatusResponse
            // subtype carries the status fields that are read below.
            response = m_communicator.Invoke(getDmsTransactionRequest);
            
            if (response.failureResponse == null)
            {
                GetTransferStatusResponse dmsTransferStatusResponse = response as GetTransferStatusResponse;
                // Fields are copied only when the reply is of the expected type and TransferStatus
                // is set. Otherwise transferStatus stays null, even though the call itself
                // succeeded.
                if (dmsTransferStatusResponse != null && dmsTransferStatusResponse.getTransferStatusResponse != null && dmsTransferStatusResponse.getTransferStatusResponse.TransferStatus != null)
                {
                    transferStatus = new DMSTransferStatus();
                    transferStatus.TransferStatusId = dmsTransferStatusResponse.getTransferStatusResponse.TransferStatusId;
                    transferStatus.DealId = dmsTransferStatusResponse.getTransferStatusResponse.DealId;
                    transferStatus.DealGroupId = dmsTransferStatusResponse.getTransferStatusResponse.DealGroupId;
                    transferStatus.Version = dmsTransferStatusResponse.getTransferStatusResponse.Version;
                    transferStatus.TransferStatus = dmsTransferStatusResponse.getTransferStatusResponse.TransferStatus;
                    transferStatus.TransferMessageType = dmsTransferStatusResponse.getTransferStatusResponse.TransferMessageType;
                    transferStatus.Error = dmsTransferStatusResponse.getTransferStatusResponse.Error;
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // On a failure reply, the message, code and subcode become a
                // WSBCommunicationException with a UI error code, which is handed to
                // ILCException.HandleException.
                WSBCommunicationException communicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                errCode = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                communicationException.ErrorCode =
                    CommonUtilities.ConvertWSBErrorCode(errCode, subCode, ErrorCodeDestination.UI);
                // This method adds no throw of its own on this path, so the caller only sees null
                // and cannot tell a failure from an empty reply.
                ILCException.HandleException(communicationException);
            }
            // Callers must handle a null result. UpdateDMSTransferStatus treats null as "no
            // version known".
            return transferStatus;
        }


        /// <summary>
        /// Sends an update of one DMS transfer status to ARC and reports the result as a
        /// WSBResponse. MainResponse is Success only for status codes 200, 201 or 202; in every
        /// other case it is Failed and ErrorCode is set.
        /// </summary>
        public WSBResponse UpdateDMSTransferStatus(DMSTransferStatus dmsTransferStatus)
        {
            WSBResponse wsbResponse;
            wsbResponse = new WSBResponse();
            string errorCode = string.Empty;
            string message = string.Empty;
            string errCode = string.Empty;
            string subCode = string.Empty;
            string version = string.Empty;

            long dealGroupObjectID;

            DealGroup dealGroup=null;

           

            // Without a context or a user, no request is sent and the result is Failed with no
            // ErrorCode.
            if (Context.currentContext != null && Context.currentContext.User!=null)
            {
                dealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            }
            else
            {
                // This early return is the only failure path that leaves ErrorCode unset.
                wsbResponse.MainResponse = Common.Response.Failed;
                return wsbResponse;
            }


            dealGroupObjectID = dealGroup.DealGroupID;
           
            // The current version is read from the server first and passed to the update request.
            // If that read returns null, version stays the empty string.
            DMSTransferStatus received = GetTransferStatus(dmsTransferStatus);
            if (received != null)
            {
                version = received.Version;
            }
           

            UpdateTransferStatusResponse updateDMSTransferStatusResponse = null;
            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = dealGroupObjectID.ToString();

            // The XML body is built from the caller's object, not from the status just read, so
            // only the version comes from the server.
            TransferStatusUpdateRequest transferStatus = new TransferStatusUpdateRequest();
            transferStatus.XmlTransferStatus = new XMLTransferStatus();
            transferStatus.XmlTransferStatus.DealGroupId = dmsTransferStatus.DealGroupId;
            transferStatus.XmlTransferStatus.TransferStatus = dmsTransferStatus.TransferStatus;
            transferStatus.XmlTransferStatus.TransferStatusId = dmsTransferStatus.TransferStatusId;
            transferStatus.XmlTransferStatus.TransferMessageType = dmsTransferStatus.TransferMessageType;
            // A null Error is sent as an empty string, so the serialized body always has a value
            // for it.
            transferStatus.XmlTransferStatus.Error = dmsTransferStatus.Error == null ? string.Empty : dmsTransferStatus.Error;

            try
            {
                // Serialization runs inside the try, so a failure here is caught below like a
                // failure from the service call.
                string xml = SerializeToXml(transferStatus, typeof(TransferStatusUpdateRequest));
                requestProperty.Xml = xml;
                try
                {
                    UpdateTransferStatusRequest updateTransferStatus =
                        new UpdateTransferStatusRequest(requestProperty, dmsTransferStatus, version);
                    // The reply is cast with as; a reply of any other type leaves the variable
                    // null, and the fallback error path below is taken.
                    updateDMSTransferStatusResponse = m_communicator.Invoke(updateTransferStatus) as UpdateTransferStatusResponse;
                    // A failure reply is logged and then thrown, so that it reaches the catch
                    // blocks below like any other error.
                    if (updateDMSTransferStatusResponse != null && updateDMSTransferStatusResponse.failureResponse != null)
                    {
                        WSBCommunicationException communicationException = new WSBCommunicationException(updateDMSTransferStatusResponse.failureResponse.m_status.message);
                        errCode = updateDMSTransferStatusResponse.failureResponse.m_status.code;
                        subCode = updateDMSTransferStatusResponse.failureResponse.m_status.subcode;
                        communicationException.ErrorCode =
                            CommonUtilities.ConvertWSBErrorCode(errCode, subCode, ErrorCodeDestination.UI);
                        ILCException.HandleException(communicationException);
                        throw communicationException;
                    }
                }
                catch
                {
                    // This bare rethrow keeps the original exception and its stack for the outer
                    // catch blocks.
                    throw;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                // Every application exception is logged. Session-expired, permission and
                // web-service-communication errors then leave this method, and all others are
                // turned into a Failed response.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                    throw ex;
                // The error code kept here becomes the response's ErrorCode below, unless the
                // reply still carries an update status.
                errorCode = ex.ErrorCode;
                String errorMessage = ex.Message;
            }
            catch (ThreadAbortException threadEx)
            {
                // A thread abort is only logged here. It records no error code, so the default
                // code applies below.
                ILCException.HandleException(threadEx);
            }
            catch (Exception e)
            {
                // Only the message of any other exception is read, into a local, so the default
                // error code is used below.
                ILCException.HandleException(e, LogMessageType.ERROR);
                String errorMessage = e.Message;
            }

            // The outcome is decided from the reply's Status whenever a reply with an update body
            // exists, even if an exception was caught above.
            if (updateDMSTransferStatusResponse != null && updateDMSTransferStatusResponse.updateTransferStatusResponse != null &&
                    updateDMSTransferStatusResponse.updateTransferStatusResponse.Status!= null)
            {
                // Example: code "201" gives Success, while code "404" gives Failed with an
                // ErrorCode converted from "404" and the reply's m_subcode.
                if (updateDMSTransferStatusResponse.updateTransferStatusResponse.Status.code == "200" ||
                    updateDMSTransferStatusResponse.updateTransferStatusResponse.Status.code == "201" ||
                    updateDMSTransferStatusResponse.updateTransferStatusResponse.Status.code == "202")
                {
                    wsbResponse.MainResponse = Common.Response.Success;
                }
                else
                {
                    wsbResponse.MainResponse = Common.Response.Failed;
                    wsbResponse.ErrorCode = CommonUtilities.ConvertWSBErrorCode(updateDMSTransferStatusResponse.updateTransferStatusResponse.Status.code, updateDMSTransferStatusResponse.updateTransferStatusResponse.Status.m_subcode, ErrorCodeDestination.UI);
                }
            }
            else
            {
                // With no update body and no code recorded, for example after a thread abort or a
                // serialization failure, ErrorCode is set to "IL_ARC_500_999".
                if (string.IsNullOrEmpty(errorCode))
                    errorCode = "IL_ARC_500_999";
                wsbResponse.MainResponse = Common.Response.Failed;
                wsbResponse.ErrorCode = errorCode;
            }
            return wsbResponse;
        }

       
       #endregion

        #region DMS - DMSInvestorContact
        /// <summary>
        /// Fetches the contacts ARC stores for the given investor on the tranche that owns the
        /// allocation. It returns one DMSInvestorContact per profile contact, or null if there are
        /// none or the call failed.
        /// </summary>
        public DMSInvestorContact[] GetInvestorContacts(
            TrancheAllocation trancheAllocation, string investorName)
        {
            string subCode = string.Empty;
            string errCode = string.Empty;
            DMSInvestorContact[] investorContacts = null;

            long dealGroupId;
            ARCResponse response = null;
            dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;

            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();
           
            // The investor name is resolved to a CRM organization, whose OrganizationId becomes
            // part of the request. Its result is used without a null check.
            ICrmOrganization organization = GetCrmOrganization(investorName);

            // The tranche id is taken from the allocation's Parent, so the request covers that
            // whole tranche for this one organization.
            GetInvestorContactsRequest getInvestorContactsRequest = new
                GetInvestorContactsRequest(requestProperty, trancheAllocation.Parent.TrancheId, organization.CrmOrganizationDetails.OrganizationId);

            response = m_communicator.Invoke(getInvestorContactsRequest);

            if (response.failureResponse == null)
            {
                GetInvestorContactsResponse getTrancheAllocationContactsResponse = response as GetInvestorContactsResponse;
                // An empty ProfileContacts array is treated like a missing one, so this method
                // never returns an empty array, only null.
                if (getTrancheAllocationContactsResponse != null && getTrancheAllocationContactsResponse.getInvestorContactsResponse != null &&
                    getTrancheAllocationContactsResponse.getInvestorContactsResponse.ProfileContacts != null && getTrancheAllocationContactsResponse.getInvestorContactsResponse.ProfileContacts.Length > 0)
                {
                    // The array is sized to the reply, and index fills it in order. For example,
                    // three profile contacts fill slots 0, 1 and 2.
                    investorContacts = new DMSInvestorContact[getTrancheAllocationContactsResponse.getInvestorContactsResponse.ProfileContacts.Length];
                    int index = 0;
                    foreach (ProfileContact trancheAllocationContact in getTrancheAllocationContactsResponse.getInvestorContactsResponse.ProfileContacts)
                    {
                        DMSInvestorContact investorContact = new DMSInvestorContact();
                        investorContact.CrmContactId = trancheAllocationContact.CrmContactId;
                        // CrmContactName is filled from Email, not from a name field.
                        // CreateInvestorContacts later uses CrmContactName as the key to look up
                        // users and contacts.
                        investorContact.CrmContactName = trancheAllocationContact.Email;
                        investorContact.CrmOrganizationId = trancheAllocationContact.OrganizationId;
                        investorContact.Organization = trancheAllocationContact.organization;
                        investorContact.FirstName = trancheAllocationContact.FirstName;
                        investorContact.LastName = trancheAllocationContact.LastName;
                        investorContact.Phone = trancheAllocationContact.Phone;
                        investorContact.Title = trancheAllocationContact.Title;
                        investorContact.Email = trancheAllocationContact.Email;
                        investorContact.Version = trancheAllocationContact.Version;
                        investorContacts[index] = investorContact;
                        index++;
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // Failures are logged exactly as in GetTransferStatus and are not thrown by this
                // method, so the result stays null.
                WSBCommunicationException communicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                errCode = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                communicationException.ErrorCode =
                    CommonUtilities.ConvertWSBErrorCode(errCode, subCode, ErrorCodeDestination.UI);
                ILCException.HandleException(communicationException);
            }
            return investorContacts;
        }

        /// <summary>
        /// Sends one batch request that adds investor contacts to the allocation's tranche. Each
        /// command is marked IN_PROGRESSS before the call, and afterwards every command gets the
        /// same outcome from the single reply status.
        /// </summary>
        public void CreateInvestorContacts(TrancheAllocation trancheAllocation, List<SyncCreateInvestorContactCommand> syncCreateInvestorContactCommands)
        {
            // The command list itself is validated before any of its contents are read.
            CommonUtilities.ValidateParameter("InvestorContact", syncCreateInvestorContactCommands);

            string errCode = string.Empty;
            string subCode = string.Empty;
            string errorCode = string.Empty;
            string errorMessage = string.Empty;

            // The deal group is cast to DealGroup because InternalOrgName, InternalOrgId and
            // GetCrmOrganizations are needed below.
            DealGroup context = Context.currentContext.User.GetDealGroup() as DealGroup;

            long dealGroupId = context.DealGroupID;
            CreateInvestorContactsResponse createInvestorContactsResponse = null;

            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();

            TrancheContactsCreateRequest trancheInvestorContacts = new TrancheContactsCreateRequest();

            // With an empty list, ProfileContacts is never set, but the request is still
            // serialized and sent.
            if (syncCreateInvestorContactCommands.Count > 0)
            {
                List<ProfileContact> profileContacts = new List<ProfileContact>();
                foreach (SyncCreateInvestorContactCommand syncCreateInvestorContactCommand in
                    syncCreateInvestorContactCommands)
                {
                    // The command's item is cast to DMSInvestorContact; an item of any other type
                    // throws here, before anything is sent.
                    DMSInvestorContact investorContact = (DMSInvestorContact)syncCreateInvestorContactCommand.InvestorContactItem;
                    
                    ProfileContact profileContact = new ProfileContact();
                    // Both the organization and the contact name are needed to resolve ids. If
                    // either is missing, a ProfileContact with default fields is still added.
                    if (investorContact.Organization != null && investorContact.CrmContactName != null)
                    {
                        // This is a case-sensitive, exact comparison with the internal
                        // organization's name; the external branch below ignores case.
                        if(investorContact.Organization==context.InternalOrgName)
                        {
                            profileContact.OrganizationId = context.InternalOrgId;
                            profileContact.CrmOrganizationType = "INVESTOR";

                            // The deal group's users are fetched again for every internal contact
                            // in the batch, keyed by the contact's CrmContactName value.
                            Dictionary<string, DmsUser> internalUsers = GetDealGroupUsers(context.DealGroupID.ToString(),"");
                            DmsUser user=null;
                              // TryGetValue leaves user null when the key is absent. The contact
                              // is then sent with the internal organization id but without a
                              // CrmContactId.
                              internalUsers.TryGetValue(investorContact.CrmContactName, out user);
                            if (user != null)
                            {
                                profileContact.CrmContactId = user.UserId;
                            }
                               
                         

                        }

                        else
                        {
                                // Contacts of any other organization are resolved against the deal
                                // group's CRM organizations.
                                ICrmOrganization[] organizations = context.GetCrmOrganizations();
                                if (organizations != null)
                                {
                                    // The first organization whose name matches without regard to
                                    // case is used. If none matches, the ProfileContact keeps its
                                    // default fields.
                                    ICrmOrganization organization =
                                        organizations.Where(item => string.Compare(item.CrmOrganizationDetails.CrmOrganizationName, investorContact.Organization, true) == 0).FirstOrDefault();
                                    if (organization != null)
                                    {
                                        // The ids are set only when the contact is also found in
                                        // that organization, so organization, type and contact id
                                        // are either all set or all left unset.
                                        ICrmContact contact = GetCrmContacts(investorContact.CrmContactName, organization);
                                        if (contact != null)
                                        {

                                            profileContact.OrganizationId = organization.CrmOrganizationDetails.OrganizationId;
                                            profileContact.CrmOrganizationType = "INVESTOR";
                                            profileContact.CrmContactId = contact.CrmContactDetails.UserId;

                                             

                                        }
                                    }
                                }
                        }
                    }
                    
                    // Each command adds exactly one ProfileContact, resolved or not, so the
                    // request has as many entries as there are commands.
                    profileContacts.Add(profileContact);
                    // The start time and IN_PROGRESSS status are set before the request is sent,
                    // so on any failure path a command keeps them until the result handling below.
                    syncCreateInvestorContactCommand.StartDateTime = DateTime.Now;
                    syncCreateInvestorContactCommand.setStatus(SyncCommandStatus.IN_PROGRESSS);
                }
                // The list becomes an array because the serialized request type holds
                // ProfileContacts as an array.
                trancheInvestorContacts.ProfileContacts = profileContacts.ToArray();
            }
               

            try
            {
                // The whole batch is serialized into a single XML body, and one service call
                // covers all commands.
                string xml = SerializeToXml(trancheInvestorContacts, typeof(TrancheContactsCreateRequest));
                requestProperty.Xml = xml;
                try
                {
                    // The request is addressed by the tranche id of the allocation's parent.
                    CreateInvestorContactRequest createInvestorContactRequest =
                        new CreateInvestorContactRequest(requestProperty, trancheAllocation.Parent.TrancheId);
                    createInvestorContactsResponse = m_communicator.Invoke(createInvestorContactRequest) as CreateInvestorContactsResponse;
                    // A failure reply is logged and thrown, reaching the catch blocks below and
                    // usually giving the fallback error path.
                    if (createInvestorContactsResponse != null && createInvestorContactsResponse.failureResponse != null)
                    {
                        WSBCommunicationException communicationException = new WSBCommunicationException(createInvestorContactsResponse.failureResponse.m_status.message);
                        errCode = createInvestorContactsResponse.failureResponse.m_status.code;
                        subCode = createInvestorContactsResponse.failureResponse.m_status.subcode;
                        communicationException.ErrorCode =
                            CommonUtilities.ConvertWSBErrorCode(errCode, subCode, ErrorCodeDestination.UI);
                        ILCException.HandleException(communicationException);
                        throw communicationException;
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                // As in UpdateDMSTransferStatus, session, permission and web-service-communication
                // errors leave the method. In that case the commands stay IN_PROGRESSS.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                    throw ex;
                errorCode = ex.ErrorCode;
                errorMessage = ex.Message;
            }
            catch (ThreadAbortException threadEx)
            {
                ILCException.HandleException(threadEx);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.ERROR);
                errorMessage = e.Message;
            }

            // A reply with a create body settles all commands together, since the service returns
            // one status for the whole batch.
            if (createInvestorContactsResponse != null && createInvestorContactsResponse.createInvestorContactsResponse!= null)
            {
                foreach (SyncCreateInvestorContactCommand createInvestorContactCommand in syncCreateInvestorContactCommands)
                {
                    // The end time and item type are set on every command even when the reply has
                    // no Status.
                    createInvestorContactCommand.EndDateTime = DateTime.Now;
                    createInvestorContactCommand.InvestorContactItem.EndDateTime = createInvestorContactCommand.EndDateTime;
                    createInvestorContactCommand.InvestorContactItem.ItemType = createInvestorContactCommand.ItemType;
                    // Without a Status, the commands get no result and keep IN_PROGRESSS.
                    if (createInvestorContactsResponse.createInvestorContactsResponse.Status != null)
                    {
                        // The status message is stored as ErrorReason whether the call succeeded
                        // or failed.
                        createInvestorContactCommand.ErrorReason = createInvestorContactsResponse.createInvestorContactsResponse.Status.message;
                        createInvestorContactCommand.InvestorContactItem.ErrorReason = createInvestorContactCommand.ErrorReason;
                        // Codes 200, 201 and 202 mark every command SUCCEEDED. Any other code
                        // marks every command FAILED.
                        if (createInvestorContactsResponse.createInvestorContactsResponse.Status.code == "200" ||
                            createInvestorContactsResponse.createInvestorContactsResponse.Status.code == "201" ||
                            createInvestorContactsResponse.createInvestorContactsResponse.Status.code == "202")
                        {
                            createInvestorContactCommand.setStatus(SyncCommandStatus.SUCCEEDED);
                            // On success, the WSB error code is converted with the status code
                            // passed in place of the subcode, and it is kept on both the command
                            // and its item.
                            createInvestorContactCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(createInvestorContactsResponse.createInvestorContactsResponse.Status.code, createInvestorContactsResponse.createInvestorContactsResponse.Status.code, ErrorCodeDestination.UI);
                            createInvestorContactCommand.InvestorContactItem.SyncStatus = SyncCommandStatus.SUCCEEDED;
                            createInvestorContactCommand.InvestorContactItem.WSBErrorCode = createInvestorContactCommand.WSBErrorCode;
                        }
                        else
                        {
                            // On failure, the code and the reply's m_subcode are converted, so the
                            // UI code reflects the specific service error.
                            createInvestorContactCommand.setStatus(SyncCommandStatus.FAILED);
                            createInvestorContactCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(createInvestorContactsResponse.createInvestorContactsResponse.Status.code, createInvestorContactsResponse.createInvestorContactsResponse.Status.m_subcode, ErrorCodeDestination.UI);
                            createInvestorContactCommand.InvestorContactItem.SyncStatus = SyncCommandStatus.FAILED;
                            createInvestorContactCommand.InvestorContactItem.WSBErrorCode = createInvestorContactCommand.WSBErrorCode;
                        }
                    }
                }
            }
            else
            {
                // Without a create body, the commands fail with the code taken from a caught
                // application exception, or with "IL_ARC_500_999" when no code was recorded.
                if (string.IsNullOrEmpty(errorCode))
                    errorCode = "IL_ARC_500_999";
                // The helper is skipped for an empty list, since there are no commands to update.
                if (syncCreateInvestorContactCommands.Count > 0)
                {
                    SetCreateInvestorContactCommandsErrorOut(syncCreateInvestorContactCommands, errorCode, errorMessage);
                }
            }
        }

        /// <summary>
        /// Sends one batch request that removes investor contacts from the allocation's tranche.
        /// The commands are marked and settled exactly as in CreateInvestorContacts.
        /// </summary>
        public void DeleteInvestorContacts(TrancheAllocation trancheAllocation, List<SyncDeleteInvestorContactCommand> syncDeleteInvestorContactCommands)
        {
            CommonUtilities.ValidateParameter("InvestorContact", syncDeleteInvestorContactCommands);
            string errCode = string.Empty;
            string subCode = string.Empty;
            string errorCode = string.Empty;
            string errorMessage = string.Empty;

            DealGroup context = Context.currentContext.User.GetDealGroup() as DealGroup;
            long dealGroupId = context.DealGroupID;
            DeleteInvestorContactsResponse deleteInvestorContactsResponse = null;

            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();

            TrancheContactsDeleteRequest trancheAllocationContacts = new TrancheContactsDeleteRequest();

            if (syncDeleteInvestorContactCommands.Count > 0)
            {
                List<ProfileContact> profileContacts = new List<ProfileContact>();
                foreach (SyncDeleteInvestorContactCommand syncDeleteInvestorContactCommand in
                    syncDeleteInvestorContactCommands)
                {
                    // The item is cast to DMSInvestorContact; an item of any other type throws
                    // before the request is built.
                    DMSInvestorContact investorContact = (DMSInvestorContact)syncDeleteInvestorContactCommand.InvestorContactItem;
                    ProfileContact profileContact = new ProfileContact();
                    // Unlike create, no lookup is done here. The organization and contact ids
                    // already stored on the contact are sent as they are, for example the ids
                    // filled in by GetInvestorContacts.
                    profileContact.OrganizationId = investorContact.CrmOrganizationId;
                    profileContact.CrmContactId = investorContact.CrmContactId;
                    
                    // Every removed contact is sent with organization type "INVESTOR", the same
                    // type create uses.
                    profileContact.CrmOrganizationType = "INVESTOR";


                    profileContacts.Add(profileContact);
                    // Commands are marked IN_PROGRESSS as they are added, before the single
                    // request is sent.
                    syncDeleteInvestorContactCommand.StartDateTime = DateTime.Now;
                    syncDeleteInvestorContactCommand.setStatus(SyncCommandStatus.IN_PROGRESSS);
                }

                // With an empty command list this is skipped, and the request goes out with no
                // contacts set.
                trancheAllocationContacts.ProfileContacts = profileContacts.ToArray();
            }

            try
            {
                // The delete body is serialized the same way as the create body, so the same catch
                // blocks handle serialization errors.
                string xml = SerializeToXml(trancheAllocationContacts, typeof(TrancheContactsDeleteRequest));
                requestProperty.Xml = xml;

                try
                {
                    // The delete request is addressed by the tranche id of the allocation's
                    // parent, as in create.
                    DeleteInvestorContactRequest deleteInvestorContactRequest =
                        new DeleteInvestorContactRequest
                        (requestProperty, trancheAllocation.Parent.TrancheId);
                    deleteInvestorContactsResponse = m_communicator.Invoke(deleteInvestorContactRequest) as DeleteInvestorContactsResponse;

                    // A failure reply is converted to a UI error code, logged and thrown to the
                    // catch blocks below.
                    if (deleteInvestorContactsResponse != null && deleteInvestorContactsResponse.failureResponse != null)
                    {
                        WSBCommunicationException communicationException = new WSBCommunicationException(deleteInvestorContactsResponse.failureResponse.m_status.message);
                        errCode = deleteInvestorContactsResponse.failureResponse.m_status.code;
                        subCode = deleteInvestorContactsResponse.failureResponse.m_status.subcode;
                        communicationException.ErrorCode =
                            CommonUtilities.ConvertWSBErrorCode(errCode, subCode, ErrorCodeDestination.UI);
                        ILCException.HandleException(communicationException);
                        throw communicationException;
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                // Session, permission and web-service-communication errors are rethrown, leaving
                // the delete commands IN_PROGRESSS; other application errors keep their code for
                // the fallback.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                    throw ex;
                errorCode = ex.ErrorCode;
                errorMessage = ex.Message;
            }
            catch (ThreadAbortException threadEx)
            {
                ILCException.HandleException(threadEx);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.ERROR);
                errorMessage = e.Message;
            }

            // One delete status applies to every command in the batch.
            if (deleteInvestorContactsResponse != null && deleteInvestorContactsResponse.deleteInvestorContactsResponse != null)
            {
                foreach (SyncDeleteInvestorContactCommand deleteInvestorContactCommand in syncDeleteInvestorContactCommands)
                {
                    deleteInvestorContactCommand.EndDateTime = DateTime.Now;
                    deleteInvestorContactCommand.InvestorContactItem.EndDateTime = deleteInvestorContactCommand.EndDateTime;
                    deleteInvestorContactCommand.InvestorContactItem.ItemType = deleteInvestorContactCommand.ItemType;
                    // If the reply has no Status, the commands get their end time but keep
                    // IN_PROGRESSS.
                    if (deleteInvestorContactsResponse.deleteInvestorContactsResponse.Status != null)
                    {
                        deleteInvestorContactCommand.ErrorReason = deleteInvestorContactsResponse.deleteInvestorContactsResponse.Status.message;
                        deleteInvestorContactCommand.InvestorContactItem.ErrorReason = deleteInvestorContactCommand.ErrorReason;
                        // For example, code "202" marks each command SUCCEEDED, and code "400"
                        // marks each command FAILED with a code converted from "400" and
                        // m_subcode.
                        if (deleteInvestorContactsResponse.deleteInvestorContactsResponse.Status.code == "200" ||
                            deleteInvestorContactsResponse.deleteInvestorContactsResponse.Status.code == "201" ||
                            deleteInvestorContactsResponse.deleteInvestorContactsResponse.Status.code == "202")
                        {
                            deleteInvestorContactCommand.setStatus(SyncCommandStatus.SUCCEEDED);
                            deleteInvestorContactCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(deleteInvestorContactsResponse.deleteInvestorContactsResponse.Status.code, deleteInvestorContactsResponse.deleteInvestorContactsResponse.Status.code, ErrorCodeDestination.UI);
                            deleteInvestorContactCommand.InvestorContactItem.SyncStatus = SyncCommandStatus.SUCCEEDED;
                            deleteInvestorContactCommand.InvestorContactItem.WSBErrorCode = deleteInvestorContactCommand.WSBErrorCode;
                        }
                        else
                        {
                            deleteInvestorContactCommand.setStatus(SyncCommandStatus.FAILED);
                            deleteInvestorContactCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(deleteInvestorContactsResponse.deleteInvestorContactsResponse.Status.code, deleteInvestorContactsResponse.deleteInvestorContactsResponse.Status.m_subcode, ErrorCodeDestination.UI);
                            deleteInvestorContactCommand.InvestorContactItem.SyncStatus = SyncCommandStatus.FAILED;
                            deleteInvestorContactCommand.InvestorContactItem.WSBErrorCode = deleteInvestorContactCommand.WSBErrorCode;
                        }
                    }
                }
            }
            else
            {
                // Without a delete body, all commands fail with the recorded error code, or with
                // "IL_ARC_500_999" when none was recorded.
                if (string.IsNullOrEmpty(errorCode))
                    errorCode = "IL_ARC_500_999";
                if (syncDeleteInvestorContactCommands.Count > 0)
                {
                    SetDeleteInvestorContactCommandsErrorOut(syncDeleteInvestorContactCommands, errorCode, errorMessage);
                }
            }
        }

        #endregion
    }
}
