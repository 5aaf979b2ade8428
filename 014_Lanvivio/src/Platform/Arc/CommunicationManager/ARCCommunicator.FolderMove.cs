/*
 * Translates between the sync layer's commands and workspace objects and the ARC service's request
 * and response types for three jobs: reading vote commitments, moving folders, and fetching
 * documents or folders with retries. Single requests go through m_communicator.Invoke and share
 * the requestPro field, which is created on demand and then stamped with the workspace id (and,
 * for moves, the request XML) before each call, so what one call sets stays visible to the next.
 * Folder moves go either in one batch through workspaceAggregator, when the configuration value
 * looked up by AGGREGATORENABLED is "T", or one by one through the private moveFolder overload.
 * Both routes write status, progress and error fields back onto each SyncMoveFolderCommand and
 * then turn every collected response into a ServerReport. The two CGL helpers resend a request up
 * to four times, with a growing pause, while the reply is missing or carries a failure.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Lanvivio.Common;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator;
using Communicator.CommunicationImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.ILCCoreEventLogs;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.Arc.Utilities;
using Lanvivio.Common.Utilities.ConfigurationManager;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Framework.Service.Responses;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using System.Dynamic;
using System.Xml;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.CustomFields.CustomField;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Relationship;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Common.Constants;
using Lanvivio.Common.ConfigParams;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Methods
        //IL Specific methods


        /// <summary>
        /// Gets membe's vote commitments(extended/to be extended) for a specific workspace.
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public List<Lanvivio.Platform.ObjectImpl.AmendmentVoting.VoteCommitment> GetVoteCommitments(
            AbstractWorkspace workspace, string processName)
        {

            // The parameter is checked before any shared state is touched.
            CommonUtilities.ValidateParameter("GetVoteCommitments", workspace);
            List<Lanvivio.Platform.ObjectImpl.AmendmentVoting.VoteCommitment> voteCommitments = new List<Lanvivio.Platform.ObjectImpl.AmendmentVoting.VoteCommitment>();
            // requestPro is created lazily and then reused by later calls on this communicator, so
            // the workspace id written next replaces whatever an earlier call left in it.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // long.Parse throws if getWorkSpaceID returns non-numeric text, before any request is
            // sent.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetVoteCommitmentRequest getVoteCommitmentReq = new GetVoteCommitmentRequest();
            getVoteCommitmentReq.getVoteCommitmentRequest(requestPro, processName);
            // The as-cast yields null when the reply is not a GetVoteCommitmentResponse; that
            // case, like a success reply without a VoteCommitments list, falls through both
            // branches below and returns an empty list.
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetVoteCommitmentResponse serviceResponse = m_communicator.Invoke(getVoteCommitmentReq) as GetVoteCommitmentResponse;

            // Filled only on the failure branch, where they feed the WSB error-code conversion.
            string errCode = string.Empty;
            string errSubCode = string.Empty;
            if (serviceResponse != null && serviceResponse.m_getVoteCommitmentResponse != null && serviceResponse.m_getVoteCommitmentResponse.VoteCommitments != null)
            {

                // One VoteCommitment is produced per item that has a WorkspaceGroup; items without
                // one are skipped, because the group supplies both the customer id and the group
                // name of every tranche.
                foreach (VoteCommitmentItem item in serviceResponse.m_getVoteCommitmentResponse.VoteCommitments)
                {
                    if (item.WorkspaceGroup != null)
                    {
                        Lanvivio.Platform.ObjectImpl.AmendmentVoting.VoteCommitment voteCommitment = new Lanvivio.Platform.ObjectImpl.AmendmentVoting.VoteCommitment();
                        voteCommitment.TrancheGroupList = new List<Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup>();
                        // Each tranche becomes one TrancheGroup; numeric fields that arrive as
                        // empty text become null rather than 0, so an absent value stays
                        // distinguishable from a real zero.
                        foreach (TrancheItem data in item.Tranche)
                        {
                            Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup trancheGroup = new Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup();
                            trancheGroup.TrancheName = data.TrancheName;
                            trancheGroup.TrancheID = data.TrancheID;
                            // Enum.IsDefined with a string matches member names exactly, while
                            // Enum.Parse is told to ignore case; a status that differs only in
                            // case, or is unknown, is not parsed and leaves TrancheStatus at its
                            // default.
                            if (Enum.IsDefined(typeof(Lanvivio.Common.TrancheStatusType), data.TrancheStatus))
                            {
                                trancheGroup.TrancheStatus = (Lanvivio.Common.TrancheStatusType)Enum.Parse(typeof(Lanvivio.Common.TrancheStatusType), data.TrancheStatus, true);
                            }

                            // Agreement, election option and the three commitment amounts are set
                            // only when TrancheCommitment is present; otherwise they keep the
                            // group's defaults.
                            if (data.TrancheCommitment != null)
                            {

                                // Agreement "T" maps to true, any other non-empty text to false,
                                // and null or empty to null.
                                if (!string.IsNullOrEmpty(data.TrancheCommitment.Agreement))
                                    trancheGroup.Agree = data.TrancheCommitment.Agreement == "T" ? true : false;
                                else
                                    trancheGroup.Agree = null;

                                // The option is trimmed only when non-empty, so null reaches the
                                // null case and "" reaches default; both, and any unrecognised
                                // text, give a null ElectionOption, while " Extend All " trims to
                                // "Extend All" and maps to ExtendAll.
                                switch (string.IsNullOrEmpty(data.TrancheCommitment.Option) == false ? data.TrancheCommitment.Option.Trim() : data.TrancheCommitment.Option)
                                {
                                    case "Extend Partial":
                                        trancheGroup.ElectionOption = Lanvivio.Common.ElectionOptions.ExtendPartial;
                                        break;
                                    case "Extend All":
                                        trancheGroup.ElectionOption = Lanvivio.Common.ElectionOptions.ExtendAll;
                                        break;
                                    case "Extend None":
                                        trancheGroup.ElectionOption = Lanvivio.Common.ElectionOptions.ExtendNone;
                                        break;
                                    case null:
                                        trancheGroup.ElectionOption = null;
                                        break;
                                    default:
                                        trancheGroup.ElectionOption = null;
                                        break;
                                }

                                // The commitment amounts are copied as given, with no parsing.
                                trancheGroup.TrancheCommitmentAmt = data.TrancheCommitment.CurrentCommitment;
                                trancheGroup.ProposedCommitmentAmt = data.TrancheCommitment.DesiredCommitment;
                                trancheGroup.ConvertedCommitmentAmt = data.TrancheCommitment.ConvertedCommitment;
                            }
                            if (string.IsNullOrEmpty(data.TotalTrancheCommitment))
                                trancheGroup.TotalCommitmentAmt = null;
                            else
                                trancheGroup.TotalCommitmentAmt = Convert.ToDouble(data.TotalTrancheCommitment);

                            // Same null-or-parse rule as the total commitment, applied to the
                            // voting percentage.
                            if (string.IsNullOrEmpty(data.LenderVotingPct))
                                trancheGroup.VotingPercentage = null;
                            else
                                trancheGroup.VotingPercentage = Convert.ToDouble(data.LenderVotingPct);

                            //EPD#11765 - Currency conversion
                            if (string.IsNullOrEmpty(data.CurrencyConversionPct))
                                trancheGroup.CurrencyConversionPercent = null;
                            else
                                trancheGroup.CurrencyConversionPercent = Convert.ToDouble(data.CurrencyConversionPct);

                            trancheGroup.Currency = data.Currency;
               
                            
                            //This consent indicator is at lender level and will apply for all tranches the lender has access to.
                            trancheGroup.Consent = !string.IsNullOrEmpty(item.ConsentIndication) ? (item.ConsentIndication == "T" ? "Yes" : "No") : string.Empty;

                            //Submission date conversion
                            if (item.SubmissionDate != null)
                            {
                                // Converted only when a submission date element is present;
                                // otherwise the property keeps its default.
                                trancheGroup.SubmissionDate = item.SubmissionDate.GetAsDateTime();
                            }

                            #region GROUP NAME CHANGES
                            // The group name comes from the parent item, so every tranche of one
                            // vote commitment carries the same name.
                            trancheGroup.GroupName = item.WorkspaceGroup.GroupName;
                            #endregion
                            // Each group goes through online() and then register() with the
                            // workspace id before it joins the list.
                            trancheGroup.online();
                            trancheGroup.register(workspace.Id.WorkspaceId);
                            voteCommitment.TrancheGroupList.Add(trancheGroup);

                        }//ForEach Tranche
                        // Vote-level fields are set after the tranche loop: VoteID, name and deal
                        // currency come from the item, the customer id from its WorkspaceGroup.
                        voteCommitment.VoteID = item.AvId;
                        voteCommitment.VoteName = item.VoteName;
                        voteCommitment.CustomerId = item.WorkspaceGroup.CustomerId;
                        voteCommitment.DealCurrency = item.DealCurrency;

                        voteCommitments.Add(voteCommitment);
                    }
                }//ForEach votecommitement
            }
            else if (serviceResponse != null && serviceResponse.failureResponse != null)
            {
                // A failure reply becomes a WSBCommunicationException whose ErrorCode is derived
                // from the status code and subcode; it is logged through ILCException and thrown,
                // so the caller gets no partial list.
                WSBCommunicationException exp = new WSBCommunicationException(serviceResponse.failureResponse.m_status.message);
                errCode = serviceResponse.failureResponse.m_status.code;
                errSubCode = serviceResponse.failureResponse.m_status.subcode;
                exp.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errCode, errSubCode, ErrorCodeDestination.Forum);
                ILCException.HandleException(exp);
                throw exp;
            }

            return voteCommitments;
        }

        #endregion Methods
        /// <summary>
        /// Stores the supplied RequestProperty in the shared requestPro field and delegates to the
        /// other createFolder overload; the field keeps this object, so later calls that reuse
        /// requestPro see it too.
        /// </summary>
        public List<ServerReport> createFolder(List<SyncCreateFolderCommand> syncFolderCmds, RequestProperty requestP, bool forceImmediateAlert)
        {
            requestPro = requestP;
            return createFolder(syncFolderCmds, forceImmediateAlert);
        }
        /// <summary>
        /// Move Folder main method
        /// </summary>
        /// <param name="syncFolderCmds"></param>
        /// <returns></returns>
        public List<ServerReport> moveFolder(List<SyncMoveFolderCommand> syncFolderCmds)
        {
            // Processes a batch of folder-move commands, updating each command in place, and
            // returns one ServerReport per collected response.
            logInfo("Communication Move Folder - Start - Time -> ");
            List<ServerReport> serverReportList = new List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("Update folder Method", syncFolderCmds);
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                // code, subCode, errCode and errMessage are declared once for the whole batch and
                // are not reset between commands, so a value set for one command stays when a
                // later command sets none.
                string code = string.Empty;
                string subCode = string.Empty;
                string errCode = string.Empty;
                string errMessage = string.Empty;
                ARCResponse serviceResponse = null;
                MoveContentResponse response = null;
                // aggResponse holds the extracted batch replies in the aggregator path, or one
                // reply (possibly null) per command in the one-by-one path; the report loop at the
                // end walks it.
                List<ARCResponse> aggResponse = new List<ARCResponse>();


                // With the aggregator on, all commands go in one batched call and the i-th reply
                // is matched to the i-th command, so the batch reply must keep the commands' order
                // and length.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    // The SyncMoveFolderCommand items are copied into a List<SyncCommand> because
                    // workspaceAggregator takes the base type.
                    List<SyncCommand> Commands = new List<SyncCommand>();
                    if (syncFolderCmds.Count > 0)
                    {
                        foreach (SyncMoveFolderCommand s in syncFolderCmds)
                        {
                            Commands.Add(s);
                        }
                    }
                    if (Commands.Count > 0)
                    {
                        // Only the first ServerReport's AggResponse is read, and ExtractResponse
                        // turns it into the list of ARC replies; with no commands this call is
                        // skipped and the loop below runs zero times.
                        List<ServerReport> serverResponses = workspaceAggregator(Commands);

                        aggResponse = ExtractResponse(serverResponses[0].AggResponse);

                    }
                    for (int i = 0; i <= aggResponse.Count - 1; i++)
                    {
                        serviceResponse = aggResponse[i];

                        response = aggResponse[i] as MoveContentResponse;
                        // A reply that is not a MoveContentResponse, or has no moved-content
                        // section, marks the command Failed; the message and codes come from the
                        // failure status when present, otherwise from the resource text with code
                        // "400" and subcode "GEN_0000".
                        if (response == null || response.m_movedContentResponse == null)
                        {
                            if (serviceResponse != null && serviceResponse.failureResponse != null && serviceResponse.failureResponse.m_status != null)
                            {
                                errMessage = serviceResponse.failureResponse.m_status.message;
                                code = serviceResponse.failureResponse.m_status.code;
                                subCode = serviceResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // Because errMessage keeps its value across commands, the resource
                                // text is used only while it is still empty.
                                if (errMessage == string.Empty)
                                {
                                    errMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                code = "400";
                                subCode = "GEN_0000";
                            }
                            // Progress is set to 100 on failure as well as on success, so the
                            // command reads as finished either way.
                            syncFolderCmds[i].setStatus(SyncCommandStatus.Failed);
                            syncFolderCmds[i].Progress = 100;
                            syncFolderCmds[i].ErrorReason = errMessage;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.Forum);
                        }
                        else
                        {
                            // On a moved-content reply, code and subCode both take the status
                            // code, and that string is parsed as an int to classify the result;
                            // non-numeric text makes int.Parse throw, which the outer catch wraps
                            // in WSBCommunicationException.
                            if (response.m_movedContentResponse != null && response.m_movedContentResponse.m_status != null)
                            {
                                subCode = response.m_movedContentResponse.m_status.code;
                                code = response.m_movedContentResponse.m_status.code;
                                errMessage = response.m_movedContentResponse.m_status.message;

                                // Only an Ok classification completes the command and records the
                                // new index and name from the first moved-content entry; any other
                                // status marks it Failed but still reaches the fields set below.
                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(subCode)) == ResponseStatusOptions.Ok)
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.Completed);
                                    syncFolderCmds[i].Progress = 100;
                                    syncFolderCmds[i].NewItemIndex = response.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                                    syncFolderCmds[i].NewItemName = response.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                                }
                                else
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.Failed);
                                    syncFolderCmds[i].Progress = 100;
                                }
                            }
                            // Error reason, WSB code and the old index and name are recorded
                            // whatever the status was, the old values being read from the
                            // command's folder.
                            syncFolderCmds[i].ErrorReason = errMessage;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.Forum);
                            syncFolderCmds[i].OldItemIndex = syncFolderCmds[i].Folder.Indexer.Index;
                            syncFolderCmds[i].OldItemName = syncFolderCmds[i].Folder.Name;
                        }
                        // EndDateTime is stamped for every command in the batch path;
                        // StartDateTime is set only in the one-by-one path.
                        syncFolderCmds[i].EndDateTime = DateTime.Now;
                    }

                }
                else
                {
                    // Without the aggregator, each command is sent on its own with its own start
                    // time, InProgress status and try/catch, so one failed move does not stop the
                    // rest unless the error is a session expiry or a web-service communication
                    // failure.
                    foreach (SyncMoveFolderCommand s in syncFolderCmds)
                    {

                        s.StartDateTime = DateTime.Now;

                        s.setStatus(SyncCommandStatus.InProgress);
                        AbstractFolder absfolder = (AbstractFolder)s.Folder;
                        // serviceResponse is cleared first, so a reply left by the previous
                        // command is not read for this one when the call throws.
                        serviceResponse = null;
                        try
                        {
                            serviceResponse = moveFolder(absfolder);
                            response = serviceResponse as MoveContentResponse;

                        }
                        catch (ILCBaseApplicationException exp)
                        {
                            // Application errors are logged; session-expired and web-service
                            // communication errors are rethrown to the outer catch, which passes
                            // them on and abandons the remaining commands, while other application
                            // errors keep their ErrorCode for later use.
                            ILCException.HandleException(exp, LogMessageType.EXCEPTION);

                            if (exp is SessionExpiredException || exp is WebServiceCommunicationException)
                            {
                                throw exp;
                            }

                            errCode = exp.ErrorCode;

                            errMessage = exp.Message;
                            response = null;
                        }
                        catch (System.Threading.ThreadAbortException tex)
                        {
                            // On the .NET Framework a ThreadAbortException is raised again at the
                            // end of this catch block, so after logging it still leaves the loop
                            // and reaches the outer handler.
                            ILCException.HandleException(tex);

                        }
                        catch (Exception ex)
                        {

                            // Any other exception is logged and its message kept as the error
                            // reason; the command is then marked Failed below.
                            ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                            errMessage = ex.Message;
                            response = null;
                        }

                        if (response == null || response.m_movedContentResponse == null)
                        {
                            if (serviceResponse != null && serviceResponse.failureResponse != null && serviceResponse.failureResponse.m_status != null)
                            {
                                errMessage = serviceResponse.failureResponse.m_status.message;
                                code = serviceResponse.failureResponse.m_status.code;
                                subCode = serviceResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (errMessage == string.Empty)
                                {
                                    errMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                code = "400";
                                subCode = "GEN_0000";
                            }
                            s.setStatus(SyncCommandStatus.Failed);
                            s.Progress = 100;
                            s.ErrorReason = errMessage;
                            // An error code captured from an application exception takes
                            // precedence; otherwise the WSB code is derived from code and subCode.
                            if (String.IsNullOrEmpty(errCode))
                            {
                                s.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.Forum);
                            }
                            else
                            {
                                s.WSBErrorCode = errCode;
                            }
                            // The reply is added even when it is null, so this command still gets
                            // a report entry; a null entry becomes the generic 400 report later.
                            aggResponse.Add(serviceResponse);
                        }
                        else
                        {
                            // Same classification as the batch path: the status code is parsed as
                            // an int, and Ok completes the command with the new index and name
                            // from the first moved entry.
                            subCode = response.m_movedContentResponse.m_status.code;
                            code = response.m_movedContentResponse.m_status.code;
                            errMessage = response.m_movedContentResponse.m_status.message;

                            if (HttpStatusCodeParser.ResponseStatus(int.Parse(subCode)) == ResponseStatusOptions.Ok)
                            {
                                s.setStatus(SyncCommandStatus.Completed);
                                s.Progress = 100;
                                s.NewItemIndex = response.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                                s.NewItemName = response.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                            }
                            else
                            {
                                s.setStatus(SyncCommandStatus.Failed);
                                s.Progress = 100;
                            }
                            s.ErrorReason = errMessage;
                            s.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.Forum);
                            s.OldItemIndex = s.Folder.Indexer.Index;
                            s.OldItemName = s.Folder.Name;
                            aggResponse.Add(serviceResponse);
                        }

                        // Logged for every command, success or failure, with the code, subcode and
                        // message left by this iteration.
                        logInfo("Server Send Error Response -- Code --> " + code + " Sub Code--> " + subCode + " Error Message--> " + errMessage);
                        s.EndDateTime = DateTime.Now;
                    }
                }

                // Each response is checked in order: a full move detail fills id, type, version,
                // sort order, name, index and the raw XML; a moved-content status alone fills code
                // and message; a failure status fills all codes and goes to HandleARCError;
                // anything else, including null, gets the generic report.
                bool isError = false;

                foreach (ARCResponse res in aggResponse)
                {
                    isError = false;
                    ServerReport serverReport = new ServerReport();
                    if (res != null)
                    {
                        MoveContentResponse m_res = res as MoveContentResponse;
                        // The chain down to the first moved-content entry must be non-null for the
                        // full report; code and message are added only when the status object
                        // exists as well.
                        if (m_res != null && m_res.m_movedContentResponse != null && m_res.m_movedContentResponse.m_moveDetail != null && m_res.m_movedContentResponse.m_moveDetail.m_movedContentList != null && m_res.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0] != null)
                        {
                            if (m_res.m_movedContentResponse.m_status != null)
                            {
                                serverReport.Code = m_res.m_movedContentResponse.m_status.code;
                                serverReport.Message = m_res.m_movedContentResponse.m_status.message;
                            }
                            serverReport.SourceFolderId = m_res.m_movedContentResponse.m_moveDetail.m_sourceFolderId;
                            serverReport.Id = m_res.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Id;
                            serverReport.Type = m_res.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Type;
                            serverReport.Version = m_res.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Version;
                            serverReport.SortOrderAtSource = m_res.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].sortOrderAtSource;
                            serverReport.Name = m_res.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                            serverReport.IndexNumber = m_res.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                            serverReport.ResponseString = m_res.ResponseXML;
                        }
                        else if (m_res != null && m_res.m_movedContentResponse != null && m_res.m_movedContentResponse.m_status != null)
                        {
                            serverReport.Code = m_res.m_movedContentResponse.m_status.code;
                            serverReport.Message = m_res.m_movedContentResponse.m_status.message;
                        }
                        else if (res != null && res.failureResponse != null && res.failureResponse.m_status != null)
                        {
                            serverReport.Code = res.failureResponse.m_status.code;
                            serverReport.Message = res.failureResponse.m_status.message;
                            serverReport.ErrorCode = res.failureResponse.m_status.errorId;
                            serverReport.SubCode = res.failureResponse.m_status.subcode;
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(res.failureResponse.m_status.code, res.failureResponse.m_status.subcode, ErrorCodeDestination.Forum);
                            // HandleARCError is called only for failure replies, after their
                            // fields have been copied into the report.
                            HandleARCError(res);
                        }
                        else
                        {
                            isError = true;
                        }
                    }
                    else
                    {
                        isError = true;
                    }
                    // The generic report sets code "400", the resource message and fixed error
                    // codes, and clears the response string.
                    if (isError)
                    {
                        serverReport.Code = "400";
                        serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        serverReport.ErrorCode = "IL_ARC_GEN_0000";
                        serverReport.SubCode = "IL_ARC_GEN_0000";
                        serverReport.ResponseString = "";
                        serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    serverReportList.Add(serverReport);
                }
                logInfo("Communication Move Folder - End - Time -> ");
            }
            catch (ILCBaseApplicationException exp)
            {
                // Application exceptions, including those rethrown from the per-command loop,
                // reach the caller unchanged.
                throw exp;
            }
            catch (System.Threading.ThreadAbortException tex)
            {
                // Only logged here; the runtime raises the abort again after this block, so the
                // return below is not reached in that case.
                ILCException.HandleException(tex);
            }
            catch (Exception ex)
            {
                // Every other exception is logged and wrapped in WSBCommunicationException, with
                // the original as its inner exception.
                ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                throw new WSBCommunicationException(ex.Message, ex);
            }
            return serverReportList;

        }

        /// <summary>
        /// Builds and sends one MoveContent request for a single folder: the destination is the
        /// folder's parent, the position is its order number, and the content list holds the
        /// folder's current id and version; the XML is stored on requestPro before the request is
        /// built from it.
        /// </summary>
        ARCResponse moveFolder(AbstractFolder absfolder)
        {
            CommonUtilities.ValidateParameter("Move folder - Abstract as i/p", absfolder);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            MoveContentRequest moveRequest = new MoveContentRequest();
            MoveContent moveContentRequestModel = new MoveContent();
            // The as-cast gives null for a folder that is not an MnAFolder, and mnafolder is
            // dereferenced below, so callers must pass an MnAFolder.
            MnAFolder mnafolder = absfolder as MnAFolder;

            // Each pass over the folder details rewrites the same destination, position and id
            // list on moveContentRequestModel, so the serialized request carries the values from
            // the last element; with an empty array they are never set.
            Lanvivio.Platform.ObjectImpl.AbstractFolder[] modfolder = GetFolderDetails(mnafolder);
            for (int i = 0; i <= (modfolder.Length - 1); i++)
            {
                destination dest = new destination();
                // A null or empty ParentID is sent as the destination id "-1"; otherwise the
                // parent id is used as it is.
                if (mnafolder.ParentID == null || mnafolder.ParentID == string.Empty)
                {
                    dest.m_entityId.Id = "-1";
                }
                else
                {
                    dest.m_entityId.Id = mnafolder.ParentID;
                }
                dest.m_entityId.Type = Lanvivio.Common.Utilities.EntityType.Folder;
                moveContentRequestModel.m_destination = dest;
                moveContentRequestModel.m_position = absfolder.getOrderNumber().ToString();
                // count is fixed at 1, so the inner loop builds a one-element entity id array
                // holding this detail's CurrentID and Version.
                int count = 1;
                entityId.entityId[] eId = new entityId.entityId[count];
                for (int j = 0; j < count; j++)
                {
                    entityId.entityId ids = new entityId.entityId();
                    ids.Id = modfolder[i].CurrentID;
                    ids.Type = Lanvivio.Common.Utilities.EntityType.Folder;
                    ids.Version = modfolder[i].Version;
                    eId[j] = ids;
                }
                moveContentRequestModel.m_contentIdList.m_entityId = eId;
            }
            // long.Parse throws on a non-numeric workspace id before anything is sent.
            requestPro.WorkspaceId = long.Parse(mnafolder.Workspace.getWorkSpaceID());
            // The request model is serialized to XML, and requestPro carries that string together
            // with the workspace id into moveContentRequest; the XML is also logged.
            string moveContentRequestModelXml = SerializeToXml(moveContentRequestModel, typeof(MoveContent));
            requestPro.Xml = moveContentRequestModelXml;
            logInfo("Communication - Move Folder Request XML-> " + moveContentRequestModelXml);
            moveRequest.moveContentRequest(requestPro);

            // The raw ARCResponse is returned unchanged; the batch caller decides success from its
            // type and status.
            return m_communicator.Invoke(moveRequest);
        }
        # region CGL methods
        /// <summary>
        /// //New method introduced as per flow chart to perform  CGL calls.
        /// </summary>
        /// <param name="getDocumentRequest"></param>
        /// <returns></returns>
        private GetDocumentResponse CGLGetDocumentsImpl(GetDocumentRequest getDocumentRequest)
        {
            // When the request is null no call is made and null is returned.
            GetDocumentResponse serviceResponse = null;
            if (getDocumentRequest != null)
            {
                // At most four attempts: a null reply or one with a failureResponse triggers a
                // rebuilt request and a pause of 15000 ms times the attempt count, that is 15, 30,
                // 45 and 60 seconds, 150 s in all when every attempt fails; the last reply, failed
                // or not, is then returned.
                int retryCounter = 0;
                int maxRetryThreshold = 4; //Max 4 attempts 
                while (retryCounter < maxRetryThreshold)
                {
                    try
                    {
                        serviceResponse = m_communicator.Invoke(getDocumentRequest) as GetDocumentResponse;
                        if (serviceResponse == null || serviceResponse.failureResponse != null)
                        {
                            // The new GetDocumentRequest for the next attempt carries over only
                            // the custom-field flag, the ownership flag and the workspace id from
                            // the previous one.
                            bool returnCustomFields = getDocumentRequest.ReturnCustomFields;
                            bool returnDocumentOwnership = getDocumentRequest.ReturnDocumentOwnership;
                            int workspaceId = getDocumentRequest.WorkspaceId;
                            getDocumentRequest = new GetDocumentRequest();
                            getDocumentRequest.ReturnCustomFields = returnCustomFields;
                            getDocumentRequest.ReturnDocumentOwnership = returnDocumentOwnership;
                            getDocumentRequest.getDocuments(workspaceId);
                            retryCounter = retryCounter + 1;
                            System.Threading.Thread.Sleep(15000 * retryCounter);
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from Invoke ends the retries at once; it is logged and
                        // thrown on to the caller.
                        ILCException.HandleException(ex);
                        retryCounter = maxRetryThreshold; //Means we have disconnected the channel as the exception occured is for broken pipe
                        throw ex;
                    }
                }
            }
            return serviceResponse;
        }

        //New method introduced as per flow chart to perform CGL calls
        private GetFolderResponse CGLGetFoldersImpl(GetFolderRequest getFolderRequest)
        {
            // When the request is null no call is made and null is returned.
            GetFolderResponse getFolderResponse = null;
            if (getFolderRequest != null)
            {
                // Same schedule as CGLGetDocumentsImpl: at most four attempts, sleeping 15, 30, 45
                // and 60 seconds after each failed one, then returning the last reply.
                int retryCounter = 0;
                int maxRetryThreshold = 4; //Max 4 attempts 
                while (retryCounter < maxRetryThreshold)
                {
                    try
                    {
                        getFolderResponse = m_communicator.Invoke(getFolderRequest) as GetFolderResponse;
                        if (getFolderResponse == null || getFolderResponse.failureResponse != null)
                        {
                            // The retry request is rebuilt from the workspace id, folder id and
                            // the three string options, plus the client id read anew from
                            // ConnectionParameters on every retry.
                            int workspaceId = getFolderRequest.WorkspaceId;
                            long folderId = getFolderRequest.FolderId;
                            string includeActions = getFolderRequest.IncludeActions;
                            string provideContext = getFolderRequest.ProvideContext;
                            string httpStatus = getFolderRequest.HttpStatus;
                            getFolderRequest = new GetFolderRequest();
                            getFolderRequest.getArcMnAFolderRequest(workspaceId, folderId, includeActions, provideContext, httpStatus, Lanvivio.Common.BusinessObject.ConnectionParameters.GetClientId());
                            retryCounter = retryCounter + 1;
                            System.Threading.Thread.Sleep(15000 * retryCounter);
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception stops the retries immediately and is thrown on after
                        // logging.
                        ILCException.HandleException(ex);
                        retryCounter = maxRetryThreshold; //Means we have disconnected the channel as the exception occured is for broken pipe
                        throw ex;
                    }
                }
            }
            return getFolderResponse;
        }
        #endregion
    }
}
