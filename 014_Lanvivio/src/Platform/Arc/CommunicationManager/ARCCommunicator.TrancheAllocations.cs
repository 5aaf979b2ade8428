/*
 * Sends tranche allocation create and update commands for one deal to the remote service and
 * settles each sync command from the reply. Both public methods follow the same path. They find
 * the deal in the current user's deal group, turn each command's DMS allocation into a
 * TrancheAllocationItem, and mark the command Processing. They then serialize the batch to XML,
 * invoke m_communicator, and turn a failure response into an exception. Session-expired,
 * permission and web-service communication exceptions escape to the caller; others are recorded so
 * the commands can be marked failed. One service status then settles every command in the batch,
 * and on success each investor allocation gets its association id and version copied back.
 */
using System;
using System.Linq;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System.Collections.Generic;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Settles the whole command list from a single service call. With an empty list no request
        /// is sent, resp stays null, and the final branch skips the error-out because Count is 0,
        /// so nothing changes.
        /// </summary>
        public void CreateTrancheAllocations(string dealId, List<SyncCreateTrancheAllocationCommand> syncCreateTrancheAllocationCmds)
        {
            CommonUtilities.ValidateParameter("TrancheAllocation", syncCreateTrancheAllocationCmds);

            RequestProperty requestSerializeItems = new RequestProperty();
            CreateTrancheAllocationResponse resp = null;
            string wsbErrorCode = string.Empty;
            string wsbSubErrorCode = string.Empty;
            string errorCode = string.Empty;
            string errorMsg = string.Empty;
            IDeal deal = null;
            // The deal id is matched case-insensitively against DealID's string form. If the group
            // has no deals or none match, deal stays null, and CreateTrancheAllocationRequest then
            // skips owner resolution through working-group members.
            IDeal[] deals = Context.currentContext.User.GetDealGroup().GetDeals();
            if (deals != null)
            {
                deal = deals.Where(item => string.Compare(item.DealID.ToString(), dealId, true) == 0).FirstOrDefault();
            }
            List<TrancheAllocationItem> request = new List<TrancheAllocationItem>();
            TrancheAllocationCreateRequest Tranchdeallocationrequest = new TrancheAllocationCreateRequest();
            if (syncCreateTrancheAllocationCmds.Count > 0)
            {
                foreach (SyncCreateTrancheAllocationCommand createCmd in syncCreateTrancheAllocationCmds)
                {
                    DMSTrancheAllocation trancheallocationDmsObj = createCmd.TrancheAllocationItem.DMSTrancheAllocationItem;
                    TrancheAllocationItem item = CreateTrancheAllocationRequest(deal, trancheallocationDmsObj);
                    // The request item takes its tranche id from Parent.TrancheId, while the
                    // settlement loop below matches response items on Parent.Tranche.TrancheId.
                    item.TrancheId = createCmd.TrancheAllocationItem.Parent.TrancheId;
                    request.Add(item);
                    // The start time and Processing status are set before the call. The settlement
                    // loop or the error-out helper later sets the end time and final status.
                    createCmd.StartDateTime = DateTime.Now;
                    createCmd.setStatus(SyncCommandStatus.Processing);
                }

                Tranchdeallocationrequest.TrancheAllocationItems = request.ToArray();
            }
            try
            {
                if (request != null && request.Count > 0)
                {
                    // For creation the deal group id goes into the request constructor rather than
                    // into RequestProperty, unlike UpdateTrancheAllocations.
                    long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
                    string xml = SerializeToXml(Tranchdeallocationrequest, typeof(TrancheAllocationCreateRequest));
                    requestSerializeItems.Xml = xml;
                    try
                    {
                        // The as cast yields null for any other response type, which sends control
                        // to the no-response branch below. A failure response is converted to a
                        // WSBCommunicationException carrying the converted code and subcode,
                        // logged, and thrown to the handlers below. resp keeps its value, so
                        // settlement still inspects it afterwards.
                        resp = m_communicator.Invoke(new CreateTrancheAllocationRequest(dealGroupId, dealId, requestSerializeItems)) as CreateTrancheAllocationResponse;
                        if (resp != null && resp.failureResponse != null)
                        {
                            WSBCommunicationException exception = new WSBCommunicationException(resp.failureResponse.m_status.message);
                            wsbErrorCode = resp.failureResponse.m_status.code;
                            wsbSubErrorCode = resp.failureResponse.m_status.subcode;
                            exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrorCode, wsbSubErrorCode, ErrorCodeDestination.Common);
                            ILCException.HandleException(exception);
                            throw exception;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            catch (ILCBaseApplicationException iLCEx)
            {
                ILCException.HandleException(iLCEx, LogMessageType.Error);
                // These three exception types propagate to the caller and leave the commands in
                // Processing. Any other application exception keeps its code and message, and
                // these are used later when marking the commands as errors.
                if (iLCEx is SessionExpiredException || iLCEx is PermissionException || iLCEx is WebServiceCommunicationException)
                {
                    throw;
                }
                errorCode = iLCEx.ErrorCode;
                errorMsg = iLCEx.Message;
            }
            #region catch
            catch (System.Threading.ThreadAbortException threadAbortException)
            {
                // The abort is only logged here. The .NET Framework runtime re-raises a
                // ThreadAbortException at the end of the catch block unless the abort is reset.
                ILCException.HandleException(threadAbortException);
            }
            catch (Exception exp)
            {
                // A plain exception supplies only a message. errorCode stays empty, so the
                // no-response branch below replaces it with the default code.
                ILCException.HandleException(exp, LogMessageType.Error);
                errorMsg = exp.Message;
            }
            #endregion catch
            // Commands are settled from the response only when it carries allocation items; with
            // an empty item list every command is marked as failed.
            if (resp != null && resp.createInvestorAllocationResponse != null)
            {
                if (resp.createInvestorAllocationResponse.TrancheAllocationResponseItems != null && resp.createInvestorAllocationResponse.TrancheAllocationResponseItems.Length > 0)
                {
                    foreach (SyncCreateTrancheAllocationCommand createCmd in syncCreateTrancheAllocationCmds)
                    {
                        createCmd.EndDateTime = DateTime.Now;
                        // With a null Status a command only receives its end time. Its status and
                        // error fields are left as they were.
                        if (resp.createInvestorAllocationResponse.Status != null)
                        {
                            createCmd.ErrorReason = resp.createInvestorAllocationResponse.Status.message;
                            // Codes 200, 201 and 202 count as success. Because the one batch
                            // status is applied to every command, either all commands in the call
                            // complete or all fail here.
                            if (resp.createInvestorAllocationResponse.Status.code == "200" || resp.createInvestorAllocationResponse.Status.code == "201" || resp.createInvestorAllocationResponse.Status.code == "202")
                            {
                                createCmd.setStatus(SyncCommandStatus.Complete);
                                // On success the status code is passed as both code and subcode to
                                // the converter.
                                createCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resp.createInvestorAllocationResponse.Status.code, resp.createInvestorAllocationResponse.Status.code, ErrorCodeDestination.Common);
                                // Only the first response item whose TrancheId equals the
                                // command's tranche is used. If none matches, the command still
                                // completes but its investor allocations are not updated.
                                var trancheAllocationResonse = resp.createInvestorAllocationResponse.TrancheAllocationResponseItems.Where(item => item.TrancheId == createCmd.TrancheAllocationItem.Parent.Tranche.TrancheId).FirstOrDefault();
                                if (trancheAllocationResonse != null)
                                {
                                    // index advances in step with the foreach, so it points at the
                                    // same element in InvestorAllocation. For example, with
                                    // allocations for orgs 5 and 9 and one response item for org 9
                                    // (association 77, version 2), element 0 is untouched and
                                    // element 1 receives 77 and 2.
                                    int index = 0;
                                    foreach (DMSInvestorAllocation investorAllocationItem in createCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation)
                                    {
                                        // Investors are matched on the org id stored in the DMS
                                        // allocation, not on the id resolved into the request
                                        // item.
                                        var investorAllocationResonse = trancheAllocationResonse.InvestorAllocationResponseItems.Where(item => item.InvestorOrgId == investorAllocationItem.InvestorOrgId).FirstOrDefault();
                                        if (investorAllocationResonse != null)
                                        {
                                            createCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation[index].InvestorTrancheAssociationId = investorAllocationResonse.InvestorTrancheAssociationId;
                                            createCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation[index].Version = investorAllocationResonse.Version;
                                        }
                                        index = index + 1;
                                    }
                                }
                            }
                            else
                            {
                                createCmd.setStatus(SyncCommandStatus.Error);
                                // The failing status's code and m_subcode are converted into
                                // WSBErrorCode; ErrorReason already holds the status message.
                                createCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resp.createInvestorAllocationResponse.Status.code, resp.createInvestorAllocationResponse.Status.m_subcode, ErrorCodeDestination.Common);
                            }
                        }
                    }
                }
                else
                {
                    // A response wrapper with no allocation items marks every command as an error.
                    // Here errorCode is not defaulted, so it can be empty when no exception
                    // occurred.
                    SetCreateTrancheAllocationCommandsErrorOut(syncCreateTrancheAllocationCmds, errorCode, errorMsg);
                }
            }
            else
            {
                // This branch covers a missing response, a wrong response type, or an exception
                // before a reply arrived. When no application error code was captured, the default
                // code is used.
                if (string.IsNullOrEmpty(errorCode))
                {
                    errorCode = "IL_ARC_500_999";
                }
                if (syncCreateTrancheAllocationCmds.Count > 0)
                {
                    SetCreateTrancheAllocationCommandsErrorOut(syncCreateTrancheAllocationCmds, errorCode, errorMsg);
                }
            }
        }

        /// <summary>
        /// Maps one DMS tranche allocation to a service item. For each investor it resolves the
        /// investor and arranger org ids, either to the deal group's internal org or through a CRM
        /// organization found by name, resolves the owner, and copies the commercial fields. The
        /// caller sets TrancheId. With a null InvestorAllocation the item is returned without
        /// investor items.
        /// </summary>
        private TrancheAllocationItem CreateTrancheAllocationRequest(IDeal deal, DMSTrancheAllocation trancheAllocationDetails)
        {
            TrancheAllocationItem item = new TrancheAllocationItem();

            IDealGroup dealGroup = Context.currentContext.User.GetDealGroup();

            if (trancheAllocationDetails.InvestorAllocation != null)
            {
                List<InvestorAllocation> investorAllocationList = new List<InvestorAllocation>();

                foreach (DMSInvestorAllocation investorAllocationItem in trancheAllocationDetails.InvestorAllocation)
                {
                    InvestorAllocation investorAllocation = new InvestorAllocation();
                    investorAllocation.InvestorOrgName = investorAllocationItem.InvestorOrgName;
                    // The org names are compared exactly, with ==, and so are case-sensitive,
                    // unlike the e-mail and CRM name comparisons below. An investor name that
                    // matches neither the internal org nor any CRM organization leaves
                    // InvestorOrgId at its default.
                    if (investorAllocationItem.InvestorOrgName == dealGroup.InternalOrgName)
                    {
                        investorAllocation.InvestorOrgId = dealGroup.InternalOrgId;
                    }
                    else
                    {
                        ICrmOrganization crmOrganization = GetCrmOrganization(investorAllocationItem.InvestorOrgName);
                        if (crmOrganization != null)
                        {
                            investorAllocation.InvestorOrgId = crmOrganization.CrmOrganizationDetails.OrganizationId;
                        }
                    }

                    investorAllocation.ArrangerName = investorAllocationItem.ArrangerName;
                    // Arranger ids are resolved only when an arranger name is present. For the
                    // internal arranger the DMS OwnerUserId is also copied.
                    if (!string.IsNullOrEmpty(investorAllocationItem.ArrangerName))
                    {
                        if (investorAllocationItem.ArrangerName == dealGroup.InternalOrgName)
                        {
                            investorAllocation.ArrangerOrganizationId = dealGroup.InternalOrgId;
                            investorAllocation.OwnerUserId = investorAllocationItem.OwnerUserId;
                        }
                        else
                        {
                            ICrmOrganization crmOrganization = GetCrmOrganization(investorAllocationItem.ArrangerName);
                            if (crmOrganization != null)
                            {
                                investorAllocation.ArrangerOrganizationId = crmOrganization.CrmOrganizationDetails.OrganizationId;
                            }
                        }
                    }

                    // The owner name is matched case-insensitively against working-group member
                    // e-mail addresses. The member's organization name then selects a CRM
                    // organization, whose contact for that e-mail supplies OwnerUserId. The block
                    // below replaces that user id whenever the deal is null or not IsJbr, so the
                    // lookup's user id survives only for IsJbr deals, while OwnerName is kept in
                    // every case.
                    if (deal != null && investorAllocationItem.OwnerName != null)
                    {
                        var workingGroupMembers = deal.GetWorkingGroupMembers();
                        if (workingGroupMembers != null)
                        {
                            var workingGroupMember = workingGroupMembers.Where(member => string.Compare(member.EmailAddress, investorAllocationItem.OwnerName, true) == 0).FirstOrDefault();
                            if (workingGroupMember != null)
                            {
                                investorAllocation.OwnerName = workingGroupMember.EmailAddress;
                                var crmOrganizations = dealGroup.GetCrmOrganizations();
                                if (crmOrganizations != null)
                                {
                                    var matchedCrmOrg = crmOrganizations.Where(crmOrg => string.Compare(crmOrg.CrmOrganizationDetails.CrmOrganizationName, workingGroupMember.OrganizationName, true) == 0).FirstOrDefault();
                                    if (matchedCrmOrg != null)
                                    {
                                        var contact = GetCrmContacts(workingGroupMember.EmailAddress, matchedCrmOrg);
                                        if (contact != null)
                                        {
                                            investorAllocation.OwnerUserId = contact.CrmContactDetails.UserId;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //if investor allocation is not association to a task/deal but as a view, populate owner UserId from the Dms object
                    if (deal == null || !deal.DealDetails.IsJbr)
                    {
                        investorAllocation.OwnerUserId = investorAllocationItem.OwnerUserId;
                    }

                    // These commercial values are copied unchanged from the DMS allocation.
                    investorAllocation.LevelOfInterest = investorAllocationItem.LevelOfInterest;
                    investorAllocation.CommitmentSpread = investorAllocationItem.CommitmentSpread;
                    investorAllocation.CommitmentOrder = investorAllocationItem.CommitmentOrder;
                    investorAllocation.FinalAllocation = investorAllocationItem.FinalAllocation;
                    investorAllocation.FinalOID = investorAllocationItem.FinalOID;
                    investorAllocation.PercentageOfGlobalCommitment = investorAllocationItem.PercentageOfGlobalCommitment;
                    investorAllocationList.Add(investorAllocation);
                }
                item.InvestorAllocationItems = investorAllocationList.ToArray();
            }
            return item;
        }

        /// <summary>
        /// Marks every command as an error with the same end time, message and code. Empty or null
        /// values are stored as given.
        /// </summary>
        private static void SetCreateTrancheAllocationCommandsErrorOut(List<SyncCreateTrancheAllocationCommand> syncCreateTrancheAllocationCmds, string errorcode, string message)
        {
            foreach (SyncCreateTrancheAllocationCommand cmd in syncCreateTrancheAllocationCmds)
            {
                cmd.setStatus(SyncCommandStatus.Error);
                cmd.EndDateTime = DateTime.Now;
                cmd.ErrorReason = message;
                cmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Update Tranchedeal
        /// </summary>
        /// <param name="dealId"></param>
        /// <param name="syncUpdateTrancheAllocationCommands"></param>
        public void UpdateTrancheAllocations(string dealId, List<SyncUpdateTrancheAllocationCommand> syncUpdateTrancheAllocationCommands)
        {
            CommonUtilities.ValidateParameter("TrancheAllocation", syncUpdateTrancheAllocationCommands);
            string errorCode = string.Empty;
            string errorMsg = string.Empty;
            string wsbErrorCode = string.Empty;
            string wsbSubErrorCode = string.Empty;
            IDeal deal = null;
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            UpdateTrancheAllocationResponse resp = null;
            RequestProperty requestSerializeItems = new RequestProperty();
            // For updates the deal group id travels as a string in RequestProperty rather than as
            // a request constructor argument.
            requestSerializeItems.DealGroupId = dealGroupId.ToString();
            IDeal[] deals = Context.currentContext.User.GetDealGroup().GetDeals();
            if (deals != null)
            {
                deal = deals.Where(item => string.Compare(item.DealID.ToString(), dealId, true) == 0).FirstOrDefault();
            }

            TrancheAllocationUpdateRequest trancheAllocationRequest = new TrancheAllocationUpdateRequest();
            // With no commands, TrancheAllocationItems is never assigned, but the request is still
            // serialized and sent below.
            if (syncUpdateTrancheAllocationCommands.Count > 0)
            {
                List<TrancheAllocationItem> request = new List<TrancheAllocationItem>();
                foreach (SyncUpdateTrancheAllocationCommand updateCmd in syncUpdateTrancheAllocationCommands)
                {
                    DMSTrancheAllocation trancheallocationDmsObj = updateCmd.TrancheAllocationItem.DMSTrancheAllocationItem;
                    // Each item is built by UpdateTrancheAllocationRequest from the resolved deal
                    // and the command's DMS allocation. The tranche id is then set from
                    // Parent.TrancheId.
                    TrancheAllocationItem item = UpdateTrancheAllocationRequest(deal, trancheallocationDmsObj);
                    item.TrancheId = updateCmd.TrancheAllocationItem.Parent.TrancheId;
                    request.Add(item);
                    updateCmd.StartDateTime = DateTime.Now;
                    updateCmd.setStatus(SyncCommandStatus.Processing);
                }

                trancheAllocationRequest.TrancheAllocationItems = request.ToArray();
            }

            try
            {
                string xml = SerializeToXml(trancheAllocationRequest, typeof(TrancheAllocationUpdateRequest));
                requestSerializeItems.Xml = xml;
                try
                {
                    // A failure response is converted, logged and thrown in the same way as for
                    // creation, so the handlers below decide whether it propagates or is recorded.
                    resp = m_communicator.Invoke(new UpdateTrancheAllocationRequest(dealId, requestSerializeItems)) as UpdateTrancheAllocationResponse;
                    if (resp != null && resp.failureResponse != null)
                    {
                        WSBCommunicationException exception = new WSBCommunicationException(resp.failureResponse.m_status.message);
                        wsbErrorCode = resp.failureResponse.m_status.code;
                        wsbSubErrorCode = resp.failureResponse.m_status.subcode;
                        exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrorCode, wsbSubErrorCode, ErrorCodeDestination.Common);
                        ILCException.HandleException(exception);
                        throw exception;
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (ILCBaseApplicationException iLCEx)
            {
                ILCException.HandleException(iLCEx, LogMessageType.Error);
                // Session, permission and web-service communication exceptions reach the caller
                // with the commands still Processing. Other application errors keep their code and
                // message for the error-out below.
                if (iLCEx is SessionExpiredException || iLCEx is PermissionException || iLCEx is WebServiceCommunicationException)
                {
                    throw;
                }
                errorCode = iLCEx.ErrorCode;
                errorMsg = iLCEx.Message;
            }
            #region catch
            catch (System.Threading.ThreadAbortException threadAbortException)
            {
                ILCException.HandleException(threadAbortException);
            }
            catch (Exception exp)
            {
                ILCException.HandleException(exp, LogMessageType.Error);
                errorMsg = exp.Message;
            }
            #endregion catch
            // Settlement mirrors creation: one batch status decides every command, and ids and
            // versions are copied back by tranche id and then by investor org id.
            if (resp != null && resp.updateTrancheAllocatioResponse != null)
            {
                if (resp.updateTrancheAllocatioResponse.TrancheAllocationResponseItems != null && resp.updateTrancheAllocatioResponse.TrancheAllocationResponseItems.Length > 0)
                {
                    foreach (SyncUpdateTrancheAllocationCommand updateCmd in syncUpdateTrancheAllocationCommands)
                    {
                        updateCmd.EndDateTime = DateTime.Now;
                        if (resp.updateTrancheAllocatioResponse.Status != null)
                        {
                            updateCmd.ErrorReason = resp.updateTrancheAllocatioResponse.Status.message;
                            if (resp.updateTrancheAllocatioResponse.Status.code == "200" || resp.updateTrancheAllocatioResponse.Status.code == "201" || resp.updateTrancheAllocatioResponse.Status.code == "202")
                            {
                                updateCmd.setStatus(SyncCommandStatus.Complete);
                                updateCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resp.updateTrancheAllocatioResponse.Status.code, resp.updateTrancheAllocatioResponse.Status.code, ErrorCodeDestination.Common);
                                // As in creation, a command whose tranche has no response item
                                // completes without updating its investor allocations.
                                var trancheAllocationResonse = resp.updateTrancheAllocatioResponse.TrancheAllocationResponseItems.Where(item => item.TrancheId == updateCmd.TrancheAllocationItem.Parent.Tranche.TrancheId).FirstOrDefault();
                                if (trancheAllocationResonse != null)
                                {
                                    int index = 0;
                                    // index tracks the current position so the matching element of
                                    // InvestorAllocation is updated in place.
                                    foreach (DMSInvestorAllocation investorAllocationItem in updateCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation)
                                    {
                                        var investorAllocationResonse = trancheAllocationResonse.InvestorAllocationResponseItems.Where(item => item.InvestorOrgId == investorAllocationItem.InvestorOrgId).FirstOrDefault();
                                        if (investorAllocationResonse != null)
                                        {
                                            updateCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation[index].InvestorTrancheAssociationId = investorAllocationResonse.InvestorTrancheAssociationId;
                                            updateCmd.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation[index].Version = investorAllocationResonse.Version;
                                        }
                                        index = index + 1;
                                    }
                                }
                            }
                            else
                            {
                                updateCmd.setStatus(SyncCommandStatus.Error);
                                updateCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resp.updateTrancheAllocatioResponse.Status.code, resp.updateTrancheAllocatioResponse.Status.m_subcode, ErrorCodeDestination.Common);
                            }
                        }
                    }
                }
                else
                {
                    // An empty item list marks every command as an error, using whatever code and
                    // message were captured, possibly empty.
                    SetUpdateTrancheAllocationCommandsErrorOut(syncUpdateTrancheAllocationCommands, errorCode, errorMsg);
                    return;
                }
            }
            else
            {
                // With no usable response and no captured application code, the default code is
                // applied before the commands are marked as errors.
                if (string.IsNullOrEmpty(errorCode))
                {
                    errorCode = "IL_ARC_500_999";
                }
                if (syncUpdateTrancheAllocationCommands.Count > 0)
                {
                    //Set the errors as the service didnt return any eror or success response due to communication exception
                    SetUpdateTrancheAllocationCommandsErrorOut(syncUpdateTrancheAllocationCommands, errorCode, errorMsg);
                }
            }
        }
    }
}
