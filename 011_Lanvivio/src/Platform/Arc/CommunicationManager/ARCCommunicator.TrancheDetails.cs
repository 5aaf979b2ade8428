/*
 * Maps the application's deal and tranche objects to and from the ARC service's serialized request
 * and response types, and drives the tranche read, create and update calls. Reads build a
 * GetTrancheRequest, send it through m_communicator and turn each returned Tranche into a
 * TrancheDetail via the private GetTrancheDetails overload. Creates and updates turn every sync
 * command's TrancheDetail into a Tranche, serialize the batch to XML inside a RequestProperty and
 * send it while a refresh session is held open. They then write the server's outcome, or a shared
 * error, back onto every command. UpdateDealRequest copies a Deal's details into a DealContent
 * request body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Timers;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Builds a DealContent from sourceDeal.DealDetails field by field, so DealDetails must be
        /// non-null. Nested objects (owner, dates, internal arranger, arranger and fee lists) are
        /// created only when the source has them; otherwise they stay unset on the request.
        /// </summary>
        private DealContent UpdateDealRequest(Deal sourceDeal)
        {
            DealContent request = new DealContent();
            request.DealId = sourceDeal.DealDetails.DealID.ToString();
            request.DealName = sourceDeal.DealDetails.DealName;
            // The flag is sent as text. A value equal to false becomes "F", and any other value
            // becomes "T".
            request.IsJbr = sourceDeal.DealDetails.IsJbr == false ? "F" : "T";
            request.DealTeamRegion = sourceDeal.DealDetails.DealTeamRegion;
            request.Stage = sourceDeal.DealDetails.Stage;
            request.Status = sourceDeal.DealDetails.Status;
            request.ClientRelationshipRank = sourceDeal.DealDetails.ClientRelationshipRank;
            request.Commitment = sourceDeal.DealDetails.Commitment;
            request.Currency = sourceDeal.DealDetails.Currency;
            request.CusIp = sourceDeal.DealDetails.CusIp;
            request.Sector = sourceDeal.DealDetails.Sector;
            request.SyndicationType = sourceDeal.DealDetails.SyndicationType;
            request.Version = sourceDeal.DealDetails.Version;
            if (sourceDeal.DealDetails.DealOwner != null)
            {
                // Only the owner's DMSUserId is carried over; no other owner field reaches the
                // request.
                request.DealOwner = new DealOwner();
                request.DealOwner.DMSUserId = sourceDeal.DealDetails.DealOwner.DMSUserId;
            }
            if (sourceDeal.DealDetails.ProposedCloseDate != null)
            {
                // Dates are sent as their MilliSeconds value wrapped in a new DealDate, not as the
                // source date object.
                request.ProposedCloseDate = new DealDate();
                request.ProposedCloseDate.MilliSeconds = sourceDeal.DealDetails.ProposedCloseDate.MilliSeconds;
            }

            if (sourceDeal.DealDetails.EffectiveDate != null)
            {
                request.EffectiveDate = new DealDate();
                request.EffectiveDate.MilliSeconds = sourceDeal.DealDetails.EffectiveDate.MilliSeconds;
            }

            request.LendingType = sourceDeal.DealDetails.LendingType;
            request.BorrowerRegion = sourceDeal.DealDetails.BorrowerRegion;
            request.ExternalId = sourceDeal.DealDetails.ExternalId;
            request.PrimaryBorrowerId = sourceDeal.DealDetails.PrimaryBorrowerId;

            if (sourceDeal.DealDetails.InternalArranger != null)
            {
                request.Internalarranger = new DealInternalArranger();
                request.Internalarranger.OrganizationId = sourceDeal.DealDetails.InternalArranger.OrganizationId;
                request.Internalarranger.UnderwrittenValue = sourceDeal.DealDetails.InternalArranger.UnderwrittenValue;
                request.Internalarranger.Titles = sourceDeal.DealDetails.InternalArranger.Titles;
                request.Internalarranger.ArrangerId = sourceDeal.DealDetails.InternalArranger.ArrangerId;
            }

            // A null or empty arranger list leaves request.ArrangerList unset rather than sending
            // an empty array. The same rule applies to the fee list below.
            if (null != sourceDeal.DealDetails.ArrangerList && sourceDeal.DealDetails.ArrangerList.Length > 0)
            {
                List<DealArranger> arrangerList = new List<DealArranger>();
                foreach (DMSDealArranger aArranger in sourceDeal.DealDetails.ArrangerList)
                {
                    DealArranger arranger = new DealArranger();
                    arranger.ArrangerId = aArranger.ArrangerId;
                    arranger.OrganizationId = aArranger.OrganizationId;
                    arranger.OrganizationName = aArranger.OrganizationName;
                    arranger.UnderwrittenValue = aArranger.UnderwrittenValue;
                    // Every arranger is sent with "NO_ACCESS", whatever the source arranger holds,
                    // because the source value is not read.
                    arranger.JbrPermissionType = "NO_ACCESS";
                    arranger.Titles = aArranger.Titles;
                    arrangerList.Add(arranger);
                }
                request.ArrangerList = arrangerList.ToArray();
            }

            if (null != sourceDeal.DealDetails.FeeDetails && sourceDeal.DealDetails.FeeDetails.Length > 0)
            {
                List<Fee> feeDetails = new List<Fee>();
                foreach (DMSFee aFee in sourceDeal.DealDetails.FeeDetails)
                {
                    Fee requestFee = new Fee();
                    requestFee.FeeType = aFee.FeeType;
                    requestFee.AssociatedFeeAmount = aFee.AssociatedFeeAmount;
                    requestFee.FeeAmount = aFee.FeeAmount;
                    requestFee.FeeId = aFee.FeeId;
                    requestFee.FeeFrequency = aFee.FeeFrequency;
                    requestFee.PlCode = aFee.PlCode;
                    feeDetails.Add(requestFee);
                }
                request.FeeDetails = feeDetails.ToArray();
            }

            return request;
        }

        /// <summary>
        /// Fetches the deal's tranches for the current user's deal group and converts each returned
        /// item. It returns null, not an empty array, when the service returns no items or reports
        /// a failure.
        /// </summary>
        public TrancheDetail[] GetTrancheDetails(Deal deal, bool includeInactive)
        {
            // The deal group is read from the current context on every call, so a user and deal
            // group must be set before this runs.
            string dealGroup = Context.currentContext.User.GetDealGroup().DealGroupID.ToString();
            string errorCode = string.Empty;
            string errorSubCode = string.Empty;
            TrancheDetail[] arrTrancheDetail = null;
            ARCResponse arcResponse = null;            
            RequestProperty requestOverrides = new RequestProperty();   
            GetTrancheRequest request = new GetTrancheRequest(dealGroup, deal.DealID.ToString(), includeInactive, requestOverrides);
            arcResponse = m_communicator.Invoke(request);            
            // A non-null failureResponse means the service rejected the call. In that case no
            // tranche data is read and the failure branch below raises it.
            if (null == arcResponse.failureResponse)
            {
                GetTrancheResponse getOtherTermResponse = arcResponse as GetTrancheResponse;
                // Each link in the response chain is checked, so a missing body or an empty
                // TrancheItems array leaves arrTrancheDetail null. For example, a response with 3
                // items yields a 3-element array in the same order.
                if (getOtherTermResponse != null && getOtherTermResponse.getTrancheResponse != null && getOtherTermResponse.getTrancheResponse.TrancheItems != null
                    && getOtherTermResponse.getTrancheResponse.TrancheItems.Length > 0)
                {
                    arrTrancheDetail = new TrancheDetail[getOtherTermResponse.getTrancheResponse.TrancheItems.Length];
                    int index = 0;
                    foreach (Tranche item in getOtherTermResponse.getTrancheResponse.TrancheItems)
                    {
                        // Calls the private overload, which also attaches the deal group and sets
                        // deal as each detail's Parent.
                        TrancheDetail trancheDetail = GetTrancheDetails(item, deal);
                        arrTrancheDetail[index] = trancheDetail;
                        index++;
                    }
                }
            }
            else if (null != arcResponse && null != arcResponse.failureResponse)
            {
                // The server's status message, code and subcode become a
                // WSBCommunicationException. The error code is mapped through ConvertWSBErrorCode
                // before it is handed to ILCException.HandleException. The method then falls
                // through and returns null.
                WSBCommunicationException e = new WSBCommunicationException(arcResponse.failureResponse.m_status.message);
                errorCode = arcResponse.failureResponse.m_status.code;
                errorSubCode = arcResponse.failureResponse.m_status.subcode;
                e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.Communicator);
                ILCException.HandleException(e);
            }
            return arrTrancheDetail;
        }        
        
        /// <summary>
        /// Sends all create commands as one batched request and records the result on each command.
        /// It does not return a value: callers read each command's status, EndDateTime,
        /// ErrorReason, WSBErrorCode and, on success, the new TrancheId and Version.
        /// </summary>
        public void CreateTrancheDetails(string dealId, List<SyncCreateTrancheDetailCommand> syncCreateTrancheDetailCommands)
        {
            // The list is validated before any use. The code below relies on it being non-null,
            // because it reads Count and iterates it more than once.
            CommonUtilities.ValidateParameter("TrancheDetail", syncCreateTrancheDetailCommands);
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string responseStatus = string.Empty;
            string responseSubStatus = string.Empty;
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;

            CreateTrancheDetailResponse trancheCreateResponse = null;
            RequestProperty requestOverrides = new RequestProperty();
            // Unlike the read path, the deal group travels in the RequestProperty overrides and
            // the deal id in the request constructor.
            requestOverrides.DealGroupId = dealGroupId.ToString();
            TrancheDetailCreateRequest trancheDetailCreateRequest = new TrancheDetailCreateRequest();

            // With an empty list, TrancheItems is never set, but the request is still serialized
            // and sent below.
            if (syncCreateTrancheDetailCommands.Count > 0)
            {
                List<Tranche> trancheRequestList = new List<Tranche>();
                foreach (SyncCreateTrancheDetailCommand command in syncCreateTrancheDetailCommands)
                {                    
                    TrancheDetail trancheDetail = command.TrancheDetailItem;
                    Tranche newTranche = CreateTrancheRequest(trancheDetail);
                    trancheRequestList.Add(newTranche);
                    // Each command is stamped and marked InProgress before the call, so any
                    // command the result handling does not reach keeps InProgress.
                    command.StartDateTime = System.DateTime.Now;
                    command.setStatus(SyncCommandStatus.InProgress);
                }
                trancheDetailCreateRequest.TrancheItems = trancheRequestList.ToArray();
            }
            

            try
            {
                // The batch is serialized to XML and carried in requestOverrides.Xml, so the whole
                // body must be built before serialization.
                string xml = SerializeToXml(trancheDetailCreateRequest, typeof(TrancheDetailCreateRequest));
                requestOverrides.Xml = xml;
                string sSessionID = "";
                try
                {
                    // The refresh session is started just before the call. The finally block stops
                    // it with the returned id even when the call throws.
                    sSessionID = Context.currentContext.User.StartRefreshSession();
                    CreateTrancheDetailRequest request = new CreateTrancheDetailRequest(dealId, requestOverrides);
                    trancheCreateResponse = m_communicator.Invoke(request) as CreateTrancheDetailResponse;

                    if (null != trancheCreateResponse && null != trancheCreateResponse.failureResponse)
                    {
                        WSBCommunicationException e = new WSBCommunicationException(trancheCreateResponse.failureResponse.m_status.message);
                        responseStatus = trancheCreateResponse.failureResponse.m_status.code;
                        responseSubStatus = trancheCreateResponse.failureResponse.m_status.subcode;
                        e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(responseStatus, responseSubStatus, ErrorCodeDestination.Communicator);
                        ILCException.HandleException(e);
                        // The throw leaves through the finally block and reaches the outer catch
                        // clauses. They decide whether it escapes the method or is recorded for
                        // the error-out step.
                        throw e;
                    }
                }
                finally
                {
                    Context.currentContext.User.StopRefreshSession(sSessionID);
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);

                // Session-expired, permission and web-service communication failures propagate to
                // the caller. In that case no command is updated here, and every command stays
                // InProgress.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                else
                {
                    // Other application exceptions keep their code and message, which the
                    // error-out step below copies onto every command.
                    errorCode = ex.ErrorCode;
                    errorMessage = ex.Message;
                }
            }
            catch (System.Threading.ThreadAbortException e)
            {
                // This handler only logs. errorCode and errorMessage stay as they were, so a later
                // error-out uses the default code with an empty message.
                ILCException.HandleException(e);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception, LogMessageType.Error);
                // Non-application exceptions keep only their message. errorCode stays empty and is
                // replaced by "IL_ARC_500_999" further down if no response body arrived.
                errorMessage = exception.Message;
            }

            if (null != trancheCreateResponse && null != trancheCreateResponse.createTrancheDetailResponse)
            {
                // Results are matched to commands by position, so the counts must agree. With 3
                // commands and 3 items, command 0 takes item 0's TrancheId and Version. If only 2
                // items come back, all 3 commands are errored out instead.
                if (trancheCreateResponse.createTrancheDetailResponse.TrancheResponseItems != null
                    && trancheCreateResponse.createTrancheDetailResponse.TrancheResponseItems.Length == syncCreateTrancheDetailCommands.Count)
                {
                    int currentIndex = 0;
                    foreach (SyncCreateTrancheDetailCommand createCmd in syncCreateTrancheDetailCommands)
                    {
                        // Get the corresponding TrancheResponse item and save TrancheId.
                        TrancheResponse response = trancheCreateResponse.createTrancheDetailResponse.TrancheResponseItems[currentIndex];
                        // A null item leaves its command as it was before the call, InProgress
                        // with no EndDateTime. The index still advances, so later commands stay
                        // paired with their own items.
                        if (null != response)
                        {
                            createCmd.EndDateTime = System.DateTime.Now;

                            // The batch-level Status, not a per-item status, decides each
                            // command's outcome. Every command therefore completes, or fails,
                            // together. A null Status leaves commands InProgress, with only
                            // EndDateTime set.
                            if (trancheCreateResponse.createTrancheDetailResponse.Status != null)
                            {
                                createCmd.ErrorReason = trancheCreateResponse.createTrancheDetailResponse.Status.message;
                                // Codes "200", "201" and "202" count as success, and any other
                                // code marks the command as Error.
                                if (trancheCreateResponse.createTrancheDetailResponse.Status.code == "200" ||
                                    trancheCreateResponse.createTrancheDetailResponse.Status.code == "201" ||
                                    trancheCreateResponse.createTrancheDetailResponse.Status.code == "202")
                                {
                                    createCmd.setStatus(SyncCommandStatus.Complete);
                                    createCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(trancheCreateResponse.createTrancheDetailResponse.Status.code, trancheCreateResponse.createTrancheDetailResponse.Status.code, ErrorCodeDestination.Communicator);
                                    // The server-assigned id is written to both the TrancheDetail
                                    // and its nested Tranche, and the Version is written to the
                                    // nested Tranche. The local objects then carry the values the
                                    // server holds.
                                    createCmd.TrancheDetailItem.TrancheId = trancheCreateResponse.createTrancheDetailResponse.TrancheResponseItems[currentIndex].TrancheId;
                                    createCmd.TrancheDetailItem.Tranche.TrancheId = trancheCreateResponse.createTrancheDetailResponse.TrancheResponseItems[currentIndex].TrancheId;
                                    createCmd.TrancheDetailItem.Tranche.Version = trancheCreateResponse.createTrancheDetailResponse.TrancheResponseItems[currentIndex].Version;                                   
                                }
                                else
                                {
                                    createCmd.setStatus(SyncCommandStatus.Error);
                                    createCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                        trancheCreateResponse.createTrancheDetailResponse.Status.code,
                                        trancheCreateResponse.createTrancheDetailResponse.Status.m_subcode,
                                        ErrorCodeDestination.Communicator);
                                }
                            }
                        }

                        currentIndex++;
                    }
                }
                else
                {
                    // A count mismatch errors out every command with whatever exception code and
                    // message were captured. Both may be empty if no exception occurred.
                    SetCreateTrancheCommandsErrorOut(syncCreateTrancheDetailCommands, errorCode, errorMessage);
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(errorCode))
                {
                    // Without a response body, every command still gets a non-empty code. The
                    // default is used when no exception supplied one.
                    errorCode = "IL_ARC_500_999";
                }

                if (syncCreateTrancheDetailCommands.Count > 0)
                {
                    SetCreateTrancheCommandsErrorOut(syncCreateTrancheDetailCommands, errorCode, errorMessage);
                }
            }
        }

        /// <summary>
        /// Sends all update commands as one batched request and records the outcome on each
        /// command. It mirrors CreateTrancheDetails, but it matches result items to commands by
        /// TrancheId instead of by position.
        /// </summary>
        public void UpdateTrancheDetails(string dealId, List<SyncUpdateTrancheDetailCommand> syncUpdateTrancheDetailCommands)
        {
            CommonUtilities.ValidateParameter("TrancheDetail", syncUpdateTrancheDetailCommands);
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string responseStatus = string.Empty;
            string responseSubStatus = string.Empty;
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;

            UpdateTrancheDetailResponse trancheUpdateResponse = null;
            RequestProperty requestOverrides = new RequestProperty();
            requestOverrides.DealGroupId = dealGroupId.ToString();
            TrancheDetailUpdateRequest trancheDetailUpdateRequest = new TrancheDetailUpdateRequest();

            if (syncUpdateTrancheDetailCommands.Count > 0)
            {
                List<Tranche> trancheRequestList = new List<Tranche>();
                foreach (SyncUpdateTrancheDetailCommand command in syncUpdateTrancheDetailCommands)
                {
                    TrancheDetail trancheDetail = command.TrancheDetailItem;
                    // UpdateTrancheRequest builds the outgoing Tranche for an existing tranche. It
                    // is called in command order, like the create path.
                    Tranche newTranche = UpdateTrancheRequest(trancheDetail);
                    trancheRequestList.Add(newTranche);
                    command.StartDateTime = System.DateTime.Now;
                    command.setStatus(SyncCommandStatus.InProgress);
                }
                trancheDetailUpdateRequest.TrancheItems = trancheRequestList.ToArray();
            }


            try
            {
                string xml = SerializeToXml(trancheDetailUpdateRequest, typeof(TrancheDetailUpdateRequest));
                requestOverrides.Xml = xml;
                string sSessionID = "";
                try
                {
                    // The refresh session brackets only the service call. The finally block below
                    // stops it whether the call returns, fails or throws.
                    sSessionID = Context.currentContext.User.StartRefreshSession();
                    UpdateTrancheDetailRequest request = new UpdateTrancheDetailRequest(dealId, requestOverrides);
                    trancheUpdateResponse = m_communicator.Invoke(request) as UpdateTrancheDetailResponse;

                    if (null != trancheUpdateResponse && null != trancheUpdateResponse.failureResponse)
                    {
                        WSBCommunicationException e = new WSBCommunicationException(trancheUpdateResponse.failureResponse.m_status.message);
                        responseStatus = trancheUpdateResponse.failureResponse.m_status.code;
                        responseSubStatus = trancheUpdateResponse.failureResponse.m_status.subcode;
                        e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(responseStatus, responseSubStatus, ErrorCodeDestination.Communicator);
                        ILCException.HandleException(e);
                        throw e;
                    }
                }
                finally
                {
                    Context.currentContext.User.StopRefreshSession(sSessionID);
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);

                // Only these three exception kinds escape to the caller. Every other failure is
                // turned into command errors below.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
                else
                {
                    errorCode = ex.ErrorCode;
                    errorMessage = ex.Message;
                }
            }
            catch (System.Threading.ThreadAbortException e)
            {
                ILCException.HandleException(e);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception, LogMessageType.Error);
                errorMessage = exception.Message;
            }

            if (null != trancheUpdateResponse && null != trancheUpdateResponse.updateTrancheDetailResponse)
            {
                // Only a non-empty item array is required here, not one item per command. Commands
                // whose tranche is absent from the response are still marked by the batch Status.
                if (trancheUpdateResponse.updateTrancheDetailResponse.TrancheResponseItems != null
                    && trancheUpdateResponse.updateTrancheDetailResponse.TrancheResponseItems.Length > 0)
                {
                    foreach (SyncUpdateTrancheDetailCommand updateCmd in syncUpdateTrancheDetailCommands)
                    {
                        // EndDateTime is set for every command once a usable response exists, even
                        // if Status turns out to be null.
                        updateCmd.EndDateTime = System.DateTime.Now;

                        if (trancheUpdateResponse.updateTrancheDetailResponse.Status != null)
                        {
                            updateCmd.ErrorReason = trancheUpdateResponse.updateTrancheDetailResponse.Status.message;
                            if (trancheUpdateResponse.updateTrancheDetailResponse.Status.code == "200" ||
                                trancheUpdateResponse.updateTrancheDetailResponse.Status.code == "201" ||
                                trancheUpdateResponse.updateTrancheDetailResponse.Status.code == "202")
                            {
                                updateCmd.setStatus(SyncCommandStatus.Complete);
                                updateCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(trancheUpdateResponse.updateTrancheDetailResponse.Status.code, trancheUpdateResponse.updateTrancheDetailResponse.Status.code, ErrorCodeDestination.Communicator);
                                // Looks up the result item by the command's TrancheId. For
                                // example, a command for tranche 42 takes the Version of the item
                                // whose TrancheId is 42. If no item matches, the command is still
                                // Complete, but its id and version are left unchanged.
                                TrancheResponse response = trancheUpdateResponse.updateTrancheDetailResponse.TrancheResponseItems.Where(item => item.TrancheId == updateCmd.TrancheDetailItem.TrancheId).FirstOrDefault();
                                if (null != response)
                                {
                                    updateCmd.TrancheDetailItem.TrancheId = response.TrancheId;
                                    updateCmd.TrancheDetailItem.Tranche.TrancheId = response.TrancheId;
                                    updateCmd.TrancheDetailItem.Tranche.Version = response.Version;
                                }
                            }
                            else
                            {
                                updateCmd.setStatus(SyncCommandStatus.Error);
                                updateCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                    trancheUpdateResponse.updateTrancheDetailResponse.Status.code,
                                    trancheUpdateResponse.updateTrancheDetailResponse.Status.m_subcode,
                                    ErrorCodeDestination.Communicator);
                            }
                        }
                    }
                }
                else
                {
                    // An empty or missing item array errors out every command with the captured
                    // code and message. Both may be empty strings here.
                    SetUpdateTrancheCommandsErrorOut(syncUpdateTrancheDetailCommands, errorCode, errorMessage);
                    return;
                }
            }
            else
            {
                // The default code is applied only when no exception provided one, so the commands
                // always carry some code.
                if (string.IsNullOrEmpty(errorCode))
                {
                    errorCode = "IL_ARC_500_999";
                }

                if (syncUpdateTrancheDetailCommands.Count > 0)
                {
                    SetUpdateTrancheCommandsErrorOut(syncUpdateTrancheDetailCommands, errorCode, errorMessage);
                }
            }
        }        
        
        /// <summary>
        /// Marks every create command as Error, stamps EndDateTime and stores the given code and
        /// message. It is applied to the whole batch because one failed call covers every command.
        /// </summary>
        private static void SetCreateTrancheCommandsErrorOut(
             List<SyncCreateTrancheDetailCommand> syncCreateTrancheDetailCommands, string errorcode, string message)
        {
            foreach (SyncCreateTrancheDetailCommand command in syncCreateTrancheDetailCommands)
            {
                command.setStatus(SyncCommandStatus.Error);
                command.EndDateTime = System.DateTime.Now;
                command.ErrorReason = message;
                command.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Same as the create variant, but for update commands. Every command in the list gets the
        /// same code and message and the same end time.
        /// </summary>
        private static void SetUpdateTrancheCommandsErrorOut(
           List<SyncUpdateTrancheDetailCommand> syncUpdateTrancheDetailCommands, string errorcode, string message)
        {
            foreach (SyncUpdateTrancheDetailCommand command in syncUpdateTrancheDetailCommands)
            {
                command.setStatus(SyncCommandStatus.Error);
                command.EndDateTime = System.DateTime.Now;
                command.ErrorReason = message;
                command.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Converts one service Tranche into a TrancheDetail. It sets the current user's deal group
        /// and deal as the detail's Parent. Most scalar fields are copied one to one into a new
        /// DMSTranche.
        /// </summary>
        private TrancheDetail GetTrancheDetails(Tranche item, Deal deal)
        {
            TrancheDetail trancheDetail = new TrancheDetail();
            // The cast yields null if the context's deal group is not a DealGroup, rather than
            // throwing.
            trancheDetail.DMSDealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            trancheDetail.TrancheId = item.TrancheId;
            trancheDetail.Parent = deal;
            trancheDetail.Tranche = new DMSTranche();
            trancheDetail.Tranche.TrancheId = item.TrancheId;
            trancheDetail.Tranche.TrancheName = item.TrancheName;
            trancheDetail.Tranche.TrancheType = item.TrancheType;
            trancheDetail.Tranche.TrancheSubType = item.TrancheSubType;
            trancheDetail.Tranche.FacilityCUSIP = item.FacilityCUSIP;
            trancheDetail.Tranche.Secured = item.Secured;
            trancheDetail.Tranche.HighYield = item.HighYield;
            trancheDetail.Tranche.DrawDownAvailability = item.DrawDownAvailability;
            trancheDetail.Tranche.TrancheCurrency = item.TrancheCurrency;
            trancheDetail.Tranche.TargetHoldAmount = item.TargetHoldAmount;
            trancheDetail.Tranche.FinalHoldAmount = item.FinalHoldAmount;
            trancheDetail.Tranche.TrancheAmount = item.TrancheAmount;
            trancheDetail.Tranche.AssociatedWithMaturity = item.AssociatedWithMaturity;
            trancheDetail.Tranche.AllInRate = item.AllInRate;
            trancheDetail.Tranche.AssociatedAllInRate = item.AssociatedAllInRate;
            trancheDetail.Tranche.TrancheInterestType = item.TrancheInterestType;
            trancheDetail.Tranche.BaseRateName = item.BaseRateName;
            trancheDetail.Tranche.BaseRate = item.BaseRate;
            trancheDetail.Tranche.AssociatedBaseRate = item.AssociatedBaseRate;
            trancheDetail.Tranche.PriceTalk = item.PriceTalk;
            trancheDetail.Tranche.AssociatedPriceTalk = item.AssociatedPriceTalk;
            trancheDetail.Tranche.FinalSpread = item.FinalSpread;
            trancheDetail.Tranche.AssociatedFinalSpread = item.AssociatedFinalSpread;
            trancheDetail.Tranche.Status = item.Status;
            trancheDetail.Tranche.Floor = item.Floor;
            trancheDetail.Tranche.AssociatedFloor = item.AssociatedFloor;
            trancheDetail.Tranche.UseOfProceeds = item.UseOfProceeds;
            trancheDetail.Tranche.Version = item.Version;

            trancheDetail.Tranche.MaturityValue = item.MaturityValue;
            // A maturity date is copied only when both the date and its Milliseconds are present.
            // The value is stored as text via ToString on the DMSTrancheDate.
            if (item.MaturityDate != null && item.MaturityDate.Milliseconds != null)
            {
                trancheDetail.Tranche.MaturityDate = new DMSTrancheDate();
                trancheDetail.Tranche.MaturityDate.MilliSeconds = item.MaturityDate.Milliseconds.ToString();
            }

            // A null fee list leaves TrancheFees unset. An empty list gives an empty array,
            // because only null is tested.
            if (item.TrancheFees != null)
            {
                List<DMSFee> tranchFees = new List<DMSFee>();
                foreach (Fee f in item.TrancheFees)
                {
                    DMSFee dmsFee = new DMSFee()
                    {
                        FeeId = f.FeeId,
                        FeeType = f.FeeType,
                        AssociatedFeeAmount = f.AssociatedFeeAmount,
                        FeeAmount = f.FeeAmount,
                        FeeFrequency = f.FeeFrequency,
                        PlCode = f.PlCode
                    };
                    tranchFees.Add(dmsFee);
                }
                trancheDetail.Tranche.TrancheFees = tranchFees.ToArray();
            }

            trancheDetail.Tranche.AlternativeCurrencies = item.AlternativeCurrencies;

            if (item.SubsidiaryBorrowers != null)
            {
                List<DMSBorrowerEntityDetail> dmsBorrowerEntityDetails = new List<DMSBorrowerEntityDetail>();
                foreach (BorrowerEntityDetail p in item.SubsidiaryBorrowers)
                {
                    // The service's OrganizationId is stored as CrmOrganizationId. The other
                    // borrower fields keep the same names.
                    DMSBorrowerEntityDetail borrowerEntity = new DMSBorrowerEntityDetail()
                    {
                        TrancheBorrowerId = p.TrancheBorrowerId,
                        CrmOrganizationId = p.OrganizationId,
                        LegalName = p.LegalName,
                        Region = p.Region
                    };
                    dmsBorrowerEntityDetails.Add(borrowerEntity);
                }
                trancheDetail.Tranche.SubsidiaryBorrowers = dmsBorrowerEntityDetails.ToArray();
            }

            return trancheDetail;
        }
    }
}
