/*
 * Sends batched CRM contact create and update commands to the remote service and writes each
 * outcome back onto the commands themselves, and separately fetches a deal's working group
 * members. Create and update follow one path: each command's contact is copied into a
 * DMSCrmContact by FillCrmContactRequest, the command is marked InProgress, and the whole batch is
 * serialized to XML in a RequestProperty and sent through m_communicator.Invoke. Exceptions are
 * logged and reduced to an error code and message. Afterward the response is either paired item by
 * item with the commands by position or, when it is missing or its item count differs, every
 * command is marked Error by the matching error-out helper. The working group lookup maps response
 * members into DMSWorkingGroupMember objects and logs, rather than throws, a failure response.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using HighSpeedFileTransfer;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
	/// <summary>
	/// Summary description for ARCCommunicator.
	/// </summary>
	public partial class ARCCommunicator :  ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region CRM Contact Methods

        /// <summary>
        /// Sends all create commands as one request. Nothing is returned; instead each command is
        /// updated in place with status, start and end times, error reason, WSB error code and, on
        /// success, the server-assigned contact id and version.
        /// </summary>
        public void CreateCrmContacts(List<SyncCreateCrmContactCommand> syncCreateCrmContactCommands)
        {
            CommonUtilities.ValidateParameter("CrmContact", syncCreateCrmContactCommands);

            // These hold the code and message that get written onto every command when the batch
            // fails. They start empty and are filled either by the organization check below or by
            // the catch blocks.
            string dbLevelErrorCode = String.Empty;
            string dbLevelErrorMessage = String.Empty;

            string strErrorCode = String.Empty;
            string strSubCode = String.Empty;

            // The current user's deal group scopes the request; its id goes as a string into both
            // the property and the request constructor.
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            CreateCrmContactResponse response = null;
            RequestProperty property = new RequestProperty();
            property.DealGroupId = dealGroupId.ToString();
            CrmContactCreateRequest request = new CrmContactCreateRequest();
            // With an empty list no detail items are set, yet the request is still serialized and
            // sent below.
            if (syncCreateCrmContactCommands.Count > 0)
            {
                List<DMSCrmContact> CrmContacts = new List<DMSCrmContact>();
                foreach (SyncCreateCrmContactCommand crmContactCommand in syncCreateCrmContactCommands)
                {
                    CrmContact sourCrmDetails = crmContactCommand.CrmContactItem;

                    DMSCrmContact request1 = FillCrmContactRequest(sourCrmDetails);

					// A contact is only created under an organization that already has an id, and
					// that id comes from the parent organization details rather than from the
					// contact.
					if (!String.IsNullOrEmpty (sourCrmDetails.Parent.CrmOrganizationDetails.OrganizationId))
						request1.OrganizationId = sourCrmDetails.Parent.CrmOrganizationDetails.OrganizationId;
					else
					{
						// One contact without an organization id fails the whole batch. Every
						// command, including those already marked InProgress in earlier
						// iterations, is set to Error with this fallback code and an empty
						// message, and no request is sent.
						if (String.IsNullOrEmpty(dbLevelErrorCode))
							dbLevelErrorCode = "IL_ARC_500_999";

						if (syncCreateCrmContactCommands.Count > 0)
						{
							SetCreateCrmContactCommandsErrorOut(syncCreateCrmContactCommands, dbLevelErrorCode, dbLevelErrorMessage);
						}
						return;
					}

					CrmContacts.Add(request1);

                    // Start time and InProgress are set only after the contact has been accepted
                    // into the batch.
                    crmContactCommand.StartDateTime = DateTime.Now;
                    crmContactCommand.setStatus(SyncCommandStatus.InProgress);

                }
                // Array order follows the command list; the result handling below depends on that
                // order to pair each response item with its command.
                request.CrmContactDetailItem = CrmContacts.ToArray();
            }
            try
            {
                string crmRequest = SerializeToXml(request, typeof(CrmContactCreateRequest));
                property.Xml = crmRequest;
                try
                {
                    CreateCrmContactRequest createCrmContactRequest = new CreateCrmContactRequest(dealGroupId.ToString(), property);
                    // The cast gives null if the communicator returns another response type, and a
                    // null response falls into the fallback-code branch at the end.
                    response = m_communicator.Invoke(createCrmContactRequest) as CreateCrmContactResponse;
                    // A failure response becomes a WSBCommunicationException whose code is mapped
                    // from the status code and subcode; it is logged and thrown. Because response
                    // was already assigned, the result handling after the catches still runs
                    // against it.
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                        strErrorCode = response.failureResponse.m_status.code;
                        strSubCode = response.failureResponse.m_status.subcode;

                        wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strSubCode, ErrorCodeDestination.DEAL_SERVICES);
                        ILCException.HandleException(wsbCommunicationException);
                        throw wsbCommunicationException;
                    }
                }
                catch
                {
                    // Rethrows unchanged so the outer handlers see the original exception type and
                    // stack.
                    throw;
                }
            }
            catch (ILCBaseApplicationException ile)
            {
                ILCException.HandleException(ile, LogMessageType.ERROR);

                // Added for Error Code - 5453562
                if (ile is SessionExpiredException || ile is PermissionException || ile is WebServiceCommunicationException)
                    throw ile;

                // Application exceptions not rethrown above do not escape; their code and message
                // are kept and later written onto each command.
                dbLevelErrorCode = ile.ErrorCode;
                dbLevelErrorMessage = ile.Message;
            }
            catch (ThreadAbortException te)
            {
                // Logged only; the error code and message keep whatever values they already had.
                ILCException.HandleException(te);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.ERROR);
                // Unexpected exceptions keep only their message. The code stays empty here and is
                // filled with the fallback only when the response turns out to be null.
                dbLevelErrorMessage = e.Message;
            }

            if (response != null && response.createCrmContactResponse != null)
            {
                // Items are paired with commands by index, so this runs only when the counts
                // match. For example, three commands and three returned items pair item 0 with the
                // first command, item 1 with the second, and so on.
                if (response.createCrmContactResponse.CrmContactDetailItem != null &&
                    response.createCrmContactResponse.CrmContactDetailItem.Length == syncCreateCrmContactCommands.Count)
                {
                    int itemCount = 0;
                    foreach (SyncCreateCrmContactCommand syncCreateCrmContactCommand in syncCreateCrmContactCommands)
                    {
                        // A null item skips its command, which stays InProgress with no end time.
                        if (response.createCrmContactResponse.CrmContactDetailItem[itemCount] != null)
                        {
                            syncCreateCrmContactCommand.EndDateTime = DateTime.Now;
                            // The batch-level Status decides the outcome of every command. Without
                            // a Status the command gets an end time but keeps its InProgress
                            // status.
                            if (response.createCrmContactResponse.Status != null)
                            {
                                syncCreateCrmContactCommand.ErrorReason = response.createCrmContactResponse.Status.message;

                                // Only codes 200, 201 and 202 count as success; any other code
                                // marks this command Error.
                                if (response.createCrmContactResponse.Status.code == "200" ||
                                    response.createCrmContactResponse.Status.code == "201" ||
                                    response.createCrmContactResponse.Status.code == "202")
                                {
                                    syncCreateCrmContactCommand.setStatus(SyncCommandStatus.Complete);
                                    // On success the status code is passed to the converter as
                                    // both code and subcode.
                                    syncCreateCrmContactCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createCrmContactResponse.Status.code, response.createCrmContactResponse.Status.code, ErrorCodeDestination.DEAL_SERVICES);

                                    // The returned id and version are written back onto the
                                    // caller's contact; UpdateCrmContacts later sends exactly
                                    // these two fields to identify the record.
                                    syncCreateCrmContactCommand.CrmContactItem.CrmContactDetails.CrmContactId = response.createCrmContactResponse.CrmContactDetailItem[itemCount].CrmContactId;
                                    syncCreateCrmContactCommand.CrmContactItem.CrmContactDetails.Version = response.createCrmContactResponse.CrmContactDetailItem[itemCount].Version;
                                }
                                else
                                {
                                    syncCreateCrmContactCommand.setStatus(SyncCommandStatus.Error);
                                    // On error the status subcode, not the code, is passed as the
                                    // second argument.
                                    syncCreateCrmContactCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createCrmContactResponse.Status.code, response.createCrmContactResponse.Status.m_subcode, ErrorCodeDestination.DEAL_SERVICES);
                                }
                            }
                        }
                        itemCount++;
                    }
                }
                else
                {
                    // Reached when the item array is null or its length differs from the command
                    // count. Every command is marked Error, and unlike the branch below, the code
                    // here is only what the catches captured, so it may be empty.
                    SetCreateCrmContactCommandsErrorOut(syncCreateCrmContactCommands, dbLevelErrorCode, dbLevelErrorMessage);
                    return;
                }
            }
            else
            {
                // A null response, or one without its create payload, fails the batch with the
                // fallback code unless a caught exception already supplied one.
                if (String.IsNullOrEmpty(dbLevelErrorCode))
                    dbLevelErrorCode = "IL_ARC_500_999";

                if (syncCreateCrmContactCommands.Count > 0)
                {
                    SetCreateCrmContactCommandsErrorOut(syncCreateCrmContactCommands, dbLevelErrorCode, dbLevelErrorMessage);
                }
            }
        }

        /// <summary>
        /// Follows the same request, exception and result flow as CreateCrmContacts, but for
        /// existing contacts and without the organization-id check, so no contact can end the batch
        /// early.
        /// </summary>
        public void UpdateCrmContacts(List<SyncUpdateCrmContactCommand> syncUpdateCrmContactCommands)
        {
            CommonUtilities.ValidateParameter("CrmContact", syncUpdateCrmContactCommands);

            string dbLevelErrorCode = String.Empty;
            string dbLevelErrorMessage = String.Empty;

            string strErrorCode = String.Empty;
            string strSubCode = String.Empty;

            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            UpdateCrmContactResponse response = null;
            RequestProperty property = new RequestProperty();
            property.DealGroupId = dealGroupId.ToString();
            CrmContactUpdateRequest request = new CrmContactUpdateRequest();
            if (syncUpdateCrmContactCommands.Count > 0)
            {
                List<DMSCrmContact> CrmContacts = new List<DMSCrmContact>();
                foreach (SyncUpdateCrmContactCommand updCrmContactCommand in syncUpdateCrmContactCommands)
                {
                    CrmContact sourCrmDetails = updCrmContactCommand.CrmContactItem;

                    // The shared mapper fills the descriptive fields; the identifying fields are
                    // set on the following lines.
                    DMSCrmContact request1 = FillCrmContactRequest(sourCrmDetails);

                    // The parent's organization id is copied as is, whether or not it is empty.
                    request1.OrganizationId = sourCrmDetails.Parent.CrmOrganizationDetails.OrganizationId;
                    // Version and contact id tell the service which stored contact and which
                    // revision the update applies to; they are the values written back by a
                    // successful create or update.
                    request1.Version = sourCrmDetails.CrmContactDetails.Version;
                    request1.CrmContactId = sourCrmDetails.CrmContactDetails.CrmContactId;

                    CrmContacts.Add(request1);

                    updCrmContactCommand.StartDateTime = DateTime.Now;
                    updCrmContactCommand.setStatus(SyncCommandStatus.InProgress);

                }
                // Order matches the command list, which the positional pairing below needs.
                request.CrmContactDetailItem = CrmContacts.ToArray();
            }
            try
            {
                string crmRequest = SerializeToXml(request, typeof(CrmContactUpdateRequest));
                property.Xml = crmRequest;
                try
                {
                    UpdateCrmContactRequest updateCrmContactRequest = new UpdateCrmContactRequest(dealGroupId.ToString(), property);
                    // A null cast result leads to the fallback-code branch at the end, as in the
                    // create path.
                    response = m_communicator.Invoke(updateCrmContactRequest) as UpdateCrmContactResponse;
                    // Failure responses are mapped, logged and thrown exactly as in the create
                    // path; response stays assigned for the result handling.
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                        strErrorCode = response.failureResponse.m_status.code;
                        strSubCode = response.failureResponse.m_status.subcode;
                        wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strSubCode, ErrorCodeDestination.DEAL_SERVICES);
                        ILCException.HandleException(wsbCommunicationException);
                        throw wsbCommunicationException;
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (ILCBaseApplicationException ile)
            {
                ILCException.HandleException(ile, LogMessageType.ERROR);

                // Added for Error Code - 5453562
                if (ile is SessionExpiredException || ile is PermissionException || ile is WebServiceCommunicationException)
                    throw ile;

                // Other application exceptions are absorbed here and their code and message are
                // applied to every command later.
                dbLevelErrorCode = ile.ErrorCode;
                dbLevelErrorMessage = ile.Message;
            }
            catch (ThreadAbortException te)
            {
                ILCException.HandleException(te);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.ERROR);
                // Only the message is kept; the code is filled with the fallback only if the
                // response is null.
                dbLevelErrorMessage = e.Message;
            }

            if (response != null && response.updateCrmContactResponse != null)
            {
                // Same positional pairing as create: this runs only when the returned item count
                // equals the command count.
                if (response.updateCrmContactResponse.CrmContactDetailItem != null &&
                    response.updateCrmContactResponse.CrmContactDetailItem.Length == syncUpdateCrmContactCommands.Count)
                {
                    int itemCount = 0;
                    foreach (SyncUpdateCrmContactCommand updateCrmContactCommand in syncUpdateCrmContactCommands)
                    {
                        // A null item leaves its command InProgress with no end time.
                        if (response.updateCrmContactResponse.CrmContactDetailItem[itemCount] != null)
                        {
                            updateCrmContactCommand.EndDateTime = DateTime.Now;
                            if (response.updateCrmContactResponse.Status != null)
                            {
                                updateCrmContactCommand.ErrorReason = response.updateCrmContactResponse.Status.message;

                                // 200, 201 and 202 mark success; on success the returned id and
                                // version overwrite the caller's contact so the next update sends
                                // the new version.
                                if (response.updateCrmContactResponse.Status.code == "200" ||
                                    response.updateCrmContactResponse.Status.code == "201" ||
                                    response.updateCrmContactResponse.Status.code == "202")
                                {
                                    updateCrmContactCommand.setStatus(SyncCommandStatus.Complete);
                                    updateCrmContactCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.updateCrmContactResponse.Status.code, response.updateCrmContactResponse.Status.code, ErrorCodeDestination.DEAL_SERVICES);

                                    updateCrmContactCommand.CrmContactItem.CrmContactDetails.CrmContactId = response.updateCrmContactResponse.CrmContactDetailItem[itemCount].CrmContactId;
                                    updateCrmContactCommand.CrmContactItem.CrmContactDetails.Version = response.updateCrmContactResponse.CrmContactDetailItem[itemCount].Version;
                                }
                                else
                                {
                                    updateCrmContactCommand.setStatus(SyncCommandStatus.Error);
                                    updateCrmContactCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.updateCrmContactResponse.Status.code, response.updateCrmContactResponse.Status.m_subcode, ErrorCodeDestination.DEAL_SERVICES);
                                }
                            }
                        }
                        itemCount++;
                    }
                }
                else
                {
                    // Count mismatch or missing items: every command gets Error with whatever code
                    // and message the catches left, possibly empty.
                    SetUpdateCrmContactCommandsErrorOut(syncUpdateCrmContactCommands, dbLevelErrorCode, dbLevelErrorMessage);
                    return;
                }
            }
            else
            {
                // Missing response or payload: fallback code unless one was captured from an
                // exception.
                if (String.IsNullOrEmpty(dbLevelErrorCode))
                    dbLevelErrorCode = "IL_ARC_500_999";

                if (syncUpdateCrmContactCommands.Count > 0)
                {
                    SetUpdateCrmContactCommandsErrorOut(syncUpdateCrmContactCommands, dbLevelErrorCode, dbLevelErrorMessage);
                }
            }
        }

        /// <summary>
        /// Marks every create command Error, stamps its end time with the current time, and applies
        /// the same reason and WSB error code. An empty list changes nothing. Used both by the
        /// early organization-id exit and by the post-call failure branches.
        /// </summary>
        private static void SetCreateCrmContactCommandsErrorOut(List<SyncCreateCrmContactCommand> syncCreateCrmContactCommands, string errorcode, string message)
        {
            foreach (SyncCreateCrmContactCommand syncCreateCrmContactCommand in syncCreateCrmContactCommands)
            {
                syncCreateCrmContactCommand.setStatus(SyncCommandStatus.Error);
                syncCreateCrmContactCommand.EndDateTime = DateTime.Now;
                syncCreateCrmContactCommand.ErrorReason = message;
                syncCreateCrmContactCommand.WSBErrorCode = errorcode;
            }
        }

		/// <summary>
		/// Update counterpart of the create helper: each command gets Error status, an end time,
		/// and the shared reason and error code.
		/// </summary>
		private static void SetUpdateCrmContactCommandsErrorOut(List<SyncUpdateCrmContactCommand> syncUpdateCrmContactCommands, string errorcode, string message)
        {
            foreach (SyncUpdateCrmContactCommand syncUpdateCrmContactCommand in syncUpdateCrmContactCommands)
            {
                syncUpdateCrmContactCommand.setStatus(SyncCommandStatus.Error);
                syncUpdateCrmContactCommand.EndDateTime = DateTime.Now;
                syncUpdateCrmContactCommand.ErrorReason = message;
                syncUpdateCrmContactCommand.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Method to prepare the Crm Contact Request.
        /// </summary>
        /// <param name="sourceCrmContact"></param>
        /// <returns></returns>
        private DMSCrmContact FillCrmContactRequest(CrmContact sourceCrmContact)
        {
            // Builds a fresh wire object and copies the detail fields one to one. Organization id,
            // contact id and version are not set here; each caller sets the ones its operation
            // needs.
            DMSCrmContact crmDetails = new DMSCrmContact();
            crmDetails.Email = sourceCrmContact.CrmContactDetails.Email;
            crmDetails.FirstName = sourceCrmContact.CrmContactDetails.FirstName;
            crmDetails.LastName = sourceCrmContact.CrmContactDetails.LastName;
            crmDetails.OfficePhone = sourceCrmContact.CrmContactDetails.OfficePhone;
            crmDetails.UserId = sourceCrmContact.CrmContactDetails.UserId;
            crmDetails.Title = sourceCrmContact.CrmContactDetails.Title;
            crmDetails.Fax = sourceCrmContact.CrmContactDetails.Fax;
            crmDetails.Mobile = sourceCrmContact.CrmContactDetails.Mobile;
            crmDetails.City = sourceCrmContact.CrmContactDetails.City;
            crmDetails.State = sourceCrmContact.CrmContactDetails.State;
            crmDetails.PostalCode = sourceCrmContact.CrmContactDetails.PostalCode;
            crmDetails.Country = sourceCrmContact.CrmContactDetails.Country;
            crmDetails.Industry = sourceCrmContact.CrmContactDetails.Industry;
            crmDetails.FunctionalArea = sourceCrmContact.CrmContactDetails.FunctionalArea;
            crmDetails.Salutation = sourceCrmContact.CrmContactDetails.Salutation;
            // ReportsTo is treated as a contact name and looked up within the contact's
            // organization name; only the found contact's id is sent. If no contact matches, the
            // field stays unset, while ReportsToName below is still copied unchanged.
            if (!string.IsNullOrEmpty(sourceCrmContact.CrmContactDetails.ReportsTo))
            {
                ICrmContact contact = this.GetCrmContactByName(sourceCrmContact.CrmContactDetails.ReportsTo, sourceCrmContact.CrmContactDetails.CrmOrganizationName);
               if(contact != null)
                crmDetails.ReportsTo = contact.CrmContactDetails.CrmContactId;
            }
            crmDetails.ReportsToName = sourceCrmContact.CrmContactDetails.ReportsToName;
            crmDetails.ContactOwnerName = sourceCrmContact.CrmContactDetails.ContactOwnerName;
            crmDetails.Address1 = sourceCrmContact.CrmContactDetails.Address1;
            crmDetails.Address2 = sourceCrmContact.CrmContactDetails.Address2;
            crmDetails.CrmOrganizationName = sourceCrmContact.CrmContactDetails.CrmOrganizationName;
            crmDetails.CrmContactOwnerId = sourceCrmContact.CrmContactDetails.CrmContactOwnerId;
            return crmDetails;
        }

        #endregion

        #region Synchronization Manager Operations

        /// <summary>
        /// Retrieves working group member working for the deal.
        /// </summary>
        /// <param name="deal">Specifies deal reference</param>        
        /// <returns>Returns array of DMSWorkingGroupMember if found. Else returns null.</returns>
        public DMSWorkingGroupMember[] GetWorkingGroupMembers(Deal deal)
        {
            string strErrorCode = String.Empty;
            string strSubCode = String.Empty;

            DMSWorkingGroupMember[] dmsWorkingGroupMembers = null;

            long dealGroupId;
            ARCResponse response = null;
            RequestProperty property = new RequestProperty();
            // The current user's deal group and the given deal's id together select which members
            // are returned.
            dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            GetWorkingGroupMembersRequest getWorkingGroupMembersRequest = new GetWorkingGroupMembersRequest(property, dealGroupId, deal.DealID);
            response = m_communicator.Invoke(getWorkingGroupMembersRequest);
            // The payload is read only when there is no failure response. The cast, the inner
            // response and a non-empty member list must all be present; otherwise the method
            // returns null.
            if (response.failureResponse == null)
            {
                GetWorkingGroupMembersResponse getWorkingGroupMembersResponse = response as GetWorkingGroupMembersResponse;
                if (getWorkingGroupMembersResponse != null && getWorkingGroupMembersResponse.getWorkingGroupMembersResponse != null)
                {
                    if (getWorkingGroupMembersResponse.getWorkingGroupMembersResponse.WorkingGroupMembers != null &&
                        getWorkingGroupMembersResponse.getWorkingGroupMembersResponse.WorkingGroupMembers.Length > 0)
                    {
                        // The result array is sized to the member count and filled in response
                        // order, with pos as the write index.
                        dmsWorkingGroupMembers = new DMSWorkingGroupMember[getWorkingGroupMembersResponse.getWorkingGroupMembersResponse.WorkingGroupMembers.Length];
                        int pos = 0;
                        foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkingGroupMember workingGroupMember in getWorkingGroupMembersResponse.getWorkingGroupMembersResponse.WorkingGroupMembers)
                        {
                            DMSWorkingGroupMember dmsWorkingGroupMember = new DMSWorkingGroupMember();
                            dmsWorkingGroupMember.WorkingGroupMemberId = workingGroupMember.WorkingGroupMemberId;
                            dmsWorkingGroupMember.EmailAddress = workingGroupMember.EmailAddress;
                            dmsWorkingGroupMember.FirstName = workingGroupMember.FirstName;
                            // Only the exact string "F" means not a lead; "T", an empty string or
                            // null all become true.
                            dmsWorkingGroupMember.IsLead = workingGroupMember.IsLead == "F" ? false : true;
                            dmsWorkingGroupMember.LastName = workingGroupMember.LastName;
                            dmsWorkingGroupMember.OrganizationName = workingGroupMember.OrganizationName;
                            dmsWorkingGroupMember.Phone = workingGroupMember.Phone;
                            dmsWorkingGroupMember.Title = workingGroupMember.Title;
                            dmsWorkingGroupMember.Version = workingGroupMember.Version;

                            dmsWorkingGroupMembers.SetValue(dmsWorkingGroupMember, pos);
                            pos++;
                        }
                    }
                }
            }
            else
            {
                // The failure is mapped to an exception that is logged but never thrown, so the
                // caller only receives null.
                if (response != null && response.failureResponse != null)
                {
                    WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                    strErrorCode = response.failureResponse.m_status.code;
                    strSubCode = response.failureResponse.m_status.subcode;
                    wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strSubCode, ErrorCodeDestination.DEAL_SERVICES);
                    ILCException.HandleException(wsbCommunicationException);
                }
            }
            // Null covers no members, a missing payload and a failure response alike; callers
            // cannot tell these cases apart from the return value.
            return dmsWorkingGroupMembers;
        }
        #endregion
    }
}
