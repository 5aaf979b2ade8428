/*
 * Sends tranche allocation creates and updates for one deal to the ARC service and writes the
 * outcome back onto the sync commands that asked for them. Each public method first resolves the
 * deal from the current user's deal group. It then turns every command's DMS allocation into a
 * serializable TrancheAllocationItem, marks the commands in progress and posts the XML body inside
 * a refresh session. Afterwards it maps the one shared response status onto each command. On
 * success, the association ids and versions returned per investor are copied back into the
 * commands' DMS investor allocations; a failure response, an exception or a missing body ends in
 * an error-out helper that marks the commands Error.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Public Methods


        /// <summary>
        /// Builds a single batch request for all create commands, so every command gets the same
        /// status outcome, though each has its own ids copied back. Session, permission and
        /// web-service communication exceptions propagate; any other failure is recorded on the
        /// commands instead of thrown.
        /// </summary>
        public void CreateTrancheAllocations(string dealId, List<SyncCreateTrancheAllocationCommand> syncCreateTrancheAllocationCmds)
        {
            CommonUtilities.ValidateParameter("TrancheAllocation", syncCreateTrancheAllocationCmds);

            RequestProperty requestProperty = new RequestProperty();
            // Stays null if no commands are given, if the call throws before assigning it, or if
            // Invoke returns some other type; each of these ends in the fallback branch at the end
            // of the method.
            CreateTrancheAllocationResponse createTrancheAllocationResponse = null;
            // strErrCode and strSubErrCode hold the parts of a failure response status, while
            // strErrorCode and strMessage hold what the catch blocks record for the error-out
            // path.
            string strErrCode = string.Empty;
            string strSubErrCode = string.Empty;
            string strErrorCode = string.Empty;
            string strMessage = string.Empty;

            IDeal deal = null;
            // The deal is matched by comparing DealID as a string, case-insensitively, with
            // dealId. If the group has no deals or none matches, deal stays null and
            // CreateTrancheAllocationRequest skips owner resolution from working group members.
            var groupDeals = Context.currentContext.User.GetDealGroup().GetDeals();
            if (groupDeals != null)
            {
                deal = groupDeals.Where(item => string.Compare(item.DealID.ToString(), dealId, true) == 0).FirstOrDefault();
            }

            List<TrancheAllocationItem> items = new List<TrancheAllocationItem>();
            TrancheAllocationCreateRequest trancheAllocationCreateRequest = new TrancheAllocationCreateRequest();

            if (syncCreateTrancheAllocationCmds.Count > 0)
            {
                foreach (SyncCreateTrancheAllocationCommand createCmd in syncCreateTrancheAllocationCmds)
                {
                    // The mapped item carries only investor allocations; the tranche id is taken
                    // from the parent of the command's allocation item right after.
                    DMSTrancheAllocation trancheAllocationDetails = createCmd.TrancheAllocationItem.DMSTrancheAllocationItem;
                    TrancheAllocationItem trancheAllocationItem = CreateTrancheAllocationRequest(deal, trancheAllocationDetails);

                    trancheAllocationItem.TrancheId = createCmd.TrancheAllocationItem.Parent.TrancheId;
                    items.Add(trancheAllocationItem);

                    // Start time and InProgress are set before the call, so each command has left
                    // its earlier state before any later path sets its end time.
                    createCmd.StartDateTime = DateTime.Now;
                    createCmd.setStatus(SyncCommandStatus.InProgress);
                }
                // With an empty command list the array is left unset and the item-count guard
                // below skips the service call.
                trancheAllocationCreateRequest.TrancheAllocationItems = items.ToArray();
            }

            try
            {

                // For an empty list the service is never invoked; the response stays null and the
                // fallback at the end finds no commands to update.
                if (items != null && items.Count > 0)
                {
                    // The create request takes the deal group id through its constructor rather
                    // than through RequestProperty.
                    long groupId = Context.currentContext.User.GetDealGroup().DealGroupID;

                    // The whole batch is serialized once to XML and carried as the request body in
                    // requestProperty.Xml.
                    string strBody = ARCCommunicator.SerializeToXml(trancheAllocationCreateRequest, typeof(TrancheAllocationCreateRequest));

                    requestProperty.Xml = strBody;
                    string resumhandle = "";
                    try
                    {
                        // The refresh session is started right before the call and stopped in the
                        // finally block. It therefore ends whether the call returns, the failure
                        // response is turned into an exception, or Invoke throws.
                        resumhandle = Context.currentContext.User.StartRefreshSession();
                        Lanvivio.Platform.Arc.CommunicationManager.Request.CreateTrancheAllocationRequest ctaRequest
                             = new Lanvivio.Platform.Arc.CommunicationManager.Request.CreateTrancheAllocationRequest(groupId, dealId, requestProperty);
                        // The as cast yields null when Invoke returns a different response type,
                        // which skips the failure check and leads to the fallback branch.
                        createTrancheAllocationResponse = m_communicator.Invoke(ctaRequest) as CreateTrancheAllocationResponse;
                        // A failure response becomes an exception whose ErrorCode is converted
                        // from the status code and subcode for the UI; it is logged and thrown so
                        // the catch below records or rethrows it, while the response variable
                        // keeps its value.
                        if (createTrancheAllocationResponse != null && createTrancheAllocationResponse.failureResponse != null)
                        {
                            ILCBaseApplicationException exception
                            = new WSBCommunicationException(createTrancheAllocationResponse.failureResponse.m_status.message);
                            strErrCode = createTrancheAllocationResponse.failureResponse.m_status.code;
                            strSubErrCode = createTrancheAllocationResponse.failureResponse.m_status.subcode;
                            exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrCode, strSubErrCode, ErrorCodeDestination.UI);
                            ILCException.HandleException(exception);
                            throw exception;

                        }
                    }
                    finally
                    {
                        Context.currentContext.User.StopRefreshSession(resumhandle);
                    }
                }

            }
            catch (ILCBaseApplicationException ex)
            {
                // Session expiry, permission and web service communication exceptions are rethrown
                // after logging, and the commands are not updated further on that path. Every
                // other application exception, including the one built from a failure response,
                // keeps its code and message for the error-out helper.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                if ((ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException))
                {
                    throw ex;
                }
                strErrorCode = ex.ErrorCode;
                strMessage = ex.Message;
            }
            catch (System.Threading.ThreadAbortException tEx)
            {
                // A thread abort is logged without recording any code or message.
                ILCException.HandleException(tEx);
            }
            catch (Exception ex)
            {
                // Any other exception keeps only its message; strErrorCode stays empty, so if no
                // response body arrived the fallback below substitutes its default code.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                strMessage = ex.Message;
            }

            // Commands are only finalised from the response body when it carries at least one
            // tranche item. If the body is present but has no items, every command is marked as
            // failed with whatever code and message were recorded, as in update.
            if (createTrancheAllocationResponse != null && createTrancheAllocationResponse.createInvestorAllocationResponse != null)
            {
                // Per-command results are read only when the body lists at least one tranche item.
                // The same Status applies to every command: for example, code "201" marks all of
                // them Complete, while "400" marks all Error with a code converted from the status
                // code and m_subcode.
                if (createTrancheAllocationResponse.createInvestorAllocationResponse.TrancheAllocationResponseItems != null && createTrancheAllocationResponse.createInvestorAllocationResponse.TrancheAllocationResponseItems.Length > 0)
                {
                    foreach (SyncCreateTrancheAllocationCommand createCmd in syncCreateTrancheAllocationCmds)
                    {
                        createCmd.EndDateTime = DateTime.Now;
                        if (createTrancheAllocationResponse.createInvestorAllocationResponse.Status != null)
                        {
                            // ErrorReason takes the status message on success as well as on
                            // failure.
                            createCmd.ErrorReason = createTrancheAllocationResponse.createInvestorAllocationResponse.Status.message;
                            if (createTrancheAllocationResponse.createInvestorAllocationResponse.Status.code == "200" ||
                                createTrancheAllocationResponse.createInvestorAllocationResponse.Status.code == "201" ||
                                createTrancheAllocationResponse.createInvestorAllocationResponse.Status.code == "202")
                            {
                                createCmd.setStatus(SyncCommandStatus.Complete);
                                createCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(createTrancheAllocationResponse.createInvestorAllocationResponse.Status.code,
                                                                                             createTrancheAllocationResponse.createInvestorAllocationResponse.Status.code,
                                                                                             ErrorCodeDestination.UI);

                                // The response entry for this command is found by TrancheId on the
                                // command's parent tranche. With no match the command is still
                                // Complete, but its DMS investor allocations keep their previous
                                // ids and versions.
                                TrancheAllocationResponse trancheAllocationResponseItem =
                                    createTrancheAllocationResponse.createInvestorAllocationResponse.TrancheAllocationResponseItems.Where(
                                        item => item.TrancheId == createCmd.TrancheAllocationItem.Parent.Tranche.TrancheId).FirstOrDefault();

                                if (trancheAllocationResponseItem != null)
                                {
                                    // index walks the command's InvestorAllocation in step with
                                    // the foreach, so the write-back targets the element being
                                    // enumerated. For example, with allocations [A, B] and a
                                    // response listing only B's InvestorOrgId, index 1 gets B's
                                    // association id and version and index 0 is left unchanged.
                                    int index = 0;
                                    foreach (DMSInvestorAllocation investorAllocationItem in createCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation)
                                    {
                                        // Response investors are matched by InvestorOrgId to the
                                        // DMS allocation's own InvestorOrgId; if several response
                                        // entries share an id, the first one wins.
                                        InvestorAllocation investorAllocationResponseItem = trancheAllocationResponseItem.InvestorAllocationResponseItems.Where(
                                            item => item.InvestorOrgId == investorAllocationItem.InvestorOrgId).FirstOrDefault();

                                        if (investorAllocationResponseItem != null)
                                        {
                                            createCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation[index].InvestorTrancheAssociationId
                                                = investorAllocationResponseItem.InvestorTrancheAssociationId;
                                            createCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation[index].Version
                                                = investorAllocationResponseItem.Version;
                                        }
                                        index++;
                                    }
                                }
                            }
                            else
                            {
                                createCmd.setStatus(SyncCommandStatus.Error);
                                createCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(createTrancheAllocationResponse.createInvestorAllocationResponse.Status.code,
                                                                                             createTrancheAllocationResponse.createInvestorAllocationResponse.Status.m_subcode,
                                                                                             ErrorCodeDestination.UI);
                            }
                        }
                    }
                }
                else
                {
                    // No default code is substituted here, unlike in the fallback branch below.
                    SetCreateTrancheAllocationCommandsErrorOut(syncCreateTrancheAllocationCmds, strErrorCode, strMessage);
                }

            }
            else
            {
                // When nothing recorded a code, for instance after a null response from the as
                // cast or an exception that kept only a message, IL_ARC_500_999 is used so each
                // failed command still carries a code.
                if (string.IsNullOrEmpty(strErrorCode))
                {
                    strErrorCode = "IL_ARC_500_999";
                }
                // With no commands there is nothing to mark, so the fallback code is not written
                // anywhere.
                if (syncCreateTrancheAllocationCmds.Count > 0)
                {
                    SetCreateTrancheAllocationCommandsErrorOut(syncCreateTrancheAllocationCmds, strErrorCode, strMessage);
                }
            }
        }

        /// <summary>
        /// Maps one DMS tranche allocation into a TrancheAllocationItem whose
        /// InvestorAllocationItems follow the DMS investor allocations in order. Organization names
        /// are resolved to ids through the current deal group, and TrancheId is left for the caller
        /// to set. If the DMS allocation has no investor list, the item is returned without
        /// investor items.
        /// </summary>
        private TrancheAllocationItem CreateTrancheAllocationRequest(IDeal deal, DMSTrancheAllocation trancheAllocationDetails)
        {            

            TrancheAllocationItem trancheItem = new TrancheAllocationItem();
            IDealGroup dealGroup = Context.currentContext.User.GetDealGroup();

            if (trancheAllocationDetails.InvestorAllocation != null)
            {
                List<InvestorAllocation> investorAllocationItems = new List<InvestorAllocation>();

                foreach (DMSInvestorAllocation investorAllocationDetails in trancheAllocationDetails.InvestorAllocation)
                {
                    InvestorAllocation investorAllocationItem = new InvestorAllocation();
                    investorAllocationItem.InvestorOrgName = investorAllocationDetails.InvestorOrgName;
                    // An investor whose name equals the deal group's internal organization name
                    // (case-sensitive ==) takes InternalOrgId. Any other name is looked up with
                    // GetCrmOrganization, and if nothing is found InvestorOrgId stays unset.
                    if (investorAllocationDetails.InvestorOrgName == dealGroup.InternalOrgName)
                    {
                        investorAllocationItem.InvestorOrgId = dealGroup.InternalOrgId;
                    }
                    else
                    {
                        ICrmOrganization dealGrpCrmOrganization = GetCrmOrganization(investorAllocationDetails.InvestorOrgName);
                        if (dealGrpCrmOrganization != null)
                        {
                            investorAllocationItem.InvestorOrgId = dealGrpCrmOrganization.CrmOrganizationDetails.OrganizationId;
                        }
                    }

                    investorAllocationItem.ArrangerName = investorAllocationDetails.ArrangerName;
                    // Arranger ids are resolved only for a non-empty arranger name, in the same
                    // way as the investor. For the internal arranger the DMS OwnerUserId is copied
                    // too, and the later steps may overwrite it.
                    if (!string.IsNullOrEmpty(investorAllocationDetails.ArrangerName))
                    {
                        if (investorAllocationDetails.ArrangerName == dealGroup.InternalOrgName)
                        {
                            investorAllocationItem.ArrangerOrganizationId = dealGroup.InternalOrgId;
                            investorAllocationItem.OwnerUserId = investorAllocationDetails.OwnerUserId;
                        }
                        else
                        {
                            ICrmOrganization arrangerCrmOrganization = GetCrmOrganization(investorAllocationDetails.ArrangerName);
                            if (arrangerCrmOrganization != null)
                            {
                                investorAllocationItem.ArrangerOrganizationId = arrangerCrmOrganization.CrmOrganizationDetails.OrganizationId;
                            }
                        }
                    }

                    // Owner resolution needs the deal's working group. OwnerName is matched
                    // case-insensitively to a member's email, and the member's organization name
                    // then picks a CRM organization of the group. That organization's contact for
                    // the email supplies OwnerUserId; any step that finds nothing leaves the
                    // earlier values.
                    if (deal != null)
                    {
                        if (investorAllocationDetails.OwnerName != null)
                        {
                            DMSWorkingGroupMember[] wkGrpMembers = deal.GetWorkingGroupMembers();
                            if (wkGrpMembers != null)
                            {
                                DMSWorkingGroupMember ownerMember = wkGrpMembers.Where(member => string.Compare(member.EmailAddress, investorAllocationDetails.OwnerName, true) == 0).FirstOrDefault();
                                if (ownerMember != null)
                                {
                                    // OwnerName on the outgoing item is assigned only here, so an
                                    // owner name with no matching working group member is not
                                    // sent; the member's own email spelling is used.
                                    investorAllocationItem.OwnerName = ownerMember.EmailAddress;
                                    ICrmOrganization[] crmOrganizations = dealGroup.GetCrmOrganizations();
                                    if (crmOrganizations != null)
                                    {

                                        ICrmOrganization matchedCrmOrg = crmOrganizations.Where(crmOrg => string.Compare(crmOrg.CrmOrganizationDetails.CrmOrganizationName, ownerMember.OrganizationName, true) == 0).FirstOrDefault();
                                        if (matchedCrmOrg != null)
                                        {
                                            ICrmContact ownerContact = GetCrmContacts(ownerMember.EmailAddress, matchedCrmOrg);
                                            if (ownerContact != null)
                                            {
                                                investorAllocationItem.OwnerUserId = ownerContact.CrmContactDetails.UserId;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // This runs after the CRM lookup, so when the deal is missing or is not IsJbr
                    // the DMS OwnerUserId always wins. The contact-derived id survives only for
                    // IsJbr deals.
                    if (deal == null || !deal.DealDetails.IsJbr)
                    {
                        investorAllocationItem.OwnerUserId = investorAllocationDetails.OwnerUserId;
                    }
                    // The interest, commitment and allocation figures are copied unchanged from
                    // the DMS allocation.
                    investorAllocationItem.LevelOfInterest = investorAllocationDetails.LevelOfInterest;
                    investorAllocationItem.CommitmentSpread = investorAllocationDetails.CommitmentSpread;
                    investorAllocationItem.CommitmentOrder = investorAllocationDetails.CommitmentOrder;
                    investorAllocationItem.FinalAllocation = investorAllocationDetails.FinalAllocation;
                    investorAllocationItem.FinalOID = investorAllocationDetails.FinalOID;
                    investorAllocationItem.PercentageOfGlobalCommitment = investorAllocationDetails.PercentageOfGlobalCommitment;
                    investorAllocationItems.Add(investorAllocationItem);
                }
                trancheItem.InvestorAllocationItems = investorAllocationItems.ToArray();
            }
            return trancheItem;
        }

        /// <summary>
        /// Overwrites status, end time, reason and code on every command with the same values,
        /// whatever state each was in; an empty list changes nothing.
        /// </summary>
        private static void SetCreateTrancheAllocationCommandsErrorOut(List<SyncCreateTrancheAllocationCommand> syncCreateTrancheAllocationCmds, string errorcode, string message)
        {
            foreach (SyncCreateTrancheAllocationCommand createCmd in syncCreateTrancheAllocationCmds)
            {
                createCmd.setStatus(SyncCommandStatus.Error);
                createCmd.EndDateTime = DateTime.Now;
                createCmd.ErrorReason = message;
                createCmd.WSBErrorCode = errorcode;
            }
        }


        /// <summary>
        /// Mirrors CreateTrancheAllocations for existing allocations, with a few differences. The
        /// deal group id travels in RequestProperty.DealGroupId instead of the request constructor,
        /// items are built by UpdateTrancheAllocationRequest, and the service is called even when
        /// the command list is empty.
        /// </summary>
        public void UpdateTrancheAllocations(string dealId, List<SyncUpdateTrancheAllocationCommand> syncUpdateTrancheAllocationCommands)
        {
            CommonUtilities.ValidateParameter("TrancheAllocation", syncUpdateTrancheAllocationCommands);

            string strErrorCode = string.Empty;
            string strMessage = string.Empty;
            string strErrCode = string.Empty;
            string strSubErrCode = string.Empty;
            IDeal deal = null;
            long groupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            UpdateTrancheAllocationResponse updateTrancheAllocationResponse = null;
            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = groupId.ToString();
            var groupDeals = Context.currentContext.User.GetDealGroup().GetDeals();
            if (groupDeals != null)
            {
                deal = groupDeals.Where(item => string.Compare(item.DealID.ToString(), dealId, true) == 0).FirstOrDefault();
            }

            TrancheAllocationUpdateRequest trancheAllocationUpdateRequest = new TrancheAllocationUpdateRequest();

            if (syncUpdateTrancheAllocationCommands.Count > 0)
            {
                List<TrancheAllocationItem> allocationItems = new List<TrancheAllocationItem>();
                foreach (SyncUpdateTrancheAllocationCommand updateCmd in syncUpdateTrancheAllocationCommands)
                {
                    DMSTrancheAllocation trancheAllocationDetails = updateCmd.TrancheAllocationItem.DMSTrancheAllocationItem;
                    // The item built by UpdateTrancheAllocationRequest gets its TrancheId from the
                    // command's parent, as on the create path.
                    TrancheAllocationItem trancheAllocationItem = UpdateTrancheAllocationRequest(deal, trancheAllocationDetails);
                    trancheAllocationItem.TrancheId = updateCmd.TrancheAllocationItem.Parent.TrancheId;
                    allocationItems.Add(trancheAllocationItem);
                    updateCmd.StartDateTime = DateTime.Now;
                    updateCmd.setStatus(SyncCommandStatus.InProgress);
                }
                trancheAllocationUpdateRequest.TrancheAllocationItems = allocationItems.ToArray();
            }

            try
            {

                // There is no item-count guard here: an empty command list still serializes a
                // request with no tranche items and sends it.
                string strBody = ARCCommunicator.SerializeToXml(trancheAllocationUpdateRequest, typeof(TrancheAllocationUpdateRequest));
                requestProperty.Xml = strBody;
                string resumhandle = "";
                try
                {
                    // As on the create path, the refresh session is stopped in the finally block
                    // whether the call returns or throws.
                    resumhandle = Context.currentContext.User.StartRefreshSession();
                    Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateTrancheAllocationRequest utaRequest
                        = new Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateTrancheAllocationRequest(dealId, requestProperty);
                    // A response of another type becomes null through the as cast and leads to the
                    // fallback branch at the end.
                    updateTrancheAllocationResponse = m_communicator.Invoke(utaRequest) as UpdateTrancheAllocationResponse;
                    // The failure response is converted into a UI error code and thrown, to be
                    // recorded or rethrown by the catch blocks below.
                    if (updateTrancheAllocationResponse != null && updateTrancheAllocationResponse.failureResponse != null)
                    {
                        ILCBaseApplicationException exception
                        = new WSBCommunicationException(updateTrancheAllocationResponse.failureResponse.m_status.message);
                        strErrCode = updateTrancheAllocationResponse.failureResponse.m_status.code;
                        strSubErrCode = updateTrancheAllocationResponse.failureResponse.m_status.subcode;
                        exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrCode, strSubErrCode, ErrorCodeDestination.UI);
                        ILCException.HandleException(exception);
                        throw exception;

                    }
                }
                finally
                {
                    Context.currentContext.User.StopRefreshSession(resumhandle);
                }

            }
            catch (ILCBaseApplicationException ex)
            {
                // The same three exception types are rethrown as on the create path; any other
                // application exception keeps its code and message.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                if ((ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException))
                {
                    throw ex;
                }
                strErrorCode = ex.ErrorCode;
                strMessage = ex.Message;
            }
            catch (System.Threading.ThreadAbortException tEx)
            {
                ILCException.HandleException(tEx);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                strMessage = ex.Message;
            }
            // If the response body is present but has no tranche items, every command is marked as
            // failed with whatever code and message were recorded, which may be empty, and the
            // method returns.
            if (updateTrancheAllocationResponse != null && updateTrancheAllocationResponse.updateTrancheAllocatioResponse != null)
            {
                // The status mapping is the same as on the create path. One shared Status decides
                // Complete or Error for every command, and returned association ids and versions
                // are copied back by InvestorOrgId.
                if (updateTrancheAllocationResponse.updateTrancheAllocatioResponse.TrancheAllocationResponseItems != null && updateTrancheAllocationResponse.updateTrancheAllocatioResponse.TrancheAllocationResponseItems.Count() > 0)
                {
                    foreach (SyncUpdateTrancheAllocationCommand updateCmd in syncUpdateTrancheAllocationCommands)
                    {
                        updateCmd.EndDateTime = DateTime.Now;
                        if (updateTrancheAllocationResponse.updateTrancheAllocatioResponse.Status != null)
                        {
                            updateCmd.ErrorReason = updateTrancheAllocationResponse.updateTrancheAllocatioResponse.Status.message;
                            if (updateTrancheAllocationResponse.updateTrancheAllocatioResponse.Status.code == "200" ||
                                updateTrancheAllocationResponse.updateTrancheAllocatioResponse.Status.code == "201" ||
                                updateTrancheAllocationResponse.updateTrancheAllocatioResponse.Status.code == "202")
                            {
                                updateCmd.setStatus(SyncCommandStatus.Complete);
                                updateCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(updateTrancheAllocationResponse.updateTrancheAllocatioResponse.Status.code,
                                                                                             updateTrancheAllocationResponse.updateTrancheAllocatioResponse.Status.code,
                                                                                             ErrorCodeDestination.UI);

                                // The response entry is matched by the TrancheId of the command's
                                // parent tranche; without a match the command's investor
                                // allocations keep their previous ids and versions.
                                TrancheAllocationResponse trancheAllocationResponseItem =
                                        updateTrancheAllocationResponse.updateTrancheAllocatioResponse.TrancheAllocationResponseItems.Where(
                                            item => item.TrancheId == updateCmd.TrancheAllocationItem.Parent.Tranche.TrancheId).FirstOrDefault();

                                if (trancheAllocationResponseItem != null)
                                {
                                    // index keeps the write-back aligned with the element being
                                    // enumerated, as in the create method.
                                    int index = 0;
                                    foreach (DMSInvestorAllocation investorAllocationItem in updateCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation)
                                    {
                                        InvestorAllocation investorAllocationResponseItem = trancheAllocationResponseItem.InvestorAllocationResponseItems.Where(
                                            item => item.InvestorOrgId == investorAllocationItem.InvestorOrgId).FirstOrDefault();

                                        if (investorAllocationResponseItem != null)
                                        {
                                            updateCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation[index].InvestorTrancheAssociationId
                                                = investorAllocationResponseItem.InvestorTrancheAssociationId;
                                            updateCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation[index].Version
                                                = investorAllocationResponseItem.Version;
                                        }
                                        index++;
                                    }
                                }
                            }
                            else
                            {
                                updateCmd.setStatus(SyncCommandStatus.Error);
                                updateCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(updateTrancheAllocationResponse.updateTrancheAllocatioResponse.Status.code,
                                                                                            updateTrancheAllocationResponse.updateTrancheAllocatioResponse.Status.m_subcode,
                                                                                             ErrorCodeDestination.UI);
                            }
                        }
                    }
                }
                else
                {
                    SetUpdateTrancheAllocationCommandsErrorOut(syncUpdateTrancheAllocationCommands, strErrorCode, strMessage);
                    return;
                }

            }
            else
            {
                // The default IL_ARC_500_999 is used when no catch block recorded a code, for
                // example after a null response or an exception that kept only a message.
                if (string.IsNullOrEmpty(strErrorCode))
                {
                    strErrorCode = "IL_ARC_500_999";
                }
                // With no commands there is nothing to mark, so the fallback code is not written
                // anywhere.
                if (syncUpdateTrancheAllocationCommands.Count > 0)
                {
                    SetUpdateTrancheAllocationCommandsErrorOut(syncUpdateTrancheAllocationCommands, strErrorCode, strMessage);
                }
            }
        }

        #endregion
    }
}
