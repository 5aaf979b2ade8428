/*
 * Sends a workspace's tranche-group vote-commitment data to the ARC service and reads it back, as
 * part of the ARCCommunicator partial class. The public update method marks each sync command in
 * progress and collects their workspace user groups in order. It hands them to a private overload
 * that builds one batch request, serializes it and invokes it through m_communicator. The single
 * response, or the exception raised while getting it, is then applied to every command and turned
 * into one ServerReport per command. The get method requests the stored commitments for a
 * workspace and rebuilds TrancheGroup objects on the matching user groups, and both paths write
 * into the shared requestPro field before each call.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        ///<summary>
        ///Responsible to SyncUpdate TrancheGroup Relationship.
        ///</summary>
        ///<param name="syncTrancheGroupCmds">SyncManager object(list)</param>
        public List<ServerReport> UpdateTrancheGroupRelationship(List<SyncUpdateTrancheGroupRelationshipCommand> syncTrancheGroupCmds)
        {
            logInfo("Communication Update TrancheGroupRelationship - Start - Time -> ");
            // One report is added per command, so on a normal return the list has exactly as many
            // entries as syncTrancheGroupCmds.
            List<ServerReport> resultList = new List<ServerReport>();
            try
            {

                CommonUtilities.ValidateParameter("Update TrancheGroupRelationship Method", syncTrancheGroupCmds);


                // requestPro is an instance field used by all three methods in this file and
                // created lazily; the private overload checks it too, so either entry point can
                // run first.
                if (requestPro == null)
                    requestPro = new RequestProperty();
                Response.CreateUpdateVoteCommitmentResponse createVoteCommitmentResponse = null;
                ARCResponse createVoteCommitmentArcResponse = null;
                List<ARCResponse> arcResponses = new List<ARCResponse>();
                // For retrieving Failure Response
                string responseCode = string.Empty;
                string responseSubCode = string.Empty;
                string responseMessage = string.Empty;
                // responseErrorID is filled only from an ILCBaseApplicationException; when set, it
                // replaces the derived code as each command's WSBErrorCode below.
                string responseErrorID = string.Empty;

                // The array keeps the commands' order, so request item i belongs to command i.
                WorkspaceUserGroup[] wsuGroups = new WorkspaceUserGroup[syncTrancheGroupCmds.Count];
                int count = 0;

                foreach (SyncUpdateTrancheGroupRelationshipCommand stgc in syncTrancheGroupCmds)
                {
                    // Every command is stamped and set InProgress before the single batch call, so
                    // they share one round trip and are all finished by the same response.
                    stgc.StartDateTime = DateTime.Now;
                    stgc.setStatus(SyncCommandStatus.InProgress);
                    wsuGroups[count] = stgc.WorkspaceUserGroup;
                    count++;
                }

                try
                {
                    // The uncast ARCResponse is kept because when the service returns another
                    // response type the as-cast yields null, while the base object may still hold
                    // the server's failureResponse.
                    createVoteCommitmentArcResponse = UpdateTrancheGroupRelationship(wsuGroups);
                    createVoteCommitmentResponse = createVoteCommitmentArcResponse as CreateUpdateVoteCommitmentResponse;
                }
                catch (ILCBaseApplicationException ibe)
                {
                    ILCException.HandleException(ibe, LogMessageType.Warning);
                    // Session-expiry and web-service-communication errors leave through the outer
                    // catch, which rethrows application exceptions unchanged; any other
                    // application error is recorded and becomes per-command errors below.
                    if (ibe is SessionExpiredException || ibe is WebServiceCommunicationException)
                        throw ibe;
                    responseErrorID = ibe.ErrorCode;
                    responseMessage = ibe.Message;
                    createVoteCommitmentResponse = null;
                }
                catch (System.Threading.ThreadAbortException thex)
                {
                    // If execution continues after this handler, the commands fall into the
                    // null-response branch below unless the cast had already completed.
                    ILCException.HandleException(thex);
                }
                catch (System.Exception ex)
                {
                    // Any other exception, such as an IndexOutOfRangeException from an empty group
                    // array reaching the builder or a FormatException from a non-numeric group or
                    // workspace id, only fails the commands instead of escaping.
                    ILCException.HandleException(ex, LogMessageType.Warning);
                    responseMessage = ex.Message;
                    createVoteCommitmentResponse = null;
                }

                // Error branch: there is no usable create response, either because the call failed
                // or because the server returned a different response type, and every command gets
                // the same error.
                if (createVoteCommitmentResponse == null || createVoteCommitmentResponse.m_VoteCommitmentCreateResponse == null)
                {

                    foreach (SyncUpdateTrancheGroupRelationshipCommand stgc in syncTrancheGroupCmds)
                    {
                        // A server-sent failure status is used when present; otherwise the code
                        // falls back to 400 with subcode GEN_0000 and, if no exception message was
                        // captured, the localized contact-admin text.
                        if (createVoteCommitmentArcResponse != null && createVoteCommitmentArcResponse.failureResponse != null)
                        {
                            responseMessage = createVoteCommitmentArcResponse.failureResponse.m_status.message;
                            responseCode = createVoteCommitmentArcResponse.failureResponse.m_status.code;
                            responseSubCode = createVoteCommitmentArcResponse.failureResponse.m_status.subcode;

                        }
                        else
                        {
                            if (responseMessage == string.Empty)
                            {
                                responseMessage = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                            }
                            responseCode = "400";
                            responseSubCode = "GEN_0000";
                        }
                        stgc.setStatus(SyncCommandStatus.Error);
                        stgc.Progress = 100;
                        stgc.ErrorReason = responseMessage;
                        // An exception's error ID is used verbatim; otherwise the code is derived
                        // from code and subcode, for example 400 and GEN_0000 on the fallback
                        // path.
                        if (string.IsNullOrEmpty(responseErrorID) == true)
                        {
                            stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, responseSubCode, ErrorCodeDestination.Log);

                        }
                        else
                        {
                            stgc.WSBErrorCode = responseErrorID;
                        }
                        logInfo("Server Send Error Response -- Code --> " + responseCode + " Sub Code--> " + responseSubCode + " Error Message--> " + responseMessage);
                        // The same response object, possibly null, is added once per command so
                        // that the report loop below yields one report each.
                        arcResponses.Add(createVoteCommitmentArcResponse);
                        stgc.EndDateTime = DateTime.Now;

                    }
                }
                else
                {
                    // Success branch: the overall status is re-read at the top of each pass, which
                    // discards the fallback values a previous unmatched command wrote into these
                    // shared locals.
                    foreach (SyncUpdateTrancheGroupRelationshipCommand stgc in syncTrancheGroupCmds)
                    {
                        responseCode = createVoteCommitmentResponse.m_VoteCommitmentCreateResponse.Status.code;
                        responseMessage = createVoteCommitmentResponse.m_VoteCommitmentCreateResponse.Status.message;
                        responseSubCode = createVoteCommitmentResponse.m_VoteCommitmentCreateResponse.Status.code;
                        // Int32.Parse throws FormatException on a non-numeric code; that escapes
                        // the inner try, and the outer catch wraps it in a
                        // WSBCommunicationException.
                        if (HttpStatusCodeParser.ResponseStatus(Int32.Parse(responseCode)) == ILHttpStatusCode.Ok)
                        {
                            // With per-lender results, each command is judged by its own entry;
                            // with none, the OK overall status alone completes the command.
                            if (createVoteCommitmentResponse.m_VoteCommitmentCreateResponse.LenderVoteCommitments != null && createVoteCommitmentResponse.m_VoteCommitmentCreateResponse.LenderVoteCommitments.Length > 0)
                            {

                                // Finds this group's own result by comparing lenderId with the
                                // group's CurrentID. Array.Find returns null when no entry
                                // matches, and the command is then marked failed. Only an entry with
                                // the exact status "SUCCESS" marks the command successful.
                                lenderVoteCommitment lenderCommitment = Array.Find<lenderVoteCommitment>(createVoteCommitmentResponse.m_VoteCommitmentCreateResponse.LenderVoteCommitments, (lender) => lender.lenderId.Equals(stgc.WorkspaceUserGroup.CurrentID));
                                if (lenderCommitment != null && lenderCommitment.status == "SUCCESS")
                                {
                                    stgc.setStatus(SyncCommandStatus.Complete);
                                    stgc.Progress = 100;
                                    stgc.ErrorReason = responseMessage;
                                    stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode,responseSubCode , ErrorCodeDestination.Log);
                                }
                                else
                                {
                                    // An unmatched or non-SUCCESS lender entry gets the generic
                                    // 400 / GEN_0000 error, even though the overall status was OK.
                                    stgc.setStatus(SyncCommandStatus.Error);
                                    stgc.Progress = 100;
                                    responseMessage = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                                    responseCode = "400";
                                    responseSubCode = "GEN_0000";
                                    stgc.ErrorReason = responseMessage;
                                    stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, responseSubCode, ErrorCodeDestination.Log);
                                }
                            }
                            else
                            {
                                // Without a per-lender list, the command completes and the
                                // server's message is kept as ErrorReason.
                                stgc.setStatus(SyncCommandStatus.Complete);
                                stgc.Progress = 100;
                                stgc.ErrorReason = responseMessage;
                                stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, responseSubCode, ErrorCodeDestination.Log);
                            }
                        }
                        else
                        {
                            // A non-OK overall status fails every command with the server's own
                            // message and code.
                            stgc.setStatus(SyncCommandStatus.Error);
                            stgc.Progress = 100;
                            stgc.ErrorReason = responseMessage;
                             stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, responseSubCode, ErrorCodeDestination.Log);
                        }
                        logInfo("Server Error Response -- Code --> " + responseCode + " Sub Code--> " + responseSubCode + " Error Message--> " + responseMessage);

                        // The ServerReport built later reflects only the overall status, so a
                        // command marked Error for a missing lender entry still gets a report
                        // carrying the OK code.
                        arcResponses.Add(createVoteCommitmentResponse);
                        stgc.EndDateTime = DateTime.Now;
                    }

                }
                // Every entry in arcResponses is the same object, so each pass of this loop takes
                // the same path and all reports come out identical.
                bool isFailure = false;
                /** Get Response from Service for CreateUpdateVoteCommitment
              * */
                foreach (ARCResponse arcResponse in arcResponses)
                {
                    ServerReport serverReport = new ServerReport();
                    if (arcResponse != null)
                    {
                        // A full create response gives the report the overall status, the raw
                        // response XML and a WSB code derived from code and m_subcode.
                        CreateUpdateVoteCommitmentResponse response = arcResponse as CreateUpdateVoteCommitmentResponse;
                        if (response != null && response.m_VoteCommitmentCreateResponse != null)
                        {
                            serverReport.ResponseString = response.ResponseXML;
                            serverReport.Code = response.m_VoteCommitmentCreateResponse.Status.code;
                            serverReport.Message = response.m_VoteCommitmentCreateResponse.Status.message;
                            serverReport.SubCode = response.m_VoteCommitmentCreateResponse.Status.m_subcode;
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.m_VoteCommitmentCreateResponse.Status.code, response.m_VoteCommitmentCreateResponse.Status.m_subcode, ErrorCodeDestination.Log);
                        }
                        else
                        {
                            // Without a create body, the failure status is read from
                            // createVoteCommitmentArcResponse, which is the same object as
                            // arcResponse, and arcResponse is then passed to HandleARCError.
                            if (arcResponse != null && createVoteCommitmentArcResponse.failureResponse != null)
                            {
                                serverReport.Code = createVoteCommitmentArcResponse.failureResponse.m_status.code;
                                serverReport.Message = createVoteCommitmentArcResponse.failureResponse.m_status.message;
                                serverReport.ErrorCode = createVoteCommitmentArcResponse.failureResponse.m_status.errorId;
                                serverReport.SubCode = createVoteCommitmentArcResponse.failureResponse.m_status.subcode;
                                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(createVoteCommitmentArcResponse.failureResponse.m_status.code, createVoteCommitmentArcResponse.failureResponse.m_status.subcode, ErrorCodeDestination.Log);
                                HandleARCError(arcResponse);
                            }
                            else
                            {
                                // A response with neither a create body nor a failure status falls
                                // through to the generic report.
                                isFailure = true;
                            }
                        }

                    }
                    else
                    {
                        // A null entry comes from the exception path, where the call never
                        // returned a response.
                        isFailure = true;
                    }
                    // The generic report uses code 400, the contact-admin message, IL_ARC_GEN_0000
                    // as error, sub and WSB code, and an empty response string.
                    if (isFailure)
                    {
                        serverReport.Code = "400";
                        serverReport.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                        serverReport.ErrorCode = "IL_ARC_GEN_0000";
                        serverReport.SubCode = "IL_ARC_GEN_0000";
                        serverReport.ResponseString = "";
                        serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    resultList.Add(serverReport);
                }

                logInfo("Communication Update TranchGroup Relationship - End - Time -> ");
            }
            catch (ILCBaseApplicationException ibaex)
            {
                // Application exceptions, including the session and communication errors rethrown
                // above, leave without wrapping.
                throw ibaex;
            }
            catch (System.Threading.ThreadAbortException thex)
            {
                // If execution continues past this handler, the partly filled resultList is
                // returned.
                ILCException.HandleException(thex);
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Warning);
                // Everything else, such as a non-numeric status code, is logged as a warning and
                // wrapped as WSBCommunicationException.
                throw new WSBCommunicationException(ex.Message, ex);
            }
            return resultList;




        }
        ///<summary>
        ///Responsible to Update TrancheGroup Relationship.
        /// Process starts from here
        ///</summary>
        ///<param name="wsuGroups">SyncManager object(list)</param>
        private ARCResponse UpdateTrancheGroupRelationship(WorkspaceUserGroup[] wsuGroups)
        {
            // Builds one VoteCommitmentItem per group in the groups' order, serializes them into
            // requestPro.Xml and sends the request; the caller matches results back by group id.
            CommonUtilities.ValidateParameter("Update TrancheGroupRelationship Method", wsuGroups);
            if (requestPro == null)
                requestPro = new RequestProperty();
            CreateUpdateVoteCommitmentRequest updateTrancheGroupsRequest = new CreateUpdateVoteCommitmentRequest();
            VoteCommitmentCreateUpdateRequest voteCommitmentCreateUpdateRequest = new VoteCommitmentCreateUpdateRequest();
            // Indexed by count, which advances for every group, so a group without tranches leaves
            // a null slot and later items keep their positions.
            VoteCommitmentItem[] voteCommitmenItems = new VoteCommitmentItem[wsuGroups.Length];
            int count = 0;
            foreach (WorkspaceUserGroup workspaceUserGroup in wsuGroups)
            {
                Common.BusinessObject.Interface.AmendmentVoting.ITrancheGroup[] tranches = workspaceUserGroup.GetTranches();
                // A group with a null or empty tranche list contributes only that null slot.
                if (tranches != null && tranches.Length > 0)
                {

                    voteCommitmenItems[count] = new VoteCommitmentItem();
                    // The interface array is cast through object to the concrete TrancheGroup
                    // array; by array covariance this throws InvalidCastException unless the
                    // runtime array is of that type or a subtype.
                    Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup[] tranchesArr = (Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup[])((object)tranches);
                    voteCommitmenItems[count].Tranche = new TrancheItem[tranchesArr.Length];
                    int tranchescnt = 0;

                    foreach (Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup tranche in tranchesArr)
                    {
                        voteCommitmenItems[count].Tranche[tranchescnt] = new TrancheItem();
                        voteCommitmenItems[count].Tranche[tranchescnt].TrancheID = tranche.TrancheID;
                        voteCommitmenItems[count].Tranche[tranchescnt].TrancheName = tranche.TrancheName;
                        voteCommitmenItems[count].Tranche[tranchescnt].TrancheStatus = tranche.TrancheStatus.ToString();
                        // Optional numbers are sent as text, with an empty string when missing;
                        // ToString uses the current culture, so 1500.5 becomes "1500.5" or
                        // "1500,5" depending on the culture.
                        if (tranche.TotalCommitmentAmt.HasValue)
                            voteCommitmenItems[count].Tranche[tranchescnt].TotalTrancheCommitment = tranche.TotalCommitmentAmt.ToString();
                        else
                            voteCommitmenItems[count].Tranche[tranchescnt].TotalTrancheCommitment = "";
                        voteCommitmenItems[count].Tranche[tranchescnt].Currency = tranche.Currency;
                        if (tranche.CurrencyConversionPercent.HasValue)
                            voteCommitmenItems[count].Tranche[tranchescnt].CurrencyConversionPct = tranche.CurrencyConversionPercent.ToString();
                        else
                            voteCommitmenItems[count].Tranche[tranchescnt].CurrencyConversionPct = "";
                        if (tranche.VotingPercentage.HasValue)
                            voteCommitmenItems[count].Tranche[tranchescnt].LenderVotingPct = tranche.VotingPercentage.ToString();
                        else
                            voteCommitmenItems[count].Tranche[tranchescnt].LenderVotingPct = "";

                        // The commitment block is left out only when all six values are absent; if
                        // any one is set, for example only VotingPercentage, a block is sent whose
                        // three amounts may all be null.
                        if (!tranche.ConvertedCommitmentAmt.HasValue && tranche.Currency == null && !tranche.CurrencyConversionPercent.HasValue && !tranche.ProposedCommitmentAmt.HasValue && !tranche.TrancheCommitmentAmt.HasValue && !tranche.VotingPercentage.HasValue)
                        {
                            voteCommitmenItems[count].Tranche[tranchescnt].TrancheCommitment = null;
                        }
                        else
                        {
                            voteCommitmenItems[count].Tranche[tranchescnt].TrancheCommitment = new TrancheCommitmentItem();
                            // The amounts stay nullable here, so missing ones pass through as null
                            // rather than as empty text.
                            voteCommitmenItems[count].Tranche[tranchescnt].TrancheCommitment.CurrentCommitment = tranche.TrancheCommitmentAmt;
                            voteCommitmenItems[count].Tranche[tranchescnt].TrancheCommitment.DesiredCommitment = tranche.ProposedCommitmentAmt;
                            voteCommitmenItems[count].Tranche[tranchescnt].TrancheCommitment.ConvertedCommitment = tranche.ConvertedCommitmentAmt;                           
                            
                        }
                        tranchescnt++;

                    }
                    // The workspace's AvId and deal currency are copied onto every item.
                    voteCommitmenItems[count].AvId = workspaceUserGroup.Workspace.AvId;
                    voteCommitmenItems[count].DealCurrency = workspaceUserGroup.Workspace.DealCurrency;
                    voteCommitmenItems[count].WorkspaceGroup = new workspaceGroup();
                    // The group id is the numeric form of CurrentID, the same value the update
                    // method later compares with each lenderId; Int64.Parse throws FormatException
                    // for a non-numeric id.
                    voteCommitmenItems[count].WorkspaceGroup.Id = Int64.Parse(workspaceUserGroup.CurrentID);
                    voteCommitmenItems[count].WorkspaceGroup.GroupName = workspaceUserGroup.GroupDetails.GroupName;
                    voteCommitmenItems[count].WorkspaceGroup.GroupType = workspaceUserGroup.GroupDetails.GroupType.ToString();
                    // A null note is sent as an empty string.
                    voteCommitmenItems[count].WorkspaceGroup.Note = workspaceUserGroup.GroupDetails.GroupNote != null ? workspaceUserGroup.GroupDetails.GroupNote : "";
                    voteCommitmenItems[count].WorkspaceGroup.FtsEnabled = workspaceUserGroup.FtsEnabled;

                }

                count++;
            }

            voteCommitmentCreateUpdateRequest.VoteCommitments = voteCommitmenItems;
            // Only the first group's workspace id is sent for the whole batch; an empty array
            // throws IndexOutOfRangeException here.
            requestPro.WorkspaceId = Int64.Parse(wsuGroups[0].Workspace.getWorkSpaceID());
            // Serializes the wrapper with its concrete type and logs the full request XML.
            string xmlString = SerializeToXml(voteCommitmentCreateUpdateRequest, typeof(Lanvivio.Communicator.ARC.Response.SerializedRequestObject.VoteCommitmentCreateUpdateRequest));
            requestPro.Xml = xmlString;
            logInfo("Communication - Update TrancheGroupRelationship Method Request XML-> " + xmlString);
            // createVoteCommitmentRequest reads the shared requestPro, so WorkspaceId and Xml must
            // be set before this call.
            updateTrancheGroupsRequest.createVoteCommitmentRequest(requestPro);
            // There is no exception handling here; failures propagate to the public method's inner
            // try.
            return m_communicator.Invoke(updateTrancheGroupsRequest);
        }


        ///<summary>
        ///Responsible to get TrancheGroup Relationship.
        /// Process starts from here
        ///</summary>
        ///<param name="workspace">workspace</param>
        ///<param name="processName">processName</param>

        public void GetTrancheGroupRelationship(AbstractWorkspace workspace, string processName)
        {

            CommonUtilities.ValidateParameter("GetTrancheGroupRelationship", workspace);

            if (requestPro == null)
                requestPro = new RequestProperty();
            // Int64.Parse throws FormatException for a non-numeric workspace id, and with no try
            // block in this method, that and any Invoke error reach the caller.
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            GetVoteCommitmentRequest voteCommitmentRequest = new GetVoteCommitmentRequest();
            // processName travels with the shared requestPro into the request.
            voteCommitmentRequest.getVoteCommitmentRequest(requestPro, processName);
            GetVoteCommitmentResponse voteCommitmentResponse = m_communicator.Invoke(voteCommitmentRequest) as GetVoteCommitmentResponse;
            string responseCode = string.Empty;
            string responseSubCode = string.Empty;
            // There are three outcomes: data present, failure status present, or neither. In the
            // last case, and also when VoteCommitments is an empty array, the method returns
            // without changing the workspace or throwing.
            if (voteCommitmentResponse != null && voteCommitmentResponse.m_getVoteCommitmentResponse != null && voteCommitmentResponse.m_getVoteCommitmentResponse.VoteCommitments != null)
            {
                if (voteCommitmentResponse.m_getVoteCommitmentResponse.VoteCommitments.Length > 0)
                {
                    foreach (VoteCommitmentItem voteCommitmentItem in voteCommitmentResponse.m_getVoteCommitmentResponse.VoteCommitments)
                    {
                        if (voteCommitmentItem.WorkspaceGroup != null)
                        {
                            // Items are matched to local groups by group name, not by id as in the
                            // update path; an item with no matching group adds no tranches but
                            // still sets AvId.
                            WorkspaceUserGroup workspaceUserGroup = workspace.GetWorkspaceUserGroupByName(voteCommitmentItem.WorkspaceGroup.GroupName);
                            if (workspaceUserGroup != null)
                            {
                                if (voteCommitmentItem.Tranche != null && voteCommitmentItem.Tranche.Length > 0)
                                {
                                    foreach (TrancheItem trancheItem in voteCommitmentItem.Tranche)
                                    {

                                        Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup tranche = new Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup();
                                        tranche.TrancheName = trancheItem.TrancheName;
                                        tranche.GroupName = workspaceUserGroup.Name;
                                        // Only text exactly matching a TrancheStatusType name is
                                        // parsed; other text leaves TrancheStatus at the new
                                        // object's default.
                                        if (Enum.IsDefined(typeof(TrancheStatusType), trancheItem.TrancheStatus))
                                            tranche.TrancheStatus = (TrancheStatusType)Enum.Parse(typeof(TrancheStatusType), trancheItem.TrancheStatus, true);
                                        // Without a commitment block, Agree, ElectionOption and
                                        // the three amounts keep the new TrancheGroup's defaults.
                                        if (trancheItem.TrancheCommitment != null)
                                        {
                                            // Agreement "T" maps to true, any other non-empty text
                                            // to false, and missing text to null.
                                            if (!String.IsNullOrEmpty(trancheItem.TrancheCommitment.Agreement))
                                                tranche.Agree = (trancheItem.TrancheCommitment.Agreement == "T" ? true : false);
                                            else
                                                tranche.Agree = null;

                                            ElectionOptions ? electionOption = null;
                                            if (trancheItem.TrancheCommitment.Option != null)
                                            {
                                                // Option text is trimmed and matched exactly, so "
                                                // Extend All " still maps to ExtendAll; unrecognized
                                                // text leaves ElectionOption null.
                                                switch (trancheItem.TrancheCommitment.Option.Trim())
                                                {
                                                    case "Extend Partial":
                                                        electionOption = ElectionOptions.ExtendPartial;
                                                        break;
                                                    case "Extend All":
                                                        electionOption = ElectionOptions.ExtendAll;
                                                        break;
                                                    case "Extend None":
                                                        electionOption = ElectionOptions.ExtendNone;
                                                        break;
                                                }
                                            }
                                            tranche.ElectionOption = electionOption;
                                            tranche.TrancheCommitmentAmt = trancheItem.TrancheCommitment.CurrentCommitment;
                                            tranche.ProposedCommitmentAmt = trancheItem.TrancheCommitment.DesiredCommitment;
                                            tranche.ConvertedCommitmentAmt = trancheItem.TrancheCommitment.ConvertedCommitment;
                                        }

                                        if (String.IsNullOrEmpty(trancheItem.TotalTrancheCommitment))
                                            tranche.TotalCommitmentAmt = null;
                                        else
                                            tranche.TotalCommitmentAmt = Convert.ToDouble(trancheItem.TotalTrancheCommitment);
                                        if (String.IsNullOrEmpty(trancheItem.LenderVotingPct))
                                            tranche.VotingPercentage = null;
                                        else
                                            tranche.VotingPercentage = Convert.ToDouble(trancheItem.LenderVotingPct);
                                        if (String.IsNullOrEmpty(trancheItem.CurrencyConversionPct))
                                            tranche.CurrencyConversionPercent = null;
                                        else
                                            tranche.CurrencyConversionPercent = Convert.ToDouble(trancheItem.CurrencyConversionPct);
                                        tranche.Currency = trancheItem.Currency;
                                        // Consent comes from the item, not the tranche: "T" gives
                                        // "Yes", any other non-empty text gives "No", and missing
                                        // text gives an empty string.
                                        tranche.Consent = !(String.IsNullOrEmpty(voteCommitmentItem.ConsentIndication)) ? voteCommitmentItem.ConsentIndication == "T" ? "Yes" : "No" : String.Empty;
                                        // SubmissionDate is set only when the item carries one.
                                        if (voteCommitmentItem.SubmissionDate != null)
                                        {
                                            tranche.SubmissionDate = voteCommitmentItem.SubmissionDate.GetAsDateTime();
                                        }
                                        // Each rebuilt tranche is brought online and registered
                                        // under the workspace id before it is added to its group.
                                        tranche.online();
                                        tranche.register(workspace.Id.WorkspaceId);
                                        workspaceUserGroup.AddTranche(tranche);
                                    }
                                }

                            }
                        }

                        // This is set once per item, so the last item's AvId is the one left on
                        // the workspace.
                        workspace.AvId = voteCommitmentItem.AvId;
                    }
                    return;
                }
            }
            else if (voteCommitmentResponse != null && voteCommitmentResponse.failureResponse != null)
            {
                // The failure status becomes a WSBCommunicationException whose ErrorCode is
                // derived from the server's code and subcode; it is passed to HandleException and
                // then thrown.
                ILCBaseApplicationException ibex = new WSBCommunicationException(voteCommitmentResponse.failureResponse.m_status.message);
                responseCode = voteCommitmentResponse.failureResponse.m_status.code;
                responseSubCode = voteCommitmentResponse.failureResponse.m_status.subcode;
                ibex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, responseSubCode, ErrorCodeDestination.Log);
                ILCException.HandleException(ibex);
                throw ibex;
            }
        }

    }

}
