/*
 * Builds ARC web-service request objects from platform business objects, sends them through
 * m_communicator, and maps the results back onto sync commands and platform objects. Organization
 * and contact names are turned into ids by searching the current user's deal group: its CRM
 * organizations, its users, and, for allocations, the deal's working-group members.
 * CreateCommentary converts every command into one CommentaryContent, sends a single batched
 * request, and then sets each command's status, end time and error code by its position in the
 * response. The error-out helpers give a whole batch the same failure code and message.
 * GetCrmContacts loads an organization's contacts from the service and copies each record through
 * GetContactInfo.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Newtonsoft.Json;
using System;
using System.Threading;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Navigator Methods

        /// <summary>
        /// Converts a DMS tranche allocation into a request item, with one InvestorAllocation per
        /// input entry in input order. If the input list is null, InvestorAllocationItems is never
        /// assigned. Ids that cannot be resolved keep their default values and the entry is still
        /// added. The deal may be null; the owner lookup is then skipped.
        /// </summary>
        private TrancheAllocationItem UpdateTrancheAllocationRequest(IDeal deal,DMSTrancheAllocation trancheAllocationDetails )
        {
            TrancheAllocationItem trancheAllocation = new TrancheAllocationItem();
            // Fetched once per call and used for every internal-organization comparison in the
            // loop.
            Common.BusinessObject.Interface.IDealGroup dealGroup = Context.currentContext.User.GetDealGroup();

            if (trancheAllocationDetails.InvestorAllocation != null)
            {
                List<InvestorAllocation> investorAllocationItemList = new List<InvestorAllocation>();

                foreach (DMSInvestorAllocation item in trancheAllocationDetails.InvestorAllocation)
                {
                    InvestorAllocation individualInvestorAllocation = new InvestorAllocation();
                    individualInvestorAllocation.InvestorTrancheAssociationId = item.InvestorTrancheAssociationId;
                    individualInvestorAllocation.InvestorOrgName = item.InvestorOrgName;

                    // This test against the internal name uses plain, case-sensitive equality. Any
                    // other name goes through GetCrmOrganization, which matches without regard to
                    // case; if nothing matches, InvestorOrgId is not set.
                    if (item.InvestorOrgName == dealGroup.InternalOrgName)
                    {
                        individualInvestorAllocation.InvestorOrgId = dealGroup.InternalOrgId;
                    }
                    else
                    {
                        var crmOrganization = GetCrmOrganization(item.InvestorOrgName);
                        if (crmOrganization != null)
                        {
                            individualInvestorAllocation.InvestorOrgId = crmOrganization.CrmOrganizationDetails.OrganizationId;
                        }
                    }
                    individualInvestorAllocation.ArrangerName = item.ArrangerName;
                    // A null or empty arranger name leaves ArrangerOrganizationId unset. For the
                    // internal arranger, OwnerUserId is taken from the item here, but the later
                    // steps may replace it.
                    if (!string.IsNullOrEmpty(item.ArrangerName))
                    {
                        if (item.ArrangerName == dealGroup.InternalOrgName)
                        {
                            individualInvestorAllocation.ArrangerOrganizationId = dealGroup.InternalOrgId;
                            individualInvestorAllocation.OwnerUserId = item.OwnerUserId;
                        }
                        else
                        {
                            var crmOrganization = GetCrmOrganization(item.ArrangerName);
                            if (crmOrganization != null)
                            {
                                individualInvestorAllocation.ArrangerOrganizationId = crmOrganization.CrmOrganizationDetails.OrganizationId;
                            }
                        }
                    }
                    if (deal != null && item.OwnerName != null)
                    {
                        DMSWorkingGroupMember[] workingGroupMembers = deal.GetWorkingGroupMembers();
                        if (workingGroupMembers!=null)
                        {
                            DMSWorkingGroupMember workingGroupMember = workingGroupMembers.Where(member => string.Compare(member.EmailAddress, item.OwnerName, true) == 0).FirstOrDefault();
                            if (workingGroupMember != null)
                            {
                                individualInvestorAllocation.OwnerName = workingGroupMember.EmailAddress;
                                Common.BusinessObject.Interface.ICrmOrganization[] crmOrganization = dealGroup.GetCrmOrganizations();
                                if (crmOrganization!=null)
                                {
                                    Common.BusinessObject.Interface.ICrmOrganization cMrg = crmOrganization.Where(crmOrg => string.Compare(crmOrg.CrmOrganizationDetails.CrmOrganizationName, workingGroupMember.OrganizationName, true) == 0).FirstOrDefault();
                                    if (cMrg!=null)
                                    {
                                        Common.BusinessObject.Interface.ICrmContact contact = GetCrmContacts(workingGroupMember.EmailAddress, cMrg);
                                        if (contact != null )
                                        {
                                            individualInvestorAllocation.OwnerUserId = contact.CrmContactDetails.UserId;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // For non-JBR deals, or when no deal is given, this overwrites any OwnerUserId
                    // set above with the value from the input item. The working-group lookup
                    // therefore only decides the owner id on JBR deals.
                    if (deal == null || !(deal.DealDetails.IsJbr))
                    {
                        individualInvestorAllocation.OwnerUserId = item.OwnerUserId;
                    }

                    // The remaining allocation figures and Version are copied unchanged from the
                    // input entry.
                    individualInvestorAllocation.LevelOfInterest = item.LevelOfInterest;
                    individualInvestorAllocation.CommitmentSpread = item.CommitmentSpread;
                    individualInvestorAllocation.CommitmentOrder = item.CommitmentOrder;
                    individualInvestorAllocation.FinalAllocation = item.FinalAllocation;
                    individualInvestorAllocation.FinalOID = item.FinalOID;
                    individualInvestorAllocation.PercentageOfGlobalCommitment = item.PercentageOfGlobalCommitment;
                    individualInvestorAllocation.Version = item.Version;

                    investorAllocationItemList.Add(individualInvestorAllocation);
                }
                trancheAllocation.InvestorAllocationItems = investorAllocationItemList.ToArray();
            }

            return trancheAllocation;
        }

        /// <summary>
        /// Marks every command in the batch as Error, with the same end time source, message and
        /// code. An empty list changes nothing.
        /// </summary>
        private static void SetUpdateTrancheAllocationCommandsErrorOut(List<SyncUpdateTrancheAllocationCommand> syncUpdateTranchAllocationCommands, string errorcode, string message)
        {
            foreach (SyncUpdateTrancheAllocationCommand updateTrancheAllocationCmd in syncUpdateTranchAllocationCommands)
            {
                updateTrancheAllocationCmd.setStatus(SyncCommandStatus.Error);
                updateTrancheAllocationCmd.EndDateTime = DateTime.Now;
                updateTrancheAllocationCmd.ErrorReason = message;
                updateTrancheAllocationCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Sends all commentary commands in one request and records each outcome on its command.
        /// Session-expired, permission and web-service communication exceptions reach the caller.
        /// Other failures are logged and written onto the commands instead of being thrown.
        /// </summary>
        public void CreateCommentary(List<SyncCreateCommentaryCommand> syncCreateCommentaryCmds)
        {
            CommonUtilities.ValidateParameter("Commentary", syncCreateCommentaryCmds);
            RequestProperty requestProperty = new RequestProperty();
            CreateCommentaryResponse response = null;
            string httpErrorCode = string.Empty;
            string errorcode = string.Empty;
            string errorCode = string.Empty;
            string message = string.Empty;
            var ItemToSync = new List<CommentaryContent>();
            CommentaryCreateRequest commentaryCreateRequest = new CommentaryCreateRequest();
            
            #region Create request

            // Each command gets its start time and InProgress status before anything is sent. An
            // empty list builds no content and sends no request.
            if (syncCreateCommentaryCmds.Count > 0)
            {
                foreach (SyncCreateCommentaryCommand createCommentaryCmd in syncCreateCommentaryCmds)
                {
                    Platform.ObjectImpl.Commentary commentaryDetails = createCommentaryCmd.Commentary;
                    CommentaryContent commentaryRequest = CreateCommentaryRequest(commentaryDetails);
                    ItemToSync.Add(commentaryRequest);
                    createCommentaryCmd.StartDateTime = System.DateTime.Now;
                    createCommentaryCmd.setStatus(SyncCommandStatus.InProgress);
                }
                commentaryCreateRequest.CommentaryContent = ItemToSync.ToArray();
            }
            try
            {
                // With no items, no request is made, response stays null, and the else branch at
                // the end runs; with a count of zero it marks nothing.
                if (ItemToSync != null && ItemToSync.Count > 0)
                {
                    // The deal group id travels as a string property, and the body is the XML form
                    // of the batched request.
                    var id = Context.currentContext.User.GetDealGroup().DealGroupID;
                    requestProperty.DealGroupId = id.ToString();
                    var request = SerializeToXml(commentaryCreateRequest, typeof(CommentaryCreateRequest));
                    requestProperty.Xml = request;
                    try
                    {
                        Request.CreateCommentaryRequest request1 = new Request.CreateCommentaryRequest(requestProperty);
                        response = m_communicator.Invoke(request1) as CreateCommentaryResponse;

                        // A failure response becomes a WSBCommunicationException. Its code is
                        // converted from the status code and subcode, and it is logged before
                        // being thrown to the handlers below.
                        if (response != null && response.failureResponse != null)
                        {
                            WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                            httpErrorCode = response.failureResponse.m_status.code;
                            errorCode = response.failureResponse.m_status.subcode;
                            ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(httpErrorCode, errorCode, ErrorCodeDestination.MultiTier);
                            ILCException.HandleException(ex);
                            throw ex;
                        }
                    }
                    catch
                    {
                        // Rethrows unchanged so the outer catch blocks decide how the failure is
                        // handled.
                        throw;
                    }
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                // The application exception is logged before deciding whether to rethrow it.
                ILCException.HandleException(ex, LogMessageType.Error);

                // These three kinds propagate to the caller. Any other application exception
                // leaves its code and message in locals for the error-out step.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }

                errorcode = ex.ErrorCode;
                message = ex.Message;
            }
            catch (ThreadAbortException ex)
            {
                // Thread aborts are only logged; no code or message is recorded for the commands.
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                // Only the message is kept, so errorcode stays empty and the default code is
                // filled in below when there is no response body.
                ILCException.HandleException(ex, LogMessageType.Error);
                message = ex.Message;
            }

            #endregion

            #region Fill Response Object

            // Response items are matched to commands by index, so item i belongs to command i.
            // When the items array is null or its length differs from the command count, the whole
            // batch is errored with the captured code and message, which are empty if no exception
            // occurred.
            if (response != null && response.createCommentaryResponse != null)
            {
                if (response.createCommentaryResponse.CommentaryItems != null && response.createCommentaryResponse.CommentaryItems.Length == syncCreateCommentaryCmds.Count)
                {
                    int i = 0;
                    foreach (SyncCreateCommentaryCommand createCommentary in syncCreateCommentaryCmds)
                    {
                        // A command whose response item is null is skipped, so its status is not
                        // changed here.
                        if (response.createCommentaryResponse.CommentaryItems[i] != null)
                        {
                            createCommentary.EndDateTime = System.DateTime.Now;

                            // Status belongs to the whole response, not to each item, so every
                            // matched command gets the same message and outcome. Only codes 200,
                            // 201 and 202 count as success.
                            if (response.createCommentaryResponse.Status != null)
                            {
                                createCommentary.ErrorReason = response.createCommentaryResponse.Status.message;

                                if (response.createCommentaryResponse.Status.code == "200" || 
                                    response.createCommentaryResponse.Status.code == "201" ||
                                    response.createCommentaryResponse.Status.code == "202")
                                {
                                    createCommentary.setStatus(SyncCommandStatus.Complete);
                                    // On success the status code is passed as both code and
                                    // subcode. The server-assigned CommentaryId, as a string, and
                                    // Version are then written onto the local commentary.
                                    createCommentary.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createCommentaryResponse.Status.code, response.createCommentaryResponse.Status.code, ErrorCodeDestination.MultiTier);
                                    
                                    createCommentary.Commentary.CommentaryDetails.CommentaryId = response.createCommentaryResponse.CommentaryItems[i].CommentaryId.ToString();
                                    createCommentary.Commentary.CommentaryDetails.Version = response.createCommentaryResponse.CommentaryItems[i].Version;
                                }
                                else
                                {
                                    createCommentary.setStatus(SyncCommandStatus.Error);
                                    // On failure, the subcode is converted together with the code
                                    // to give the command's error code.
                                    createCommentary.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createCommentaryResponse.Status.code, response.createCommentaryResponse.Status.m_subcode, ErrorCodeDestination.MultiTier);
                                }
                            }
                        }
                        // Incremented for every command, including skipped ones, so the index
                        // stays aligned with the response items.
                        i++;
                    }
                }
                else
                {
                    SetCreateCommentaryCommandsErrorOut(syncCreateCommentaryCmds, errorcode, message);
                    return;
                }
            }
            else
            {
                // Without a response body, every command is errored, and an empty code is replaced
                // by a fixed default. For example, a plain Exception with message M leaves each
                // command with the default code and message M.
                if (string.IsNullOrEmpty(errorcode))
                {
                    errorcode = "IL_ARC_500_999";
                }

                if (syncCreateCommentaryCmds.Count > 0)
                {
                    SetCreateCommentaryCommandsErrorOut(syncCreateCommentaryCmds, errorcode, message);
                }
                    
            }

            #endregion
        }

        /// <summary>
        /// Copies subject, comment and permission. DealId is set, as a string, only when a deal
        /// item exists, and TrancheId only when a tranche item exists.
        /// </summary>
        private CommentaryContent CreateCommentaryRequest(Platform.ObjectImpl.Commentary commentaryDetails)
        {
            CommentaryContent commentaryRequest = new CommentaryContent();
            commentaryRequest.Subject = commentaryDetails.CommentaryDetails.Subject;
            commentaryRequest.Comment = commentaryDetails.CommentaryDetails.Comment;
            commentaryRequest.Permission = commentaryDetails.CommentaryDetails.Permission;
            
            if (commentaryDetails.DealItem != null)
            {
                commentaryRequest.DealId = commentaryDetails.DealItem.DealID.ToString();
            }

            if (commentaryDetails.TrancheItem != null)
            {
                commentaryRequest.TrancheId = commentaryDetails.TrancheItem.TrancheId;
            }

            // CRM organization details are added only when the commentary lists at least one
            // organization entry; otherwise CrmOrganizationDetails stays unset.
            if (commentaryDetails.CommentaryDetails != null && commentaryDetails.CommentaryDetails.CommentaryCrmOrganizationDetails != null && commentaryDetails.CommentaryDetails.CommentaryCrmOrganizationDetails.Length > 0)
            {
                FillCommentaryForCrmOrgAndContacts(commentaryDetails, commentaryRequest);
            }

            return commentaryRequest;
        }

        /// <summary>
        /// For each organization entry on the commentary, finds the matching ICrmOrganization in
        /// the commentary's own CrmOrganizations by a case-insensitive name match. Entries with no
        /// match are dropped. Contacts in the internal organization are resolved through the
        /// deal-group users; contacts in other organizations are resolved through that
        /// organization's CRM contacts. CRMContactID stays unset when there is no email or no
        /// match.
        /// </summary>
        public void FillCommentaryForCrmOrgAndContacts(Platform.ObjectImpl.Commentary commentaryDetails, CommentaryContent commentaryRequest)
        {
            Common.BusinessObject.Interface.IDealGroup dealGroup = Context.currentContext.User.GetDealGroup();
            List<CommentaryCrmOrganization> comentaryCrmOrgList = new List<CommentaryCrmOrganization>();
            foreach (Common.BusinessObject.CommentaryCRMOrganisation commentaryCrmOrg in commentaryDetails.CommentaryDetails.CommentaryCrmOrganizationDetails)
            {
                Common.BusinessObject.Interface.ICrmOrganization crmOrganization = commentaryDetails.CrmOrganizations.Where(item => string.Compare(item.CrmOrganizationDetails.CrmOrganizationName, commentaryCrmOrg.CrmOrganizationName, true) == 0).FirstOrDefault();
                if (crmOrganization != null)
                {
                    CommentaryCrmOrganization commentaryCrmOrganization = new CommentaryCrmOrganization();
                    commentaryCrmOrganization.CrmOrganizationId = crmOrganization.CrmOrganizationDetails.OrganizationId;

                    // This comparison with the internal organization name is case-sensitive,
                    // unlike the name match above.
                    if (crmOrganization.CrmOrganizationDetails.CrmOrganizationName == dealGroup.InternalOrgName)
                    {
                        if (!string.IsNullOrEmpty(commentaryCrmOrg.CRMContactEmailID))
                        {
                            // The deal-group users are fetched again for each internal entry that
                            // has an email. TryGetValue looks the email up using the dictionary's
                            // own key comparer.
                            Dictionary<string, DmsUser> crmContacts = GetDealGroupUsers(dealGroup.DealGroupID.ToString(), "");
                            DmsUser dmsUser = null;

                            crmContacts.TryGetValue(commentaryCrmOrg.CRMContactEmailID, out dmsUser);
                            if (dmsUser != null)
                            {
                                commentaryCrmOrganization.CRMContactID = dmsUser.UserId;
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(commentaryCrmOrg.CRMContactEmailID))
                        {
                            Common.BusinessObject.Interface.ICrmContact crmContact = GetCrmContacts(commentaryCrmOrg.CRMContactEmailID, crmOrganization);
                            if (crmContact != null)
                            {
                                commentaryCrmOrganization.CRMContactID = crmContact.CrmContactDetails.UserId;
                            }
                        }
                    }

                    comentaryCrmOrgList.Add(commentaryCrmOrganization);
                }
            }
            // Replaces any existing details with the resolved list. The list may be empty if no
            // entry matched.
            commentaryRequest.CrmOrganizationDetails = comentaryCrmOrgList.ToArray();
        }

        /// <summary>
        /// Returns the first contact of the organization whose email equals contactName, compared
        /// after lowercasing both. Returns null when the organization has no contacts or none
        /// match.
        /// </summary>
        private Common.BusinessObject.Interface.ICrmContact GetCrmContacts(string contactName, Common.BusinessObject.Interface.ICrmOrganization crmOrganization)
        {
            Common.BusinessObject.Interface.ICrmContact[] allContacts = crmOrganization.GetCrmContacts();
            Common.BusinessObject.Interface.ICrmContact contact = null;

            if (allContacts != null)
            {
                contact = allContacts.Where(item => item.CrmContactDetails.Email.ToLower() == contactName.ToLower()).FirstOrDefault();
            }

            return contact;
        }

        /// <summary>
        /// Marks every commentary command as Error, with a current end time and the same message
        /// and code. An empty list changes nothing.
        /// </summary>
        private static void SetCreateCommentaryCommandsErrorOut(List<SyncCreateCommentaryCommand> syncCreateCommentaryCommand, string errorcode, string message)
        {
            foreach (SyncCreateCommentaryCommand createCommentaryCmd in syncCreateCommentaryCommand)
            {
                createCommentaryCmd.setStatus(SyncCommandStatus.Error);
                createCommentaryCmd.EndDateTime = DateTime.Now;
                createCommentaryCmd.ErrorReason = message;
                createCommentaryCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Searches the current deal group's CRM organizations for the first name match that
        /// ignores case. A null or empty name, or a null organization list, returns null without
        /// searching.
        /// </summary>
        private Common.BusinessObject.Interface.ICrmOrganization GetCrmOrganization(string organizationName)
        {
            Common.BusinessObject.Interface.ICrmOrganization[] crmOrganizations = ((Common.BusinessObject.Interface.IDealGroup) Context.currentContext.User.GetDealGroup() as Lanvivio.Platform.ObjectImpl.DealGroup).GetCrmOrganizations();
            Common.BusinessObject.Interface.ICrmOrganization crmOrganization = null;

            if (crmOrganizations != null && !string.IsNullOrEmpty(organizationName))
            {
                crmOrganization = crmOrganizations.Where(item => string.Compare(item.CrmOrganizationDetails.CrmOrganizationName, organizationName, true) == 0).FirstOrDefault();
            }

            return crmOrganization;
        }
       
        /// <summary>
        /// Requests the contacts of one CRM organization for the current deal group and returns one
        /// CrmContact per returned detail, in response order. The result is null when the service
        /// returns no items. It is also null on a failure response, which is logged but not thrown,
        /// so callers must handle null.
        /// </summary>
        public CrmContact[] GetCrmContacts(CrmOrganization crmOrganization)
        {
            string httpErrorCode = string.Empty;
            string errorCode = string.Empty;
            CrmContact[] crmContacts = null;
            ARCResponse response = null;

            RequestProperty requestProperty = new RequestProperty();

            GetCrmContactRequest getCrmContactRequest = new GetCrmContactRequest((long)Context.currentContext.User.GetDealGroup().DealGroupID, crmOrganization.CrmOrganizationDetails.OrganizationId, requestProperty);
            response = m_communicator.Invoke(getCrmContactRequest);

            if (response.failureResponse == null)
            {
                GetCrmContactResponse GetCrmContactResponse = response as GetCrmContactResponse;
                if (GetCrmContactResponse != null && GetCrmContactResponse.getCrmContactListGetResponse != null && GetCrmContactResponse.getCrmContactListGetResponse.CrmContactDetailItem != null && GetCrmContactResponse.getCrmContactListGetResponse.CrmContactDetailItem.Length > 0)
                {
                    // The array is sized to the returned item count and filled in order through i.
                    crmContacts = new CrmContact[GetCrmContactResponse.getCrmContactListGetResponse.CrmContactDetailItem.Length];
                    int i = 0;
                    foreach (DMSCrmContact contactDetail in GetCrmContactResponse.getCrmContactListGetResponse.CrmContactDetailItem)
                    {
                        CrmContact individualCrmContact = new CrmContact();
                        GetContactInfo(individualCrmContact, contactDetail);
                        crmContacts[i] = individualCrmContact;
                        i++;
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                httpErrorCode = response.failureResponse.m_status.code;
                errorCode = response.failureResponse.m_status.subcode;
                ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(httpErrorCode, errorCode, ErrorCodeDestination.MultiTier);
                ILCException.HandleException(ex);
            }
            return crmContacts;
        }

        /// <summary>
        /// Gives the contact a new DMSCrmContact and copies the listed fields from the source
        /// detail. The target then holds its own details object rather than the source instance,
        /// and any field not listed here keeps its default.
        /// </summary>
        public void GetContactInfo(CrmContact crmContact, DMSCrmContact contactDetail)
        {
            crmContact.CrmContactDetails               = new DMSCrmContact();

            crmContact.CrmContactDetails.Address1      = contactDetail.Address1;
            crmContact.CrmContactDetails.Address2      = contactDetail.Address2;
            crmContact.CrmContactDetails.City          = contactDetail.City;
            crmContact.CrmContactDetails.Country       = contactDetail.Country;
            crmContact.CrmContactDetails.Email         = contactDetail.Email;
            crmContact.CrmContactDetails.Fax           = contactDetail.Fax;
            crmContact.CrmContactDetails.FirstName     = contactDetail.FirstName;
            crmContact.CrmContactDetails.Industry      = contactDetail.Industry;
            crmContact.CrmContactDetails.LastName      = contactDetail.LastName;
            crmContact.CrmContactDetails.Mobile        = contactDetail.Mobile;
            crmContact.CrmContactDetails.OfficePhone   = contactDetail.OfficePhone;
            crmContact.CrmContactDetails.PostalCode    = contactDetail.PostalCode;
            crmContact.CrmContactDetails.ReportsTo     = contactDetail.ReportsTo;
            crmContact.CrmContactDetails.Salutation    = contactDetail.Salutation;
            crmContact.CrmContactDetails.Status        = contactDetail.Status;
            crmContact.CrmContactDetails.State         = contactDetail.State;
            crmContact.CrmContactDetails.Title         = contactDetail.Title;
            crmContact.CrmContactDetails.Version       = contactDetail.Version;
            crmContact.CrmContactDetails.CrmContactId = contactDetail.CrmContactId;
            crmContact.CrmContactDetails.CrmContactOwnerId = contactDetail.CrmContactOwnerId;
            crmContact.CrmContactDetails.CrmOrganizationName = contactDetail.CrmOrganizationName;
            crmContact.CrmContactDetails.ReportsToName = contactDetail.ReportsToName;
            crmContact.CrmContactDetails.UserId = contactDetail.UserId;
            crmContact.CrmContactDetails.ContactOwnerName = contactDetail.ContactOwnerName;
            crmContact.CrmContactDetails.OrganizationId = contactDetail.OrganizationId;
            crmContact.CrmContactDetails.FunctionalArea = contactDetail.FunctionalArea;
        }

        #endregion
    }
}
