/*
 * Builds the outgoing tranche objects sent to the ARC service, reads a tranche's investor
 * allocations back from it, and deletes investor allocations in one batch for the sync layer.
 * CreateTrancheRequest and UpdateTrancheRequest copy a TrancheDetail field by field into a
 * serializable Tranche; the update form also carries stored identifiers and the version, with
 * GetTrancheBorrowerId matching borrowers by legal name. GetTrancheAllocation and
 * DeleteTrancheAllocations both take the deal group of the current context's user and send their
 * request through m_communicator. The delete path marks every sync command in progress before the
 * call and then sets each command's final status from the one shared response, or errors them all
 * out through SetDeleteTrancheAllocationCommandsErrorOut.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Timers;
using System.Web.UI;
using System.Xml;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Interfaces;
using Lanvivio.Common.ProxyUtility;
using Lanvivio.Common.ProxyUtility.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.ListenerChannel;
using Lanvivio.ListenerChannel.Utilities.Exceptions;
using Lanvivio.Platform.ARC.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.CommunicationManager;
using Lanvivio.Platform.CommunicationManager.Request;
using Lanvivio.Platform.Configuration;
using Lanvivio.Platform.DMSLibraries;
using Lanvivio.Platform.DMSLibraries.Base;
using Lanvivio.Platform.ObjectInterface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectInterface.AbstractClass;
using Lanvivio.Platform.SyncManager;
using Community = Lanvivio.Common.BusinessObject.Community;
using Lanvivio.Platform.Framework.DMSLibraries;
using Lanvivio.Common.BusinessObject.ExceptionHandling;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    #region ARC CommunicationManager

    /// <summary>
    /// ARC Communication Class implements the services defined for WSB communication
    /// </summary>
    #pragma warning disable 0618,CS0618,CS0612
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// This method Create a tranche request.
        /// </summary>
        ///<param name="sourceTranche"></param>
        /// <returns></returns>

        private Tranche CreateTrancheRequest(TrancheDetail sourceTranche)
        {
            // The new Tranche gets no TrancheId or Version, unlike the update form below;
            // sourceTranche.Tranche must be non-null, or the first read throws a
            // NullReferenceException.
            Tranche tranche = new Tranche();
            tranche.TrancheName = sourceTranche.Tranche.TrancheName;
            tranche.FacilityCUSIP = sourceTranche.Tranche.FacilityCUSIP;
            tranche.AssociatedWithMaturity = sourceTranche.Tranche.AssociatedWithMaturity;
            tranche.MaturityValue = sourceTranche.Tranche.MaturityValue;
            // The maturity date is set only when both the date object and its MilliSeconds are
            // non-null; otherwise tranche.MaturityDate keeps its default. The value travels as
            // text, so 12345 is sent as "12345".
            if (sourceTranche.Tranche.MaturityDate != null && sourceTranche.Tranche.MaturityDate.MilliSeconds != null)
            {
                tranche.MaturityDate = new TrancheMaturityDate();
                tranche.MaturityDate.Milliseconds = sourceTranche.Tranche.MaturityDate.MilliSeconds.ToString();
            }
            tranche.TrancheType = sourceTranche.Tranche.TrancheType;
            tranche.TrancheSubType = sourceTranche.Tranche.TrancheSubType;
            tranche.TrancheCurrency = sourceTranche.Tranche.TrancheCurrency;
            tranche.TrancheInterestType = sourceTranche.Tranche.TrancheInterestType;
            tranche.AllInRate = sourceTranche.Tranche.AllInRate;
            tranche.AssociatedAllInRate = sourceTranche.Tranche.AssociatedAllInRate;
            tranche.TrancheAmount = sourceTranche.Tranche.TrancheAmount;
            tranche.DrawDownAvailability = sourceTranche.Tranche.DrawDownAvailability;
            tranche.UseOfProceeds = sourceTranche.Tranche.UseOfProceeds;
            tranche.Secured = sourceTranche.Tranche.Secured;
            tranche.HighYield = sourceTranche.Tranche.HighYield;
            tranche.TargetHoldAmount = sourceTranche.Tranche.TargetHoldAmount;
            tranche.FinalHoldAmount = sourceTranche.Tranche.FinalHoldAmount;
            tranche.PriceTalk = sourceTranche.Tranche.PriceTalk;
            tranche.AssociatedPriceTalk = sourceTranche.Tranche.AssociatedPriceTalk;
            tranche.Floor = sourceTranche.Tranche.Floor;
            tranche.AssociatedFloor = sourceTranche.Tranche.AssociatedFloor;
            tranche.BaseRate = sourceTranche.Tranche.BaseRate;
            tranche.BaseRateName = sourceTranche.Tranche.BaseRateName;
            tranche.AssociatedBaseRate = sourceTranche.Tranche.AssociatedBaseRate;
            tranche.FinalSpread = sourceTranche.Tranche.FinalSpread;
            tranche.AssociatedFinalSpread = sourceTranche.Tranche.AssociatedFinalSpread;
            tranche.Status = sourceTranche.Tranche.Status;
            // Fees are converted only when the source list is non-null: a null list leaves
            // TrancheFees unset, while an empty list gives an empty array. FeeId is not copied on
            // create.
            if (sourceTranche.Tranche.TrancheFees != null)
            {
                List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee> feeToBeSent = new List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee>();
                foreach (DMSFee fee in sourceTranche.Tranche.TrancheFees)
                {
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee Fee = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee()
                    {
                        FeeType = fee.FeeType,
                        AssociatedFeeAmount = fee.AssociatedFeeAmount,
                        FeeAmount = fee.FeeAmount,
                        FeeFrequency = fee.FeeFrequency,
                        PlCode = fee.PlCode
                    };
                    feeToBeSent.Add(Fee);
                }
                tranche.TrancheFees = feeToBeSent.ToArray();
            }
            tranche.AlternativeCurrencies = sourceTranche.Tranche.AlternativeCurrencies;
            // Borrowers come from sourceTranche.SubsidiaryBorrowers, the CRM organizations, and
            // not from sourceTranche.Tranche. Each entry must have non-null
            // CrmOrganizationDetails; its name becomes LegalName and its Region is carried over.
            if (sourceTranche.SubsidiaryBorrowers != null)
            {
                List<BorrowerEntityDetail> subsidiaryBorrowers = new List<BorrowerEntityDetail>();
                foreach (Lanvivio.Platform.ObjectImpl.CrmOrganization subsidiaryBorrower in sourceTranche.SubsidiaryBorrowers)
                {
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.BorrowerEntityDetail borrowerEntityDetail = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.BorrowerEntityDetail()
                    {
                        OrganizationId = subsidiaryBorrower.CrmOrganizationDetails.OrganizationId,
                        LegalName = subsidiaryBorrower.CrmOrganizationDetails.CrmOrganizationName,
                        Region = subsidiaryBorrower.CrmOrganizationDetails.Region
                    };
                    subsidiaryBorrowers.Add(borrowerEntityDetail);
                }
                tranche.SubsidiaryBorrowers = subsidiaryBorrowers.ToArray();
            }
            return tranche;

        }

        /// <summary>
        /// This method Update a tranche request.
        /// </summary>
        ///<param name="sourceTranche"></param>
        /// <returns></returns>
        private Tranche UpdateTrancheRequest(TrancheDetail sourceTranche)
        {

            // Matches CreateTrancheRequest, but also carries the identifiers the service already
            // holds: TrancheId, each FeeId, each borrower's TrancheBorrowerId and the Version.
            // Region is not set on borrowers here.
            Tranche tranche = new Tranche();
            tranche.TrancheId = sourceTranche.TrancheId;
            tranche.TrancheName = sourceTranche.Tranche.TrancheName;
            tranche.FacilityCUSIP = sourceTranche.Tranche.FacilityCUSIP;
            tranche.AssociatedWithMaturity = sourceTranche.Tranche.AssociatedWithMaturity;
            tranche.MaturityValue = sourceTranche.Tranche.MaturityValue;
            if (sourceTranche.Tranche.MaturityDate != null && sourceTranche.Tranche.MaturityDate.MilliSeconds != null)
            {
                tranche.MaturityDate = new TrancheMaturityDate();
                tranche.MaturityDate.Milliseconds = sourceTranche.Tranche.MaturityDate.MilliSeconds.ToString();
            }
            tranche.TrancheType = sourceTranche.Tranche.TrancheType;
            tranche.TrancheSubType = sourceTranche.Tranche.TrancheSubType;
            tranche.TrancheCurrency = sourceTranche.Tranche.TrancheCurrency;
            tranche.TrancheInterestType = sourceTranche.Tranche.TrancheInterestType;
            tranche.AllInRate = sourceTranche.Tranche.AllInRate;
            tranche.AssociatedAllInRate = sourceTranche.Tranche.AssociatedAllInRate;
            tranche.TrancheAmount = sourceTranche.Tranche.TrancheAmount;
            tranche.DrawDownAvailability = sourceTranche.Tranche.DrawDownAvailability;
            tranche.UseOfProceeds = sourceTranche.Tranche.UseOfProceeds;
            tranche.Secured = sourceTranche.Tranche.Secured;
            tranche.HighYield = sourceTranche.Tranche.HighYield;
            tranche.TargetHoldAmount = sourceTranche.Tranche.TargetHoldAmount;
            tranche.FinalHoldAmount = sourceTranche.Tranche.FinalHoldAmount;
            tranche.PriceTalk = sourceTranche.Tranche.PriceTalk;
            tranche.AssociatedPriceTalk = sourceTranche.Tranche.AssociatedPriceTalk;
            tranche.Floor = sourceTranche.Tranche.Floor;
            tranche.AssociatedFloor = sourceTranche.Tranche.AssociatedFloor;
            tranche.BaseRate = sourceTranche.Tranche.BaseRate;
            tranche.BaseRateName = sourceTranche.Tranche.BaseRateName;
            tranche.AssociatedBaseRate = sourceTranche.Tranche.AssociatedBaseRate;
            tranche.FinalSpread = sourceTranche.Tranche.FinalSpread;
            tranche.AssociatedFinalSpread = sourceTranche.Tranche.AssociatedFinalSpread;
            tranche.Status = sourceTranche.Tranche.Status;
            if (sourceTranche.Tranche.TrancheFees != null)
            {
                List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee> feeToBeSent = new List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee>();
                foreach (DMSFee fee in sourceTranche.Tranche.TrancheFees)
                {
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee Fee = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee()
                    {
                        FeeId = fee.FeeId,
                        FeeType = fee.FeeType,
                        AssociatedFeeAmount = fee.AssociatedFeeAmount,
                        FeeAmount = fee.FeeAmount,
                        FeeFrequency = fee.FeeFrequency,
                        PlCode = fee.PlCode
                    };
                    feeToBeSent.Add(Fee);
                }
                tranche.TrancheFees = feeToBeSent.ToArray();
            }
            tranche.AlternativeCurrencies = sourceTranche.Tranche.AlternativeCurrencies;
            if (sourceTranche.SubsidiaryBorrowers != null)
            {
                List<BorrowerEntityDetail> subsidiaryBorrowers = new List<BorrowerEntityDetail>();
                foreach (Lanvivio.Platform.ObjectImpl.CrmOrganization subsidiaryBorrower in sourceTranche.SubsidiaryBorrowers)
                {
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.BorrowerEntityDetail borrowerEntityDetail = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.BorrowerEntityDetail()
                    {
                        TrancheBorrowerId = GetTrancheBorrowerId(subsidiaryBorrower.CrmOrganizationDetails.CrmOrganizationName, sourceTranche.Tranche.SubsidiaryBorrowers),
                        OrganizationId = subsidiaryBorrower.CrmOrganizationDetails.OrganizationId,
                        LegalName = subsidiaryBorrower.CrmOrganizationDetails.CrmOrganizationName,
                    };
                    subsidiaryBorrowers.Add(borrowerEntityDetail);
                }
                tranche.SubsidiaryBorrowers = subsidiaryBorrowers.ToArray();
            }
            // Version is read from sourceTranche.Tranche, not from sourceTranche itself.
            tranche.Version = sourceTranche.Tranche.Version;
            return tranche;

        }

        /// <summary>
        /// Method to get top matched 
        /// </summary>
        /// <param name="legalName"></param>
        /// <param name="borrowerEntityDetails"></param>
        /// <returns></returns>

        private string GetTrancheBorrowerId(string legalName, DMSBorrowerEntityDetail[] borrowerEntityDetails)
        {
            // Returns null when the array is null or nothing matches. String.Compare with
            // ignoreCase true makes "abc" match "ABC", and two null names also compare equal. With
            // duplicate names, the first match in array order wins.
            string result = null;
            if (borrowerEntityDetails != null)
            {
                DMSBorrowerEntityDetail foundBorrowerEntityDetail = borrowerEntityDetails.Where(item => String.Compare(item.LegalName, legalName, true) == 0).FirstOrDefault();
                if (foundBorrowerEntityDetail != null)
                {
                    result = foundBorrowerEntityDetail.TrancheBorrowerId;
                }
            }

            return result;
        }

        /// <summary>
        /// To Get all the Tranche Allocation for a particular Deal and tranche
        /// </summary>
        /// <param name="deal">Parent Deal of Tranche for which Tranche Allocation is required</param>
        /// <param name="tranche">Tranche for which Tranche Allocation is required</param>
        /// <returns>Returns a List of <c>TrancheAllocation</c> object. If no Tranche Allocation are there, then return an empty list.</returns>
        /// <exception cref="WSBCommunicationException">Thrown if any problem occurs while communicating with WSB.</exception>        
        public TrancheAllocation GetTrancheAllocation(Deal deal, TrancheDetail tranche)
        {
            // The group id is read before any argument check, so the current user must have a deal
            // group even when the method then returns null.
            String groupId = Context.currentContext.User.GetDealGroup().DealGroupID.ToString();
            String errorCode = string.Empty;
            String errorMessage = string.Empty;
            TrancheAllocation trancheAllocation = null;
            ARCResponse arcResponse = null;
            RequestProperty requestProperty = new RequestProperty();
            String trancheId = string.Empty;
            String dealID = string.Empty;

            // A null deal or a DealID of 0 returns null at once, and so does a missing tranche id
            // below; no request is sent in either case.
            if (deal != null && deal.DealID != 0)
            {
                dealID = deal.DealID.ToString();
            }
            else
            {
                return null;
            }

            if (tranche != null && !String.IsNullOrEmpty(tranche.TrancheId))
            {
                trancheId = tranche.TrancheId.ToString();
            }
            else
            {
                return null;
            }

            GetTrancheAllocationRequest getTrancheAllocationRequest = new GetTrancheAllocationRequest(groupId, dealID, trancheId, requestProperty);
            // The request carries the deal group, deal and tranche ids, with an empty
            // RequestProperty.
            arcResponse = m_communicator.Invoke(getTrancheAllocationRequest);

            // A response with no failureResponse counts as success. If it is not a
            // GetTrancheAllocationResponse or holds no items, the result stays null.
            if (arcResponse.failureResponse == null)
            {
                GetTrancheAllocationResponse response = arcResponse as GetTrancheAllocationResponse;
                if (response != null && response.getTrancheAllocationResponse != null &&
                    response.getTrancheAllocationResponse.TrancheAllocationItems != null && response.getTrancheAllocationResponse.TrancheAllocationItems.Length > 0)
                {

                    // All items fold into one TrancheAllocation: the first pass creates it, and
                    // later passes reuse it through trancheAllocation. For example, items with 3
                    // and 2 investor allocations give one object holding 5 entries. DMSDealGroup
                    // and Parent are rewritten with the same values on each pass.
                    foreach (TrancheAllocationItem trancheAllocationItem in response.getTrancheAllocationResponse.TrancheAllocationItems)
                    {
                        TrancheAllocation item = trancheAllocation ?? new TrancheAllocation();
                        // The "as" cast gives null when the user's deal group is not a
                        // Lanvivio.Platform.ObjectImpl.DealGroup.
                        item.DMSDealGroup = Context.currentContext.User.GetDealGroup() as Lanvivio.Platform.ObjectImpl.DealGroup;
                        item.Parent = tranche;
                        // The inner DMSTrancheAllocation is created only on the first pass, so
                        // later passes add to the same container.
                        item.DMSTrancheAllocationItem = item.DMSTrancheAllocationItem ?? new DMSTrancheAllocation();
                        if (trancheAllocationItem.InvestorAllocationItems != null)
                        {
                            // The new list is seeded with entries kept from earlier items; it then
                            // replaces the stored list below, so nothing already collected is
                            // lost.
                            List<DMSInvestorAllocation> dMSInvestorAllocations = new List<DMSInvestorAllocation>(item.DMSTrancheAllocationItem.InvestorAllocation ?? new List<DMSInvestorAllocation>());
                            foreach (Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.InvestorAllocation investorAllocation in trancheAllocationItem.InvestorAllocationItems)
                            {
                                DMSInvestorAllocation dMSInvestorAllocation = new DMSInvestorAllocation()
                                {
                                    InvestorTrancheAssociationId = investorAllocation.InvestorTrancheAssociationId,
                                    InvestorOrgName = investorAllocation.InvestorOrgName,
                                    InvestorOrgId = investorAllocation.InvestorOrgId,
                                    ArrangerCrmOrgId = investorAllocation.ArrangerOrganizationId,
                                    ArrangerName = investorAllocation.ArrangerName,
                                    OwnerUserId = investorAllocation.OwnerUserId,
                                    OwnerName = investorAllocation.OwnerName,
                                    LevelOfInterest = investorAllocation.LevelOfInterest,
                                    CommitmentSpread = investorAllocation.CommitmentSpread,
                                    CommitmentOrder = investorAllocation.CommitmentOrder,
                                    FinalAllocation = investorAllocation.FinalAllocation,
                                    FinalOID = investorAllocation.FinalOID,
                                    PercentageOfGlobalCommitment = investorAllocation.PercentageOfGlobalCommitment,
                                    Version = investorAllocation.Version
                                };
                                dMSInvestorAllocations.Add(dMSInvestorAllocation);
                            }
                            item.DMSTrancheAllocationItem.InvestorAllocation = dMSInvestorAllocations;
                        }
                        // Storing the item here is what lets the next pass reuse it instead of
                        // starting again.
                        trancheAllocation = item;
                    }
                }
            }
            else if (arcResponse != null && arcResponse.failureResponse != null)
            {
                // The failure status becomes a WSBCommunicationException: its message is the
                // status message, and its ErrorCode is built from the status code and subcode. The
                // exception is passed to HandleException but not thrown here, so if that call
                // returns, the method returns null.
                WSBCommunicationException exception = new WSBCommunicationException(arcResponse.failureResponse.m_status.message);
                errorCode = arcResponse.failureResponse.m_status.code;
                errorMessage = arcResponse.failureResponse.m_status.subcode;
                exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorMessage);
                ILCException.HandleException(exception);
            }
            return trancheAllocation;
        }

        /// <summary>
        /// Sends one delete request for the investor-tranche associations of every command under
        /// dealId, then records each command's outcome on the command itself rather than returning
        /// it.
        /// </summary>
        public void DeleteTrancheAllocations(string dealId, List<SyncDeleteTrancheAllocationsCommand> syncDeleteTrancheAllocationsCommands)
        {
            CommonUtilities.ValidateParameter("TrancheAllocations", syncDeleteTrancheAllocationsCommands);
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string wsbErrorCode = string.Empty;
            string wsbErrorSubCode = string.Empty;
            // The same deal group id goes into the RequestProperty and into the request
            // constructor.
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            DeleteTrancheAllocationsResponse deleteTrancheAllocationsResponse = null;
            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();
            TrancheAllocationsDeleteRequest deleteRequest = new TrancheAllocationsDeleteRequest();

            // With an empty list, no ids are set, but the request is still serialized and sent.
            if (syncDeleteTrancheAllocationsCommands.Count > 0)
            {
                List<string> investorTrancheAssociationIds = new List<string>();
                foreach (var deleteAllocation in syncDeleteTrancheAllocationsCommands)
                {
                    // Every command must have a TrancheAllocationItem, a DMSTrancheAllocationItem
                    // and a non-null InvestorAllocation list. All ids go into one flat array:
                    // commands with 2 and 1 allocations give 3 ids.
                    foreach (var investorAllocation in deleteAllocation.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation)
                    {
                        investorTrancheAssociationIds.Add(investorAllocation.InvestorTrancheAssociationId);
                    }
                    // Commands are marked in progress with a start time before the call, so this
                    // holds even when the call then fails.
                    deleteAllocation.StartDateTime = DateTime.Now;
                    deleteAllocation.setStatus(SyncCommandStatus.InProgress);

                }
                deleteRequest.InvestorTrancheAssociationId = investorTrancheAssociationIds.ToArray();
            }

            try
            {
                // The request body is the XML form of the delete request, passed through
                // requestProperty.Xml; the deal group and deal id go in as separate arguments.
                string deleteXml = SerializeToXml(deleteRequest, typeof(TrancheAllocationsDeleteRequest));
                requestProperty.Xml = deleteXml;
                try
                {
                    DeleteTrancheAllocationsRequest request = new DeleteTrancheAllocationsRequest(dealGroupId.ToString(), dealId, requestProperty);
                    deleteTrancheAllocationsResponse = m_communicator.Invoke(request) as DeleteTrancheAllocationsResponse;
                    // A failure status is converted the same way as in GetTrancheAllocation,
                    // handled, then thrown to the handlers below. deleteTrancheAllocationsResponse
                    // stays set, so what happens afterwards depends on its body.
                    if (deleteTrancheAllocationsResponse != null && deleteTrancheAllocationsResponse.failureResponse != null)
                    {
                        WSBCommunicationException exception = new WSBCommunicationException(deleteTrancheAllocationsResponse.failureResponse.m_status.message);
                        wsbErrorCode = deleteTrancheAllocationsResponse.failureResponse.m_status.code;
                        wsbErrorSubCode = deleteTrancheAllocationsResponse.failureResponse.m_status.subcode;
                        exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrorCode, wsbErrorSubCode);
                        ILCException.HandleException(exception);
                        throw exception;
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (ILCBaseApplicationException applicationException)
            {
                // Application errors are logged at trace level. Session-expiry, permission and
                // web-service communication errors go on to the caller; any other application
                // error keeps its code and message so the commands can be marked with them.
                ILCException.HandleException(applicationException, LogMessageType.Trace);
                if ((applicationException is SessionExpiredException) || (applicationException is PermissionException) || (applicationException is WebServiceCommunicationException))
                {
                    throw applicationException;
                }
                errorCode = applicationException.ErrorCode;
                errorMessage = applicationException.Message;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                // On the .NET Framework, the runtime raises a ThreadAbortException again when this
                // block ends, unless the abort is reset.
                ILCException.HandleException(tae);
            }
            catch (Exception exp)
            {
                // Only the message is kept, so errorCode stays empty and the default code below
                // applies.
                ILCException.HandleException(exp, LogMessageType.Trace);
                errorMessage = exp.Message;
            }

            // There is only one response status, and every command gets it. Codes "200", "201" and
            // "202" mean success, and anything else means error. If Status is null, the commands
            // stay in progress.
            if (deleteTrancheAllocationsResponse != null && deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse != null)
            {
                int index = 0;
                foreach (var deleteAllocation in syncDeleteTrancheAllocationsCommands)
                {
                    if (deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse.Status != null)
                    {
                        deleteAllocation.ErrorReason = deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse.Status.message;
                        if (deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse.Status.code == "200" ||
                            deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse.Status.code == "201" ||
                            deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse.Status.code == "202")
                        {
                            deleteAllocation.setStatus(SyncCommandStatus.Success);
                            // On success the status code is passed as both code and subcode for
                            // the conversion.
                            deleteAllocation.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse.Status.code, deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse.Status.code);
                        }
                        else
                        {
                            deleteAllocation.setStatus(SyncCommandStatus.Error);
                            deleteAllocation.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse.Status.code, deleteTrancheAllocationsResponse.deleteTrancheAllocationsResponse.Status.m_subcode);
                        }
                    }
                    ++index;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(errorCode))
                {
                    // Used when no application error supplied a code, for example after a generic
                    // exception or when the response was not a DeleteTrancheAllocationsResponse.
                    errorCode = "IL_ARC_500_999";
                }
                if (syncDeleteTrancheAllocationsCommands.Count > 0)
                {
                    // Every command gets the same code and message; an empty list has nothing to
                    // update.
                    SetDeleteTrancheAllocationCommandsErrorOut(syncDeleteTrancheAllocationsCommands, errorCode, errorMessage);
                }
            }
        }

        /// <summary>
        /// Sets the SyncAllocationCommands to error.
        /// </summary>
        /// <param name="syncDeleteTrancheAllocationsCommands">The tranche allocations commands to update when error occurs.</param>
        /// <param name="errorcode">The error code.</param>
        /// <param name="message">The message.</param>
        private static void SetDeleteTrancheAllocationCommandsErrorOut(
            List<SyncDeleteTrancheAllocationsCommand> syncDeleteTrancheAllocationsCommands, string errorcode, string message)
        {
            // Each command is set to Error with the current time as its end time. errorcode is
            // stored as passed, without the WSB code conversion used on the response path.
            foreach (SyncDeleteTrancheAllocationsCommand command in syncDeleteTrancheAllocationsCommands)
            {
                command.setStatus(SyncCommandStatus.Error);
                command.EndDateTime = DateTime.Now;
                command.ErrorReason = message;
                command.WSBErrorCode = errorcode;

            }
        }

    }
    #endregion
    #pragma warning restore 0618,CS0618,CS0612
}
