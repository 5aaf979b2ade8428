/*
 * Fetches vote commitments and moves folders through the ARC communicator, turning server
 * responses into local objects, command states and ServerReports. Every request is built around
 * the shared requestPro field, which is created on demand and changed in place. The overloads that
 * take a RequestProperty replace requestPro before they delegate, so the requests that follow use
 * the caller's settings. A batch of folder moves goes either through one aggregated call or
 * through one request per folder. In the per-folder case, each folder is first looked up on the
 * server to get its current ID and version. In both cases the results are written back onto the
 * commands in order, and then one report is built for each collected response.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using HighSpeedFileTransfer;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl.AmendmentVoting;
using Lanvivio.Common;
using Lanvivio.Communicator.ARC.SerializedClass;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback

    {
        /// <summary>
        /// Flattens each returned commitment item into a VoteCommitment that holds one TrancheGroup
        /// per tranche. If the response is null, or has neither a commitment list nor a failure
        /// part, the list comes back empty. A failure part is turned into a thrown
        /// WSBCommunicationException.
        /// </summary>
        public List<VoteCommitment> GetVoteCommitments(AbstractWorkspace workspace, string processName)
        {
            CommonUtilities.ValidateParameter("GetVoteCommitments", workspace);

            List<VoteCommitment> voteCommitmentList = new List<VoteCommitment>();
            // requestPro is shared by every request this class builds, so its WorkspaceId is
            // overwritten here before this request is prepared.
            if (null == requestPro)
            {
                requestPro = new RequestProperty();
            }
            // long.Parse throws on a non-numeric workspace ID, and it does so before any request
            // is sent.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetVoteCommitmentRequest voteRequest = new GetVoteCommitmentRequest();
            
            // The request gets requestPro only after its WorkspaceId has been set for this
            // workspace.
            voteRequest.getVoteCommitmentRequest(requestPro, processName);

            GetVoteCommitmentResponse response = m_communicator.Invoke(voteRequest) as GetVoteCommitmentResponse;
            string code = string.Empty;
            string subCode = string.Empty;

            if (null != response && null != response.m_getVoteCommitmentResponse
                && null != response.m_getVoteCommitmentResponse.VoteCommitments)
            {
                

                foreach (VoteCommitmentItem item in response.m_getVoteCommitmentResponse.VoteCommitments)
                {
                    // Items without a WorkspaceGroup are dropped completely, because the group
                    // name and customer ID below are read from it.
                    if (null != item.WorkspaceGroup)
                    {

                        VoteCommitment voteCommitment = new VoteCommitment();

                        voteCommitment.TrancheGroupList = new List<TrancheGroup>();

                        foreach (TrancheItem trancheItem in item.Tranche)
                        {
                            TrancheGroup tranche = new TrancheGroup();

                            tranche.TrancheName = trancheItem.TrancheName;
                            tranche.TrancheID = trancheItem.TrancheID;

                            // IsDefined matches the string against the enum names
                            // case-sensitively, while Parse ignores case. So only an exact name is
                            // parsed; any other text, such as a lower-case variant, leaves
                            // TrancheStatus at its default.
                            if (System.Enum.IsDefined(typeof(TrancheStatusType), trancheItem.TrancheStatus))
                            {
                                tranche.TrancheStatus = (TrancheStatusType)System.Enum.Parse(typeof(TrancheStatusType), trancheItem.TrancheStatus, true);
                            }

                            if (null != trancheItem.TrancheCommitment)
                            {
                                // Agreement maps to three states. "T" gives true, any other
                                // non-empty text gives false, and null or empty gives null.
                                if (!string.IsNullOrEmpty(trancheItem.TrancheCommitment.Agreement))
                                    tranche.Agree = (trancheItem.TrancheCommitment.Agreement == "T") ? true : false;
                                else
                                    tranche.Agree = null;
                                ElectionOptions? ElectionOption = null;
                                if (trancheItem.TrancheCommitment.Option != null)
                                {
                                    // The option is trimmed and compared with exactly three
                                    // labels. Any other text, including a different letter case,
                                    // leaves ElectionOption null.
                                    switch (trancheItem.TrancheCommitment.Option.Trim())
                                    {
                                        case "Extend Partial":
                                            ElectionOption = ElectionOptions.ExtendPartial;
                                            break;
                                        case "Extend All":
                                            ElectionOption = ElectionOptions.ExtendAll;
                                            break;
                                        case "Extend None":
                                            ElectionOption = ElectionOptions.ExtendNone;
                                            break;
                                    }
                                }
                                tranche.ElectionOption = ElectionOption;
                                tranche.TrancheCommitmentAmt = trancheItem.TrancheCommitment.CurrentCommitment;
                                tranche.ProposedCommitmentAmt = trancheItem.TrancheCommitment.DesiredCommitment;
                                tranche.ConvertedCommitmentAmt = trancheItem.TrancheCommitment.ConvertedCommitment;
                            }

                            if (string.IsNullOrEmpty(trancheItem.TotalTrancheCommitment))
                            {
                                tranche.TotalCommitmentAmt = null;
                            }
                            else
                            {
                                tranche.TotalCommitmentAmt = Convert.ToDouble(trancheItem.TotalTrancheCommitment);
                            }
                            if (string.IsNullOrEmpty(trancheItem.LenderVotingPct))
                            {
                                tranche.VotingPercentage = null;
                            }
                            else
                            {
                                tranche.VotingPercentage = Convert.ToDouble(trancheItem.LenderVotingPct);
                            }
                            if (string.IsNullOrEmpty(trancheItem.CurrencyConversionPct))
                            {
                                tranche.CurrencyConversionPercent = null;
                            }
                            else
                            {
                                tranche.CurrencyConversionPercent = Convert.ToDouble(trancheItem.CurrencyConversionPct);
                            }
                            tranche.Currency = trancheItem.Currency;
                            
                            // Consent, submission date and group name come from the parent item,
                            // so all tranches of one item share them. "T" gives "Yes", any other
                            // non-empty value gives "No", and null or empty gives an empty string.
                            tranche.Consent = null != item.ConsentIndication && !string.IsNullOrEmpty(item.ConsentIndication) ? (item.ConsentIndication == "T" ? "Yes" : "No") : string.Empty;

                            if(null != item.SubmissionDate)
                            {
                                tranche.SubmissionDate = item.SubmissionDate.GetAsDateTime();
                            }
                            
                            tranche.GroupName = item.WorkspaceGroup.GroupName;

                            // Each tranche is put online and registered under the workspace's ID
                            // before it joins the commitment's list.
                            tranche.online();
                            tranche.register(workspace.Id.WorkspaceId);

                            voteCommitment.TrancheGroupList.Add(tranche);
                        }
                       
                        // Vote ID, name, customer and deal currency are set after all of the
                        // item's tranches have been mapped.
                        voteCommitment.VoteID = item.AvId;
                        voteCommitment.VoteName = item.VoteName;
                        voteCommitment.CustomerId = item.WorkspaceGroup.CustomerId;
                        voteCommitment.DealCurrency = item.DealCurrency;
                        voteCommitmentList.Add(voteCommitment);
                    }
                }
            }
            else if(null != response && null != response.failureResponse)
            {
                // Reached only when there is no commitment list. The status message becomes the
                // exception text, and code plus subcode are converted to an ARC error code. The
                // exception is then passed to HandleException and thrown.
                WSBCommunicationException ex = new WSBCommunicationException(response.failureResponse.m_status.message);
                code = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                ex.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ARC);
                ILCException.HandleException(ex);
                throw ex;
            }
            return voteCommitmentList;
        }


        /// <summary>
        /// Swaps in the caller's RequestProperty as the shared requestPro, then runs the
        /// two-argument createFolder with it.
        /// </summary>
        public List<ServerReport> createFolder(List<Lanvivio.Platform.SyncManager.SyncCreateFolderCommand> syncFolderCmds, RequestProperty requestP, bool forceImmediateAlert)
        {
            requestPro = requestP;
            return createFolder(syncFolderCmds, forceImmediateAlert);
        }

        /// <summary>
        /// Moves every folder in the batch and writes status, progress, error details and the new
        /// index and name onto each command. It returns one ServerReport per collected response, in
        /// the order collected. Application exceptions pass through unchanged; any other exception
        /// is logged and wrapped in a WSBCommunicationException.
        /// </summary>
        public List<ServerReport> moveFolder(List<SyncMoveFolderCommand> syncFolderCmds)
        {
            logInfo("Communication Move Folder - Start - Time -> ");
            List<ServerReport> reports = new List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("Update folder Method", syncFolderCmds);

                if (null == requestPro)
                {
                    requestPro = new RequestProperty();
                }

                string code = string.Empty;
                string subCode = string.Empty;
                string errorReasonmsg = string.Empty;
                string Wsberrcode = string.Empty;
                MoveContentResponse response = null;
                ARCResponse ARCResponse = null;
                List<ARCResponse> ARCResponseList = new List<ARCResponse>();
                

                // When the aggregator setting is "T", all commands go to the server in one
                // aggregated call. Any other value moves each folder with its own request.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    List<SyncCommand> aggCommands = new List<SyncCommand>();
                    if (syncFolderCmds.Count > 0)
                    {
                        foreach (SyncMoveFolderCommand command in syncFolderCmds)
                        {
                            aggCommands.Add(command);
                        }
                    }
                    if (aggCommands.Count > 0)
                    {
                        // Only the first report's AggResponse is read. ExtractResponse splits it
                        // into per-command responses, and the loop below pairs response i with
                        // command i by position.
                        List<ServerReport> responseList = workspaceAggregator(aggCommands);
                        ARCResponseList = this.ExtractResponse(responseList[0].AggResponse);
                    }

                    // If the batch is empty the aggregator is not called, ARCResponseList stays
                    // empty, and no command is updated and no report is built.
                    for (int i = 0; i <= ARCResponseList.Count - 1; i++)
                    {
                        ARCResponse = (ARCResponse)ARCResponseList[i];
                        response = ARCResponseList[i] as MoveContentResponse;
                        // A response that is not a MoveContentResponse, or that lacks the
                        // moved-content part, counts as an error. The failure status supplies
                        // message, code and subcode when it is present; otherwise code 400 with
                        // subcode GEN_0000 is used.
                        if (null == response || null == response.m_movedContentResponse)
                        {
                            if (null != ARCResponse && null != ARCResponse.failureResponse && null != ARCResponse.failureResponse.m_status)
                            {
                                errorReasonmsg = ARCResponse.failureResponse.m_status.message;
                                code = ARCResponse.failureResponse.m_status.code;
                                subCode = ARCResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (errorReasonmsg == string.Empty)
                                {
                                    errorReasonmsg = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                code = "400";
                                subCode = "GEN_0000";
                            }
                            syncFolderCmds[i].setStatus(SyncCommandStatus.Error);
                            syncFolderCmds[i].Progress = 100;
                            syncFolderCmds[i].ErrorReason = errorReasonmsg;
                            syncFolderCmds[i].WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ARC);
                        }
                        else
                        {
                            if (null != response.m_movedContentResponse && null != response.m_movedContentResponse.m_status)
                            {
                                // code and subCode both take the status code. It must be an
                                // integer: int.Parse throws on anything else, and the outer catch
                                // wraps that in a WSBCommunicationException.
                                subCode = response.m_movedContentResponse.m_status.code;
                                code = response.m_movedContentResponse.m_status.code;
                                errorReasonmsg = response.m_movedContentResponse.m_status.message;
                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(subCode)).Equals(ILHttpStatusCode.Ok))
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.Complete);
                                    syncFolderCmds[i].Progress = 100;
                                    // The new index and name come from the first moved-content
                                    // entry. A missing or empty entry list throws here and ends
                                    // the whole batch through the outer catch.
                                    syncFolderCmds[i].NewItemIndex = response.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                                    syncFolderCmds[i].NewItemName = response.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                                }
                                else
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.Error);
                                    syncFolderCmds[i].Progress = 100;
                                }
                            }
                            syncFolderCmds[i].ErrorReason = errorReasonmsg;
                            syncFolderCmds[i].WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ARC);

                            // The old index and name are read from the local folder object, not
                            // from the response.
                            syncFolderCmds[i].OldItemIndex = syncFolderCmds[i].Folder.Indexer.Index; 
                            syncFolderCmds[i].OldItemName = syncFolderCmds[i].Folder.Name; 
                        }
                        // On this path only EndDateTime is stamped; no start time or in-progress
                        // state is set.
                        syncFolderCmds[i].EndDateTime = DateTime.Now;
                    }
                }
                else
                {
                    foreach (SyncMoveFolderCommand cmd in syncFolderCmds)
                    {
                        // Each command gets its start time and in-progress state before its
                        // request is sent, so a command that fails still has both a start and an
                        // end time.
                        cmd.StartDateTime = System.DateTime.Now;
                        cmd.setStatus(SyncCommandStatus.InProgress);
                        AbstractFolder mnAfolder = cmd.Folder;
                        ARCResponse = null;
                        Wsberrcode = string.Empty;

                        try
                        {
                            // The single-folder overload looks up the folder on the server first
                            // and then sends the move request, so either call can throw.
                            ARCResponse = moveFolder(mnAfolder);
                            response = ARCResponse as MoveContentResponse;
                        }
                        catch (ILCBaseApplicationException ilcea)
                        {
                            ILCException.HandleException(ilcea, LogMessageType.Debug);
                            // Session expiry and web-service communication failures stop the whole
                            // batch. They are rethrown here and again by the outer catch, so later
                            // commands are left unprocessed and no reports are returned. Any other
                            // application error is recorded against this command, and the loop
                            // goes on.
                            if (ilcea is SessionExpiredException || ilcea is WebServiceCommunicationException)
                            {
                                throw ilcea;
                            }
                            // errorReasonmsg is declared outside the loop and is not reset per
                            // command, so a message set for one command can carry over to later
                            // ones.
                            Wsberrcode = ilcea.ErrorCode;
                            // The exception's own error code, kept in Wsberrcode, later takes the
                            // place of a converted code.
                            errorReasonmsg = ilcea.Message;
                            response = null;
                        }
                        catch (System.Threading.ThreadAbortException tae)
                        {
                            // The runtime raises a ThreadAbortException again at the end of this
                            // catch block unless the abort is reset, so the loop does not simply
                            // go on to the next command.
                            ILCException.HandleException(tae);
                        }
                        catch (Exception e)
                        {
                            ILCException.HandleException(e, LogMessageType.Debug);
                            errorReasonmsg = e.Message;
                            response = null;
                        }


                        // ARCResponse was reset to null before the call and is only assigned if
                        // moveFolder returns. So when the call threw, this branch always takes the
                        // else path: code 400, subcode GEN_0000, and the exception message as the
                        // reason.
                        if (null == response || null == response.m_movedContentResponse)
                        {
                            if (null != ARCResponse && null != ARCResponse.failureResponse && null != ARCResponse.failureResponse.m_status)
                            {
                                errorReasonmsg = ARCResponse.failureResponse.m_status.message;
                                code = ARCResponse.failureResponse.m_status.code;
                                subCode = ARCResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (errorReasonmsg == string.Empty)
                                {
                                    errorReasonmsg = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                code = "400";
                                subCode = "GEN_0000";
                            }
                            cmd.setStatus(SyncCommandStatus.Error);
                            cmd.Progress = 100;
                            cmd.ErrorReason = errorReasonmsg;
                            // A code taken from a caught application exception is used as it is;
                            // otherwise code and subcode are converted.
                            if (string.IsNullOrEmpty(Wsberrcode))
                            {
                                cmd.WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ARC);
                            }
                            else
                            {
                                cmd.WSBErrorCode = Wsberrcode;
                            }
                            // The response is added even when it is null, so the report list keeps
                            // one entry per command. A null entry becomes a generic
                            // IL_ARC_GEN_0000 report below.
                            ARCResponseList.Add(ARCResponse);
                        }
                        else
                        {
                            // Same mapping as on the aggregated path, but m_status is not checked
                            // for null here. A missing status throws NullReferenceException, which
                            // the outer catch wraps.
                            subCode = response.m_movedContentResponse.m_status.code;
                            code = response.m_movedContentResponse.m_status.code;
                            errorReasonmsg = response.m_movedContentResponse.m_status.message;
                            if (HttpStatusCodeParser.ResponseStatus(int.Parse(subCode)).Equals(ILHttpStatusCode.Ok))
                            {
                                cmd.setStatus(SyncCommandStatus.Complete);
                                cmd.Progress = 100;
                                cmd.NewItemIndex = response.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                                cmd.NewItemName = response.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                            }
                            else
                            {
                                cmd.setStatus(SyncCommandStatus.Error);
                                cmd.Progress = 100;
                            }
                            cmd.ErrorReason = errorReasonmsg;
                            cmd.WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ARC);

                            cmd.OldItemIndex = cmd.Folder.Indexer.Index;
                            cmd.OldItemName = cmd.Folder.Name;
                            ARCResponseList.Add(response);
                        }

                        // Written for every command, successful or not, with whatever code,
                        // subcode and message were assigned last.
                        logInfo("Server Send Error Response -- Code --> " + code + " Sub Code--> " + subCode + " Error Message--> " + errorReasonmsg);
                        cmd.EndDateTime = System.DateTime.Now;

                    }
                }
                // Reports follow the order of ARCResponseList, which in both paths matches the
                // order of the commands that produced responses.
                foreach (ARCResponse arc in ARCResponseList)
                {
                    bool responseError = false;
                    ServerReport report = new ServerReport();

                    if (arc != null)
                    {
                        MoveContentResponse moveContentResponse = arc as MoveContentResponse;
                        // Full detail needs a first moved-content entry. Indexing [0] throws when
                        // the array is empty or null, and the outer catch wraps that rather than
                        // falling through to the other branches.
                        if (moveContentResponse != null && moveContentResponse.m_movedContentResponse != null
                            && moveContentResponse.m_movedContentResponse.m_moveDetail != null
                            && moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList != null
                            && moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0] != null)
                        {
                            if (moveContentResponse.m_movedContentResponse.m_status != null)
                            {
                                report.Code = moveContentResponse.m_movedContentResponse.m_status.code;
                                report.Message = moveContentResponse.m_movedContentResponse.m_status.message;
                            }
                            report.SourceFolderId = moveContentResponse.m_movedContentResponse.m_moveDetail.m_sourceFolderId;
                            report.Id = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Id;
                            report.Type = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Type;
                            report.Version = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Version;
                            report.SortOrderAtSource = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].sortOrderAtSource;
                            report.Name = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                            report.IndexNumber = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                            // The raw response XML is kept only in this full-detail case.
                            report.ResponseString = moveContentResponse.ResponseXML;
                        }
                        else if (moveContentResponse != null && moveContentResponse.m_movedContentResponse != null
                            && moveContentResponse.m_movedContentResponse.m_status != null)
                        {
                            // A status without move detail gives only code and message; the error
                            // fields stay unset.
                            report.Code = moveContentResponse.m_movedContentResponse.m_status.code;
                            report.Message = moveContentResponse.m_movedContentResponse.m_status.message;
                        }
                        else if (null != arc && arc.failureResponse != null && arc.failureResponse.m_status != null)
                        {
                            // A failure status fills every error field, including a converted WSB
                            // code, and the response is also handed to HandleARCError.
                            report.Code = arc.failureResponse.m_status.code;
                            report.Message = arc.failureResponse.m_status.message;
                            report.ErrorCode = arc.failureResponse.m_status.errorId;
                            report.SubCode = arc.failureResponse.m_status.subcode;
                            report.WsbErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(arc.failureResponse.m_status.code, arc.failureResponse.m_status.subcode, ErrorCodeDestination.ARC);
                            HandleARCError(arc);
                        }
                        else
                        {
                            // A non-null response of any other shape gets the same generic error
                            // report as a null one.
                            responseError = true;
                        }
                    }
                    else
                    {
                        // A null entry comes from a per-folder call that threw or returned
                        // nothing.
                        responseError = true;
                    }
                    if (responseError)
                    {
                        // The generic report uses fixed values: code 400, the
                        // contact-administrator message, an empty response string, and
                        // IL_ARC_GEN_0000 for the error, sub and WSB codes.
                        report.Code = "400";
                        report.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                        report.ErrorCode = "IL_ARC_GEN_0000";
                        report.SubCode = "IL_ARC_GEN_0000";
                        report.ResponseString = "";
                        report.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    reports.Add(report);
                }
                logInfo("Communication Move Folder - End - Time -> ");
            }
            catch (ILCBaseApplicationException ilcbase)
            {
                // Application exceptions, including the session and communication errors rethrown
                // inside the loop, go to the caller.
                throw ilcbase;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                ILCException.HandleException(tae);
            }
            catch (Exception exp)
            {
                ILCException.HandleException(exp, LogMessageType.Debug);
                // Everything else, such as parse or index failures while mapping responses, is
                // logged at debug level. It is then rethrown as a WSBCommunicationException with
                // the original exception as the inner one.
                throw new WSBCommunicationException(exp.Message, exp);
            }

            return reports;
        }

        /// <summary>
        /// Builds and sends the MoveContent request for one folder. The destination is the local
        /// ParentID and the position is the local order number, while the entity ID and version
        /// come from the server's copy of the folder. The XML travels to the request inside the
        /// shared requestPro.
        /// </summary>
        private ARCResponse moveFolder(AbstractFolder absfolder)
        {

            CommonUtilities.ValidateParameter("Move folder - Abstract as i/p", absfolder);

            if (null == requestPro)
            {
                requestPro = new RequestProperty();
            }
            MoveContentRequest moveRequest = new MoveContentRequest();

            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.MoveContent moveContent = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.MoveContent();
            // as gives null for a folder that is not an MnAFolder. The lookup below then fails
            // with NullReferenceException, which the calling loop records as an error for that
            // command.
            MnAFolder mnAfolder = absfolder as MnAFolder;

            // The lookup returns null when the server sends no folders. NewFolders.Length then
            // throws NullReferenceException, so the calling loop marks the command as an error
            // with that message.
            AbstractFolder[] NewFolders = GetFolderDetails(mnAfolder);


            // Each pass assigns destination, position and content list afresh, so the request
            // carries the values from the last folder returned.
            for (int i = 0; i <= NewFolders.Length - 1; i++)
            {
                //The destination parent of the folder/file
                Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination destination = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination();
                // A null or empty ParentID is sent as the entity ID -1.
                if (mnAfolder.ParentID == null || mnAfolder.ParentID == string.Empty)
                {
                    destination.m_entityId.Id = @"-1";
                }
                else
                {
                    destination.m_entityId.Id = mnAfolder.ParentID;
                }
                destination.m_entityId.Type = EntityType.folder;
                moveContent.m_destination = destination;
                // The position comes from the folder passed in, not from the server's copy.
                moveContent.m_position = absfolder.getOrderNumber().ToString();

                Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId[] entityLst = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId[1];

                // Runs exactly once and fills the single-element array.
                for (int j = 0; j < 1; j++)
                {


                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId entItemId = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                    entItemId.Id = NewFolders[i].CurrentID;
                    entItemId.Type = EntityType.folder;
                    // The version comes from the server's copy, so the request names the folder as
                    // the server currently holds it.
                    entItemId.Version = NewFolders[i].Version;


                    entityLst[j] = entItemId;

                }

                moveContent.m_contentIdList.m_entityId = entityLst;
            }
            // The workspace ID is set on the shared requestPro, and long.Parse throws on a
            // non-numeric ID.
            requestPro.WorkspaceId = long.Parse(mnAfolder.Workspace.getWorkSpaceID());

            // The content is serialized and stored in requestPro.Xml before moveContentRequest
            // receives requestPro. The same XML is also logged.
            String moveReq = SerializeToXml(moveContent, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.MoveContent));
            requestPro.Xml = moveReq;

            logInfo("Communication - Move Folder Request XML-> " + moveReq);
            moveRequest.moveContentRequest(requestPro);

            return m_communicator.Invoke(moveRequest);

        }
        /// <summary>
        /// Asks the server for the folder with the given CurrentID and turns each returned folder
        /// into a new MnAFolder bound to the same workspace. Returns null when the response or its
        /// folder list is missing, and an empty array when the list is empty.
        /// </summary>
        public AbstractFolder[] GetFolderDetails(AbstractFolder absfolder)
        {
            logInfo("Get Folder Details - Start - Time -> ");
            ServerReport report = new ServerReport();

            CommonUtilities.ValidateParameter("Get Folder Entity", absfolder);

            MnAFolder mnAfolder = absfolder as MnAFolder;
            MnAFolder[] newFoldersList = null;

            Lanvivio.Platform.Arc.CommunicationManager.Request.GetFolderRequest objRequest = new Lanvivio.Platform.Arc.CommunicationManager.Request.GetFolderRequest();

            // The workspace ID is parsed as int and the folder ID as Int64; either parse throws on
            // non-numeric text.
            objRequest.getArcMnAFolderRequest(int.Parse(mnAfolder.Workspace.getWorkSpaceID()), Int64.Parse(mnAfolder.CurrentID), "F", "F", "F", ConnectionParameters.GetClientId());
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetFolderResponse objResponse = m_communicator.Invoke(objRequest) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetFolderResponse;

            if (null != objResponse && null != objResponse.m_getFolderResponse && null != objResponse.m_getFolderResponse.Folders)
            {

                newFoldersList = new MnAFolder[objResponse.m_getFolderResponse.Folders.Length];
                for (int i = 0; i <= objResponse.m_getFolderResponse.Folders.Length - 1; i++)
                {
                    MnAFolder newFolder = new MnAFolder(mnAfolder.Workspace);
                    newFolder.ILname = objResponse.m_getFolderResponse.Folders[i].Name;
                    newFolder.OriginalName = objResponse.m_getFolderResponse.Folders[i].Name;
                    newFolder.ParentID = objResponse.m_getFolderResponse.Folders[i].ParentID;
                    newFolder.CurrentID = objResponse.m_getFolderResponse.Folders[i].Id;
                    newFolder.ParentID = objResponse.m_getFolderResponse.Folders[i].ParentID;
                    newFolder.CurrentID = objResponse.m_getFolderResponse.Folders[i].Id;

                    // A null IndexNumber removes any index from the new folder. Otherwise the
                    // current index and the original index are both set to the server's value.
                    if (objResponse.m_getFolderResponse.Folders[i].IndexNumber != null)
                    {
                        newFolder.Indexer.SetIndex(objResponse.m_getFolderResponse.Folders[i].IndexNumber);
                        newFolder.Indexer.OriginalIndex = objResponse.m_getFolderResponse.Folders[i].IndexNumber;
                    }
                    else
                    {
                        newFolder.Indexer.RemoveIndex();
                    }
                    newFolder.ILorderNumber = objResponse.m_getFolderResponse.Folders[i].OrderNumber;
                    newFolder.Version = objResponse.m_getFolderResponse.Folders[i].Version;
                    // The server's millisecond string is converted to a date. When it is missing
                    // or empty, LastModifiedDate keeps its default.
                    if (null != objResponse.m_getFolderResponse.Folders[i].LastModifiedOn && !string.IsNullOrEmpty(objResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds))
                    {
                        newFolder.LastModifiedDate = ConvertJavaMiliSecondToDateTime(objResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds);
                    }

                    newFoldersList[i] = newFolder; ;
                }
            }
            logInfo("Get Folder Details - End - Time -> ");
            return newFoldersList;
        }
        /// <summary>
        /// Swaps in the caller's RequestProperty as the shared requestPro, then runs the batch move
        /// with it.
        /// </summary>
        public List<ServerReport> moveFolder(List<SyncMoveFolderCommand> syncFolderCmds, RequestProperty requestP)
        {
            requestPro = requestP;
            return moveFolder(syncFolderCmds);
        }
    }
}
