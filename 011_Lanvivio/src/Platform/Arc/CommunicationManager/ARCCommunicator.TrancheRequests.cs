/*
 * Converts tranche data into ARC service request objects and runs the tranche allocation read and
 * delete calls for ARCCommunicator. CreateTrancheRequest and UpdateTrancheRequest copy a
 * TrancheDetail's fields, fees and subsidiary borrowers into a serializable Tranche. The update
 * variant also carries the stored ids and version, and GetTrancheBorrowerId finds each borrower id
 * by legal name. GetTrancheAllocation sends one request through m_communicator and merges every
 * returned allocation item into a single TrancheAllocation. DeleteTrancheAllocations gathers the
 * investor association ids of a batch of sync commands into one serialized request and marks the
 * commands in progress. It then sets each command to Complete or Error from the single response
 * status, and uses SetDeleteTrancheAllocationCommandsErrorOut when no response body arrives.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using HighSpeedFileTransfer;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
                /// <summary>
                /// Builds the request body for a new tranche by copying each field of
                /// sourceTranche.Tranche, its fees and its CRM subsidiary borrowers into a fresh
                /// Tranche. No TrancheId, FeeId, TrancheBorrowerId or Version is set, which is what
                /// separates it from UpdateTrancheRequest. sourceTranche.Tranche must be non-null
                /// because almost every line dereferences it.
                /// </summary>
                private Tranche CreateTrancheRequest(TrancheDetail sourceTranche)
                {
                    Tranche destTranche = new Tranche();
                    destTranche.TrancheName = sourceTranche.Tranche.TrancheName;
                    destTranche.FacilityCUSIP = sourceTranche.Tranche.FacilityCUSIP;
                    destTranche.AssociatedWithMaturity = sourceTranche.Tranche.AssociatedWithMaturity;
                    destTranche.MaturityValue = sourceTranche.Tranche.MaturityValue;

                    // The maturity date is sent as the string form of its milliseconds value, and
                    // only when both the date object and its MilliSeconds are present; otherwise
                    // destTranche.MaturityDate stays unset instead of holding an empty wrapper.
                    if (sourceTranche.Tranche.MaturityDate != null && sourceTranche.Tranche.MaturityDate.MilliSeconds != null)
                    {
                        destTranche.MaturityDate = new TrancheMaturityDate();
                        destTranche.MaturityDate.Milliseconds = sourceTranche.Tranche.MaturityDate.MilliSeconds.ToString();
                    }

                    destTranche.TrancheType = sourceTranche.Tranche.TrancheType;
                    destTranche.TrancheSubType = sourceTranche.Tranche.TrancheSubType;
                    destTranche.TrancheCurrency = sourceTranche.Tranche.TrancheCurrency;
                    destTranche.TrancheInterestType = sourceTranche.Tranche.TrancheInterestType;
                    destTranche.AllInRate = sourceTranche.Tranche.AllInRate;
                    destTranche.AssociatedAllInRate = sourceTranche.Tranche.AssociatedAllInRate;
                    destTranche.TrancheAmount = sourceTranche.Tranche.TrancheAmount;
                    destTranche.DrawDownAvailability = sourceTranche.Tranche.DrawDownAvailability;
                    destTranche.UseOfProceeds = sourceTranche.Tranche.UseOfProceeds;
                    destTranche.Secured = sourceTranche.Tranche.Secured;
                    destTranche.HighYield = sourceTranche.Tranche.HighYield;
                    destTranche.TargetHoldAmount = sourceTranche.Tranche.TargetHoldAmount;
                    destTranche.FinalHoldAmount = sourceTranche.Tranche.FinalHoldAmount;
                    destTranche.PriceTalk = sourceTranche.Tranche.PriceTalk;
                    destTranche.AssociatedPriceTalk = sourceTranche.Tranche.AssociatedPriceTalk;
                    destTranche.Floor = sourceTranche.Tranche.Floor;
                    destTranche.AssociatedFloor = sourceTranche.Tranche.AssociatedFloor;
                    destTranche.BaseRate = sourceTranche.Tranche.BaseRate;
                    destTranche.BaseRateName = sourceTranche.Tranche.BaseRateName;
                    destTranche.AssociatedBaseRate = sourceTranche.Tranche.AssociatedBaseRate;
                    destTranche.FinalSpread = sourceTranche.Tranche.FinalSpread;
                    destTranche.AssociatedFinalSpread = sourceTranche.Tranche.AssociatedFinalSpread;
                    destTranche.Status = sourceTranche.Tranche.Status;
                    
                    // A null fee list leaves TrancheFees unset, while an empty list produces an
                    // empty array; each DMSFee becomes a Fee with the same type, amounts,
                    // frequency and PlCode.
                    if (sourceTranche.Tranche.TrancheFees != null)
                    {
                        List<Fee> fees = new List<Fee>();
                        foreach (DMSFee fee in sourceTranche.Tranche.TrancheFees)
                        {
                            Fee destfee = new Fee
                                              {
                                                  FeeType = fee.FeeType,
                                                  AssociatedFeeAmount = fee.AssociatedFeeAmount,
                                                  FeeAmount = fee.FeeAmount,
                                                  FeeFrequency = fee.FeeFrequency,
                                                  PlCode = fee.PlCode
                                              };
                            fees.Add(destfee);
                        }
                        destTranche.TrancheFees = fees.ToArray();
                    }
                    
                    destTranche.AlternativeCurrencies = sourceTranche.Tranche.AlternativeCurrencies;

                    // Subsidiary borrowers come from the CRM organizations held on sourceTranche
                    // itself, not from sourceTranche.Tranche; each one is reduced to its
                    // organization id, its name (sent as LegalName) and its region. A null list
                    // leaves SubsidiaryBorrowers unset.
                    if (sourceTranche.SubsidiaryBorrowers != null)
                    {
                        List<BorrowerEntityDetail> subsidiaryBorrowerEntityDetails = new List<BorrowerEntityDetail>();
                        foreach (CrmOrganization subsidiaryBorrower in sourceTranche.SubsidiaryBorrowers)
                        {
                            BorrowerEntityDetail subBorrower = new BorrowerEntityDetail
                                                                   {
                                                                       OrganizationId = subsidiaryBorrower.CrmOrganizationDetails.OrganizationId,
                                                                       LegalName = subsidiaryBorrower.CrmOrganizationDetails.CrmOrganizationName,
                                                                       Region = subsidiaryBorrower.CrmOrganizationDetails.Region
                                                                   };
                            subsidiaryBorrowerEntityDetails.Add(subBorrower);
                        }
                        destTranche.SubsidiaryBorrowers = subsidiaryBorrowerEntityDetails.ToArray();
                    }
                    return destTranche;
                }

                /// <summary>
                /// Builds the request body for changing an existing tranche. It copies the same
                /// fields as CreateTrancheRequest and adds the identifiers of the stored records:
                /// TrancheId, each FeeId, each subsidiary borrower's TrancheBorrowerId and the
                /// tranche Version.
                /// </summary>
                private Tranche UpdateTrancheRequest(TrancheDetail sourceTranche)
                {
                    Tranche destTranche = new Tranche();
                    destTranche.TrancheId = sourceTranche.TrancheId;
                    destTranche.TrancheName = sourceTranche.Tranche.TrancheName;
                    destTranche.FacilityCUSIP = sourceTranche.Tranche.FacilityCUSIP;
                    destTranche.AssociatedWithMaturity = sourceTranche.Tranche.AssociatedWithMaturity;
                    destTranche.MaturityValue = sourceTranche.Tranche.MaturityValue;

                    // Same rule as in CreateTrancheRequest: the milliseconds string is sent only
                    // when both the date and its MilliSeconds value exist.
                    if (sourceTranche.Tranche.MaturityDate != null && sourceTranche.Tranche.MaturityDate.MilliSeconds != null)
                    {
                        destTranche.MaturityDate = new TrancheMaturityDate();
                        destTranche.MaturityDate.Milliseconds = sourceTranche.Tranche.MaturityDate.MilliSeconds.ToString();                        
                    }
                        
                        
                    destTranche.TrancheType = sourceTranche.Tranche.TrancheType;
                    destTranche.TrancheSubType = sourceTranche.Tranche.TrancheSubType;
                    destTranche.TrancheCurrency = sourceTranche.Tranche.TrancheCurrency;
                    destTranche.TrancheInterestType = sourceTranche.Tranche.TrancheInterestType;
                    destTranche.AllInRate = sourceTranche.Tranche.AllInRate;
                    destTranche.AssociatedAllInRate = sourceTranche.Tranche.AssociatedAllInRate;
                    destTranche.TrancheAmount = sourceTranche.Tranche.TrancheAmount;
                    destTranche.DrawDownAvailability = sourceTranche.Tranche.DrawDownAvailability;
                    destTranche.UseOfProceeds = sourceTranche.Tranche.UseOfProceeds;
                    destTranche.Secured = sourceTranche.Tranche.Secured;
                    destTranche.HighYield = sourceTranche.Tranche.HighYield;
                    destTranche.TargetHoldAmount = sourceTranche.Tranche.TargetHoldAmount;
                    destTranche.FinalHoldAmount = sourceTranche.Tranche.FinalHoldAmount;
                    destTranche.PriceTalk = sourceTranche.Tranche.PriceTalk;
                    destTranche.AssociatedPriceTalk = sourceTranche.Tranche.AssociatedPriceTalk;
                    destTranche.Floor = sourceTranche.Tranche.Floor;
                    destTranche.AssociatedFloor = sourceTranche.Tranche.AssociatedFloor;
                    destTranche.BaseRate = sourceTranche.Tranche.BaseRate;
                    destTranche.BaseRateName = sourceTranche.Tranche.BaseRateName;
                    destTranche.AssociatedBaseRate = sourceTranche.Tranche.AssociatedBaseRate;
                    destTranche.FinalSpread = sourceTranche.Tranche.FinalSpread;
                    destTranche.AssociatedFinalSpread = sourceTranche.Tranche.AssociatedFinalSpread;
                    destTranche.Status = sourceTranche.Tranche.Status;

                    if (sourceTranche.Tranche.TrancheFees != null)
                    {
                        List<Fee> fees = new List<Fee>();
                        foreach (DMSFee fee in sourceTranche.Tranche.TrancheFees)
                        {
                            // Unlike the create path, each fee keeps its FeeId from the DMS fee.
                            Fee destfee = new Fee
                            {   FeeId = fee.FeeId,
                                FeeType = fee.FeeType,
                                AssociatedFeeAmount = fee.AssociatedFeeAmount,
                                FeeAmount = fee.FeeAmount,
                                FeeFrequency = fee.FeeFrequency,
                                PlCode = fee.PlCode
                            };
                            fees.Add(destfee);
                        }
                        destTranche.TrancheFees = fees.ToArray();
                    }

                    destTranche.AlternativeCurrencies = sourceTranche.Tranche.AlternativeCurrencies;

                    if (sourceTranche.SubsidiaryBorrowers != null)
                    {
                        List<BorrowerEntityDetail> subsidiaryBorrowerEntityDetails = new List<BorrowerEntityDetail>();
                        foreach (CrmOrganization subsidiaryBorrower in sourceTranche.SubsidiaryBorrowers)
                        {
                            // The borrower id is not held on the CRM organization, so it is looked
                            // up by name in the tranche's DMS borrower list; a borrower whose name
                            // is not in that list gets a null TrancheBorrowerId. Region is not set
                            // here, unlike the create path.
                            BorrowerEntityDetail subBorrower = new BorrowerEntityDetail
                            {
                                TrancheBorrowerId = GetTrancheBorrowerId(subsidiaryBorrower.CrmOrganizationDetails.CrmOrganizationName, sourceTranche.Tranche.SubsidiaryBorrowers),
                                OrganizationId = subsidiaryBorrower.CrmOrganizationDetails.OrganizationId,
                                LegalName = subsidiaryBorrower.CrmOrganizationDetails.CrmOrganizationName
                            };
                            subsidiaryBorrowerEntityDetails.Add(subBorrower);
                        }
                        destTranche.SubsidiaryBorrowers = subsidiaryBorrowerEntityDetails.ToArray();
                    }
                    // The version read with the tranche is sent back with the update.
                    destTranche.Version = sourceTranche.Tranche.Version;
                    return destTranche;
                }

                /// <summary>
                /// Returns the TrancheBorrowerId of the first entry whose LegalName equals
                /// legalName ignoring case. It returns null when the list is null or nothing
                /// matches. For example, legalName "Borrower A" matches an entry named "BORROWER
                /// A". If two entries share that name, the first one's id is returned.
                /// </summary>
                private string GetTrancheBorrowerId(string legalName, DMSBorrowerEntityDetail[] borrowerEntityDetails)
                {
                    string trancheBorrowerId = null;
                    if (borrowerEntityDetails != null)
                    {
                        DMSBorrowerEntityDetail borrowerEntityDetail = borrowerEntityDetails.Where(
                            item => string.Compare(item.LegalName, legalName, true) == 0).FirstOrDefault();
                        if (borrowerEntityDetail != null)
                        {
                            trancheBorrowerId = borrowerEntityDetail.TrancheBorrowerId;
                        }
                    }
                    return trancheBorrowerId;
                }

        /// <summary>
        /// Fetches the allocations of one tranche from the service. It returns null without a call
        /// when the deal is missing or has DealID 0, or when the tranche is missing or has no
        /// TrancheId. It also returns null when the service reports a failure or sends no
        /// allocation items.
        /// </summary>
        public TrancheAllocation GetTrancheAllocation(Deal deal, TrancheDetail tranche)
        {
            // The workspace id sent with the request is the deal group id of the current user,
            // read from the shared Context.
            string crmWorkspaceId = Context.currentContext.User.GetDealGroup().DealGroupID.ToString();
            string errorcode = string.Empty;
            string errorMessage = string.Empty;
            TrancheAllocation trancheAllocation = null;
            ARCResponse response = null;
            // requestProperty is passed with no fields set; the deal group travels in
            // crmWorkspaceId instead.
            RequestProperty requestProperty = new RequestProperty();

            string trancheId = string.Empty;
            string dealId = string.Empty;
            if(deal != null && deal.DealID != 0)
            {
                dealId = deal.DealID.ToString();
            }
            else
            {
                return null;
            }

            if(tranche != null && !string.IsNullOrEmpty(tranche.TrancheId))
            {
                trancheId = tranche.TrancheId.ToString();
            }
            else
            {
                return null;
            }

            GetTrancheAllocationRequest request = new GetTrancheAllocationRequest(crmWorkspaceId, dealId, trancheId, requestProperty);
            response = m_communicator.Invoke(request);

            // Success is judged only by failureResponse being null. The response is then cast, and
            // a response of another type or one with an empty body leaves trancheAllocation null.
            if (response.failureResponse == null)
            {
                GetTrancheAllocationResponse trancheAllocationResponse = response as GetTrancheAllocationResponse;
                if (trancheAllocationResponse != null && trancheAllocationResponse.getTrancheAllocationResponse != null)
                {
                    if (trancheAllocationResponse.getTrancheAllocationResponse.TrancheAllocationItems != null && trancheAllocationResponse.getTrancheAllocationResponse.TrancheAllocationItems.Length > 0)
                    {
                        // Every pass adds to the same result, so when the service returns several
                        // items the investor allocations of all of them are returned.
                        foreach (TrancheAllocationItem trancheAllocationItem in trancheAllocationResponse.getTrancheAllocationResponse.TrancheAllocationItems)
                        {
                            // The first item creates the TrancheAllocation and later items reuse
                            // it through the null-coalescing operator; DMSDealGroup and Parent are
                            // reassigned to the same values on each pass.
                            TrancheAllocation trancheAllocationTemp = trancheAllocation ?? new TrancheAllocation();
                            trancheAllocationTemp.DMSDealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
                            trancheAllocationTemp.Parent = tranche;

                            trancheAllocationTemp.DMSTrancheAllocationItem = trancheAllocationTemp.DMSTrancheAllocationItem ?? new DMSTrancheAllocation();
                            // When no item has investor allocations, the returned
                            // DMSTrancheAllocationItem has a null InvestorAllocation list.
                            if (trancheAllocationItem.InvestorAllocationItems != null)
                            {
                                // A new list is built from the allocations gathered so far and
                                // then appended to. For example, items with 2 and 3 investor
                                // allocations yield one list of 5, in response order.
                                List<DMSInvestorAllocation> dmsInvestorAllocationList = new List<DMSInvestorAllocation>(trancheAllocationTemp.DMSTrancheAllocationItem.InvestorAllocation ?? new List<DMSInvestorAllocation>());
                                foreach (InvestorAllocation investorAllocationItem in trancheAllocationItem.InvestorAllocationItems)
                                {
                                    DMSInvestorAllocation dmsInvestorAllocation = new DMSInvestorAllocation()
                                        {
                                            InvestorTrancheAssociationId = investorAllocationItem.InvestorTrancheAssociationId,
                                            InvestorOrgName = investorAllocationItem.InvestorOrgName,
                                            InvestorOrgId = investorAllocationItem.InvestorOrgId,
                                            ArrangerCrmOrgId = investorAllocationItem.ArrangerOrganizationId,
                                            ArrangerName = investorAllocationItem.ArrangerName,
                                            OwnerUserId = investorAllocationItem.OwnerUserId,
                                            OwnerName = investorAllocationItem.OwnerName,
                                            LevelOfInterest = investorAllocationItem.LevelOfInterest,
                                            CommitmentSpread = investorAllocationItem.CommitmentSpread,
                                            CommitmentOrder = investorAllocationItem.CommitmentOrder,
                                            FinalAllocation = investorAllocationItem.FinalAllocation,
                                            FinalOID = investorAllocationItem.FinalOID,
                                            PercentageOfGlobalCommitment = investorAllocationItem.PercentageOfGlobalCommitment,
                                            Version = investorAllocationItem.Version
                                        };
                                    dmsInvestorAllocationList.Add(dmsInvestorAllocation);
                                }
                                // The extended list replaces the previous one on the shared
                                // DMSTrancheAllocationItem.
                                trancheAllocationTemp.DMSTrancheAllocationItem.InvestorAllocation = dmsInvestorAllocationList;
                            }
                            trancheAllocation = trancheAllocationTemp;
                        }
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException exception = new WSBCommunicationException(response.failureResponse.m_status.message);
                errorcode = response.failureResponse.m_status.code;
                // errorMessage holds the subcode here, which is the second input to
                // ConvertWSBErrorCode.
                errorMessage = response.failureResponse.m_status.subcode;
                exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorcode, errorMessage, ErrorCodeDestination.IL);
                ILCException.HandleException(exception);
            }
            return trancheAllocation;
        }

        /// <summary>
        /// Sends one delete request for all investor allocations named in the given sync commands
        /// and records the outcome on each command. Commands are set InProgress before the call and
        /// end Complete or Error from the response. Session, permission and web service
        /// communication exceptions are rethrown and leave the commands InProgress.
        /// </summary>
        public void DeleteTrancheAllocations(string dealId, List<SyncDeleteTrancheAllocationsCommand> syncDeleteTrancheAllocationsCommands)
        {
            CommonUtilities.ValidateParameter("TrancheAllocations", syncDeleteTrancheAllocationsCommands);

            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string errorcode = string.Empty;
            string errorsubcode = string.Empty;

            // The deal group id goes both into requestProperty and into the request constructor.
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            DeleteTrancheAllocationsResponse response = null;
            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();
            TrancheAllocationsDeleteRequest trancheAllocationsDeleteRequest = new TrancheAllocationsDeleteRequest();

            // With an empty command list no ids are set, but the request is still serialized and
            // sent.
            if (syncDeleteTrancheAllocationsCommands.Count > 0)
            {
                // Ids from all commands go into one flat list, so one call deletes them all. For
                // example, commands holding 2 and 1 investor allocations produce a request with 3
                // ids.
                List<string> investorTrancheAssociationId = new List<string>();
                foreach (SyncDeleteTrancheAllocationsCommand syncDeleteTrancheAllocationsCommand in syncDeleteTrancheAllocationsCommands)
                {
                    foreach (DMSInvestorAllocation investorAllocation in syncDeleteTrancheAllocationsCommand.TrancheAllocationItem.DMSTrancheAllocationItem.InvestorAllocation)
                    {
                        investorTrancheAssociationId.Add(investorAllocation.InvestorTrancheAssociationId);
                    }

                    // Each command's start time and InProgress status are set before the call, so
                    // they are already in place if the call throws.
                    syncDeleteTrancheAllocationsCommand.StartDateTime = System.DateTime.Now;
                    syncDeleteTrancheAllocationsCommand.setStatus(SyncCommandStatus.InProgress);

                }
                trancheAllocationsDeleteRequest.InvestorTrancheAssociationId = investorTrancheAssociationId.ToArray();
            }

            try
            {
                // Serializing the object to Xml
                string trancheAllocationsDeleteRequestXml = SerializeToXml(trancheAllocationsDeleteRequest,
                                                     typeof(TrancheAllocationsDeleteRequest));

                // Setting the serialized input Xml to Request Property Xml
                requestProperty.Xml = trancheAllocationsDeleteRequestXml;
                // token is declared outside the inner try so the finally block can hand it to
                // StopRefreshSession whether Invoke succeeds or throws.
                string token = "";
                try
                {
                    // A refresh session is held open for the length of the service call and closed
                    // in the finally block.
                    token = Context.currentContext.User.StartRefreshSession();
                    // Sending the serialized request to Delete Tranche Allocations
                    DeleteTrancheAllocationsRequest request = new DeleteTrancheAllocationsRequest(dealGroupId.ToString(), dealId, requestProperty);
                    // The cast with as gives null when the response is of another type, and a null
                    // response is handled the same as a missing body further down.
                    response = m_communicator.Invoke(request) as DeleteTrancheAllocationsResponse;
                    // A failure response is logged, converted to an IL error code and thrown, so
                    // the outer catch clauses below decide whether it is rethrown or recorded.
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException exception = new WSBCommunicationException(response.failureResponse.m_status.message);
                        errorcode = response.failureResponse.m_status.code;
                        errorsubcode = response.failureResponse.m_status.subcode;
                        exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorcode, errorsubcode, ErrorCodeDestination.IL);
                        ILCException.HandleException(exception);
                        throw exception;
                    }
                }
                finally
                {
                    Context.currentContext.User.StopRefreshSession(token);
                }
            }
            catch (ILCBaseApplicationException exception)
            {
                ILCException.HandleException(exception, LogMessageType.IL);
                // These three exception kinds leave the method before any command status is
                // updated. Any other application exception has its code and message kept for the
                // error-out step below.
                if (exception is SessionExpiredException || exception is PermissionException || exception is WebServiceCommunicationException)
                {
                    throw exception;
                }
                else
                {
                    errorCode = exception.ErrorCode;
                    errorMessage = exception.Message;
                }
            }
            catch (System.Threading.ThreadAbortException error)
            {
                ILCException.HandleException(error);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception, LogMessageType.IL);
                errorMessage = exception.Message;
            }
            // A response body decides every command's status together, since one request covered
            // them all. Codes "200", "201" and "202" mark each command Complete. Any other code,
            // for example "404", marks it Error, and that code is converted together with the
            // status subcode. If Status is null the commands keep InProgress.
            if (response != null && response.deleteTrancheAllocationsResponse != null)
            {
                foreach (SyncDeleteTrancheAllocationsCommand deleteTrancheAllocationsCommand in syncDeleteTrancheAllocationsCommands)
                {
                    if (response.deleteTrancheAllocationsResponse.Status != null)
                    {
                        // ErrorReason takes the status message on success as well as on failure.
                        deleteTrancheAllocationsCommand.ErrorReason = response.deleteTrancheAllocationsResponse.Status.message;
                        if (response.deleteTrancheAllocationsResponse.Status.code == "200" || response.deleteTrancheAllocationsResponse.Status.code == "201" || response.deleteTrancheAllocationsResponse.Status.code == "202")
                        {
                            deleteTrancheAllocationsCommand.setStatus(SyncCommandStatus.Complete);
                            deleteTrancheAllocationsCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.deleteTrancheAllocationsResponse.Status.code, response.deleteTrancheAllocationsResponse.Status.code, ErrorCodeDestination.IL);
                        }
                        else
                        {
                            deleteTrancheAllocationsCommand.setStatus(SyncCommandStatus.Error);
                            deleteTrancheAllocationsCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.deleteTrancheAllocationsResponse.Status.code, response.deleteTrancheAllocationsResponse.Status.m_subcode, ErrorCodeDestination.IL);
                        }
                    }
                }
            }
            else
            {
                // When there is no response body, a failure that left no error code gets
                // "IL_ARC_500_999". This covers a null response, a response of another type and
                // exceptions that carry no code.
                if (string.IsNullOrEmpty(errorCode))
                {
                    errorCode = "IL_ARC_500_999";
                }
                // The Count check skips the error-out loop for an empty list.
                if (syncDeleteTrancheAllocationsCommands.Count > 0)
                {
                    SetDeleteTrancheAllocationCommandsErrorOut(syncDeleteTrancheAllocationsCommands, errorCode, errorMessage);
                }
            }
        }

                /// <summary>
                /// Marks every command in the list Error, sets its end time to the current time,
                /// and stores the given message and code. DeleteTrancheAllocations calls it when no
                /// response body can decide the commands' outcome.
                /// </summary>
                private static void SetDeleteTrancheAllocationCommandsErrorOut(List<SyncDeleteTrancheAllocationsCommand> syncDeleteTrancheAllocationsCommands, string errorcode, string message)
                {
                    foreach (SyncDeleteTrancheAllocationsCommand syncDeleteTrancheAllocationsCommand in syncDeleteTrancheAllocationsCommands)
                    {
                        syncDeleteTrancheAllocationsCommand.setStatus(SyncCommandStatus.Error);
                        syncDeleteTrancheAllocationsCommand.EndDateTime = System.DateTime.Now;
                        syncDeleteTrancheAllocationsCommand.ErrorReason = message;
                        syncDeleteTrancheAllocationsCommand.WSBErrorCode = errorcode;
                    }
                }
    }
}
