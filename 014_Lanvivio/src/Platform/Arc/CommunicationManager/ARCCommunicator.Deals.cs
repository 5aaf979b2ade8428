/*
 * Translates deals between the platform's Deal business objects and the ARC service's serialized
 * request and response types, and sends batched create and update deal calls. Two mappers turn ARC
 * response data (DealEntity and DealItem) into Deal objects tied to the current user's deal group.
 * CreateDealRequest maps a Deal back into the DealContent used in outgoing requests. CreateDeals
 * and UpdateDeal build one request for a whole list of sync commands, mark each command
 * InProgress, serialize the request to XML and invoke it through m_communicator. The reply is
 * matched to the commands by position, and the failure paths hand every command to a shared
 * error-out helper that marks it Error.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System.Web;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Fee = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator
        , HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Builds a Deal from a single DealEntity returned by ARC, copying scalar fields one to one
        /// and converting nested arrangers and fees into their DMS counterparts. The deal group
        /// comes from the current context's user, so a user must be in context when this runs.
        /// </summary>
        private Deal GetDealFromDealEntity(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DealEntity dealEntity)
        {
            Deal deal = new Deal();
            // The cast uses as, so if GetDealGroup returns something that is not a DealGroup, the
            // deal gets a null DMSDealGroup instead of an exception.
            deal.DMSDealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            deal.DealDetails = new DMSDealDetails();

            // A null or empty id becomes 0: for example, "" gives 0 and "4711" gives 4711. A
            // non-numeric id makes long.Parse throw a FormatException out of this method. The same
            // value is written to both the details and the deal itself.
            long dealId = string.IsNullOrEmpty(dealEntity.DealId) ? 0 : long.Parse(dealEntity.DealId);
            deal.DealDetails.DealID = dealId;
            deal.DealID = dealId;
            deal.DealDetails.DealName = dealEntity.DealName;
            // ARC sends the flag as text. Only the exact string "F" yields false, so "T", null or
            // any other value yields true.
            deal.DealDetails.IsJbr = (dealEntity.IsJbr == "F" ? 0 : 1) == 1;
            deal.DealDetails.DealTeamRegion = dealEntity.DealTeamRegion;
            deal.DealDetails.Stage = dealEntity.Stage;
            deal.DealDetails.Status = dealEntity.Status;
            deal.DealDetails.ClientRelationshipRank = dealEntity.ClientRelationshipRank;
            deal.DealDetails.Commitment = dealEntity.Commitment;
            deal.DealDetails.Currency = dealEntity.Currency;
            deal.DealDetails.CusIp = dealEntity.Cusip;
            deal.DealDetails.Sector = dealEntity.Sector;
            deal.DealDetails.SyndicationType = dealEntity.SyndicationType;
            deal.DealDetails.Version = dealEntity.Version;
            // Dates are copied only when present, so a null ARC date leaves the DMS date null
            // instead of creating one with a default MilliSeconds value.
            if (dealEntity.ProposedCloseDate != null)
            {
                deal.DealDetails.ProposedCloseDate = new DMSDealDate();
                deal.DealDetails.ProposedCloseDate.MilliSeconds = dealEntity.ProposedCloseDate.MilliSeconds;
            }
            if (dealEntity.EffectiveDate != null)
            {
                deal.DealDetails.EffectiveDate = new DMSDealDate();
                deal.DealDetails.EffectiveDate.MilliSeconds = dealEntity.EffectiveDate.MilliSeconds;
            }
            deal.DealDetails.LendingType = dealEntity.LendingType;
            // Only the owner's DMS user id is kept; without an owner, DmsUserId keeps whatever
            // default DMSDealDetails gives it.
            if (dealEntity.DealOwner != null)
            {
                deal.DealDetails.DmsUserId = dealEntity.DealOwner.DMSUserId;
            }
            deal.DealDetails.BorrowerRegion = dealEntity.BorrowerRegion;
            deal.DealDetails.ExternalId = dealEntity.ExternalId;

            deal.DealDetails.PrimaryBorrowerId = dealEntity.PrimaryBorrowerId;
            deal.DealDetails.PrimaryBorrowerName = dealEntity.PrimaryBorrowerName;
            // An internal arranger object is always created, even when the entity carries no
            // titles or underwritten value, so readers of InternalArranger always find an object
            // here.
            deal.DealDetails.InternalArranger = new DMSDealInternalArranger();
            deal.DealDetails.InternalArranger.Titles = dealEntity.Titles;
            deal.DealDetails.InternalArranger.UnderwrittenValue = dealEntity.UnderwrittenValue;

            // A null or empty arranger list leaves ArrangerList unset. Otherwise every entry is
            // converted in order, so three ARC arrangers give a three-element array.
            if(dealEntity.ArrangerList !=null && dealEntity.ArrangerList.Length>0)
            {
                List<DMSDealArranger> arrangerlist = new List<DMSDealArranger>();
                foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Arranger item in dealEntity.ArrangerList)
                {
                    DMSDealArranger arranger = new DMSDealArranger();
                    arranger.ArrangerId = item.ArrangerId;
                    arranger.OrganizationId = item.OrganizationId;
                    arranger.OrganizationName = item.OrganizationName;
                    arranger.UnderwrittenValue = item.UnderwrittenValue;
                    arranger.JbrPermissionType = item.JbrPermissionType;
                    arranger.Titles = item.Titles;
                    arrangerlist.Add(arranger);
                }
                deal.DealDetails.ArrangerList = arrangerlist.ToArray();
            }
            // Fees follow the same rule as arrangers. Each DMSFee here receives the associated
            // amount, amount, id, frequency and PL code of its source fee.
            if (dealEntity.FeeDetails != null && dealEntity.FeeDetails.Length>0)
            {
                List<DMSFee> feelist = new List<DMSFee>();
                foreach (Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee item in dealEntity.FeeDetails)
                {
                    DMSFee fee = new DMSFee();
                    fee.AssociatedFeeAmount = item.AssociatedFeeAmount;
                    fee.FeeAmount = item.FeeAmount;
                    fee.FeeId = item.FeeId;
                    fee.FeeFrequency = item.FeeFrequency;
                    fee.PlCode = item.PlCode;
                    feelist.Add(fee);
                }
                deal.DealDetails.FeeDetails = feelist.ToArray();
            }
            return deal;
        }

        /// <summary>
        /// Builds a Deal from one DealItem of an ARC deal list, with the same mapping rules as
        /// GetDealFromDealEntity. In addition, it sets the internal arranger's ArrangerId and each
        /// fee's FeeType, and it sets PrimaryBorrowerId without a borrower name.
        /// </summary>
        private Deal GetDealsList(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DealItem item)
        {
            Deal deal = new Deal();
            deal.DMSDealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            deal.DealDetails = new DMSDealDetails();

            // Same id rule as the entity mapper: null or empty gives 0, and a non-numeric value
            // throws from long.Parse.
            long dealId = string.IsNullOrEmpty(item.DealId) ? 0 : long.Parse(item.DealId);
            deal.DealDetails.DealID = dealId;
            deal.DealID = dealId;
            deal.DealDetails.DealName = item.DealName;
            // Only "F" maps to false; any other value, including null, maps to true.
            deal.DealDetails.IsJbr = (item.IsJbr == "F" ? 0 : 1) == 1;
            deal.DealDetails.DealTeamRegion = item.DealTeamRegion;
            deal.DealDetails.Stage = item.Stage;
            deal.DealDetails.Status = item.Status;
            deal.DealDetails.ClientRelationshipRank = item.ClientRelationshipRank;
            deal.DealDetails.Commitment = item.Commitment;
            deal.DealDetails.Currency = item.Currency;
            deal.DealDetails.CusIp = item.Cusip;
            deal.DealDetails.Sector = item.Sector;
            deal.DealDetails.SyndicationType = item.SyndicationType;
            deal.DealDetails.Version = item.Version;
            // Each date object is created only when ARC supplied one, so absent dates stay null.
            if (item.ProposedCloseDate != null)
            {
                deal.DealDetails.ProposedCloseDate = new DMSDealDate();
                deal.DealDetails.ProposedCloseDate.MilliSeconds = item.ProposedCloseDate.MilliSeconds;
            }
            if (item.EffectiveDate != null)
            {
                deal.DealDetails.EffectiveDate = new DMSDealDate();
                deal.DealDetails.EffectiveDate.MilliSeconds = item.EffectiveDate.MilliSeconds;
            }
            deal.DealDetails.LendingType = item.LendingType;
            if (item.DealOwner != null)
            {
                deal.DealDetails.DmsUserId = item.DealOwner.DMSUserId;
            }
            deal.DealDetails.BorrowerRegion = item.BorrowerRegion;
            deal.DealDetails.ExternalId = item.ExternalId;
            deal.DealDetails.PrimaryBorrowerId = item.PrimaryBorrowerId;

            // InternalArranger is created unconditionally, then filled from the item's top-level
            // Titles, UnderwrittenValue and ArrangerId.
            deal.DealDetails.InternalArranger =new DMSDealInternalArranger();
            deal.DealDetails.InternalArranger.Titles = item.Titles;
            deal.DealDetails.InternalArranger.UnderwrittenValue = item.UnderwrittenValue;
            deal.DealDetails.InternalArranger.ArrangerId = item.ArrangerId;

            // A null or empty list leaves ArrangerList unset; otherwise entries are converted in
            // the order ARC sent them.
            if (item.ArrangerList != null && item.ArrangerList.Length > 0)
            {
                List<DMSDealArranger> arrangerlist = new List<DMSDealArranger>();
                foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Arranger arranger in item.ArrangerList)
                {
                    DMSDealArranger dmsdealarranger = new DMSDealArranger();
                    dmsdealarranger.ArrangerId = arranger.ArrangerId;
                    dmsdealarranger.OrganizationId = arranger.OrganizationId;
                    dmsdealarranger.OrganizationName = arranger.OrganizationName;
                    dmsdealarranger.UnderwrittenValue = arranger.UnderwrittenValue;
                    dmsdealarranger.JbrPermissionType = arranger.JbrPermissionType;
                    dmsdealarranger.Titles = arranger.Titles;
                    arrangerlist.Add(dmsdealarranger);
                }
                deal.DealDetails.ArrangerList = arrangerlist.ToArray();
            }
            // Fees are converted in order, and a null or empty fee array leaves FeeDetails unset.
            if (item.FeeDetails != null && item.FeeDetails.Length > 0)
            {
                List<DMSFee> feelist = new List<DMSFee>();
                foreach (Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Fee feeitem in item.FeeDetails)
                {
                    DMSFee dmsfeeitem = new DMSFee();
                    dmsfeeitem.AssociatedFeeAmount = feeitem.AssociatedFeeAmount;
                    dmsfeeitem.FeeAmount = feeitem.FeeAmount;
                    dmsfeeitem.FeeId = feeitem.FeeId;
                    dmsfeeitem.FeeType = feeitem.FeeType;
                    dmsfeeitem.FeeFrequency = feeitem.FeeFrequency;
                    dmsfeeitem.PlCode = feeitem.PlCode;
                    feelist.Add(dmsfeeitem);
                }
                deal.DealDetails.FeeDetails = feelist.ToArray();
            }

            return deal;

        }

        #region ICommunicator Members

        /// <summary>
        /// Create deal on ARC system.
        /// </summary>
        /// <param name="syncCreateDealCommands">deal list.</param>
        public void CreateDeals(List<SyncCreateDealCommand> syncCreateDealCommands)
        {
            // The list is checked by CommonUtilities.ValidateParameter, under the name "Deal",
            // before any command's state changes.
            CommonUtilities.ValidateParameter("Deal", syncCreateDealCommands);
            // errorcode and errorMessage hold the details of a handled failure, so that the result
            // step after the try block can stamp them onto every command.
            string errorcode = string.Empty;
            string errorMessage = string.Empty;
            string statuscode = string.Empty;
            string statusSubcode = string.Empty;
            // The deal group id of the current user is sent twice: once in the request properties
            // and once as the first argument of the client request.
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            string strXML;
            CreateDealResponse response = null;

            RequestProperty requetProperty = new RequestProperty();
            requetProperty.DealGroupId = dealGroupId.ToString();
            DealCreateRequest request = new DealCreateRequest();
            // With an empty list, no DealContent array is set, but the empty request is still
            // serialized and sent below.
            if (syncCreateDealCommands.Count > 0)
            {
                List<DealContent> lCDealContents = new List<DealContent>();
                // Commands are handled in list order, and that order is the index later used to
                // pair them with response items. Each command is marked InProgress with a start
                // time before the call, so the failure paths below find them already started.
                foreach (SyncCreateDealCommand syncCreateDealCmd in syncCreateDealCommands)
                {
                    Deal sourceDeal = syncCreateDealCmd.DealItem;
                    DealContent dealcontent = CreateDealRequest(sourceDeal);
                    lCDealContents.Add(dealcontent);
                    syncCreateDealCmd.StartDateTime = System.DateTime.Now;
                    syncCreateDealCmd.setStatus(SyncCommandStatus.InProgress);
                }
                request.DealContent = lCDealContents.ToArray();
            }
            try
            {
                // Serialization sits inside the outer try, so a serialization error is caught by
                // the handlers below rather than escaping directly.
                strXML = SerializeToXml(request, typeof(DealCreateRequest));
                requetProperty.Xml = strXML;
                try
                {
                    CreateDealRequest clientRequest = new CreateDealRequest(dealGroupId.ToString(), requetProperty);
                    response = m_communicator.Invoke(clientRequest) as CreateDealResponse;
                    // A reply carrying failureResponse becomes a WSBCommunicationException. Its
                    // ErrorCode is derived from ARC's code and subcode via ConvertWSBErrorCode;
                    // the exception is logged here and thrown on to the outer handlers.
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException wcEx = new WSBCommunicationException(response.failureResponse.m_status.message);
                        statuscode = response.failureResponse.m_status.code;
                        statusSubcode = response.failureResponse.m_status.subcode;
                        wcEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(statuscode, statusSubcode, ErrorCodeDestination.ARC);
                        ILCException.HandleException(wcEx);
                        throw wcEx;
                    }
                }
                catch
                {
                    // The inner catch rethrows with the original stack, so every exception reaches
                    // the outer handlers unchanged.
                    throw;
                }
            }
            #region Exception Handing
            catch (ILCBaseApplicationException ex)
            {
                // Application exceptions are logged first. Session expiry, permission and web
                // service communication failures then propagate to the caller, leaving the
                // commands InProgress. Other application exceptions are kept as error code and
                // message.
                ILCException.HandleException(ex, LogMessageType.APP_EXCEP);
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                    throw ex;
                errorcode = ex.ErrorCode;
                errorMessage = ex.Message;
            }
            catch (System.Threading.ThreadAbortException threadAbortEx)
            {
                // A thread abort is logged here, and errorcode and errorMessage stay empty in this
                // branch.
                ILCException.HandleException(threadAbortEx);
            }
            catch (Exception ex)
            {
                // Any other exception keeps its message but no error code, so the fallback code
                // below applies when no usable response exists.
                ILCException.HandleException(ex, LogMessageType.APP_EXCEP);
                errorMessage = ex.Message;
            }
            #endregion
            // Per-command results are applied only when ARC returned a createDealResponse;
            // otherwise the else branch errors out every command.
            if (response != null && response.createDealResponse != null)
            {
                // The reply must hold exactly one item per command: for example, three commands
                // need three DealResponseItems. Any other count, or a null array, marks all
                // commands failed with the recorded errorcode and errorMessage, which may both be
                // empty here.
                if (response.createDealResponse.DealResponseItems != null && response.createDealResponse.DealResponseItems.Length == syncCreateDealCommands.Count)
                {
                    int index = 0;
                    foreach (SyncCreateDealCommand item in syncCreateDealCommands)
                    {
                        // A null response item skips its command entirely, so that command keeps
                        // InProgress and gets no end time.
                        if (response.createDealResponse.DealResponseItems[index] != null)
                        {
                            item.EndDateTime = System.DateTime.Now;
                            // The status checked is the response-level Status, not a per-item one,
                            // so every paired command gets the same outcome and the same
                            // ErrorReason message.
                            if (response.createDealResponse.Status != null)
                            {
                                item.ErrorReason = response.createDealResponse.Status.message;
                                // Codes "200", "201" and "202" count as success. The command's
                                // deal then takes the DealId and Version that ARC returned at the
                                // same index.
                                if (response.createDealResponse.Status.code == "200" || response.createDealResponse.Status.code == "201" || response.createDealResponse.Status.code == "202")
                                {
                                    item.setStatus(SyncCommandStatus.Complete);
                                    item.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createDealResponse.Status.code, response.createDealResponse.Status.code, ErrorCodeDestination.ARC);
                                    item.DealItem.DealDetails.DealID = response.createDealResponse.DealResponseItems[index].DealId;
                                    item.DealItem.DealID = response.createDealResponse.DealResponseItems[index].DealId;
                                    item.DealItem.DealDetails.Version = response.createDealResponse.DealResponseItems[index].Version;
                                }
                                else
                                {
                                    // Any other status code marks the command Error, with the
                                    // status code and subcode converted into the ARC error code.
                                    item.setStatus(SyncCommandStatus.Error);
                                    item.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createDealResponse.Status.code, response.createDealResponse.Status.m_subcode, ErrorCodeDestination.ARC);
                                }
                            }
                        }
                        // index advances for every command, including skipped ones, which keeps
                        // the positional pairing aligned.
                        index++;
                    }
                }
                else
                {
                    SetCreateDealCommandsErrorOut(syncCreateDealCommands, errorcode, errorMessage);
                    return;
                }

            }
            else
            {
                // If no handler recorded a code, the fallback "IL_ARC_500_999" is used. This
                // covers a null reply, a thread abort or a non-application exception.
                if (string.IsNullOrEmpty(errorcode))
                    errorcode = "IL_ARC_500_999";

                // Commands are errored out only when the list is non-empty.
                if (syncCreateDealCommands.Count > 0)
                    SetCreateDealCommandsErrorOut(syncCreateDealCommands, errorcode, errorMessage);
            }

        }


        /// <summary>
        /// Update deal on ARC system.
        /// </summary>
        /// <param name="syncUpdateDealCommands">deal list.</param>
		public void UpdateDeal(List<SyncUpdateDealCommand> syncUpdateDealCommands)
        {
            // Runs the same batch flow as CreateDeals, using the update request and response
            // types.
            CommonUtilities.ValidateParameter("Deal", syncUpdateDealCommands);
            string errorcode = string.Empty;
            string errorMessage = string.Empty;
            string statuscode = string.Empty;
            string statusSubcode = string.Empty;
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            string strXML;
            UpdateDealResponse response = null;

            // The request properties carry the deal group id as text, and the serialized XML is
            // added to them later.
            RequestProperty requetProperty = new RequestProperty();
            requetProperty.DealGroupId = dealGroupId.ToString();
            DealUpdateRequest request = new DealUpdateRequest();
            if (syncUpdateDealCommands.Count > 0)
            {
                List<DealContent> lCDealContents = new List<DealContent>();
                foreach (SyncUpdateDealCommand syncUpdateDealCmd in syncUpdateDealCommands)
                {
                    Deal sourceDeal = syncUpdateDealCmd.DealItem;
                    // Each deal is turned into a DealContent by UpdateDealRequest(sourceDeal).
                    // Each command is marked InProgress with a start time, in list order, before
                    // the single batched call.
                    DealContent dealcontent = UpdateDealRequest(sourceDeal);
                    lCDealContents.Add(dealcontent);
                    syncUpdateDealCmd.StartDateTime = System.DateTime.Now;
                    syncUpdateDealCmd.setStatus(SyncCommandStatus.InProgress);
                }
                request.DealContent = lCDealContents.ToArray();
            }
            try
            {
                // Serialization failures are handled by the outer catch blocks like any other
                // error.
                strXML = SerializeToXml(request, typeof(DealUpdateRequest));
                requetProperty.Xml = strXML;
                try
                {
                    UpdateDealRequest clientRequest = new UpdateDealRequest(dealGroupId.ToString(), requetProperty);
                    response = m_communicator.Invoke(clientRequest) as UpdateDealResponse;
                    // A failure reply is converted into a WSBCommunicationException carrying the
                    // converted ARC code and subcode, then logged and thrown.
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException wcEx = new WSBCommunicationException(response.failureResponse.m_status.message);
                        statuscode = response.failureResponse.m_status.code;
                        statusSubcode = response.failureResponse.m_status.subcode;
                        wcEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(statuscode, statusSubcode, ErrorCodeDestination.ARC);
                        ILCException.HandleException(wcEx);
                        throw wcEx;
                    }
                }
                catch
                {
                    throw;
                }
            }
            #region Exception Handing
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.APP_EXCEP);
                // Session, permission and web service communication failures leave this method,
                // with commands still InProgress. Other application errors are recorded for the
                // error-out step.
                if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                    throw ex;
                errorcode = ex.ErrorCode;
                errorMessage = ex.Message;
            }
            catch (System.Threading.ThreadAbortException threadAbortEx)
            {
                // After a thread abort, errorcode stays empty, so the fallback code is used below.
                ILCException.HandleException(threadAbortEx);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.APP_EXCEP);
                // A non-application exception supplies only a message.
                errorMessage = ex.Message;
            }
            #endregion
            // Results are applied only when an updateDealResponse is present; otherwise every
            // command is errored out.
            if (response != null && response.updateDealResponse != null)
            {
                // Item count must equal command count, because items are matched to commands
                // purely by position.
                if (response.updateDealResponse.DealResponseItems != null && response.updateDealResponse.DealResponseItems.Length == syncUpdateDealCommands.Count)
                {
                    int index = 0;
                    foreach (SyncUpdateDealCommand item in syncUpdateDealCommands)
                    {
                        // A null item leaves its command InProgress with no end time.
                        if (response.updateDealResponse.DealResponseItems[index] != null)
                        {
                            item.EndDateTime = System.DateTime.Now;
                            if (response.updateDealResponse.Status != null)
                            {
                                item.ErrorReason = response.updateDealResponse.Status.message;
                                // On success, only DealDetails.DealID and Version are written back
                                // from the item at the same index; the Deal's top-level DealID is
                                // left as it is.
                                if (response.updateDealResponse.Status.code == "200" || response.updateDealResponse.Status.code == "201" || response.updateDealResponse.Status.code == "202")
                                {
                                    item.setStatus(SyncCommandStatus.Complete);
                                    item.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.updateDealResponse.Status.code, response.updateDealResponse.Status.code, ErrorCodeDestination.ARC);
                                    item.DealItem.DealDetails.DealID = response.updateDealResponse.DealResponseItems[index].DealId;
                                    item.DealItem.DealDetails.Version = response.updateDealResponse.DealResponseItems[index].Version;
                                }
                                else
                                {
                                    // Any status other than 200, 201 or 202 marks the command
                                    // Error.
                                    item.setStatus(SyncCommandStatus.Error);
                                    item.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.updateDealResponse.Status.code, response.updateDealResponse.Status.m_subcode, ErrorCodeDestination.ARC);
                                }
                            }
                        }
                        // The index moves on for every command so positions stay paired.
                        index++;
                    }
                }
                else
                {
                    SetUpdateDealCommandsErrorOut(syncUpdateDealCommands, errorcode, errorMessage);
                    return;
                }

            }
            else
            {
                // The fallback code applies whenever no handler recorded a specific one.
                if (string.IsNullOrEmpty(errorcode))
                    errorcode = "IL_ARC_500_999";

                // Nothing is stamped when the list is empty.
                if (syncUpdateDealCommands.Count > 0)
                    SetUpdateDealCommandsErrorOut(syncUpdateDealCommands, errorcode, errorMessage);
            }
        }

        /// <summary>
        /// Marks every create command Error and gives each the same message and error code, with
        /// its own end time. An empty list does nothing.
        /// </summary>
        private static void SetCreateDealCommandsErrorOut(List<SyncCreateDealCommand> syncCreateDealCommands, string errorcode, string message)
        {
            foreach (SyncCreateDealCommand item in syncCreateDealCommands)
            {
                item.setStatus(SyncCommandStatus.Error);
                item.EndDateTime = System.DateTime.Now;
                item.ErrorReason = message;
                item.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Same as SetCreateDealCommandsErrorOut, for update commands.
        /// </summary>
        private static void SetUpdateDealCommandsErrorOut(List<SyncUpdateDealCommand> syncUpdateDealCommands, string errorcode, string message)
        {
            foreach (SyncUpdateDealCommand item in syncUpdateDealCommands)
            {
                item.setStatus(SyncCommandStatus.Error);
                item.EndDateTime = System.DateTime.Now;
                item.ErrorReason = message;
                item.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Create Deal request on ARC system.
        /// </summary>
        /// <param name="sourceDeal">deal object.</param>
        /// <returns>deal content for the ARC request.</returns>
        private DealContent CreateDealRequest(Deal sourceDeal)
        {
            // Reads DealDetails and PrimaryBorrower, so a null DealDetails throws
            // NullReferenceException on the first access. DealID and Version are not put into the
            // content.
            DealContent dealContent = new DealContent();
            dealContent.DealName = sourceDeal.DealDetails.DealName;
            // The boolean is written back as "T" or "F", the reverse of the text-to-flag mapping
            // used when reading ARC deals.
            dealContent.IsJbr = (!sourceDeal.DealDetails.IsJbr) ? "F" : "T";
            dealContent.DealTeamRegion = sourceDeal.DealDetails.DealTeamRegion;
            dealContent.Stage = sourceDeal.DealDetails.Stage;
            dealContent.Status = sourceDeal.DealDetails.Status;
            dealContent.ClientRelationshipRank = sourceDeal.DealDetails.ClientRelationshipRank;
            dealContent.Commitment = sourceDeal.DealDetails.Commitment;
            dealContent.Currency = sourceDeal.DealDetails.Currency;
            dealContent.CusIp = sourceDeal.DealDetails.CusIp;
            dealContent.Sector = sourceDeal.DealDetails.Sector;
            dealContent.SyndicationType = sourceDeal.DealDetails.SyndicationType;
            // Dates are sent only when set on the deal; otherwise the content's date stays null.
            if (sourceDeal.DealDetails.ProposedCloseDate != null)
            {
                dealContent.ProposedCloseDate = new DealDate();
                dealContent.ProposedCloseDate.MilliSeconds = sourceDeal.DealDetails.ProposedCloseDate.MilliSeconds;
            }
            if (sourceDeal.DealDetails.EffectiveDate != null)
            {
                dealContent.EffectiveDate = new DealDate();
                dealContent.EffectiveDate.MilliSeconds = sourceDeal.DealDetails.EffectiveDate.MilliSeconds;
            }
            dealContent.LendingType = sourceDeal.DealDetails.LendingType;
            // An owner object is created only when DealOwner exists, and it carries just the DMS
            // user id.
            if (sourceDeal.DealDetails.DealOwner != null)
            {
                dealContent.DealOwner = new DealOwner();
                dealContent.DealOwner.DMSUserId = sourceDeal.DealDetails.DealOwner.DMSUserId;
            }


            dealContent.BorrowerRegion = sourceDeal.DealDetails.BorrowerRegion;
            dealContent.ExternalId = sourceDeal.DealDetails.ExternalId;

            // The borrower id comes from the PrimaryBorrower's CRM organization details, not from
            // DealDetails.PrimaryBorrowerId. CrmOrganizationDetails must therefore be set whenever
            // PrimaryBorrower is.
            if (sourceDeal.PrimaryBorrower != null)
            {
                dealContent.PrimaryBorrowerId = sourceDeal.PrimaryBorrower.CrmOrganizationDetails.OrganizationId;
            }
            // The internal arranger is copied only when present, including its OrganizationId and
            // ArrangerId.
            if (sourceDeal.DealDetails.InternalArranger != null)
            {
                dealContent.Internalarranger = new DealInternalArranger();
                dealContent.Internalarranger.OrganizationId = sourceDeal.DealDetails.InternalArranger.OrganizationId;
                dealContent.Internalarranger.UnderwrittenValue = sourceDeal.DealDetails.InternalArranger.UnderwrittenValue;
                dealContent.Internalarranger.Titles = sourceDeal.DealDetails.InternalArranger.Titles;
                dealContent.Internalarranger.ArrangerId = sourceDeal.DealDetails.InternalArranger.ArrangerId;
            }
            if (sourceDeal.DealDetails.ArrangerList != null && sourceDeal.DealDetails.ArrangerList.Length > 0)
            {
                List<DealArranger> arrangers = new List<DealArranger>();
                foreach (DMSDealArranger item in sourceDeal.DealDetails.ArrangerList)
                {
                    DealArranger arranger = new DealArranger();
                    // Each arranger is resolved by OrganizationName through GetCrmOrganization,
                    // and the organization id and name sent come from that lookup. Arrangers whose
                    // lookup returns null are dropped: three arrangers with one unresolved name
                    // give two entries, and if none resolve, an empty array is sent.
                    ICrmOrganization org = GetCrmOrganization(item.OrganizationName);
                    if (org != null)
                    {
                        arranger.OrganizationId = org.CrmOrganizationDetails.OrganizationId;
                        arranger.OrganizationName = org.CrmOrganizationDetails.CrmOrganizationName;
                        arranger.UnderwrittenValue = item.UnderwrittenValue;
                        arranger.Titles = item.Titles;
                        arranger.JbrPermissionType = item.JbrPermissionType;
                        arrangers.Add(arranger);
                    }
                    
                }
                dealContent.ArrangerList = arrangers.ToArray();
            }
            // Fees are copied in order, including FeeType. A null or empty fee array leaves
            // FeeDetails unset.
            if (sourceDeal.DealDetails.FeeDetails != null && sourceDeal.DealDetails.FeeDetails.Length > 0)
            {
                List<Fee> lstFees = new List<Fee>();
                foreach (DMSFee fee in sourceDeal.DealDetails.FeeDetails)
                {
                    Fee feeRequest = new Fee();
                    feeRequest.AssociatedFeeAmount = fee.AssociatedFeeAmount;
                    feeRequest.FeeType = fee.FeeType;
                    feeRequest.FeeAmount = fee.FeeAmount;
                    feeRequest.FeeId = fee.FeeId;
                    feeRequest.FeeFrequency = fee.FeeFrequency;
                    feeRequest.PlCode = fee.PlCode;
                    lstFees.Add(feeRequest);
                }
                dealContent.FeeDetails = lstFees.ToArray();
            }
            return dealContent;
        }

        #endregion
    }
}
