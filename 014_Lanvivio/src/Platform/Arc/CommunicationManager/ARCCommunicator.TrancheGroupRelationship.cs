/*
 * Sends tranche-to-group vote commitments to the ARC service and reads them back, using the shared
 * m_communicator and the shared requestPro field. The public UpdateTrancheGroupRelationship marks
 * each sync command as running and gathers its WorkspaceUserGroup. It then calls the private
 * overload, which builds one VoteCommitmentItem per group, serializes it into requestPro.Xml and
 * invokes the service. The one response is then applied to each command's status, progress, error
 * reason and WSB error code, and one ServerReport per command is built.
 * GetTrancheGroupRelationship works the other way: it fetches the commitments for a workspace and
 * attaches new TrancheGroup objects to the groups whose names match, throwing
 * WSBCommunicationException when the server sends a failure response. Each method creates
 * requestPro on first use and overwrites its WorkspaceId on every call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl.AmendmentVoting;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Platform.ObjectImpl.Distribution;
using HighSpeedFileTransfer;
using FaspManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This class is used to call ARC web service
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region --Public Methods--

        #region Update Tranche Group Relationship Methods

        /// <summary>
        /// This method is used to update Tranche Group Relationship
        /// </summary>
        /// <param name="syncTrancheGroupCmds">Sync Tranche group commands List</param>
        /// <returns>ServerReport</returns>
        public List<ServerReport> UpdateTrancheGroupRelationship(List<SyncUpdateTrancheGroupRelationshipCommand> syncTrancheGroupCmds)
        {
            logInfo("Communication Update TrancheGroupRelationship - Start - Time -> ");

            // Gets one ServerReport per command, appended in the final loop, and is returned to
            // the caller.
            List<ServerReport> serverReports = new List<ServerReport>();

            try
            {
                CommonUtilities.ValidateParameter("Update TrancheGroupRelationship Method", syncTrancheGroupCmds);

                // requestPro is a field shared by every call in this class; whichever method runs
                // first creates it, and the private overload repeats the check because it can also
                // be reached on its own.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                // response1 keeps the raw ARCResponse and response is its cast; when the service
                // returns another ARCResponse type, response is null but response1 can still carry
                // a failureResponse read below.
                CreateUpdateVoteCommitmentResponse response = null;
                ARCResponse response1 = null;

                List<ARCResponse> arcResponseUpdateTranchegrpRelation = new List<ARCResponse>();

                // These values are filled by the catch blocks or by the response; a message set in
                // a catch carries into the failure branch, and wsberror is only set by an
                // application exception that is not rethrown.
                string statusCode = string.Empty;
                string responseCode = string.Empty;
                string message = string.Empty;
                string wsberror = string.Empty;
                // Sized to the command count, with i advancing in step, so slot i holds the group
                // of the i-th command and the request keeps the commands' order.
                WorkspaceUserGroup[] arrTrancheGrp = new WorkspaceUserGroup[syncTrancheGroupCmds.Count];
                int i = 0;

                foreach (SyncUpdateTrancheGroupRelationshipCommand cmd in syncTrancheGroupCmds)
                {
                    // Every command gets its start time and Running status before the service
                    // call, so a call that throws still leaves each command marked as started.
                    cmd.StartDateTime = DateTime.Now;
                    cmd.setStatus(SyncCommandStatus.Running);
                    arrTrancheGrp[i] = cmd.WorkspaceUserGroup;
                    i++;
                }

                // The inner try separates failures of the call itself: session-expired and
                // web-service communication exceptions go up to the caller, and any other failure
                // is turned into per-command failures below.
                try
                {
                    response1 = UpdateTrancheGroupRelationship(arrTrancheGrp);
                    response = response1 as CreateUpdateVoteCommitmentResponse;
                }
                catch (ILCBaseApplicationException ilceG)
                {
                    ILCException.HandleException(ilceG, LogMessageType.EXCEPTION);

                    // Rethrown exceptions are ILCBaseApplicationException instances, so the outer
                    // catch passes them up unchanged.
                    if (ilceG is SessionExpiredException || ilceG is WebServiceCommunicationException)
                    {
                        throw ilceG;
                    }
                    else
                    {
                        // The exception's own error code is kept in wsberror and later used as
                        // each command's WSB error code in place of a converted one.
                        wsberror = ilceG.ErrorCode;
                        message = ilceG.Message;
                        response = null;
                    }
                }
                catch (System.Threading.ThreadAbortException tex)
                {
                    ILCException.HandleException(tex);
                }
                catch (Exception ex)
                {
                    // A non-application exception keeps only its message; wsberror stays empty, so
                    // the failure branch derives the WSB code from the default 400 and GEN_0000
                    // codes.
                    ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                    message = ex.Message;
                    response = null;
                }

                // Failure branch: the call threw, returned another response type, or returned a
                // create response without its payload.
                if (response == null || response.m_VoteCommitmentCreateResponse == null)
                {
                    foreach (SyncUpdateTrancheGroupRelationshipCommand stgc in syncTrancheGroupCmds)
                    {
                        // A server failureResponse supplies the message and codes; otherwise the
                        // defaults are 400 and GEN_0000 with the contact-admin text, unless a
                        // caught exception already set the message. Example: an application
                        // exception with message "X" and code "E" leaves response1 null, so each
                        // command gets ErrorReason "X" and WSBErrorCode "E".
                        if (response1 != null && response1.failureResponse != null)
                        {
                            message = response1.failureResponse.m_status.message;
                            responseCode = response1.failureResponse.m_status.code;
                            statusCode = response1.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            if (message == string.Empty)
                            {
                                message = ILResources.GetString("SyncRpt_ContactAdmin");
                            }
                            responseCode = "400";
                            statusCode = "GEN_0000";
                        }
                        stgc.setStatus(SyncCommandStatus.Failed);
                        stgc.Progress = 100;
                        stgc.ErrorReason = message;

                        if (string.IsNullOrEmpty(wsberror))
                        {
                            stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, statusCode, ErrorCodeDestination.SSYNC);
                        }
                        else
                        {
                            stgc.WSBErrorCode = wsberror;
                        }

                        logInfo("Server Send Error Response -- Code --> " + responseCode + " Sub Code--> " + statusCode + " Error Message--> " + message);

                        // response1, which may be null, is added once per command so the report
                        // loop below yields one report per command.
                        arcResponseUpdateTranchegrpRelation.Add(response1);
                        stgc.EndDateTime = DateTime.Now;
                    }
                }
                else
                {
                    foreach (SyncUpdateTrancheGroupRelationshipCommand stgc in syncTrancheGroupCmds)
                    {
                        // Both statusCode and responseCode take Status.code; Int32.Parse throws
                        // FormatException on a non-numeric code, which the outer catch wraps in
                        // WSBCommunicationException.
                        statusCode = response.m_VoteCommitmentCreateResponse.Status.code;
                        responseCode = response.m_VoteCommitmentCreateResponse.Status.code;
                        message = response.m_VoteCommitmentCreateResponse.Status.message;

                        if (HttpStatusCodeParser.ResponseStatus(Int32.Parse(statusCode)) == HttpStatusCode.OK)
                        {
                            // When the response lists lender commitments, each command is matched
                            // by lenderId against its group's CurrentID. A missing match or any
                            // status other than "SUCCESS" fails only that command; with no list,
                            // an OK status marks every command succeeded.
                            if (response.m_VoteCommitmentCreateResponse.LenderVoteCommitments != null && response.m_VoteCommitmentCreateResponse.LenderVoteCommitments.Length > 0)
                            {
                                //Check to see if the lender tranche commitment response is any other status apart from "SUCCESS"
                                //if so mark it as failure from the UI
                                var lenderCommitment = Array.Find(response.m_VoteCommitmentCreateResponse.LenderVoteCommitments, lender => lender.lenderId.Equals(stgc.WorkspaceUserGroup.CurrentID));
                                if (lenderCommitment != null && lenderCommitment.status == "SUCCESS")
                                {
                                    stgc.setStatus(SyncCommandStatus.Succeeded);
                                    stgc.Progress = 100;
                                    stgc.ErrorReason = message;
                                    stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, statusCode, ErrorCodeDestination.SSYNC);
                                }
                                else
                                {
                                    stgc.setStatus(SyncCommandStatus.Failed);
                                    stgc.Progress = 100;
                                    // The default message and codes replace the server's values
                                    // for this command only; the next iteration reads them from
                                    // the response again.
                                    message = ILResources.GetString("SyncRpt_ContactAdmin");
                                    responseCode = "400";
                                    statusCode = "GEN_0000";
                                    stgc.ErrorReason = message;
                                    stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, statusCode, ErrorCodeDestination.SSYNC);
                                }
                            }
                            else
                            {
                                stgc.setStatus(SyncCommandStatus.Succeeded);
                                stgc.Progress = 100;
                                stgc.ErrorReason = message;
                                stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, statusCode, ErrorCodeDestination.SSYNC);
                            }
                        }
                        else
                        {
                            stgc.setStatus(SyncCommandStatus.Failed);
                            stgc.Progress = 100;
                            stgc.ErrorReason = message;
                            stgc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, statusCode, ErrorCodeDestination.SSYNC);
                        }

                        // Logged for every command, successful or not, with the values left after
                        // the branch above.
                        logInfo("Server Error Response -- Code --> " + responseCode + " Sub Code--> " + statusCode + " Error Message--> " + message);

                        // The same response object is added once per command, keeping one report
                        // per command.
                        arcResponseUpdateTranchegrpRelation.Add(response);
                        stgc.EndDateTime = DateTime.Now;
                    }
                }

                // Every entry in the list is the same object, either response1 or response, so
                // every report built below gets identical fields.
                bool isfailure = false;

                foreach (ARCResponse arcRes in arcResponseUpdateTranchegrpRelation)
                {
                    ServerReport serverResult = new ServerReport();

                    if (arcRes != null)
                    {
                        // A create response with its payload gives the report its XML text, code,
                        // message, subcode and converted WSB code.
                        var arcFileresponse = arcRes as CreateUpdateVoteCommitmentResponse;
                        if (arcFileresponse != null && arcFileresponse.m_VoteCommitmentCreateResponse != null)
                        {
                            serverResult.ResponseString = arcFileresponse.ResponseXML;
                            serverResult.Code = arcFileresponse.m_VoteCommitmentCreateResponse.Status.code;
                            serverResult.Message = arcFileresponse.m_VoteCommitmentCreateResponse.Status.message;
                            serverResult.SubCode = arcFileresponse.m_VoteCommitmentCreateResponse.Status.m_subcode;
                            serverResult.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(arcFileresponse.m_VoteCommitmentCreateResponse.Status.code, arcFileresponse.m_VoteCommitmentCreateResponse.Status.m_subcode, ErrorCodeDestination.SSYNC);
                        }
                        else if (arcRes != null && response1.failureResponse != null)
                        {
                            serverResult.Code = response1.failureResponse.m_status.code;
                            serverResult.Message = response1.failureResponse.m_status.message;
                            serverResult.ErrorCode = response1.failureResponse.m_status.errorId;
                            serverResult.SubCode = response1.failureResponse.m_status.subcode;
                            serverResult.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response1.failureResponse.m_status.code, response1.failureResponse.m_status.subcode, ErrorCodeDestination.SSYNC);

                            // HandleARCError runs once per report, so once per command, with the
                            // same response.
                            HandleARCError(arcRes);
                        }
                        else
                        {
                            isfailure = true;
                        }
                    }
                    else
                    {
                        isfailure = true;
                    }
                    // Reached when the entry is null or has neither payload nor failureResponse,
                    // for example after a caught exception left response1 null; the report then
                    // gets code 400 and IL_ARC_GEN_0000 for every error field.
                    if (isfailure)
                    {
                        serverResult.Code = "400";
                        serverResult.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        serverResult.ErrorCode = "IL_ARC_GEN_0000";
                        serverResult.SubCode = "IL_ARC_GEN_0000";
                        serverResult.ResponseString = "";
                        serverResult.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    serverReports.Add(serverResult);

                }

                logInfo("Communication Update TranchGroup Relationship - End - Time -> ");
            }
            catch (ILCBaseApplicationException ilceXX)
            {
                // Application exceptions, including the session and web-service ones rethrown
                // above, reach the caller as they are; any other exception is logged and wrapped
                // in WSBCommunicationException.
                throw ilceXX;
            }
            catch (System.Threading.ThreadAbortException tex)
            {
                ILCException.HandleException(tex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                throw new WSBCommunicationException(ex.Message, ex);
            }

            // On success the list has one report per command, in command order.
            return serverReports;
        }

        #region --Private Methods--

        /// <summary>
        /// Calls web service to Update Tranche Group Relationship
        /// </summary>
        /// <param name="wsuGroups">WorkSpace User Groups</param>
        /// <returns></returns>
        private ARCResponse UpdateTrancheGroupRelationship(WorkspaceUserGroup[] wsuGroups)
        {
            CommonUtilities.ValidateParameter("Update TrancheGroupRelationship Method", wsuGroups);

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            CreateUpdateVoteCommitmentRequest request = new CreateUpdateVoteCommitmentRequest();

            VoteCommitmentCreateUpdateRequest requestValue1 = new VoteCommitmentCreateUpdateRequest();

            // One slot per group. A group with no tranches leaves its slot null, because
            // groupindex still advances, so positions stay aligned with the input groups.
            VoteCommitmentItem[] arrVotecommitment = new VoteCommitmentItem[wsuGroups.Length];

            int groupindex = 0;

            foreach (WorkspaceUserGroup wsuGroup in wsuGroups)
            {
                ITrancheGroup[] trancheGroup = wsuGroup.GetTranches();
                if (trancheGroup != null && trancheGroup.Length > 0)
                {
                    arrVotecommitment[groupindex] = new VoteCommitmentItem();
                    // Casting through object relies on array covariance: it works only when
                    // GetTranches returns an array whose runtime type is TrancheGroup[] or a
                    // subtype, and throws InvalidCastException otherwise.
                    TrancheGroup[] arrTranches = (TrancheGroup[])(object)trancheGroup;

                    arrVotecommitment[groupindex].Tranche = new TrancheItem[arrTranches.Length];

                    int arrindex = 0;
                    foreach (TrancheGroup tranche in arrTranches)
                    {
                        arrVotecommitment[groupindex].Tranche[arrindex] = new TrancheItem();
                        arrVotecommitment[groupindex].Tranche[arrindex].TrancheID = tranche.TrancheID;
                        arrVotecommitment[groupindex].Tranche[arrindex].TrancheName = tranche.TrancheName;
                        // The status enum is sent as its member name, which
                        // GetTrancheGroupRelationship parses back into TrancheStatusType.
                        arrVotecommitment[groupindex].Tranche[arrindex].TrancheStatus = tranche.TrancheStatus.ToString();
                        // Each nullable number is sent as its string form, or as an empty string
                        // when it has no value; GetTrancheGroupRelationship turns an empty string
                        // back into null, so a missing value survives the round trip.
                        if (tranche.TotalCommitmentAmt.HasValue)
                        {
                            arrVotecommitment[groupindex].Tranche[arrindex].TotalTrancheCommitment = tranche.TotalCommitmentAmt.ToString();
                        }
                        else
                        {
                            arrVotecommitment[groupindex].Tranche[arrindex].TotalTrancheCommitment = "";
                        }
                        arrVotecommitment[groupindex].Tranche[arrindex].Currency = tranche.Currency;
                        if (tranche.CurrencyConversionPercent.HasValue)
                        {
                            arrVotecommitment[groupindex].Tranche[arrindex].CurrencyConversionPct = tranche.CurrencyConversionPercent.ToString();
                        }
                        else
                        {
                            arrVotecommitment[groupindex].Tranche[arrindex].CurrencyConversionPct = "";
                        }
                        if (tranche.VotingPercentage.HasValue)
                        {
                            arrVotecommitment[groupindex].Tranche[arrindex].LenderVotingPct = tranche.VotingPercentage.ToString();
                        }
                        else
                        {
                            arrVotecommitment[groupindex].Tranche[arrindex].LenderVotingPct = "";
                        }

                        // The TrancheCommitment element is left out only when all six fields are
                        // null; otherwise the three amounts are copied, each of which may still be
                        // null on its own.
                        if (tranche.ConvertedCommitmentAmt == null && tranche.Currency == null && tranche.CurrencyConversionPercent == null && tranche.ProposedCommitmentAmt == null && tranche.TrancheCommitmentAmt == null && tranche.VotingPercentage == null)
                        {
                            arrVotecommitment[groupindex].Tranche[arrindex].TrancheCommitment = null;
                        }
                        else
                        {
                            arrVotecommitment[groupindex].Tranche[arrindex].TrancheCommitment = new TrancheCommitmentItem();
                            arrVotecommitment[groupindex].Tranche[arrindex].TrancheCommitment.CurrentCommitment = tranche.TrancheCommitmentAmt;
                            arrVotecommitment[groupindex].Tranche[arrindex].TrancheCommitment.DesiredCommitment = tranche.ProposedCommitmentAmt;
                            arrVotecommitment[groupindex].Tranche[arrindex].TrancheCommitment.ConvertedCommitment = tranche.ConvertedCommitmentAmt;
                        }
                        arrindex++;
                    }

                    // The group-level fields are set only for groups that have tranches, after
                    // their tranche items are filled.
                    arrVotecommitment[groupindex].AvId = wsuGroup.Workspace.AvId;
                    arrVotecommitment[groupindex].DealCurrency = wsuGroup.Workspace.DealCurrency;
                    arrVotecommitment[groupindex].WorkspaceGroup = new workspaceGroup();
                    // CurrentID must be numeric or Int64.Parse throws FormatException; the same
                    // CurrentID is what the public method matches against each lenderId in the
                    // response.
                    arrVotecommitment[groupindex].WorkspaceGroup.Id = Int64.Parse(wsuGroup.CurrentID);
                    arrVotecommitment[groupindex].WorkspaceGroup.GroupName = wsuGroup.GroupDetails.GroupName;
                    arrVotecommitment[groupindex].WorkspaceGroup.GroupType = wsuGroup.GroupDetails.GroupType.ToString();
                    // A null group note is sent as an empty string.
                    arrVotecommitment[groupindex].WorkspaceGroup.Note = (wsuGroup.GroupDetails.GroupNote != null) ? wsuGroup.GroupDetails.GroupNote : "";
                    arrVotecommitment[groupindex].WorkspaceGroup.FtsEnabled = wsuGroup.FtsEnabled;
                }
                groupindex++;
            }

            requestValue1.VoteCommitments = arrVotecommitment;
            // The request carries the workspace id of the first group only; the other groups'
            // workspaces are not checked, and an empty array throws IndexOutOfRangeException here.
            requestPro.WorkspaceId = long.Parse(wsuGroups[0].Workspace.getWorkSpaceID());

            // WorkspaceId and Xml must be stored on requestPro before createVoteCommitmentRequest
            // prepares the request from it.
            string strXML = SerializeToXml(requestValue1, typeof(VoteCommitmentCreateUpdateRequest));
            requestPro.Xml = strXML;
            logInfo("Communication - Update TrancheGroupRelationship Method Request XML-> " + strXML);

            //Prepares Request XML
            request.createVoteCommitmentRequest(requestPro);
            // The raw ARCResponse is returned; the public caller tells success from failure by
            // casting it and by checking failureResponse.
            return m_communicator.Invoke(request);
        }

        #endregion --Private Methods--

        #endregion Update Tranche Group Relationship Methods

        #region Get Tranche Group Relationship
        /// <summary>
        /// This method is to Get TrancheGroup Relationship.
        /// </summary>
        /// <param name="workspace">WorkSpace.</param>
        /// <param name="processName">ProcessName.</param>
        public void GetTrancheGroupRelationship(AbstractWorkspace workspace, string processName)
        {

            CommonUtilities.ValidateParameter("GetTrancheGroupRelationship", workspace);

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // This overwrites the WorkspaceId in the shared requestPro, replacing whatever an
            // earlier call left there.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetVoteCommitmentRequest request = new GetVoteCommitmentRequest();
            request.getVoteCommitmentRequest(requestPro, processName);

            // The as cast gives null for any other response type; in that case neither branch
            // below runs and the method returns without changing the workspace or raising an
            // error.
            GetVoteCommitmentResponse response = m_communicator.Invoke(request) as GetVoteCommitmentResponse;
            string stcode = string.Empty;
            string responseStatusCode = string.Empty;
            if (response != null && response.m_getVoteCommitmentResponse != null && response.m_getVoteCommitmentResponse.VoteCommitments != null)
            {
                // An empty VoteCommitments array skips all processing and falls out of the method
                // without returning early or throwing.
                if (response.m_getVoteCommitmentResponse.VoteCommitments.Length > 0)
                {
                    foreach (VoteCommitmentItem vti in response.m_getVoteCommitmentResponse.VoteCommitments)
                    {
                        if (vti.WorkspaceGroup != null)
                        {
                            // Groups are matched by name, not id; an item whose group name is not
                            // found adds no tranches, but its AvId is still applied below.
                            WorkspaceUserGroup group = workspace.GetWorkspaceUserGroupByName(vti.WorkspaceGroup.GroupName);

                            if (group != null && vti.Tranche != null && vti.Tranche.Length > 0)
                            {
                                foreach (TrancheItem ti in vti.Tranche)
                                {
                                    TrancheGroup tranche = new TrancheGroup();
                                    tranche.TrancheName = ti.TrancheName;
                                    tranche.GroupName = group.Name;

                                    // Only a status string that exactly matches a
                                    // TrancheStatusType member name is applied; any other value
                                    // leaves TrancheStatus at the new object's default.
                                    if (Enum.IsDefined(typeof(TrancheStatusType), ti.TrancheStatus))
                                    {
                                        tranche.TrancheStatus = (TrancheStatusType)Enum.Parse(typeof(TrancheStatusType), ti.TrancheStatus, true);
                                    }
                                    if (ti.TrancheCommitment != null)
                                    {
                                        if (!string.IsNullOrEmpty(ti.TrancheCommitment.Agreement))
                                        {
                                            // "T" gives true, any other non-empty value gives
                                            // false, and an empty or null agreement leaves Agree
                                            // as null.
                                            tranche.Agree = (ti.TrancheCommitment.Agreement == "T") ? true : false;
                                        }
                                        else
                                        {
                                            tranche.Agree = null;
                                        }

                                        #region Initialization
                                        // The option stays null unless the trimmed text exactly
                                        // matches one of the three labels; for example " Extend
                                        // All " maps to ExtendAll, while "extend all" stays null.
                                        ElectionOptions? electionOption = null;
                                        #endregion Initialization

                                        #region Set Election Option
                                        if (ti.TrancheCommitment.Option != null)
                                        {
                                            switch (ti.TrancheCommitment.Option.Trim())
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
                                        #endregion Set Election Option

                                        // The three amounts are copied only when a commitment
                                        // element is present; otherwise they keep the new object's
                                        // defaults.
                                        tranche.TrancheCommitmentAmt = ti.TrancheCommitment.CurrentCommitment;
                                        tranche.ProposedCommitmentAmt = ti.TrancheCommitment.DesiredCommitment;
                                        tranche.ConvertedCommitmentAmt = ti.TrancheCommitment.ConvertedCommitment;
                                    }

                                    if ((String.IsNullOrEmpty(ti.TotalTrancheCommitment)))
                                    {
                                        tranche.TotalCommitmentAmt = null;
                                    }
                                    else
                                    {
                                        tranche.TotalCommitmentAmt = Convert.ToDouble(ti.TotalTrancheCommitment);
                                    }
                                    if ((String.IsNullOrEmpty(ti.LenderVotingPct)))
                                    {
                                        tranche.VotingPercentage = null;
                                    }
                                    else
                                    {
                                        tranche.VotingPercentage = Convert.ToDouble(ti.LenderVotingPct);
                                    }
                                    if ((String.IsNullOrEmpty(ti.CurrencyConversionPct)))
                                    {
                                        tranche.CurrencyConversionPercent = null;
                                    }
                                    else
                                    {
                                        tranche.CurrencyConversionPercent = Convert.ToDouble(ti.CurrencyConversionPct);

                                    }
                                    tranche.Currency = ti.Currency;

                                    #region Consent
                                    // Consent comes from the parent item, so every tranche in it
                                    // gets the same value: "T" gives "Yes", any other non-empty
                                    // value gives "No", and empty gives an empty string.
                                    if (!string.IsNullOrEmpty(vti.ConsentIndication))
                                    {
                                        tranche.Consent = vti.ConsentIndication == "T" ? "Yes" : "No";
                                    }
                                    else
                                    {
                                        tranche.Consent = String.Empty;
                                    }
                                    #endregion Consent

                                    // SubmissionDate is set only when the item has one; otherwise
                                    // the new object keeps its default.
                                    if (vti.SubmissionDate != null)
                                    {
                                        tranche.SubmissionDate = vti.SubmissionDate.GetAsDateTime();
                                    }

                                    // Each tranche is brought online and registered under the
                                    // workspace id before it is added to the matched group.
                                    tranche.online();
                                    tranche.register((workspace.Id.WorkspaceId));
                                    group.AddTranche(tranche);
                                }
                            }
                        }
                        // AvId is overwritten for every item, so the workspace ends up with the
                        // AvId of the last item in the response.
                        workspace.AvId = vti.AvId;
                    }
                    // After a non-empty commitment list is applied, the method returns without
                    // checking for a failure response.
                    return;
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // A failure response becomes a WSBCommunicationException carrying the server
                // message and an error code converted from its code and subcode; it is logged and
                // then thrown to the caller.
                WSBCommunicationException ilcWSBExc1 = new WSBCommunicationException(response.failureResponse.m_status.message);
                stcode = response.failureResponse.m_status.code;
                responseStatusCode = response.failureResponse.m_status.subcode;

                ilcWSBExc1.ErrorCode = CommonUtilities.ConvertWSBErrorCode(stcode, responseStatusCode, ErrorCodeDestination.SSYNC);
                ILCException.HandleException(ilcWSBExc1);
                throw ilcWSBExc1;
            }
        }
        #endregion Get Tranche Group Relationship
        #endregion --Public Methods--
    }
}
