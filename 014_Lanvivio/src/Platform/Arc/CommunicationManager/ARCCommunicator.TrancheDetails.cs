/*
 * Moves tranche data between platform objects and ARC request/response classes, and sends tranche
 * fetch, create and update calls through m_communicator. A fetch sends one GetTrancheRequest for
 * the current user's deal group and turns each returned tranche item into a TrancheDetail with the
 * private GetTrancheDetails overload. Create and update put every sync command's tranche into one
 * XML-serialized batch request and mark each command Processing before the call. Afterwards they
 * set each command Complete or Failed from the batch-level response status. When no usable
 * response payload comes back, the error-out helpers mark every command Failed with a captured or
 * default error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.SyncManager;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Helper Methods
        /// <summary>
        /// This function converts from PlatForm Deal object to ARC Deal
        /// </summary>
        /// <param name="sourceDeal"></param>
        private DealContent UpdateDealRequest(Deal sourceDeal)
        {
            DealContent outputRequest = new DealContent();
            // DealID is sent as its string form, so the ARC side gets the decimal text of the
            // platform id.
            outputRequest.DealId = sourceDeal.DealDetails.DealID.ToString();
            outputRequest.DealName = sourceDeal.DealDetails.DealName;
            outputRequest.IsJbr = sourceDeal.DealDetails.IsJbr ? "T" : "F";
            outputRequest.DealTeamRegion = sourceDeal.DealDetails.DealTeamRegion;
            outputRequest.Stage = sourceDeal.DealDetails.Stage;
            outputRequest.Status = sourceDeal.DealDetails.Status;
            outputRequest.ClientRelationshipRank = sourceDeal.DealDetails.ClientRelationshipRank;
            outputRequest.Commitment = sourceDeal.DealDetails.Commitment;
            outputRequest.Currency = sourceDeal.DealDetails.Currency;
            outputRequest.CusIp = sourceDeal.DealDetails.CusIp;
            outputRequest.Sector = sourceDeal.DealDetails.Sector;
            outputRequest.SyndicationType = sourceDeal.DealDetails.SyndicationType;
            outputRequest.Version = sourceDeal.DealDetails.Version;
            // Only DMSUserId is carried over from the owner, and only when the owner exists.
            if (sourceDeal.DealDetails.DealOwner != null)
            {
                outputRequest.DealOwner = new DealOwner();
                outputRequest.DealOwner.DMSUserId = sourceDeal.DealDetails.DealOwner.DMSUserId;
            }
            // Dates are rebuilt as DealDate objects carrying only the millisecond value, not the
            // source date object itself.
            if (sourceDeal.DealDetails.ProposedCloseDate != null)
            {
                outputRequest.ProposedCloseDate = new DealDate();
                outputRequest.ProposedCloseDate.MilliSeconds = sourceDeal.DealDetails.ProposedCloseDate.MilliSeconds;
            }
            if (sourceDeal.DealDetails.EffectiveDate != null)
            {
                outputRequest.EffectiveDate = new DealDate();
                outputRequest.EffectiveDate.MilliSeconds = sourceDeal.DealDetails.EffectiveDate.MilliSeconds;
            }
            outputRequest.LendingType = sourceDeal.DealDetails.LendingType;
            outputRequest.BorrowerRegion = sourceDeal.DealDetails.BorrowerRegion;
            outputRequest.ExternalId = sourceDeal.DealDetails.ExternalId;
            outputRequest.PrimaryBorrowerId = sourceDeal.DealDetails.PrimaryBorrowerId;
            if (sourceDeal.DealDetails.InternalArranger != null)
            {
                // The internal arranger gets no JbrPermissionType, unlike the entries of
                // ArrangerList below.
                outputRequest.Internalarranger = new DealInternalArranger();
                outputRequest.Internalarranger.OrganizationId = sourceDeal.DealDetails.InternalArranger.OrganizationId;
                outputRequest.Internalarranger.UnderwrittenValue = sourceDeal.DealDetails.InternalArranger.UnderwrittenValue;
                outputRequest.Internalarranger.Titles = sourceDeal.DealDetails.InternalArranger.Titles;
                outputRequest.Internalarranger.ArrangerId = sourceDeal.DealDetails.InternalArranger.ArrangerId;
            }
            // A null or zero-length source list leaves ArrangerList null rather than an empty
            // array. For example, ArrangerList = new ArrangerInfo[0] produces no ArrangerList on
            // the request.
            if (sourceDeal.DealDetails.ArrangerList != null && sourceDeal.DealDetails.ArrangerList.Length != 0)
            {
                List<DealArranger> arrangers = new List<DealArranger>();
                foreach (var sourceArrangerInfo in sourceDeal.DealDetails.ArrangerList)
                {
                    DealArranger arranger = new DealArranger();
                    arranger.ArrangerId = sourceArrangerInfo.ArrangerId;
                    arranger.OrganizationId = sourceArrangerInfo.OrganizationId;
                    arranger.OrganizationName = sourceArrangerInfo.OrganizationName;
                    arranger.UnderwrittenValue = sourceArrangerInfo.UnderwrittenValue;
                    // Every outgoing arranger gets "NO_ACCESS" whatever the source holds, since
                    // the source object's permission is never read.
                    arranger.JbrPermissionType = "NO_ACCESS";
                    arranger.Titles = sourceArrangerInfo.Titles;
                    arrangers.Add(arranger);
                }
                outputRequest.ArrangerList = arrangers.ToArray();
            }
            // Same rule as the arrangers: fees are sent only when at least one exists, otherwise
            // FeeDetails stays null.
            if (sourceDeal.DealDetails.FeeDetails != null && sourceDeal.DealDetails.FeeDetails.Length != 0)
            {
                List<Fee> feeList = new List<Fee>();
                foreach (var sourceFeeInfo in sourceDeal.DealDetails.FeeDetails)
                {
                    Fee fee = new Fee();
                    fee.FeeType = sourceFeeInfo.FeeType;
                    fee.AssociatedFeeAmount = sourceFeeInfo.AssociatedFeeAmount;
                    fee.FeeAmount = sourceFeeInfo.FeeAmount;
                    fee.FeeId = sourceFeeInfo.FeeId;
                    fee.FeeFrequency = sourceFeeInfo.FeeFrequency;
                    fee.PlCode = sourceFeeInfo.PlCode;
                    feeList.Add(fee);
                }
                outputRequest.FeeDetails = feeList.ToArray();
            }
            return outputRequest;
        }
        #endregion

        /// <summary>
        /// Fetches a deal's tranches from ARC and converts them into platform TrancheDetail objects
        /// whose Parent is the given deal. It returns null when the response has no tranche items,
        /// and also on a failure response once HandleException returns.
        /// </summary>
        public TrancheDetail[] GetTrancheDetails(Deal deal, bool includeInactive)
        {
            // The deal group comes from the current context's user, not from the deal, so the
            // caller's session decides which group is queried.
            string dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID.ToString();
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            TrancheDetail[] tranches = null;
            ARCResponse response = null;
            // No RequestProperty fields are filled here. The deal group, deal id and
            // includeInactive flag travel through the GetTrancheRequest constructor instead.
            Common.Utilities.RequestProperty requestProperty = new Common.Utilities.RequestProperty();
            var getTrancheRequest = new GetTrancheRequest(dealGroupId, deal.DealID.ToString(), includeInactive, requestProperty);

            response = m_communicator.Invoke(getTrancheRequest);

            // A null failureResponse is the success path. Even then the result stays null unless
            // the typed payload and its TrancheItems are present and non-empty.
            if (response.failureResponse == null)
            {
                var getTrancheResponse = response as GetTrancheResponse;
                if (getTrancheResponse != null && getTrancheResponse.getTrancheResponse != null && getTrancheResponse.getTrancheResponse.TrancheItems != null && getTrancheResponse.getTrancheResponse.TrancheItems.Length > 0)
                {
                    // The result array has one slot per response item, filled in response order.
                    // For example, three items give tranches[0..2] in the same order ARC sent
                    // them.
                    tranches = new TrancheDetail[getTrancheResponse.getTrancheResponse.TrancheItems.Length];
                    int count = 0;
                    foreach (var item in getTrancheResponse.getTrancheResponse.TrancheItems)
                    {
                        // This calls the private overload that maps one serialized Tranche, not
                        // this public method again. The overload is told apart by its parameter
                        // types.
                        var trancheDetail = GetTrancheDetails(item, deal);
                        tranches[count] = trancheDetail;
                        count++;
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // The failure status message becomes the exception text. The status code and
                // subcode are turned into a platform error code before the exception is handed to
                // HandleException.
                WSBCommunicationException ilcExcep = new WSBCommunicationException(response.failureResponse.m_status.message);
                errorCode = response.failureResponse.m_status.code;
                errorMessage = response.failureResponse.m_status.subcode;
                ilcExcep.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorMessage, ErrorCodeDestination.Platform);
                ILCException.HandleException(ilcExcep);
            }

            return tranches;
        }

        /// <summary>
        /// Sends all create commands in one ARC request and writes the outcome back onto each
        /// command: status, timestamps, error reason, error code and, on success, the new tranche
        /// id and version. Session-expired, permission and web service communication exceptions are
        /// rethrown after logging. Other errors are recorded on the commands instead.
        /// </summary>
        public void CreateTrancheDetails(string dealId, List<SyncCreateTrancheDetailCommand> syncCreateTrancheDetailCommands)
        {
            CommonUtilities.ValidateParameter("TrancheDetail", syncCreateTrancheDetailCommands);
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string wsbErrorCode = string.Empty;
            string wsbErrorMessage = string.Empty;
            // The deal group id goes into RequestProperty, while dealId is passed separately to
            // the CreateTrancheDetailRequest constructor below.
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            CreateTrancheDetailResponse createTrancheDetailResponse = null;
            Common.Utilities.RequestProperty requestProperty = new Common.Utilities.RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();
            TrancheDetailCreateRequest request = new TrancheDetailCreateRequest();
            // With zero commands the request keeps no TrancheItems, but it is still serialized and
            // sent. The later handling then has no commands to update.
            if (syncCreateTrancheDetailCommands.Count > 0)
            {
                List<CommonSerializeClass.Tranche> trancheList = new List<CommonSerializeClass.Tranche>();
                foreach (var synItem in syncCreateTrancheDetailCommands)
                {
                    TrancheDetail trancheItem = synItem.TrancheDetailItem;
                    // CreateTrancheRequest does the platform-to-serialized mapping for each
                    // tranche. The list keeps command order, which the index-based matching of
                    // response items later depends on.
                    var tranche = this.CreateTrancheRequest(trancheItem);
                    trancheList.Add(tranche);
                    // The start time and Processing status are set before anything is sent. A
                    // rethrown exception therefore leaves the commands in Processing with no
                    // EndDateTime.
                    synItem.StartDateTime = DateTime.Now;
                    synItem.setStatus(SyncCommandStatus.Processing);
                }
                request.TrancheItems = trancheList.ToArray();
            }
            try
            {
                // The batch is serialized as a TrancheDetailCreateRequest and carried as XML
                // inside RequestProperty rather than as a typed object.
                string temp = this.SerializeToXml(request, typeof(TrancheDetailCreateRequest));
                requestProperty.Xml = temp;
                try
                {
                    var createTrancheDetailRequest = new CreateTrancheDetailRequest(dealId, requestProperty);
                    // The as cast gives null for a response of any other type. That falls through
                    // to the generic failure branch below with the default error code.
                    createTrancheDetailResponse = m_communicator.Invoke(createTrancheDetailRequest) as CreateTrancheDetailResponse;

                    // A failure response is logged through HandleException and then thrown. The
                    // thrown exception is caught by whichever outer catch matches its type. Either
                    // way the variable still holds the response, so the code after the catches
                    // still inspects it.
                    if (createTrancheDetailResponse != null && createTrancheDetailResponse.failureResponse != null)
                    {
                        WSBCommunicationException ilcExcep = new WSBCommunicationException(createTrancheDetailResponse.failureResponse.m_status.message);
                        wsbErrorCode = createTrancheDetailResponse.failureResponse.m_status.code;
                        wsbErrorMessage = createTrancheDetailResponse.failureResponse.m_status.subcode;
                        ilcExcep.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrorCode, wsbErrorMessage, ErrorCodeDestination.Platform);
                        ILCException.HandleException(ilcExcep);
                        throw ilcExcep;
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (ILCBaseApplicationException ilcEx)
            {
                // Every application exception is logged first. Only the three listed kinds escape
                // to the caller, and all others are turned into errorCode and errorMessage for the
                // commands.
                ILCException.HandleException(ilcEx, LogMessageType.Error);
                if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                {
                    throw ilcEx;
                }
                else
                {
                    errorCode = ilcEx.ErrorCode;
                    errorMessage = ilcEx.Message;
                }
            }
            catch (System.Threading.ThreadAbortException te)
            {
                // The thread abort is logged here. On runtimes that support thread aborts, the
                // runtime raises it again at the end of this block unless the abort is reset.
                ILCException.HandleException(te);
            }
            catch (Exception ex)
            {
                // For non-application exceptions only the message is kept. errorCode stays empty
                // and is later replaced by the default code if no payload arrived.
                ILCException.HandleException(ex, LogMessageType.Error);
                errorMessage = ex.Message;
            }

            // Per-command results are applied only when the typed create payload is present.
            // Otherwise the else branch fails every command.
            if (createTrancheDetailResponse != null && createTrancheDetailResponse.createTrancheDetailResponse != null)
            {
                // Response items are matched to commands by position, so the counts must be equal.
                // For example, 3 commands with 3 items pair item[i] with command[i], while 3
                // commands with 2 items fail all three. In that case the default code is not
                // applied, so errorCode may be empty.
                if (createTrancheDetailResponse.createTrancheDetailResponse.TrancheResponseItems != null && createTrancheDetailResponse.createTrancheDetailResponse.TrancheResponseItems.Length == syncCreateTrancheDetailCommands.Count)
                {
                    int count = 0;
                    foreach (var synItem in syncCreateTrancheDetailCommands)
                    {
                        // A null item at a position skips that command, leaving it Processing with
                        // no EndDateTime. count still advances so later pairings stay aligned.
                        if (createTrancheDetailResponse.createTrancheDetailResponse.TrancheResponseItems[count] != null)
                        {
                            synItem.EndDateTime = DateTime.Now;
                            // Status belongs to the whole batch, so one code decides Complete or
                            // Failed for every command. Its message is written to ErrorReason even
                            // on success.
                            if (createTrancheDetailResponse.createTrancheDetailResponse.Status != null)
                            {
                                synItem.ErrorReason = createTrancheDetailResponse.createTrancheDetailResponse.Status.message;
                                // The codes are compared as strings, and only "200", "201" and
                                // "202" count as success. Any other value, such as "500", marks
                                // the command Failed.
                                if (createTrancheDetailResponse.createTrancheDetailResponse.Status.code == "200" || createTrancheDetailResponse.createTrancheDetailResponse.Status.code == "201" || createTrancheDetailResponse.createTrancheDetailResponse.Status.code == "202")
                                {
                                    synItem.setStatus(SyncCommandStatus.Complete);
                                    // On success the status code is passed as both code and
                                    // subcode to the conversion. The failure branch uses the real
                                    // subcode.
                                    synItem.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(createTrancheDetailResponse.createTrancheDetailResponse.Status.code, createTrancheDetailResponse.createTrancheDetailResponse.Status.code, ErrorCodeDestination.Platform);
                                    // The server-assigned tranche id is written to both the
                                    // TrancheDetail and its inner Tranche, together with the
                                    // returned version, so later updates carry the id and version
                                    // ARC expects.
                                    synItem.TrancheDetailItem.TrancheId = createTrancheDetailResponse.createTrancheDetailResponse.TrancheResponseItems[count].TrancheId;
                                    synItem.TrancheDetailItem.Tranche.TrancheId = createTrancheDetailResponse.createTrancheDetailResponse.TrancheResponseItems[count].TrancheId;
                                    synItem.TrancheDetailItem.Tranche.Version = createTrancheDetailResponse.createTrancheDetailResponse.TrancheResponseItems[count].Version;
                                }
                                else
                                {
                                    synItem.setStatus(SyncCommandStatus.Failed);
                                    synItem.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(createTrancheDetailResponse.createTrancheDetailResponse.Status.code, createTrancheDetailResponse.createTrancheDetailResponse.Status.m_subcode, ErrorCodeDestination.Platform);
                                }
                            }
                        }
                        count++;
                    }
                }
                else
                {
                    SetCreateTrancheCommandsErrorOut(syncCreateTrancheDetailCommands, errorCode, errorMessage);
                }
            }
            else
            {
                // With no payload, an empty errorCode becomes the generic "IL_ARC_500_999", so
                // failed commands always carry some code in this branch.
                if (string.IsNullOrEmpty(errorCode))
                {
                    errorCode = "IL_ARC_500_999";
                }
                if (syncCreateTrancheDetailCommands.Count > 0)
                {
                    SetCreateTrancheCommandsErrorOut(syncCreateTrancheDetailCommands, errorCode, errorMessage);
                }
            }
        }

        /// <summary>
        /// Works like the create method, but sends updates. Response items are matched to commands
        /// by TrancheId instead of position, and any non-empty item list is accepted whatever its
        /// length.
        /// </summary>
        public void UpdateTrancheDetails(string dealId, List<SyncUpdateTrancheDetailCommand> syncUpdateTrancheDetailCommands)
        {
            CommonUtilities.ValidateParameter("TrancheDetail", syncUpdateTrancheDetailCommands);
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string wsbErrorCode = string.Empty;
            string wsbErrorMessage = string.Empty;
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            UpdateTrancheDetailResponse updateTrancheDetailResponse = null;
            Common.Utilities.RequestProperty requestProperty = new Common.Utilities.RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();
            // The batch is serialized as a TrancheDetailUpdateRequest. UpdateTrancheRequest maps
            // each tranche, and it is assumed to carry the existing TrancheId that the response
            // matching below needs.
            TrancheDetailUpdateRequest request = new TrancheDetailUpdateRequest();
            if (syncUpdateTrancheDetailCommands.Count > 0)
            {
                List<CommonSerializeClass.Tranche> trancheList = new List<CommonSerializeClass.Tranche>();
                foreach (var synItem in syncUpdateTrancheDetailCommands)
                {
                    TrancheDetail trancheItem = synItem.TrancheDetailItem;
                    var tranche = this.UpdateTrancheRequest(trancheItem);
                    trancheList.Add(tranche);
                    // As in create, commands are marked Processing before the call. Exceptions
                    // that are rethrown leave them in that state.
                    synItem.StartDateTime = DateTime.Now;
                    synItem.setStatus(SyncCommandStatus.Processing);
                }
                request.TrancheItems = trancheList.ToArray();
            }
            try
            {
                string temp = this.SerializeToXml(request, typeof(TrancheDetailUpdateRequest));
                requestProperty.Xml = temp;
                try
                {
                    var updateTrancheDetailRequest = new UpdateTrancheDetailRequest(dealId, requestProperty);
                    updateTrancheDetailResponse = m_communicator.Invoke(updateTrancheDetailRequest) as UpdateTrancheDetailResponse;

                    if (updateTrancheDetailResponse != null && updateTrancheDetailResponse.failureResponse != null)
                    {
                        WSBCommunicationException ilcExcep = new WSBCommunicationException(updateTrancheDetailResponse.failureResponse.m_status.message);
                        wsbErrorCode = updateTrancheDetailResponse.failureResponse.m_status.code;
                        wsbErrorMessage = updateTrancheDetailResponse.failureResponse.m_status.subcode;
                        ilcExcep.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrorCode, wsbErrorMessage, ErrorCodeDestination.Platform);
                        ILCException.HandleException(ilcExcep);
                        throw ilcExcep;
                    }
                }
                catch
                {
                    throw;
                }

            }
            catch (ILCBaseApplicationException ilcEx)
            {
                ILCException.HandleException(ilcEx, LogMessageType.Error);
                // The same three exception kinds are rethrown, and all other application errors
                // are recorded on the commands.
                if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                {
                    throw ilcEx;
                }
                else
                {
                    errorCode = ilcEx.ErrorCode;
                    errorMessage = ilcEx.Message;
                }
            }
            catch (System.Threading.ThreadAbortException te)
            {
                ILCException.HandleException(te);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                errorMessage = ex.Message;
            }

            if (updateTrancheDetailResponse != null && updateTrancheDetailResponse.updateTrancheDetailResponse != null)
            {
                // Any non-empty item list is enough here, unlike create's exact-count rule. For
                // example, 3 commands with 1 item still go on to per-command handling.
                if (updateTrancheDetailResponse.updateTrancheDetailResponse.TrancheResponseItems != null && updateTrancheDetailResponse.updateTrancheDetailResponse.TrancheResponseItems.Length > 0)
                {
                    // Every command gets an EndDateTime, but its status is set only when Status is
                    // non-null. A null Status leaves commands Processing.
                    foreach (var updateCmd in syncUpdateTrancheDetailCommands)
                    {
                        updateCmd.EndDateTime = DateTime.Now;
                        if (updateTrancheDetailResponse.updateTrancheDetailResponse.Status != null)
                        {
                            updateCmd.ErrorReason = updateTrancheDetailResponse.updateTrancheDetailResponse.Status.message;
                            // The same string success codes as create apply, and the batch status
                            // decides the outcome for every command.
                            if (updateTrancheDetailResponse.updateTrancheDetailResponse.Status.code == "200" || updateTrancheDetailResponse.updateTrancheDetailResponse.Status.code == "201" || updateTrancheDetailResponse.updateTrancheDetailResponse.Status.code == "202")
                            {
                                updateCmd.setStatus(SyncCommandStatus.Complete);
                                updateCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(updateTrancheDetailResponse.updateTrancheDetailResponse.Status.code, updateTrancheDetailResponse.updateTrancheDetailResponse.Status.code, ErrorCodeDestination.Platform);
                                // The matching item is looked up by TrancheId. If several items
                                // share an id, the first one wins.
                                var trancheResponse = updateTrancheDetailResponse.updateTrancheDetailResponse.TrancheResponseItems.Where(item => item.TrancheId == updateCmd.TrancheDetailItem.TrancheId).FirstOrDefault();
                                // A command with no matching item is still marked Complete, but
                                // its id and version stay unchanged.
                                if (trancheResponse != null)
                                {
                                    updateCmd.TrancheDetailItem.TrancheId = trancheResponse.TrancheId;
                                    updateCmd.TrancheDetailItem.Tranche.TrancheId = trancheResponse.TrancheId;
                                    updateCmd.TrancheDetailItem.Tranche.Version = trancheResponse.Version;
                                }
                            }
                            else
                            {
                                updateCmd.setStatus(SyncCommandStatus.Failed);
                                updateCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(updateTrancheDetailResponse.updateTrancheDetailResponse.Status.code, updateTrancheDetailResponse.updateTrancheDetailResponse.Status.m_subcode, ErrorCodeDestination.Platform);
                            }
                        }
                    }
                }
                else
                {
                    // An empty item list fails every command with whatever errorCode was captured,
                    // which may be empty because the default code is applied only in the
                    // no-payload branch.
                    SetUpdateTrancheCommandsErrorOut(syncUpdateTrancheDetailCommands, errorCode, errorMessage);
                }
            }
            else
            {
                // Same default as in create: a missing payload with no captured code gives
                // "IL_ARC_500_999".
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
        /// Marks every create command Failed and stamps its end time. The given code is stored as
        /// is, with no conversion, unlike the ConvertWSBErrorCode calls on the response paths.
        /// </summary>
        private static void SetCreateTrancheCommandsErrorOut(List<SyncCreateTrancheDetailCommand> syncCreateTrancheDetailCommands, string errorcode, string message)
        {
            foreach (SyncCreateTrancheDetailCommand syncCreateTrancheDetailCommand in syncCreateTrancheDetailCommands)
            {
                syncCreateTrancheDetailCommand.setStatus(SyncCommandStatus.Failed);
                syncCreateTrancheDetailCommand.EndDateTime = DateTime.Now;
                syncCreateTrancheDetailCommand.ErrorReason = message;
                syncCreateTrancheDetailCommand.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Same as the create helper, for update commands. An empty list is a no-op, and the
        /// callers also check Count before calling in the no-payload branch.
        /// </summary>
        private static void SetUpdateTrancheCommandsErrorOut(List<SyncUpdateTrancheDetailCommand> syncUpdateTrancheDetailCommands, string errorcode, string message)
        {
            foreach (SyncUpdateTrancheDetailCommand syncUpdateTrancheDetailCommand in syncUpdateTrancheDetailCommands)
            {
                syncUpdateTrancheDetailCommand.setStatus(SyncCommandStatus.Failed);
                syncUpdateTrancheDetailCommand.EndDateTime = DateTime.Now;
                syncUpdateTrancheDetailCommand.ErrorReason = message;
                syncUpdateTrancheDetailCommand.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Builds one platform TrancheDetail from a serialized ARC Tranche, linked to the given
        /// deal and to the current user's deal group. Used once per response item by the public
        /// fetch method.
        /// </summary>
        private TrancheDetail GetTrancheDetails(CommonSerializeClass.Tranche item, Deal deal)
        {
            TrancheDetail trancheDetail = new TrancheDetail();
            // The as cast leaves DMSDealGroup null if the context's deal group is not a DealGroup
            // instance.
            trancheDetail.DMSDealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            trancheDetail.TrancheId = item.TrancheId;
            trancheDetail.Parent = deal;
            trancheDetail.Tranche = new DMSTranche();
            // The id is stored on both the detail and its inner Tranche, matching what the create
            // and update paths write back after success.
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
            // The maturity date is built only when both the date and its Milliseconds are
            // non-null. The value is stored as a string, the form DMSTrancheDate holds.
            if (item.MaturityDate != null && item.MaturityDate.Milliseconds != null)
            {
                trancheDetail.Tranche.MaturityDate = new DMSTrancheDate();
                trancheDetail.Tranche.MaturityDate.MilliSeconds = item.MaturityDate.Milliseconds.ToString();
            }
            // Fees are rebuilt element by element as DMSFee. An empty source array gives an empty
            // array, and only a null source leaves TrancheFees unset.
            if (item.TrancheFees != null)
            {
                List<DMSFee> trancheFeeList = new List<DMSFee>();
                foreach (var fee in item.TrancheFees)
                {
                    DMSFee trancheFee = new DMSFee
                    {
                        FeeId = fee.FeeId,
                        FeeType = fee.FeeType,
                        AssociatedFeeAmount = fee.AssociatedFeeAmount,
                        FeeAmount = fee.FeeAmount,
                        FeeFrequency = fee.FeeFrequency,
                        PlCode = fee.PlCode
                    };
                    trancheFeeList.Add(trancheFee);
                }
                trancheDetail.Tranche.TrancheFees = trancheFeeList.ToArray();
            }
            // AlternativeCurrencies is assigned as is, with no per-element conversion, unlike fees
            // and borrowers.
            trancheDetail.Tranche.AlternativeCurrencies = item.AlternativeCurrencies;
            if (item.SubsidiaryBorrowers != null)
            {
                List<DMSBorrowerEntityDetail> trancheBorrowerList = new List<DMSBorrowerEntityDetail>();
                foreach (var borrower in item.SubsidiaryBorrowers)
                {
                    // The serialized OrganizationId is stored as CrmOrganizationId, and the other
                    // borrower fields keep their names.
                    DMSBorrowerEntityDetail trancheBorrower = new DMSBorrowerEntityDetail
                    {
                        TrancheBorrowerId = borrower.TrancheBorrowerId,
                        CrmOrganizationId = borrower.OrganizationId,
                        LegalName = borrower.LegalName,
                        Region = borrower.Region

                    };
                    trancheBorrowerList.Add(trancheBorrower);
                }
                trancheDetail.Tranche.SubsidiaryBorrowers = trancheBorrowerList.ToArray();
            }
            return trancheDetail;
        }
    }
}
